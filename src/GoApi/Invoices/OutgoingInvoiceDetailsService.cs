/*
 * Save, fetch and delete for single outgoing invoices under outgoingInvoice/, addressed by their
 * Guid; unlike DataObjectCrudService, it reads the key property directly instead of through
 * reflection.
 */
using GoApi.Core;
using GoApi.Global;
using System;

namespace GoApi.Invoices
{
  public class OutgoingInvoiceDetailsService : DataService
  {
    #region Constructors

    public OutgoingInvoiceDetailsService(IAuthorization authorization, Settings.Host host)
      : base(authorization, host.GetEndPoint("outgoingInvoice/"))
    {
    }

    #endregion

    #region Methods

    #region Save

    public virtual OutgoingInvoice Save(OutgoingInvoice entity)
    {
      return Post<OutgoingInvoice>(null, entity);
    }

    #endregion

    #region Get

    public virtual OutgoingInvoice Get(Guid id)
    {
      return Get<OutgoingInvoice>(id.ToString());
    }

    #endregion

    #region Delete

    public virtual bool Delete(OutgoingInvoice entity)
    {
      // An invoice that was never saved has no Id, so deleting it throws before any call is made.
      if(!entity.Id.HasValue)
      {
        throw new Exception("OutgoingInvoice.Id has no value.");
      }

      return Delete<ApiResult>(entity.Id.Value.ToString()).Success;
    }

    #endregion

    #endregion
  }
}
