/*
 * Describes a project as a DataObject, covering customer, manager, parent, department and location
 * references held as codes, plus schedule, budget figures, markup settings and billing terms.
 * Related records are referred to by code rather than embedded as objects.
 */
using System;
using System.ComponentModel.DataAnnotations;
using GoApi.Core;

namespace GoApi.Projects
{
    public class Project : DataObject
    {
        [Key]
        public long? Id { get; internal set; }

        public long? CustomerCode { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads as false, while the Allow flags and IsInternal can
        /// stay null.
        /// </summary>
        public bool IsBillable { get; set; }

        public ProjectStatus Status { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public long? ProjectManagerCode { get; set; }

        /// <summary>
        /// A string code typed like Code, so one project can name another as its parent.
        /// </summary>
        public string ParentProjectCode { get; set; }

        public long? ExternalCode { get; set; }

        public string DepartmentCode { get; set; }

        /// <summary>
        /// A string typed like Location.Code.
        /// </summary>
        public string LocationCode { get; set; }

        public bool? AllowAllActivities { get; set; }

        public bool? AllowAllEmployees { get; set; }

        public DateTimeOffset LastChanged { get; internal set; }
        
        public Guid? CreatedFromImportJournalId { get; internal set; }
        
        public string BrandingThemeCode { get; set; }
        
        public string ContractNo { get; set; }
        
        public bool? IsInternal { get; set; }
        
        public int? Progress { get; set; }

        public decimal? BudgetedHours { get; set; }
        
        public decimal? BudgetedHourlyRate { get; set; }
        
        public decimal? BudgetedExpenseHours { get; set; }
        
        public decimal? BudgetedRevenueHours { get; set; }
        
        public decimal? BudgetedOtherExpenses { get; set; }
        
        /// <summary>
        /// Any use still compiles but raises an obsolete warning.
        /// </summary>
        [Obsolete("This property is no longer in use, these values are now included in BudgetedTotalRevenue")]
        public decimal? BudgetedRevenueBillableExpenses { get; set; }
        
        public decimal? BudgetedTotalRevenue { get; set; }
        
        public decimal? BudgetedCostOfGoods { get; set; }
        
        public string PurchaseOrderNo { get; set; }
        
        public int? PaymentTerms { get; set; }
        
        public bool AttachExpenseVouchersWhenBilling { get; set; }
        
        /// <summary>
        /// Plain bool flags, each with a nullable factor and a free-text description beside it;
        /// nothing in this class ties them together, so keeping them consistent falls to whoever
        /// sets them.
        /// </summary>
        public bool MarkupHourlyRateEnabled { get; set; }
        
        public decimal? HourlyRateFactorWithMarkup { get; set; }
        
        public string HourlyRateMarkupDescription { get; set; }

        public bool MarkupOtherExpensesEnabled { get; set; }
        
        public decimal? OtherExpensesFactorWithMarkup { get; set; }
        
        public string OtherExpensesMarkupDescription { get; set; }
        
        public string DeliveryTerms { get; set; }
        
        /// <summary>
        /// Nullable value types, so the billing method and rate specification can be left unset.
        /// </summary>
        public ProjectBillingMethod? BillingMethod { get; set; }
        
        public HourlyRateSpecification? BillingHourlyRateSpecification { get; set; }
        
        /// <summary>
        /// FixedPrice and BillableRate are both nullable decimals; this class does not choose
        /// between them by BillingMethod.
        /// </summary>
        public decimal? FixedPrice { get; set; }
        
        public decimal? BillableRate { get; set; }
    }
}
