/*
 * Customer reference carried by customer ledger entries: code and name.
 */
namespace GoApi.Party
{
    public class Customer
    {
        public long Code { get; set; }
        public string Name { get; set; }
    }
}
