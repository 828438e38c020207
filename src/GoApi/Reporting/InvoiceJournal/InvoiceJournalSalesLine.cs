/*
 * One sales line of an invoice journal report: line type, embedded Product, quantity, unit price,
 * discount and totals.
 */
using GoApi.Common;
using GoApi.Products;

namespace GoApi.Reporting.InvoiceJournal
{
    /// <summary>
    /// Base class and Key attribute are named fully qualified because their namespaces are not
    /// imported.
    /// </summary>
    public class InvoiceJournalSalesLine : Core.DataObject
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long? Id { get; internal set; }

        public VoucherLineType VoucherLineType { get; set; }
        public Product Product { get; set; }
        /// <summary>
        /// These decimals are non-nullable and read as zero when not set.
        /// </summary>
        public decimal Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal DiscountPercent { get; set; }
        public string Description { get; set; }
        public string Unit { get; set; }
        public decimal TotalExclusive { get; set; }
        public decimal TotalVat { get; set; }
        public decimal TotalInclusive { get; set; }
    }
}
