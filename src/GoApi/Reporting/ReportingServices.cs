/*
 * Groups the five reporting services behind lazily created properties. Each Lazy holds a factory
 * that captures the shared authorization and host, so a service is constructed on the first read
 * of its property and the same instance is returned after that. A service that is never read is
 * never built. With the default mode of Lazy, concurrent first reads still get one instance.
 */
using System;
using GoApi.Core;
using GoApi.Global;
using GoApi.Reporting.AccountTransactions;
using GoApi.Reporting.InvoiceJournal;
using GoApi.Reporting.Ledger;
using GoApi.Reporting.TrialBalance;

namespace GoApi.Reporting
{
    public class ReportingServices
    {
        private readonly Lazy<TrialBalanceService> trialBalanceService;
        private readonly Lazy<AccountTransactionsService> accountTransactionsService;
        private readonly Lazy<InvoiceJournalService> invoiceJournalService;
        private readonly Lazy<CustomerLedgerService> customerLedgerService;
        private readonly Lazy<SupplierLedgerService> supplierLedgerService;

        /// <summary>
        /// Nothing is sent to the API here; the authorization is only captured for the services
        /// built later.
        /// </summary>
        public ReportingServices(IAuthorization authorization, Settings.Host host)
        {
            trialBalanceService = new Lazy<TrialBalanceService>(() => new TrialBalanceService(authorization, host));
            accountTransactionsService = new Lazy<AccountTransactionsService>(() => new AccountTransactionsService(authorization, host));
            invoiceJournalService = new Lazy<InvoiceJournalService>(() => new InvoiceJournalService(authorization, host));
            customerLedgerService = new Lazy<CustomerLedgerService>(() => new CustomerLedgerService(authorization, host));
            supplierLedgerService = new Lazy<SupplierLedgerService>(() => new SupplierLedgerService(authorization, host));
        }

        public TrialBalanceService TrialBalance => trialBalanceService.Value;

        public AccountTransactionsService AccountTransactions => accountTransactionsService.Value;

        public InvoiceJournalService InvoiceJournal => invoiceJournalService.Value;

        public CustomerLedgerService CustomerLedger => customerLedgerService.Value;

        public SupplierLedgerService SupplierLedger => supplierLedgerService.Value;
    }
}
