using System;
using System.Linq;
using GoApi.Common;

namespace GoApi.Reporting.AccountTransactions
{
    public class AccountTransaction : Core.DataObject
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long Id { get; set; }
        public long AccountCode { get; set; }
        public DateTime Date { get; set; }
        public long VoucherNo { get; set; }
        public long? ImportedVoucherNo { get; set; }
        public VoucherType VoucherType { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
        public string VatCode { get; set; }
        public decimal VatAmount { get; set; }
        public decimal VatRate { get; set; }
        public decimal Amount { get; set; }
        public string CurrencyCode { get; set; }
        public decimal CurrencyAmount { get; set; }
        public string ProjectCode { get; set; }
        public string ProductCode { get; set; }
        public string DepartmentCode { get; set; }
        public int VoucherImagesCount { get; set; }
        public DateTimeOffset? LastChanged { get; internal set; }
        public DateTimeOffset? CreatedDate { get; internal set; }
        public long? CustomerAccountNo { get; set; }
        public long? SupplierAccountNo { get; set; }
        public long? EmployeeAccountNo { get; set; }
        public DateTime? VoucherDueDate { get; set; }
        public string VoucherReference { get; set; }
        public string VoucherCID { get; set; }
        public string VoucherCreditNoteReference { get; set; }
        public Guid VoucherId { get; set; }
        public string DocumentNo { get; set; }
        
        /// <summary>
        /// This property is a reference to the import journal where this voucher was created from
        /// </summary>
        public Guid? CreatedFromImportJournalId { get; internal set; }

        /// <summary>
        /// This property tells if the transaction was created from an EHF/OIOXML import
        /// </summary>
        public bool IsCreatedFromEhf { get; set; }
        
        /// <summary>
        /// This property references the bank transfer and can be used as a link to a bank statement
        /// </summary>
        public Guid? BankTransferId { get; internal set; }
        
        public long? SubLedgerEntryId { get; set; }
        
        /// <summary>
        /// This property is a reference to where the supplier invoice was created from
        /// </summary>
        public string ExternalImportReference { get; internal set; }


        /// <summary>
        /// Ignore this property, no longer supported
        /// </summary>
        internal long? __SubledgerCode { get; set; }


        /// <summary>
        /// Ignore this property, no longer supported
        /// </summary>
        internal string __PartyName { get; set; }


        /// <summary>
        /// Ignore this property, no longer supported
        /// </summary>
        internal long? __AccountId { get; set; }


        /// <summary>
        /// Ignore this property, no longer supported
        /// </summary>
        internal Guid? __VoucherDraftId { get; set; }
    }
}
