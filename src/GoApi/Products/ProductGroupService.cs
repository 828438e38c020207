/*
 * Client for product groups on the productGroup/ endpoint of the chosen host, built on the CRUD
 * base service.
 */
using GoApi.Core;
using GoApi.Global;
using System;

namespace GoApi.Products
{
    public class ProductGroupService : DataObjectCrudService<ProductGroup>
    {
        /// <summary>
        /// Delegates to the host constructor with the global Settings.Mode.
        /// </summary>
        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public ProductGroupService(IAuthorization authorization)
            : this(authorization, Settings.Mode)
        {
        }


        public ProductGroupService(IAuthorization authorization, Global.Settings.Host host)
        : base(authorization, host.GetEndPoint("productGroup/"))
        {
        }
    }
}
