/*
 * Describes one payroll line as a DataObject: an employee and pay item code, quantity, rate and
 * amount, with cost placement by project, department, accounts, VAT code and car registration.
 */
using System.ComponentModel.DataAnnotations;
using GoApi.Core;

namespace GoApi.Payroll
{
    public class SalaryLine : DataObject
    {
        [Key]
        public long? Id { get; internal set; }

        public long? EmployeeCode { get; set; }

        public string PayItemCode { get; set; }

        public decimal? Quantity { get; set; }

        public decimal? Rate { get; set; }

        public decimal? Amount { get; set; }
        
        public string ProjectCode { get; set; }
        
        public string DepartmentCode { get; set; }

        public long? Account { get; set; }
        
        public long? OppositeAccount { get; set; }

        public string Comment { get; set; }
        
        public bool IsLocked { get; internal set; }
        
        public bool IsDeletedByUser { get; internal set; }

        public string VatCode { get; set; }

        public string CarRegistrationNo { get; set; }
    }
}
