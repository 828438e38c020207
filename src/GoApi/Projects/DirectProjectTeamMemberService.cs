/*
 * Internal client bound to the top-level projectTeamMember/ endpoint. ProjectTeamMemberService
 * uses it for the Get overloads that take no parent project.
 */
using System;
using GoApi.Core;
using GoApi.Global;

namespace GoApi.Projects
{
    class DirectProjectTeamMemberService : DataObjectCrudService<ProjectTeamMember>
    {
        /// <summary>
        /// Delegates to the host constructor with the global Settings.Mode.
        /// </summary>
        [Obsolete("Please use a constructor specifying the endpoint")]
        internal DirectProjectTeamMemberService(IAuthorization authorization)
            : this(authorization, Settings.Mode)
        {
        }
        internal DirectProjectTeamMemberService(IAuthorization authorization, Global.Settings.Host host)
            : base(authorization, host.GetEndPoint("projectTeamMember/"))
        {
        }
    }
}
