/*
 * Holds a product group's type, unit, price and sales account fields, matching Product but without
 * group link, GTIN, stock figures or active flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using GoApi.Core;

namespace GoApi.Products
{
    public class ProductGroup : DataObject
    {
        [Key]
        public long? Id { get; set; }
      
        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public ProductType Type { get; set; }

        public string Unit { get; set; }

        public decimal? CostPrice { get; set; }

        public decimal? SalesPrice { get; set; }

        public long? SalesAccount { get; set; }

        public long? VatExemptSalesAccount { get; set; }

        /// <summary>
        /// LastChanged and the import journal id can be set only inside this assembly.
        /// </summary>
        public DateTimeOffset LastChanged { get; internal set; }
        
        public Guid? CreatedFromImportJournalId { get; internal set; }
    }
}
