/*
 * Ledger entry as the ledger reports return it, and the base of CustomerLedgerEntry; Id is its
 * [Key]. DueDate, MatchId, CurrencyAmount and both timestamps are nullable, while PostingDate,
 * VoucherDate, Amount and Balance are not, so a missing value reads as zero or DateTime.MinValue.
 */
using System;
using System.ComponentModel.DataAnnotations;
using GoApi.Common;
using GoApi.Core;

namespace GoApi.Reporting.Ledger
{
    public class BaseLedgerEntry : DataObject
    {
        [Key]
        public long Id { get; set; }
        public string CID { get; set; }
        public long? MatchId { get; set; }
        public DateTimeOffset? CreatedDate { get; set; }
        public DateTimeOffset? LastChanged { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime PostingDate { get; set; }
        public DateTime VoucherDate { get; set; }
        public Guid VoucherId { get; set; }
        public long VoucherNo { get; set; }
        public VoucherType VoucherType { get; set; }
        public string DocumentNo { get; set; }
        public decimal Balance { get; set; }
        public decimal Amount { get; set; }
        public decimal? CurrencyAmount { get; set; }
        public string CurrencyCode { get; set; }
    }
}
