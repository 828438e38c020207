/*
 * Extends BaseLedgerEntry with the supplier object and a flag marking entries created from EHF.
 */
using GoApi.Core;
using GoApi.Global;
using GoApi.Party;

namespace GoApi.Reporting.Ledger
{
    public class SupplierLedgerEntry : BaseLedgerEntry
    {
        public Supplier Supplier { get; set; }
        
        public bool IsCreatedFromEhf { get; set; }
    }
}
