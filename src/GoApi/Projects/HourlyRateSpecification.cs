namespace GoApi.Projects
{
    public enum HourlyRateSpecification
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Activity
        /// </summary>
        Activity = 1,

        /// <summary>
        /// Employee
        /// </summary>
        Employee = 2,

        /// <summary>
        /// Project
        /// </summary>
        Project = 3
    }
}
