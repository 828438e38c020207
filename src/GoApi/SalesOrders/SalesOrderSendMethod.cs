namespace GoApi.SalesOrders
{
    public enum SalesOrderSendMethod
    {
        /// <summary>
        /// Confirm order
        /// </summary>
        Confirm = 0,

        /// <summary>
        /// Confirm and Send order
        /// </summary>
        Send = 1
    }
}
