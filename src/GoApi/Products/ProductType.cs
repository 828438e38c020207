namespace GoApi.Products
{
    public enum ProductType
    {
        /// <summary>
        /// No valid type
        /// </summary>
        None = 0,

        /// <summary>
        /// A product is a warehouse good that can be sold in multiple units
        /// </summary>
        Product = 1,

        /// <summary>
        /// A service is a predefined service that is sold to customers
        /// </summary>
        Service = 2
    }
}
