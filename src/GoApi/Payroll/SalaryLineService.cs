/*
 * Client for payroll salary lines on the payroll/salaryLine/ endpoint, built on the CRUD base
 * service.
 */
using GoApi.Core;
using GoApi.Global;
using System;

namespace GoApi.Payroll
{
    public class SalaryLineService : DataObjectCrudService<SalaryLine>
    {
        /// <summary>
        /// Delegates to the host constructor with the global Settings.Mode.
        /// </summary>
        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public SalaryLineService(IAuthorization authorization)
            : this(authorization, Settings.Mode)
        {
        }


        public SalaryLineService(IAuthorization authorization, Global.Settings.Host host)
            : base(authorization, host.GetEndPoint("payroll/salaryLine/"))
        {
        }
    }
}
