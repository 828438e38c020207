/*
 * Ledger entry together with the customer it belongs to.
 */
using GoApi.Party;

namespace GoApi.Reporting.Ledger
{
    public class CustomerLedgerEntry : BaseLedgerEntry
    {
        public Customer Customer { get; set; }
    }
}
