using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;

namespace GoApi.Core
{
    /// <summary>
    /// A query that fetches its items from the API when it is enumerated; LINQ on it works on the fetched items
    /// </summary>
    public class DataObjectServiceQuery<T> : IQueryable<T>
    {
        private readonly Func<NameValueCollection, IEnumerable<T>> fetch;

        public DataObjectServiceQuery(Func<NameValueCollection, IEnumerable<T>> fetch)
        {
            this.fetch = fetch;
            Expression = Expression.Constant(this);
        }

        public Expression Expression { get; }

        public Type ElementType => typeof(T);

        public IQueryProvider Provider => new EnumerableQuery<T>(Expression);

        public IEnumerator<T> GetEnumerator()
        {
            return (fetch(new NameValueCollection()) ?? Enumerable.Empty<T>()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
