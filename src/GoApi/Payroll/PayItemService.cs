/*
 * Read-only client for the payroll/payItem/ endpoint of a chosen host. It derives from the basic
 * data-object service, not from the CRUD one used for salary lines.
 */
using GoApi.Core;
using GoApi.Global;
using System;

namespace GoApi.Payroll
{
    public class PayItemService : DataObjectBasicService<PayItem>
    {
        /// <summary>
        /// Falls back to the global Settings.Mode host when the caller gives none.
        /// </summary>
        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public PayItemService(IAuthorization authorization)
            : this(authorization, Settings.Mode)
        {
        }


        public PayItemService(IAuthorization authorization, Global.Settings.Host host)
            : base(authorization, host.GetEndPoint("payroll/payItem/"))
        {
        }

        public virtual System.Linq.IQueryable<PayItem> Get()
        {
            // Neither a sub-path nor query values are passed, so the request goes to the endpoint
            // itself.
            return Get(null, null);
        }
    }
}
