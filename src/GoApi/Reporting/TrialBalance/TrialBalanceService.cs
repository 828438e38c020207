/*
 * Trial balance report at reporting/trialbalance/; Get(date) sends the date in JsonHelper's ISO
 * form, so a date at midnight ends in T00:00:00.
 */
using System;
using System.Collections.Specialized;
using GoApi.Core;
using GoApi.Global;

namespace GoApi.Reporting.TrialBalance
{
    public class TrialBalanceService : DataObjectBasicService<TrialBalanceLine>
    {
        public TrialBalanceService(IAuthorization authorization, Settings.Host host)
            : base(authorization, host.GetEndPoint("reporting/trialbalance/"))
        {
        }

        public System.Linq.IQueryable<TrialBalanceLine> Get(DateTime date)
        {
            var nameValues = new NameValueCollection
            {
                { "date", JsonHelper.DateTimeToIso(date) }
            };

            return Get(null, nameValues);
        }
    }
}
