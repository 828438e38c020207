namespace GoApi.Reporting.InvoiceJournal
{
    public enum InvoiceStatus
    {
        /// <summary>
        /// Unpaid
        /// </summary>
        Unpaid = 0,

        /// <summary>
        /// Fully paid
        /// </summary>
        Paid = 1,

        /// <summary>
        /// Sent a payment notification (due date)
        /// </summary>
        PaymentNotificationSent = 10,

        /// <summary>
        /// Sent a payment reminder
        /// </summary>
        PaymentReminderSent = 20,

        /// <summary>
        /// Sent a 'notice of debt collection' (SMS and 2nd and 3rd)
        /// </summary>
        NoticeOfDebtCollectionSent = 30,

        /// <summary>
        /// Sent a payment demand
        /// </summary>
        PaymentDemandSent = 40,

        /// <summary>
        /// Sent a warrant of execution (Utleggstrekk)
        /// </summary>
        WarrantOfExecutionSent = 50
    }
}
