/*
 * Client for products on the product/ endpoint of the chosen host, built on the CRUD base service.
 */
using GoApi.Core;
using GoApi.Global;
using System;

namespace GoApi.Products
{
    public class ProductService : DataObjectCrudService<Product>
    {
        /// <summary>
        /// Delegates to the host constructor with the global Settings.Mode.
        /// </summary>
        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public ProductService(IAuthorization authorization)
            : this(authorization, Settings.Mode)
        {
        }


        public ProductService(IAuthorization authorization, Global.Settings.Host host)
        : base(authorization, host.GetEndPoint("product/"))
        {
        }
    }
}
