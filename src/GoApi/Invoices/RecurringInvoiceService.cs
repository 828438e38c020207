/*
 * Forwards recurring-invoice calls to two inner services: List goes to the list-item service, and
 * Save, Get and Delete go to the details service. Both services are created lazily on first use,
 * so building this object makes no service yet. Each constructor decides which constructor the
 * inner services use.
 */
using GoApi.Core;
using GoApi.Global;
using System;
using System.Linq;

namespace GoApi.Invoices
{
  public class RecurringInvoiceService
  {
    #region Constructors

    /// <summary>
    /// Unlike the other obsolete constructors, this one does not chain. It builds the inner
    /// services with their one-argument constructors, which take Settings.Mode as the host.
    /// </summary>
    [Obsolete("Please use a constructor specifying the endpoint mode")]
    public RecurringInvoiceService(IAuthorization authorization)
    {
      recurringInvoiceListItemService = new Lazy<RecurringInvoiceListItemService>(() => new RecurringInvoiceListItemService(authorization));
      recurringInvoiceDetailsService = new Lazy<RecurringInvoiceDetailsService>(() => new RecurringInvoiceDetailsService(authorization));
    }

    public RecurringInvoiceService(IAuthorization authorization, Settings.Host host)
    {
      // A Lazy built with only a factory creates each service once, even when first used from
      // several threads.
      recurringInvoiceListItemService = new Lazy<RecurringInvoiceListItemService>(() => new RecurringInvoiceListItemService(authorization, host));
      recurringInvoiceDetailsService = new Lazy<RecurringInvoiceDetailsService>(() => new RecurringInvoiceDetailsService(authorization, host));
    }

    #endregion

    #region Properties

    public RecurringInvoiceListItemService RecurringInvoiceListItem
    {
      get
      {
        return recurringInvoiceListItemService.Value;
      }
    }

    public RecurringInvoiceDetailsService RecurringInvoiceDetails
    {
      get
      {
        return recurringInvoiceDetailsService.Value;
      }
    }

    #endregion

    #region Methods

    #region List

    public IQueryable<RecurringInvoiceListItem> List()
    {
      // Calls List with no extra query parameters; pass filters through RecurringInvoiceListItem
      // instead.
      return RecurringInvoiceListItem.List();
    }

    #endregion

    #region Save

    public RecurringInvoice Save(RecurringInvoice entity)
    {
      return RecurringInvoiceDetails.Save(entity);
    }

    #endregion

    #region Get

    public RecurringInvoice Get(Guid id)
    {
      return RecurringInvoiceDetails.Get(id);
    }

    #endregion

    #region Delete

    /// <summary>
    /// Throws when the entity has no Id, as the details service checks it first.
    /// </summary>
    public bool Delete(RecurringInvoice entity)
    {
      return RecurringInvoiceDetails.Delete(entity);
    }

    #endregion

    #endregion

    #region Fields

    readonly Lazy<RecurringInvoiceDetailsService> recurringInvoiceDetailsService;
    readonly Lazy<RecurringInvoiceListItemService> recurringInvoiceListItemService;

    #endregion
  }
}
