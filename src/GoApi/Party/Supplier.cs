/*
 * Supplier with a numeric code and a name.
 */
namespace GoApi.Party
{
    public class Supplier
    {
        public long Code { get; set; }
        public string Name { get; set; }
    }
}
