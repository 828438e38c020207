/*
 * Adds the same recurrence properties as RecurringInvoice to the outgoing invoice list item, again
 * without validation.
 */
using System;
using GoApi.SalesOrders;

namespace GoApi.Invoices
{
  public class RecurringInvoiceListItem : OutgoingInvoiceListItem
  {
    public bool IsActive { get; set; }
    /// <summary>
    /// Nullable, as are EndDate and NextInvoiceDate, so each may be unset.
    /// </summary>
    public int? RepeatTimes { get; set; }
    public DateTime? EndDate { get; set; }
    public SalesOrderSendMethod SendMethod { get; set; }
    public int SendFrequency { get; set; }
    public SalesOrderSendFrequencyUnit SendFrequencyUnit { get; set; }
    public DateTime? NextInvoiceDate { get; set; }
    public int DaysInAdvance { get; set; }
  }
}
