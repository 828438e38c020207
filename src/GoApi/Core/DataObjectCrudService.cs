/*
 * Adds save, fetch-by-id and delete for keyed entities. Get() lists everything at the base
 * address, Get(id) puts the id in the path, Save posts to the base address, and Delete addresses
 * the entity by the value of its [Key] property.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace GoApi.Core
{
    public abstract class DataObjectCrudService<T> : DataObjectBasicService<T> where T : DataObject
    {
        protected DataObjectCrudService(IAuthorization authorization, Uri baseUri)
            : base(authorization, baseUri)
        {
        }

        public IQueryable<T> Get()
        {
            return Get(null, null);
        }

        public T Get(long id)
        {
            return Get<T>(id.ToString());
        }

        public virtual T Save(T entity)
        {
            return Post<T>(null, entity);
        }

        public virtual async Task<T> SaveAsync(T entity)
        {
            // Runs the blocking Save on a thread-pool thread; its exceptions surface when the task
            // is awaited.
            return await Task.Run(() => Save(entity));
        }

        public bool Delete(T entity)
        {
            var identityProp = entity.GetKeyProperty();
            if (identityProp == null)
                throw new Exception("Entity must have a property with Key attribute");

            var identity = identityProp.GetValue(entity);
            if (identity == null)
                throw new Exception("Key property of entity has illegal type or no value");

            // The key's string form becomes the path, so a Guid key gives a DELETE to base/guid,
            // and the Success flag of the answer is returned.
            return Delete<ApiResult>(identity.ToString()).Success;
        }
    }
}
