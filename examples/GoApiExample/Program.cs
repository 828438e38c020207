// Example for the GoApi library: signs in against the address in the endpoint setting (GOAPI_LIVE_ENDPOINT),
// saves two products and lists them.
//   mono GoApiExample.exe <client key> [application key]
using System;
using GoApi.Core;
using GoApi.Global;
using GoApi.Products;

namespace GoApiExample
{
    class Program
    {
        static void Main(string[] args)
        {
            var authorization = new Authorization(new AuthorizationSettings
            {
                ApplicationKey = args.Length > 1 ? args[1] : "example-application-key",
                ClientKey = args[0],
                EndPointHost = Settings.Host.Live
            });
            var products = new ProductService(authorization, Settings.Host.Live);

            products.Save(new Product { Code = "KAFFE", Name = "Kaffe", Type = ProductType.Product, SalesPrice = 35 });
            products.Save(new Product { Code = "BOLLE", Name = "Kanelbolle", Type = ProductType.Product, SalesPrice = 25 });

            foreach (var product in products.Get())
            {
                Console.WriteLine($"{product.Id} {product.Code} {product.Name} {product.SalesPrice}");
            }
        }
    }
}
