/*
 * One trial balance row: account code, name and balance.
 */
namespace GoApi.Reporting.TrialBalance
{
    public class TrialBalanceLine : Core.DataObject
    {
        public long AccountCode { get; set; }
        public string AccountName { get; set; }
        public decimal Balance { get; set; }
    }
}
