using System;
using System.Collections.Generic;
using System.Linq;
using GoApi.Common;
using GoApi.Party;

namespace GoApi.Reporting.InvoiceJournal
{
    public class InvoiceJournalLine : Core.DataObject
    {
        public InvoiceJournalLine()
        {
            InvoiceJournalSalesLines = new List<InvoiceJournalSalesLine>();
        }

        public Guid Id { get; set; }

        public VoucherType VoucherType { get; set; }

        public long VoucherNo { get; set; }

        public long InvoiceNo { get; set; }

        public string Currency { get; set; }

        public DateTime VoucherDate { get; set; }

        public DateTime DueDate { get; set; }

        public string Reference { get; set; }

        public decimal NetAmount { get; set; }

        public decimal VatAmount { get; set; }

        public decimal TotalAmount { get; set; }

        public string CID { get; set; }

        public string Text { get; set; }

        public string LanguageCode { get; set; }

        public long? CreditNoteInvoiceReference { get; set; }
        
        public Customer Customer { get; set; }

        public List<InvoiceJournalSalesLine> InvoiceJournalSalesLines { get; }

        public InvoiceStatus InvoiceStatus { get; set; }
        
        public DateTime? ReminderSentDate { get; set; }
        
        public DateTime? ReminderDueDate { get; set; }
        
        public long? ImportedOrderNo { get; set; }
        
        public double? CurrencyRate { get; set; }

        public Guid? CreatedFromImportJournalId { get; internal set; }

        /// <summary>
        /// This property tells if the invoice have been put on hold, and are not transfered to accounts reminder
        /// </summary>
        public bool? IsOnHold { get; internal set; }
        
        public string ExternalCaseNumber { get; set; }

        /// <summary>
        /// This property is returned from latest change in the database
        /// </summary>
        public DateTimeOffset LastChanged { get; internal set; }
        
        /// <summary>
        /// This property hold the leftover balance
        /// </summary>
        public decimal Balance { get; internal set; }
        
        /// <summary>
        /// This property is a reference to where the invoice was created from
        /// </summary>
        public string ExternalImportReference { get; internal set; }
    }
}
