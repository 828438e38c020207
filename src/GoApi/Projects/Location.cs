/*
 * Names a location by code and name, with an optional active flag and a key set only inside this
 * assembly.
 */
using System.ComponentModel.DataAnnotations;
using GoApi.Core;

namespace GoApi.Projects
{
    public class Location : DataObject
    {
        [Key]
        public long? Id { get; internal set; }

        public string Name { get; set; }

        public string Code { get; set; }
        
        public bool? IsActive { get; set; }
    }
}
