/*
 * Internal client bound to the top-level projectActivity/ endpoint. ProjectActivityService uses it
 * for the Get overloads that take no parent project.
 */
using System;
using GoApi.Core;
using GoApi.Global;

namespace GoApi.Projects
{
    class DirectProjectActivityService : DataObjectCrudService<ProjectActivity>
    {
        /// <summary>
        /// Delegates to the host constructor with the global Settings.Mode.
        /// </summary>
        [Obsolete("Please use a constructor specifying the endpoint mode")]
        internal DirectProjectActivityService(IAuthorization authorization)
            : this(authorization, Settings.Mode)
        {
        }
        internal DirectProjectActivityService(IAuthorization authorization, Global.Settings.Host host)
            : base(authorization, host.GetEndPoint("projectActivity/"))
        {
        }
    }
}
