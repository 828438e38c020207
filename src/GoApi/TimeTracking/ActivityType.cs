namespace GoApi.TimeTracking
{
    public enum ActivityType
    {
        /// <summary>
        /// No valid type
        /// </summary>
        None = 0,

        /// <summary>
        /// Billable activity
        /// </summary>
        Billable = 100,

        /// <summary>
        /// Not billable activity
        /// </summary>
        NonBillable = 200,

        /// <summary>
        /// Internal activity
        /// </summary>
        Internal = 250,

        /// <summary>
        /// Paid sick leave activity
        /// </summary>
        PaidSickLeave = 300,

        /// <summary>
        /// Paid sick leave with sick note activity
        /// </summary>
        PaidSickLeaveWithSickNote = 301,

        /// <summary>
        /// Paid sick leave for sick children activity
        /// </summary>
        PaidSickLeaveForSickChildren = 302,

        /// <summary>
        /// Unpaid sick leave activity
        /// </summary>
        UnpaidSickLeave = 400,

        /// <summary>
        /// PaidLeave activity
        /// </summary>
        PaidLeave = 500,

        /// <summary>
        /// Unpaid leave activity
        /// </summary>
        UnpaidLeave = 600,

        /// <summary>
        /// Vacation activity
        /// </summary>
        Vacation = 700
    }
}
