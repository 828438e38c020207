/*
 * Client for the reporting/supplierledger/ endpoint. Three query methods hit the endpoint itself
 * and differ only in their query values: open items up to a date, a statement over a date range,
 * and the entries sharing a match id. MatchEntries and UnmatchEntries post a MatchRequest to named
 * methods and report the ApiResult's Success flag.
 */
using GoApi.Core;
using GoApi.Global;
using System;
using System.Collections.Specialized;
using System.Net.Http;

namespace GoApi.Reporting.Ledger
{
    public class SupplierLedgerService : DataObjectBasicService<SupplierLedgerEntry>
    {
        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public SupplierLedgerService(IAuthorization authorization)
            : this(authorization, Settings.Mode)
        {
        }


        public SupplierLedgerService(IAuthorization authorization, Global.Settings.Host host)
            : base(authorization, host.GetEndPoint("reporting/supplierledger/"))
        {
        }

        public System.Linq.IQueryable<SupplierLedgerEntry> GetOpenItems(DateTime? toDate)
        {
            // The nullable date goes straight to JsonHelper.DateTimeToIso, which decides how a
            // null is formatted.
            var nameValues = new NameValueCollection
            {
                { "toDate", JsonHelper.DateTimeToIso(toDate) }
            };

            return Get(null, nameValues);
        }

        public System.Linq.IQueryable<SupplierLedgerEntry> GetStatement(DateTime? fromDate, DateTime? toDate)
        {
            // Same query shape as GetOpenItems, with a fromDate added.
            var nameValues = new NameValueCollection
            {
                { "fromDate", JsonHelper.DateTimeToIso(fromDate) },
                { "toDate", JsonHelper.DateTimeToIso(toDate) }
            };

            return Get(null, nameValues);
        }

        public System.Linq.IQueryable<SupplierLedgerEntry> GetEntriesByMatchId(long matchId)
        {
            // The match id is sent as decimal text.
            var nameValues = new NameValueCollection
            {
                { "matchId", matchId.ToString() }
            };

            return Get(null, nameValues);
        }

        public bool MatchEntries(MatchRequest matchRequest)
        {
            // Posts to the relative "MatchEntries" place and returns only the Success flag of the
            // ApiResult.
            return Post<Core.ApiResult>("MatchEntries", matchRequest).Success;
        }

        public bool UnmatchEntries(MatchRequest matchRequest)
        {
            // Mirror of MatchEntries, posting the same request shape to "UnmatchEntries".
            return Post<Core.ApiResult>("UnmatchEntries", matchRequest).Success;
        }
    }
}
