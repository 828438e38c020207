/*
 * One posting line of a journal entry voucher; every field except Amount is nullable, and an unset
 * Amount is sent as 0.
 */
using System;

namespace GoApi.JournalEntry
{
    public class JournalEntryVoucherLine
    {
        public DateTime? Date { get; set; }
        public long? DebitAccountCode { get; set; }
        public string DebitVatCode { get; set; }
        public long? CreditAccountCode { get; set; }
        public string CreditVatCode { get; set; }
        public string CurrencyCode { get; set; }
        public decimal Amount { get; set; }
        public string DepartmentCode { get; set; }
        public string ProjectCode { get; set; }
        public string Description { get; set; }
    }
}
