/*
 * Base for API entities; GetKeyProperty returns the first public property marked [Key], or null
 * when there is none.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace GoApi.Core
{
    public abstract class DataObject
    {
        public PropertyInfo GetKeyProperty()
        {
            return GetType().GetProperties().FirstOrDefault(p => p.IsDefined(typeof(KeyAttribute), true));
        }
    }
}
