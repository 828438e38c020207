/*
 * Journal entry voucher that is sent to and read from its service; Id and TotalAmount have
 * internal setters, so only deserialized answers fill them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using GoApi.Core;

namespace GoApi.JournalEntry
{
    public class JournalEntryVoucher : DataObject
    {
        [Key]
        public Guid? Id { get; internal set; }
        public JournalEntryVoucherType VoucherType { get; set; }
        public string Description { get; set; }
        public DateTime? VoucherDate { get; set; }
        public string CurrencyCode { get; set; }
        public long? InvoiceNo { get; set; }
        public decimal? TotalAmount { get; internal set; }
        public JournalEntryVoucherLine[] VoucherLines { get; set; }
        public JournalEntryFile File { get; set; }
    }
}
