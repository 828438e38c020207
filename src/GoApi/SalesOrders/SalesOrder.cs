/*
 * Sales order entity; having no [Key] property, GetKeyProperty returns null for it.
 */
using GoApi.Core;

namespace GoApi.SalesOrders
{
    public class SalesOrder : DataObject
    {
    }
}
