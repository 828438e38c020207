namespace GoApi.Projects
{
    public enum ProjectBillingMethod
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Fixed price
        /// </summary>
        FixedPrice = 2,

        /// <summary>
        /// Time
        /// </summary>
        Time = 3,

        /// <summary>
        /// Time and expenses
        /// </summary>
        TimeAndExpenses = 1
    }
}
