/*
 * Forwards outgoing-invoice calls to two inner services: List goes to the list-item service, and
 * Save, Get and Delete go to the details service. Both are built lazily from the same
 * authorization and host. Creating this object therefore makes neither service until a method or
 * property first needs it.
 */
using GoApi.Core;
using GoApi.Global;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GoApi.Invoices
{
  public class OutgoingInvoiceService
  {
    #region Constructors

    /// <summary>
    /// Chains to the host constructor with Settings.Mode.
    /// </summary>
    [Obsolete("Please use a constructor specifying the endpoint mode")]
    public OutgoingInvoiceService(IAuthorization authorization)
      : this(authorization, Settings.Mode)
    {

    }

    public OutgoingInvoiceService(IAuthorization authorization, Settings.Host host)
    {
      // A Lazy built with only a factory defaults to thread-safe creation, so concurrent first use
      // still builds each service once.
      outgoingInvoiceListItemService = new Lazy<OutgoingInvoiceListItemService>(() => new OutgoingInvoiceListItemService(authorization, host));
      outgoingInvoiceDetailsService = new Lazy<OutgoingInvoiceDetailsService>(() => new OutgoingInvoiceDetailsService(authorization, host));
    }

    #endregion

    #region Methods

    #region List

    public IQueryable<OutgoingInvoiceListItem> List()
    {
      // Calls List with no extra query parameters; use OutgoingInvoiceListItem directly to pass
      // filters.
      return OutgoingInvoiceListItem.List();
    }

    #endregion

    #region Save

    public OutgoingInvoice Save(OutgoingInvoice entity)
    {
      return OutgoingInvoiceDetails.Save(entity);
    }

    #endregion

    #region Get

    public OutgoingInvoice Get(Guid id)
    {
      return OutgoingInvoiceDetails.Get(id);
    }

    #endregion

    #region Delete

    public bool Delete(OutgoingInvoice entity)
    {
      return OutgoingInvoiceDetails.Delete(entity);
    }

    #endregion

    #endregion

    #region Properties

    /// <summary>
    /// Exposes the inner list service, for example to call List with a NameValueCollection of
    /// filters.
    /// </summary>
    public OutgoingInvoiceListItemService OutgoingInvoiceListItem
    {
      get
      {
        return outgoingInvoiceListItemService.Value;
      }
    }

    public OutgoingInvoiceDetailsService OutgoingInvoiceDetails
    {
      get
      {
        return outgoingInvoiceDetailsService.Value;
      }
    }

    #endregion

    #region Fields

    readonly Lazy<OutgoingInvoiceListItemService> outgoingInvoiceListItemService;
    readonly Lazy<OutgoingInvoiceDetailsService> outgoingInvoiceDetailsService;

    #endregion
  }
}
