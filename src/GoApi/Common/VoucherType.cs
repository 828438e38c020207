/*
 * Voucher kinds carried by ledger entries, with None as the zero default.
 */
namespace GoApi.Common
{
    public enum VoucherType
    {
        None = 0,
        OutgoingInvoice = 1,
        IncomingInvoice = 2,
        ManualVoucher = 3,
        BankVoucher = 4
    }
}
