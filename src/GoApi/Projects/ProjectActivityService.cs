/*
 * Reaches project activities in two ways. Overloads taking a parent build a relative place under
 * the project/ endpoint with GetUrlFor. The parentless Get overloads go through a lazily created
 * direct service on the projectActivity/ endpoint. Delete reads the entity's key by reflection to
 * build the item path.
 */
using GoApi.Core;
using GoApi.Global;
using System;
using System.Linq;
using System.Reflection;

namespace GoApi.Projects
{
    /// <summary>
    /// Service class for ProjectActivity relations. If the parent is passed as null, the URL place will be for the global ProjectActivity service
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ProjectActivityService<T> : DataObjectBasicService<ProjectActivity> where T : Project
    {
        /// <summary>
        /// Created on first use of DirectService, so instances that only use parent-scoped calls
        /// never build it.
        /// </summary>
        private readonly Lazy<DirectProjectActivityService> directProjectActivityService;

        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public ProjectActivityService(IAuthorization authorization, Uri baseUri)
            : base(authorization, baseUri)
        {
            // The direct service ignores baseUri here and takes the Settings.Mode host through its
            // own obsolete constructor.
            directProjectActivityService = new Lazy<DirectProjectActivityService>(() => new DirectProjectActivityService(authorization));
        }


        /// <summary>
        /// Both this service and its direct service use the same host.
        /// </summary>
        public ProjectActivityService(IAuthorization authorization, Global.Settings.Host host)
            : base(authorization, host.GetEndPoint("project/"))
        {
            directProjectActivityService = new Lazy<DirectProjectActivityService>(() => new DirectProjectActivityService(authorization, host));
        }

        private DirectProjectActivityService DirectService => directProjectActivityService.Value;

        private static string GetUrlFor(T parent, long? itemId = null)
        {
            // With a null parent the place is "ProjectActivity"; with a parent whose Id is 12 it
            // is "12/Activity".
            var place = parent == null ? "ProjectActivity" : $"{parent.Id}/Activity";
            
            if (itemId.HasValue)
            {
                // Example: parent Id 12 and itemId 5 give "12/Activity/5".
                place += "/" + itemId;
            }

            return place;
        }

        public virtual ProjectActivity Post(T parent, ProjectActivity entity)
        {
            return Post<ProjectActivity>(GetUrlFor(parent), entity);
        }



        public virtual System.Linq.IQueryable<ProjectActivity> Get(T parent)
        {
            return Get(GetUrlFor(parent), null);
        }

        public virtual System.Linq.IQueryable<ProjectActivity> Get()
        {
            // Bypasses the project path and lists activities from the top-level endpoint.
            return DirectService.Get();
        }



        public virtual ProjectActivity Get(T parent, long id)
        {
            return Get<ProjectActivity>(GetUrlFor(parent, id), null);
        }

        public virtual ProjectActivity Get(long id)
        {
            // Fetches by id from the top-level endpoint, without a parent in the path.
            return DirectService.Get(id);
        }
        
        public virtual bool Delete(T parent, ProjectActivity entity)
        {
            // Only a null entity is rejected here.
            if (entity == null)
                throw new Exception("Entity must be of type DataObject");

            
            // A null result means no key property was found, and that is rejected next.
            PropertyInfo identityProp = entity.GetKeyProperty();
            if (identityProp == null)
                throw new Exception("Entity must have a property with Key attribute");

            var identity = identityProp.GetValue(entity);

            // Unboxing only succeeds for a boxed long or null; any other boxed type, such as int,
            // throws InvalidCastException here before the check below.
            long? id = (long?)identity;
            if(id == null)
                throw new Exception("Key property of entity has illegal type or no value");

            // Example: parent Id 12 and key 5 send the delete to "12/Activity/5" and return the
            // ApiResult's Success flag.
            return Delete<Core.ApiResult>(GetUrlFor(parent, id)).Success;
        }
    }
}
