/*
 * Lists recurring invoices from the "list" path of the "recurringInvoice/" endpoint, the same
 * endpoint the details service uses. List returns a DataObjectServiceQuery whose callback gets the
 * query's parameter collection. The callback merges the caller's parameters into it and fetches
 * the items with Get.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using GoApi.Core;
using GoApi.Global;

namespace GoApi.Invoices
{
    public class RecurringInvoiceListItemService : DataService
    {
        /// <summary>
        /// Uses Settings.Mode as the host.
        /// </summary>
        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public RecurringInvoiceListItemService(IAuthorization authorization)
            : this(authorization, Settings.Mode)
        {
        }

        public RecurringInvoiceListItemService(IAuthorization authorization, Settings.Host host)
            : base(authorization, host.GetEndPoint("recurringInvoice/"))
        {
        }

        public IQueryable<RecurringInvoiceListItem> List(NameValueCollection parameters = null)
        {
            // Nothing is fetched here; the lambda runs only when the query invokes it. Keys
            // present in both collections keep both values, because NameValueCollection.Add
            // appends.
            return new DataObjectServiceQuery<RecurringInvoiceListItem>(queryParameters =>
                                                                        {
                                                                            if (parameters != null)
                                                                            {
                                                                                queryParameters.Add(parameters);
                                                                            }

                                                                            return Get<IEnumerable<RecurringInvoiceListItem>>("list", queryParameters);
                                                                        });
        }
    }
}
