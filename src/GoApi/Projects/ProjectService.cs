/*
 * Project client on the project/ endpoint. Team member and activity sub-services are exposed as
 * properties, each built lazily on first access with the same authorization and host.
 */
using GoApi.Core;
using GoApi.Global;
using System;

namespace GoApi.Projects
{
    public class ProjectService : DataObjectCrudService<Project>
    {
        private readonly Lazy<ProjectTeamMemberService<Project>> teamMemberService;
        private readonly Lazy<ProjectActivityService<Project>> projectActivityService;
        /// <summary>
        /// Delegates to the host constructor with the global Settings.Mode.
        /// </summary>
        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public ProjectService(IAuthorization authorization)
            : this(authorization, Settings.Mode)
        {
        }

        public ProjectService(IAuthorization authorization, Global.Settings.Host host)
            : base(authorization, host.GetEndPoint("project/"))
        {
            // Both sub-services also target project/, adding the parent project's Id to their
            // paths.
            teamMemberService = new Lazy<ProjectTeamMemberService<Project>>(() => new ProjectTeamMemberService<Project>(authorization, host));
            projectActivityService = new Lazy<ProjectActivityService<Project>>(() => new ProjectActivityService<Project>(authorization, host));
        }

        /// <inheritdoc cref="ProjectTeamMemberService{T}"/>
        public ProjectTeamMemberService<Project> TeamMember => teamMemberService.Value;

        /// <inheritdoc cref="ProjectActivityService{T}"/>
        public ProjectActivityService<Project> Activity => projectActivityService.Value;
    }
}
