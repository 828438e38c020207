/*
 * Reaches a project's team members in two ways. Overloads taking a parent build "{Id}/TeamMember"
 * places under the project/ endpoint. The parentless Get overloads go through a lazily created
 * direct service on projectTeamMember/. Delete reads the entity's key by reflection to build the
 * item path.
 */
using GoApi.Core;
using GoApi.Global;
using System;
using System.Linq;
using System.Reflection;

namespace GoApi.Projects
{
    /// <summary>
    /// Service class for ProjectTeamMember relations
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ProjectTeamMemberService<T> : DataObjectBasicService<ProjectTeamMember> where T : Project
    {
        /// <summary>
        /// Created on first use of DirectService, so parent-scoped calls never build it.
        /// </summary>
        private readonly Lazy<DirectProjectTeamMemberService> directProjectTeamMemberService;

        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public ProjectTeamMemberService(IAuthorization authorization, Uri baseUri)
            : base(authorization, baseUri)
        {
            // The direct service ignores baseUri here and takes the Settings.Mode host through its
            // own obsolete constructor.
            directProjectTeamMemberService = new Lazy<DirectProjectTeamMemberService>(() => new DirectProjectTeamMemberService(authorization));
        }

        public ProjectTeamMemberService(IAuthorization authorization, Global.Settings.Host host)
            : base(authorization, host.GetEndPoint("project/"))
        {
            directProjectTeamMemberService = new Lazy<DirectProjectTeamMemberService>(() => new DirectProjectTeamMemberService(authorization, host));
        }

        private DirectProjectTeamMemberService DirectService => directProjectTeamMemberService.Value;

        private static string GetUrlFor(T parent, long? itemId = null)
        {
            // Unlike the activity service, there is no parentless fallback; a null parent throws
            // NullReferenceException on parent.Id.
            var place = $"{parent.Id}/TeamMember";
            
            if (itemId.HasValue)
            {
                // Example: parent Id 7 and itemId 3 give "7/TeamMember/3".
                place += "/" + itemId;
            }

            return place;
        }

        public virtual ProjectTeamMember Post(T parent, ProjectTeamMember entity)
        {
            return Post<ProjectTeamMember>(GetUrlFor(parent), entity);
        }



        public virtual System.Linq.IQueryable<ProjectTeamMember> Get(T parent)
        {
            return Get(GetUrlFor(parent), null);
        }

        public virtual System.Linq.IQueryable<ProjectTeamMember> Get()
        {
            // Lists team members from the top-level endpoint, without a parent in the path.
            return DirectService.Get();
        }


        public virtual ProjectTeamMember Get(T parent, long id)
        {
            return Get<ProjectTeamMember>(GetUrlFor(parent, id), null);
        }

        public virtual ProjectTeamMember Get(long id)
        {
            // Fetches by id from the top-level endpoint.
            return DirectService.Get(id);
        }

        public virtual bool Delete(T parent, ProjectTeamMember entity)
        {
            // Only a null entity is rejected here.
            if (entity == null)
                throw new Exception("Entity must be of type DataObject");


            // A null result means no key property was found, and that is rejected next.
            PropertyInfo identityProp = entity.GetKeyProperty();
            if (identityProp == null)
                throw new Exception("Entity must have a property with Key attribute");

            var identity = identityProp.GetValue(entity);

            // Unboxing only succeeds for a boxed long or null; any other boxed type throws
            // InvalidCastException here.
            long? id = (long?)identity;
            if (id == null)
                throw new Exception("Key property of entity has illegal type or no value");

            // Example: parent Id 7 and key 3 delete "7/TeamMember/3" and return the ApiResult's
            // Success flag.
            return Delete<Core.ApiResult>(GetUrlFor(parent, id)).Success;
        }
    }
}
