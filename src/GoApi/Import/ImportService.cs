/*
 * Saves imports and posts them, checking the import's status endpoint between steps. Save sends
 * the import and stores the returned Guid as its Id. Post then polls status until posting can
 * start and sends the post request. It can then poll again until the import reports posted,
 * throwing on an error or a timeout. Save must run before Post or Status, because both build their
 * request path from Id.
 */
using GoApi.Core;
using GoApi.Global;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace GoApi.Import
{
    public class ImportService : DataObjectCrudService<Import>
    {
        #region Constructors

        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public ImportService(IAuthorization authorization) : this(authorization, Settings.Mode) { }

        public ImportService(IAuthorization authorization, Settings.Host host) : base(authorization, host.GetEndPoint("import/")) { }

        #endregion

        #region Methods

        public override Import Save(Import import)
        {
            // The returned Guid becomes the import's Id, which Status needs to build its path.
            Guid result = Post<Guid>(null, import);
            import.Id = result;
            return import;
        }
        public override async Task<Import> SaveAsync(Import import)
        {
            // Runs the blocking Save on a thread-pool thread.
            return await Task.Run(() => Save(import));
        }

        public Import Post(Import import, ImportPostOptions options = null)
        {
            if (options == null)
            {
                options = new ImportPostOptions();
            }

            // Wait until it can be posted
            while (true)
            {
                // Polls every 2 seconds with no time limit. The loop also ends when the import is
                // already posted, posting or failed, and the post request below is still sent in
                // those cases.
                ImportStatus status = Status(import);
                if (status.CanBePosted)
                {
                    break;
                }
                else if (status.IsPosted || status.IsPosting || status.HasError)
                {
                    break;
                }

                Thread.Sleep(TimeSpan.FromSeconds(2));
            }

            // Post the import
            Post<Guid>("Post", import);

            // Wait until it is posted
            if (options.WaitUntilCompletion)
            {
                // The stopwatch starts after the post request, so WaitTimeout covers only this
                // wait. For example, with a 30 s timeout, an ApiException is thrown at the first
                // check after 30 s. With the default of zero, the loop runs until the import is
                // posted or an error is reported.
                ImportStatus status = Status(import);
                Stopwatch sw = new Stopwatch();
                sw.Start();

                while (!status.IsPosted)
                {
                    if (status.HasError)
                    {
                        // Uses the server's error description as the message, or the fixed text
                        // when that is null.
                        string message = status.ErrorDescription ?? "Post operation has failed";
                        throw new ApiValidationException("Post operation has failed", new ValidationInfo { Exception = message, Summary = message });
                    }
                    Thread.Sleep(1000);

                    // Check timeout
                    if (options.WaitTimeout > TimeSpan.FromSeconds(0) && sw.Elapsed > options.WaitTimeout)
                    {
                        throw new ApiException("Post operation timed out");
                    }

                    status = Status(import);
                }
            }

            import.IsPosted = true;

            return import;
        }

        public ImportStatus Status(Import import)
        {
            // The path is "<Id>/status" under the import endpoint; a null Id formats as empty and
            // gives "/status".
            return Get<ImportStatus>(string.Format("{0}/status", import.Id));
        }

        #endregion
    }
}
