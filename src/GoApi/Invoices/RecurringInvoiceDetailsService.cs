/*
 * Saves, fetches and deletes recurring invoices at the "recurringInvoice/" endpoint. Save posts
 * the entity and returns the object from the response, Get reads by Guid and Delete removes by the
 * entity's Id.
 */
using GoApi.Core;
using GoApi.Global;
using System;

namespace GoApi.Invoices
{
  public class RecurringInvoiceDetailsService : DataService
  {
    #region Constructors

    [Obsolete("Please use a constructor specifying the endpoint mode")]
    public RecurringInvoiceDetailsService(IAuthorization authorization)
      : this(authorization, Settings.Mode)
    {

    }

    public RecurringInvoiceDetailsService(IAuthorization authorization, Settings.Host host)
      : base(authorization, host.GetEndPoint("recurringInvoice/"))
    {
    }

    #endregion

    #region Methods

    #region Save

    public virtual RecurringInvoice Save(RecurringInvoice entity)
    {
      // The passed entity is not changed here, so callers should keep the returned object.
      return Post<RecurringInvoice>(null, entity);
    }

    #endregion

    #region Get

    public virtual RecurringInvoice Get(Guid id)
    {
      return Get<RecurringInvoice>(id.ToString());
    }

    #endregion

    #region Delete

    public virtual bool Delete(RecurringInvoice entity)
    {
      // Delete needs an entity with an Id; without one it throws before any request is made.
      if(!entity.Id.HasValue)
      {
        throw new Exception("RecurringInvoice.Id has no value.");
      }

      // Returns the Success flag of the ApiResult the delete call yields.
      return Delete<ApiResult>(entity.Id.Value.ToString()).Success;
    }

    #endregion

    #endregion
  }
}
