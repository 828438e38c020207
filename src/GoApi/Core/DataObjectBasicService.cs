/*
 * Read-only service base: Get wraps a GET to a place under the base address in a
 * DataObjectServiceQuery and merges the caller's parameters into the collection that the query
 * passes to its fetch function.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace GoApi.Core
{
    public abstract class DataObjectBasicService<T> : DataService
    {
        protected DataObjectBasicService(IAuthorization authorization, Uri baseUri)
            : base(authorization, baseUri)
        {
        }

        public IQueryable<T> Get(string place, NameValueCollection parameters)
        {
            return new DataObjectServiceQuery<T>(queryParameters =>
            {
                if (parameters != null)
                {
                    queryParameters.Add(parameters);
                }

                // This runs on every enumeration of the query, so each enumeration makes a fresh
                // GET; a null place targets the base address itself.
                return Get<IEnumerable<T>>(place, queryParameters);
            });
        }
    }
}
