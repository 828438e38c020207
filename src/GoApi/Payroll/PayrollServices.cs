/*
 * Groups the payroll services behind one object. Each service is built lazily on first property
 * access, using the authorization and host captured by the constructor.
 */
using GoApi.Core;
using GoApi.Global;
using System;

namespace GoApi.Payroll
{
    public class PayrollServices
    {
        /// <summary>
        /// Lazy&lt;T&gt; with only a factory is thread-safe by default, so each property yields a
        /// single shared instance even under concurrent first access.
        /// </summary>
        private readonly Lazy<PayItemService> payItemService;
        private readonly Lazy<SalaryLineService> salaryLineService;

        /// <summary>
        /// Uses the global Settings.Mode host in place of an explicit one.
        /// </summary>
        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public PayrollServices(IAuthorization authorization)
            : this(authorization, Settings.Mode)
        {
        }


        public PayrollServices(IAuthorization authorization, Global.Settings.Host host)
        {
            payItemService = new Lazy<PayItemService>(() => new PayItemService(authorization, host));
            salaryLineService = new Lazy<SalaryLineService>(() => new SalaryLineService(authorization, host));
        }

        public PayItemService PayItem => payItemService.Value;

        public SalaryLineService SalaryLine => salaryLineService.Value;
    }
}
