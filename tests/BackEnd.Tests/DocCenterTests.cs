/*
 * Tests the document-centre helpers. RequestParameters reads an INI-style request file. EhfReader
 * pulls the Base64 embedded document out of EHF invoice XML, read from a file or from bytes. One
 * test runs the example executable end to end in the test process.
 */
using System;
using System.IO;
using System.Text;
using msVismaDocCenter;
using Xunit;

namespace BackEnd.Tests
{
    public class DocCenterTests
    {
        /// <summary>
        /// Writes the text to a new temp file and returns its path. The file is not removed here.
        /// </summary>
        private static string TempFile(string contents)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, contents);
            return file;
        }

        [Fact]
        public void RequestFileIsReadIntoRequestParametersAndDeleted()
        {
            // The input mixes key cases, pads one value with spaces and gives a non-numeric
            // DocumentId.
            var file = TempFile("[Request]\nFUNCTION=SHOWDOC\nmode= view \nClient=12\nDocumentId=abc\nImageFormat=.jpg\n");

            var request = new RequestParameters(file);

            Assert.Equal("SHOWDOC", request.Function);
            Assert.Equal("view", request.Mode);
            Assert.Equal(12, request.Client);
            // The non-numeric DocumentId and the absent RequestNo both come back as -1.
            // VismaERPSystem falls back to VB.
            Assert.Equal(-1, request.DocumentId);
            Assert.Equal(-1, request.RequestNo);
            Assert.Equal(".jpg", request.DocImageFormat);
            Assert.Equal("VB", request.VismaERPSystem);
            // Reading the request file consumes it: the file is deleted.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void EmbeddedDocumentOfAnEhfInvoiceIsSaved()
        {
            var document = Encoding.ASCII.GetBytes("%PDF-1.4 test");
            var ehf = TempFile("<Invoice xmlns:cbc=\"urn:cbc\"><cbc:ID>1</cbc:ID><cbc:EmbeddedDocumentBinaryObject mimeCode=\"application/pdf\" filename=\"A.pdf\">"
                + Convert.ToBase64String(document) + "</cbc:EmbeddedDocumentBinaryObject></Invoice>");
            var target = ehf + ".pdf";

            var reader = new EhfReader(ehf);
            reader.SaveDocToFile(target);

            Assert.True(reader.IsEhf);
            Assert.Equal("application/pdf", reader.DocFormat);
            Assert.Equal("A.pdf", reader.DocFilename);
            // The decoded bytes must match the original exactly, so the Base64 payload is written
            // without any change.
            Assert.Equal(document, File.ReadAllBytes(target));
        }

        [Fact]
        public void ExampleSavesTheEmbeddedDocumentBesideTheInvoiceUnderItsFileName()
        {
            var folder = StandIn.NewFolder();
            var ehf = Path.Combine(folder, "invoice.xml");
            File.WriteAllText(ehf, "<Invoice xmlns:cbc=\"urn:cbc\"><cbc:EmbeddedDocumentBinaryObject mimeCode=\"application/pdf\" filename=\"Vedlegg/A.pdf\">"
                + Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4")) + "</cbc:EmbeddedDocumentBinaryObject></Invoice>");

            // Runs the example program inside the current AppDomain, passing the request file
            // first and the invoice second.
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DocCenterExample.exe"), new[] { TempFile("FUNCTION=SHOWDOC\n"), ehf });

            // The directory part of the embedded file name is dropped, and the document is written
            // beside the invoice.
            Assert.Equal("%PDF-1.4", File.ReadAllText(Path.Combine(folder, "A.pdf")));
        }

        [Fact]
        public void XmlWithoutEmbeddedDocumentHasNoDocumentAndSavesNothing()
        {
            // Loads the XML from bytes instead of a file path.
            var reader = new EhfReader(Encoding.UTF8.GetBytes("<Invoice xmlns:cbc=\"urn:cbc\"><cbc:ID>1</cbc:ID></Invoice>"));
            var target = Path.GetTempFileName() + ".pdf";

            reader.SaveDocToFile(target);

            Assert.False(reader.HasDoc);
            // IsEhf is false here although the root is Invoice, so in these tests it follows
            // whether an embedded document was found.
            Assert.False(reader.IsEhf);
            Assert.False(File.Exists(target));
        }
    }
}
