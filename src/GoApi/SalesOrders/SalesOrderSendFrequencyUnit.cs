namespace GoApi.SalesOrders
{
    public enum SalesOrderSendFrequencyUnit
    {
        /// <summary>
        /// Weekly
        /// </summary>
        Weekly = 0,

        /// <summary>
        /// Monthly
        /// </summary>
        Monthly = 1,

        /// <summary>
        /// Yearly
        /// </summary>
        Yearly = 2,

        /// <summary>
        /// Daily
        /// </summary>
        Daily = 3
    }
}
