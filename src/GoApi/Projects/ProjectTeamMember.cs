/*
 * Assigns an employee code to a project with an optional hourly rate and budgeted hours, the
 * project code and key being set inside this assembly.
 */
using GoApi.Core;
using System.ComponentModel.DataAnnotations;

namespace GoApi.Projects
{
    public class ProjectTeamMember : DataObject
    {
        [Key]
        public long? Id { get; internal set; }

        public long? EmployeeCode { get; set; }

        public string ProjectCode { get; internal set; }

        public decimal? HourlyRate { get; set; }

        public decimal? BudgetHours { get; set; }
    }
}
