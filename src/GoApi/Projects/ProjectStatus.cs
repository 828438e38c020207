namespace GoApi.Projects
{
    public enum ProjectStatus
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Tentative project
        /// </summary>
        Tentative = 1,

        /// <summary>
        /// Currently an active project
        /// </summary>
        Active = 2,

        /// <summary>
        /// Archived project
        /// </summary>
        Archived = 3,

        /// <summary>
        /// Not started
        /// </summary>
        NotStarted = 4,

        /// <summary>
        /// Completed
        /// </summary>
        Complete = 5
    }
}
