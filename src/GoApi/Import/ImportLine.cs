/*
 * Holds one row of an import. Each row has a document date, an account, a quantity and an amount.
 * It can also carry links to a customer, supplier, employee, project or department, and VAT,
 * currency, invoice, payment-reference, due-date and delivery details. Nullable properties can be
 * left without a value. Non-nullable ones such as DocumentDate, AccountNumber, Quantity and Amount
 * hold their type's default when not set.
 */
using GoApi.Core;
using System;
using System.ComponentModel.DataAnnotations;

namespace GoApi.Import
{
    public class ImportLine : DataObject
    {
        #region Constructors

        public ImportLine()
            : base()
        {

        }

        #endregion

        #region Properties

        #region Id

        /// <summary>
        /// Callers outside the assembly cannot set this key, so it is null on new lines.
        /// </summary>
        [Key]
        public long? Id { get; internal set; }

        #endregion

        #region DocumentDate

        public DateTime DocumentDate { get; set; }

        #endregion

        #region DocumentNumber

        public long? DocumentNumber { get; set; }

        #endregion

        #region PostingDate

        public DateTime? PostingDate { get; set; }

        #endregion

        #region Description

        public string Description { get; set; }

        #endregion

        #region AccountNumber

        /// <summary>
        /// AccountNumber is not nullable, so an unset line holds 0 rather than no value.
        /// </summary>
        public long AccountNumber { get; set; }

        #endregion

        #region CustomerCode

        public long? CustomerCode { get; set; }

        #endregion

        #region SupplierCode

        public long? SupplierCode { get; set; }
        #endregion

        #region EmployeeCode
        public long? EmployeeCode { get; set; }
        #endregion

        #region ProjectCode

        public string ProjectCode { get; set; }

        #endregion

        #region DepartmentCode
        public string DepartmentCode { get; set; }
        #endregion

        #region Quantity

        /// <summary>
        /// Quantity and Amount default to 0 when not set.
        /// </summary>
        public decimal Quantity { get; set; }

        #endregion

        #region Amount
        public decimal Amount { get; set; }

        #endregion

        #region VatCode

        public string VatCode { get; set; }

        #endregion

        #region CurrencyCode

        public string CurrencyCode { get; set; }

        #endregion

        #region CurrencyAmount

        /// <summary>
        /// Unlike Amount, CurrencyAmount is nullable, so a line can leave it out altogether.
        /// </summary>
        public decimal? CurrencyAmount { get; set; }

        #endregion

        #region InvoiceNo

        public string InvoiceNo { get; set; }

        #endregion

        #region Cid

        public string Cid { get; set; }

        #endregion

        #region Discount

        public decimal? Discount { get; set; }

        #endregion

        #region DueDate

        public DateTime? DueDate { get; set; }

        #endregion

        #region Reference

        public string Reference { get; set; }

        #endregion

        #region ProductCode

        public string ProductCode { get; set; }

        #endregion

        #region DeliveryDate

        public DateTime? DeliveryDate { get; set; }

        #endregion

        #region PurchaseOrderNo

        public string PurchaseOrderNo { get; set; }
        #endregion

        #region CustomMatchingReference
        public string CustomMatchingReference { get; set; }
        #endregion

        #endregion
    }
}
