/*
 * Attachment sent with a journal entry voucher: its name, file type and content as Base64 text.
 */
using GoApi.Voucher;

namespace GoApi.JournalEntry
{
    public class JournalEntryFile
    {
        public string FileName { get; set; }
        public DocumentationFileType FileType { get; set; }
        public string Base64EncodedData { get; set; }
    }
}
