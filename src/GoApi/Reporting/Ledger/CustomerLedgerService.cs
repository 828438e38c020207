/*
 * Customer ledger report at reporting/customerledger/; GetOpenItems asks for entries up to toDate,
 * and a null toDate sends no date parameter because DataService drops null values.
 */
using System;
using System.Collections.Specialized;
using GoApi.Core;
using GoApi.Global;

namespace GoApi.Reporting.Ledger
{
    public class CustomerLedgerService : DataObjectBasicService<CustomerLedgerEntry>
    {
        public CustomerLedgerService(IAuthorization authorization, Settings.Host host)
            : base(authorization, host.GetEndPoint("reporting/customerledger/"))
        {
        }

        public System.Linq.IQueryable<CustomerLedgerEntry> GetOpenItems(DateTime? toDate)
        {
            var nameValues = new NameValueCollection
            {
                { "toDate", JsonHelper.DateTimeToIso(toDate) }
            };

            return Get(null, nameValues);
        }
    }
}
