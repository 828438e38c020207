/*
 * Outgoing invoice whose Guid key is filled only from API answers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using GoApi.Core;

namespace GoApi.Invoices
{
  public class OutgoingInvoice : DataObject
  {
    [Key]
    public Guid? Id { get; internal set; }
  }
}
