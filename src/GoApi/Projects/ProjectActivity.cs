/*
 * Attaches an activity code to a project with optional billability and hourly rate; the project
 * code and key are set only inside this assembly.
 */
using System.ComponentModel.DataAnnotations;
using GoApi.Core;

namespace GoApi.Projects
{
    public class ProjectActivity : DataObject
    {
        [Key]
        public long? Id { get; internal set; }

        public string ActivityCode { get; set; }

        public string ProjectCode { get; internal set; }

        public bool? IsBillable { get; set; }

        public decimal? HourlyRate { get; set; }
    }
}
