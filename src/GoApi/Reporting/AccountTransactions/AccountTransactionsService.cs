/*
 * Read-only report client for the reporting/accounttransactions/ endpoint. Both Get overloads
 * query the endpoint itself and differ only in their query values. Dates are sent as ISO strings
 * produced by JsonHelper.DateTimeToIso.
 */
using GoApi.Core;
using GoApi.Global;
using System;
using System.Collections.Specialized;

namespace GoApi.Reporting.AccountTransactions
{
    public class AccountTransactionsService : DataObjectBasicService<AccountTransaction>
    {
        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public AccountTransactionsService(IAuthorization authorization)
            : this(authorization, Settings.Mode)
        {
        }


        public AccountTransactionsService(IAuthorization authorization, Global.Settings.Host host)
            : base(authorization, host.GetEndPoint("reporting/accounttransactions/"))
        {
        }

        public System.Linq.IQueryable<AccountTransaction> Get(long accountCode, DateTime fromDate, DateTime toDate)
        {
            // Query values: the account code as decimal text plus the ISO-formatted date range.
            var nameValues = new NameValueCollection
            {
                { "accountCode", accountCode.ToString() },
                { "fromDate", JsonHelper.DateTimeToIso(fromDate) },
                { "toDate", JsonHelper.DateTimeToIso(toDate) }
            };

            // A null place keeps the request on the endpoint itself, so only the query values
            // select the data.
            return Get(null, nameValues);
        }

        public System.Linq.IQueryable<AccountTransaction> Get(DateTime fromDate, DateTime toDate)
        {
            // Same date range without accountCode, leaving the account unrestricted by the query.
            var nameValues = new NameValueCollection
            {
                { "fromDate", JsonHelper.DateTimeToIso(fromDate) },
                { "toDate", JsonHelper.DateTimeToIso(toDate) }
            };

            return Get(null, nameValues);
        }
    }
}
