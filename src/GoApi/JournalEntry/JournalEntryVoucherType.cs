namespace GoApi.JournalEntry
{
    // Type of voucher Valid values are: 
    // 1. SupplierInvoice 
    // 2. SupplierCreditNote 
    // 3. Expense 
    // 4. ManualJournal 
    // 5. CashJournal 
    // 6. BankJournal 
    // 7. YearEndJournal
    public enum JournalEntryVoucherType
    {
        None = 0,
        SupplierInvoice = 1,
        SupplierCreditNote = 2,
        Expense = 3,
        ManualJournal = 4,
        CashJournal = 5,
        BankJournal = 6,
        YearEndJournal = 7,
    }
}
