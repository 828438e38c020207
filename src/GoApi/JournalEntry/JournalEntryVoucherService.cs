/*
 * CRUD service for journal entry vouchers at journalEntryVoucher/ under the host's base address.
 */
using GoApi.Core;
using GoApi.Global;

namespace GoApi.JournalEntry
{
    public class JournalEntryVoucherService : DataObjectCrudService<JournalEntryVoucher>
    {
        public JournalEntryVoucherService(IAuthorization authorization, Settings.Host host)
            : base(authorization, host.GetEndPoint("journalEntryVoucher/"))
        {
        }
    }
}
