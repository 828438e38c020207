/*
 * Entry object that holds one Authorization and lazily created services for the reporting, journal
 * entry voucher and blob endpoints, all of which share that authorization and host. The
 * constructor obtains a token before any service exists. Each service is built on the first read
 * of its property and reused after that.
 */
using System;
using GoApi.Blob;
using GoApi.Core;
using GoApi.JournalEntry;
using GoApi.Reporting;

namespace GoApi
{
    /// <summary>
    /// The entry to the API: signs in at once, so that a refused client key fails here
    /// </summary>
    public class Go
    {
        private readonly Lazy<ReportingServices> reportingServices;
        private readonly Lazy<JournalEntryVoucherService> journalEntryVoucherService;
        private readonly Lazy<BlobService> blobService;

        public Go(AuthorizationSettings authorizationSettings)
        {
            var authorization = new Authorization(authorizationSettings);
            // This signs in only when no valid stored token is found; the returned token is
            // discarded here, and each call fetches it again.
            authorization.GetAccessToken();
            var host = authorizationSettings.EndPointHost;
            reportingServices = new Lazy<ReportingServices>(() => new ReportingServices(authorization, host));
            journalEntryVoucherService = new Lazy<JournalEntryVoucherService>(() => new JournalEntryVoucherService(authorization, host));
            blobService = new Lazy<BlobService>(() => new BlobService(authorization, host));
        }

        public ReportingServices Reporting => reportingServices.Value;

        public JournalEntryVoucherService JournalEntryVoucher => journalEntryVoucherService.Value;

        public BlobService Blob => blobService.Value;
    }
}
