/*
 * Client for locations on the location/ endpoint of the chosen host, built on the CRUD base
 * service.
 */
using GoApi.Core;
using GoApi.Global;
using System;

namespace GoApi.Projects
{
    public class LocationService : DataObjectCrudService<Location>
    {
        /// <summary>
        /// Delegates to the host constructor with the global Settings.Mode.
        /// </summary>
        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public LocationService(IAuthorization authorization)
            : this(authorization, Settings.Mode)
        {
        }


        public LocationService(IAuthorization authorization, Global.Settings.Host host)
            : base(authorization, host.GetEndPoint("location/"))
        {
        }
    }
}
