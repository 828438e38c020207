using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GoApi.Core;
using GoApi.Global;
using GoApi.Import;
using GoApi.Invoices;
using GoApi.Payroll;
using GoApi.Products;
using GoApi.Projects;
using GoApi.Reporting.AccountTransactions;
using GoApi.Reporting.InvoiceJournal;
using GoApi.Reporting.Ledger;
using GoApi.SalesOrders;
using Xunit;

namespace BackEnd.Tests
{
    public class GoApiServiceTests
    {
        /// <summary>
        /// Static, so a single server and its data live for the whole test class, not for each
        /// test.
        /// </summary>
        private static readonly StandIn Server = new StandIn();
        private const Settings.Host Live = Settings.Host.Live;
        private readonly Authorization authorization;

        public GoApiServiceTests()
        {
            Environment.SetEnvironmentVariable("GOAPI_LIVE_ENDPOINT", Server.BaseAddress);
            authorization = SignIn(StandIn.ClientKey, null);
        }

        /// <summary>
        /// A null token store means the token is only kept in memory.
        /// </summary>
        private static Authorization SignIn(string clientKey, BasicTokenStore tokenStore)
        {
            return new Authorization(new AuthorizationSettings { ApplicationKey = "app", ClientKey = clientKey, TokenStore = tokenStore, EndPointHost = Live });
        }

        /// <summary>
        /// Saves first with the sync call and second with the async call, then expects the list to
        /// hold exactly those two in save order. The service must therefore be empty at the start.
        /// The key is read through GetKeyProperty so any DataObject type works. Deleting first must
        /// leave only second, and second is deliberately left on the server.
        /// </summary>
        private static void SaveListGetDelete<T>(DataObjectCrudService<T> service, T first, T second, Func<T, object> value) where T : DataObject
        {
            first = service.Save(first);
            second = service.SaveAsync(second).Result;

            Assert.Equal(new[] { value(first), value(second) }, service.Get().Select(value));
            Assert.Equal(value(second), value(service.Get((long)second.GetKeyProperty().GetValue(second))));
            Assert.True(service.Delete(first));
            Assert.Equal(new[] { value(second) }, service.Get().Select(value));
        }

        [Fact]
        public void PayrollListsPayItemsAndStoresSalaryLines()
        {
            var payroll = new PayrollServices(authorization, Live);

            // The two pay items come from the seed data, not from anything this test saves.
            Assert.Equal(new[] { "Fastlønn", "Timelønn" }, payroll.PayItem.Get().Select(item => item.Name));
            SaveListGetDelete(payroll.SalaryLine, new SalaryLine { EmployeeCode = 7, Amount = 100 }, new SalaryLine { EmployeeCode = 8, Amount = 200 }, line => line.Amount);
        }

        [Fact]
        public void ProductsProductGroupsAndLocationsAreSavedListedFetchedAndDeleted()
        {
            SaveListGetDelete(new ProductService(authorization, Live), new Product { Name = "Kaffe" }, new Product { Name = "Bolle" }, product => product.Name);
            SaveListGetDelete(new ProductGroupService(authorization, Live), new ProductGroup { Name = "Drikke" }, new ProductGroup { Name = "Bakst" }, group => group.Name);
            SaveListGetDelete(new LocationService(authorization, Live), new Location { Name = "Bergen" }, new Location { Name = "Oslo" }, location => location.Name);
        }

        [Fact]
        public void ProjectsWithTheirTeamMembersAndActivities()
        {
            var projects = new ProjectService(authorization, Live);
            SaveListGetDelete(projects, new Project { Code = "P0" }, new Project { Code = "P1" }, project => project.Code);
            // After the helper only P1 is left, so Single returns it.
            var first = projects.Get().Single();
            var second = projects.Save(new Project { Code = "P2" });

            var member = projects.TeamMember.Post(first, new ProjectTeamMember { EmployeeCode = 7 });
            projects.TeamMember.Post(second, new ProjectTeamMember { EmployeeCode = 8 });
            var activity = projects.Activity.Post(first, new ProjectActivity { ActivityCode = "MØTE" });
            projects.Activity.Post(second, new ProjectActivity { ActivityCode = "REISE" });

            // The team member takes its project code from the project it was posted to.
            Assert.Equal("P1", member.ProjectCode);
            Assert.Equal(7, projects.TeamMember.Get(first).Single().EmployeeCode);
            Assert.Equal(7, projects.TeamMember.Get(first, member.Id.Value).EmployeeCode);
            // Without a project, team members of all projects come back: P1 and P2.
            Assert.Equal(new[] { "P1", "P2" }, projects.TeamMember.Get().Select(m => m.ProjectCode));
            Assert.Equal(7, projects.TeamMember.Get(member.Id.Value).EmployeeCode);
            Assert.Equal("MØTE", projects.Activity.Get(first, activity.Id.Value).ActivityCode);
            Assert.Equal(new[] { "MØTE", "REISE" }, projects.Activity.Get().Select(a => a.ActivityCode));
            // Passing a null project gives the same result as listing all activities.
            Assert.Equal(new[] { "MØTE", "REISE" }, projects.Activity.Get((Project)null).Select(a => a.ActivityCode));
            Assert.Equal("P1", projects.Activity.Get(activity.Id.Value).ProjectCode);
            Assert.True(projects.TeamMember.Delete(first, member));
            Assert.True(projects.Activity.Delete(first, activity));
            // Deleting the member through its project leaves that project with no team members,
            // while P2's activity is untouched.
            Assert.Empty(projects.TeamMember.Get(first));
            Assert.Equal("REISE", projects.Activity.Get(second).Single().ActivityCode);
        }

        [Fact]
        public void AccountTransactionsByDatesAndByAccount()
        {
            var transactions = new AccountTransactionsService(authorization, Live);

            // The range includes both end dates and covers transactions 1 to 4.
            Assert.Equal(new long[] { 1, 2, 3, 4 }, transactions.Get(new DateTime(2024, 6, 1), new DateTime(2025, 1, 10)).Select(t => t.Id));
            // Limiting to account 1920 from 2 June 2024 leaves only transaction 3.
            Assert.Equal(new long[] { 3 }, transactions.Get(1920, new DateTime(2024, 6, 2), new DateTime(2025, 1, 10)).Select(t => t.Id));
        }

        [Fact]
        public void InvoiceJournalByDatesAndNumbersWithPdfAndExternalCaseNumber()
        {
            var journal = new InvoiceJournalService(authorization, Live);
            var id = new Guid("6a1c0e55-0c1b-4a57-9d2e-3f1e2d3c4b02");

            // Filtered by date, only invoice 7 falls in January–February 2025. Filtered by number,
            // 7 to 8 includes both ends.
            Assert.Equal(new long[] { 7 }, journal.Get(new DateTime(2025, 1, 1), new DateTime(2025, 2, 28)).Select(i => i.InvoiceNo));
            Assert.Equal(new long[] { 7, 8 }, journal.Get(7, 8).Select(i => i.InvoiceNo));
            Assert.True(journal.SetExternalCaseNumber(id, "SAK-1"));
            // The case number set through the Guid shows up on invoice 8, so that Guid identifies
            // invoice 8.
            Assert.Equal("SAK-1", journal.Get(8, 8).Single().ExternalCaseNumber);
            Assert.Contains("(Invoice 8)", new StreamReader(journal.GetPdf(id)).ReadToEnd());
        }

        [Fact]
        public void SupplierLedgerOpenItemsStatementAndMatching()
        {
            var ledger = new SupplierLedgerService(authorization, Live);

            // A null date lists all open supplier items. A date limits them to items open on that
            // day, which leaves 11 for 15 February.
            Assert.Equal(new long[] { 11, 12 }, ledger.GetOpenItems(null).Select(e => e.Id));
            Assert.Equal(new long[] { 11 }, ledger.GetOpenItems(new DateTime(2025, 2, 15)).Select(e => e.Id));
            Assert.Equal(new long[] { 12, 13 }, ledger.GetStatement(new DateTime(2025, 3, 1), new DateTime(2025, 4, 30)).Select(e => e.Id));
            // Matching 11 with 13 is refused and returns false. Matching 11 with 12 succeeds and
            // closes both.
            Assert.False(ledger.MatchEntries(new MatchRequest { EntryIds = { 11, 13 } }));
            Assert.True(ledger.MatchEntries(new MatchRequest { EntryIds = { 11, 12 } }));
            Assert.Empty(ledger.GetOpenItems(null));
            // Both matched entries are found under match id 2.
            Assert.Equal(new[] { "Lager AS", "Lager AS" }, ledger.GetEntriesByMatchId(2).Select(e => e.Supplier.Name));
            Assert.True(ledger.UnmatchEntries(new MatchRequest { EntryIds = { 11 } }));
            // Unmatching 11 reopens only that entry, with its balance of -300.
            Assert.Equal(-300, ledger.GetOpenItems(null).Single().Balance);
        }

        [Fact]
        public void ImportIsSavedPostedAndBookedOrRefusedWhenItDoesNotBalance()
        {
            var imports = new ImportService(authorization, Live);
            // A local helper that builds journal lines with the same date and text, so each import
            // only differs in account and amount.
            ImportLine Line(long account, decimal amount) => new ImportLine { AccountNumber = account, Amount = amount, DocumentDate = new DateTime(2025, 3, 31), Description = "Lønn mars" };

            // 500 on 5000 against -500 on 1920 sums to zero, so the import can be posted.
            var import = imports.Save(new Import { Type = ImportType.Journal, ImportLines = { Line(5000, 500), Line(1920, -500) } });
            Assert.True(imports.Status(import).CanBePosted);
            imports.Post(import);

            Assert.True(imports.Status(import).IsPosted);
            var booked = new AccountTransactionsService(authorization, Live).Get(5000, new DateTime(2025, 3, 31), new DateTime(2025, 3, 31)).Single();
            Assert.Equal(500, booked.Amount);
            // The booked transaction refers back to the import it was created from.
            Assert.Equal(import.Id, booked.CreatedFromImportJournalId);
            var unbalanced = imports.Save(new Import { Type = ImportType.Journal, ImportLines = { Line(5000, 10) } });
            // A single line of 10 does not balance, and posting it throws a validation exception.
            Assert.Throws<ApiValidationException>(() => imports.Post(unbalanced));
        }

        [Fact]
        public void OutgoingAndRecurringInvoicesAreListedSavedFetchedAndDeleted()
        {
            var outgoing = new OutgoingInvoiceService(authorization, Live);
            var recurring = new RecurringInvoiceService(authorization, Live);

            var first = outgoing.Save(new OutgoingInvoice());
            var second = outgoing.Save(new OutgoingInvoice());
            var monthly = recurring.Save(new RecurringInvoice { SendFrequency = 1, SendFrequencyUnit = SalesOrderSendFrequencyUnit.Monthly });
            var yearly = recurring.Save(new RecurringInvoice { SendFrequency = 1, SendFrequencyUnit = SalesOrderSendFrequencyUnit.Yearly });

            // Invoices come back in the order they were saved.
            Assert.Equal(new[] { first.Id, second.Id }, outgoing.List().Select(i => i.Id));
            Assert.Equal(second.Id, outgoing.Get(second.Id.Value).Id);
            Assert.True(outgoing.Delete(first));
            Assert.Equal(new[] { second.Id }, outgoing.List().Select(i => i.Id));
            Assert.Equal(new[] { monthly.Id, yearly.Id }, recurring.List().Select(i => i.Id));
            Assert.Equal(SalesOrderSendFrequencyUnit.Yearly, recurring.Get(yearly.Id.Value).SendFrequencyUnit);
            Assert.True(recurring.Delete(monthly));
            Assert.Equal(new[] { yearly.Id }, recurring.List().Select(i => i.Id));
        }

        [Fact]
        public void UnknownIdThrowsApiException()
        {
            Assert.Throws<ApiException>(() => new ProductService(authorization, Live).Get(999));
        }

        [Fact]
        public void DeleteOfEntityWhoseKeyHasNoValueThrows()
        {
            // Assert.Throws matches the exact type, so the delete must throw a plain Exception,
            // not a subclass of it.
            Assert.Throws<Exception>(() => new LocationService(authorization, Live).Delete(new Location { Name = "Uten id" }));
        }

        [Fact]
        public void RefusedSignInThrowsApiException()
        {
            // ToList makes sure the result is enumerated inside the lambda, so the refused sign-in
            // surfaces there.
            Assert.Throws<ApiException>(() => new ProductService(SignIn("unknown-client-key", null), Live).Get().ToList());
        }

        [Fact]
        public void StoredTokenIsTakenOnlyForItsOwnClientKey()
        {
            // A file-backed token store in a new temp file. It is shared by the sign-ins below.
            var store = new BasicTokenStore(Path.GetTempFileName(), null);
            var token = SignIn(StandIn.ClientKey, store).GetAccessToken();

            // A second sign-in with the same key and store gets back the same token.
            Assert.Equal(token, SignIn(StandIn.ClientKey, store).GetAccessToken());
            // A different client key does not take the stored token, and its own sign-in is
            // refused.
            Assert.Throws<ApiException>(() => SignIn("unknown-client-key", store).GetAccessToken());
        }
    }
}
