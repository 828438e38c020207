/*
 * Lists outgoing invoices from the "list" path of the "outgoingInvoice/" endpoint. List returns a
 * DataObjectServiceQuery built around a fetch callback. The query passes its own parameter
 * collection to that callback, and the callback adds the caller's parameters before calling Get.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using GoApi.Core;
using GoApi.Global;

namespace GoApi.Invoices
{
    public class OutgoingInvoiceListItemService : DataService
    {
        /// <summary>
        /// Uses Settings.Mode as the host.
        /// </summary>
        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public OutgoingInvoiceListItemService(IAuthorization authorization)
            : this(authorization, Settings.Mode)
        {
        }

        public OutgoingInvoiceListItemService(IAuthorization authorization, Settings.Host host)
            : base(authorization, host.GetEndPoint("outgoingInvoice/"))
        {
        }


        public IQueryable<OutgoingInvoiceListItem> List(NameValueCollection parameters = null)
        {
            // Nothing is fetched here; the lambda runs only when the query invokes it. A key
            // present in both collections keeps both values, since NameValueCollection.Add appends
            // rather than replaces.
            return new DataObjectServiceQuery<OutgoingInvoiceListItem>(queryParameters =>
                                                                       {
                                                                           if (parameters != null)
                                                                           {
                                                                               queryParameters.Add(parameters);
                                                                           }

                                                                           return Get<IEnumerable<OutgoingInvoiceListItem>>("list", queryParameters);
                                                                       });
        }
    }
}
