/*
 * Read-only data record for a payroll pay item. Its setters are internal, so code outside this
 * assembly can read the values but cannot assign them.
 */
using System.ComponentModel.DataAnnotations;
using GoApi.Core;


namespace GoApi.Payroll
{
    public class PayItem : DataObject
    {
        public string Code { get; internal set; }

        public string Name { get; internal set; }

        public bool IsActive { get; internal set; }

        public string Benefit { get; internal set; }

        public string Description { get; internal set; }
        
        public PayItemProcessingType ProcessingType { get; internal set; }
    }
}
