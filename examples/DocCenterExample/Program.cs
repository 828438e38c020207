// Example for the msVismaDocCenter library: reads a request file into RequestParameters and prints its values
// (RequestParameters deletes the request file once it has read it), then saves the document embedded in an
// EHF invoice beside that invoice.
//   mono DocCenterExample.exe <request file> <EHF file>
using System;
using System.IO;
using msVismaDocCenter;

namespace DocCenterExample
{
    class Program
    {
        static void Main(string[] args)
        {
            var request = new RequestParameters(args[0]);
            Console.WriteLine($"Function={request.Function} Mode={request.Mode} Caption={request.Caption} ERPSystem={request.VismaERPSystem}");
            Console.WriteLine($"VDCLocation={request.VDCLocation} ImageFormat={request.DocImageFormat} UserName={request.Username} DisplayMode={request.DisplayMode}");
            Console.WriteLine($"Client={request.Client} DocumentId={request.DocumentId} RequestNo={request.RequestNo}");

            var ehf = new EhfReader(args[1]);
            if (!ehf.HasDoc)
            {
                Console.WriteLine("No embedded document in " + args[1]);
                return;
            }
            var target = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[1])), Path.GetFileName(ehf.DocFilename ?? "document"));
            ehf.SaveDocToFile(target);
            Console.WriteLine($"Saved the embedded {ehf.DocFormat} document to {target}");
        }
    }
}
