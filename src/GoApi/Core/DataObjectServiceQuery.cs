using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;

namespace GoApi.Core
{
    /// <summary>
    /// A query that fetches its items from the API each time it is enumerated; LINQ on it works on the fetched items
    /// </summary>
    public class DataObjectServiceQuery<T> : IQueryable<T>
    {
        private readonly Func<NameValueCollection, IEnumerable<T>> fetch;
        private readonly IQueryable<T> fetched;

        public DataObjectServiceQuery(Func<NameValueCollection, IEnumerable<T>> fetch)
        {
            this.fetch = fetch;
            fetched = Fetch().AsQueryable();
        }

        public Expression Expression => fetched.Expression;

        public Type ElementType => typeof(T);

        public IQueryProvider Provider => fetched.Provider;

        private IEnumerable<T> Fetch()
        {
            foreach (var item in fetch(new NameValueCollection()) ?? Enumerable.Empty<T>())
            {
                yield return item;
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Fetch().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
