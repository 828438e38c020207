/*
 * Parses an XML stream up to the first cbc:EmbeddedDocumentBinaryObject element and keeps its
 * mimeCode, filename and base64 text. SaveDocToFile then decodes that text and writes it to disk.
 * Each constructor runs the parse once, so the fields are set when construction ends.
 */
using System;
using System.IO;
using System.Xml;

namespace msVismaDocCenter
{
    public class EhfReader
    {
        public bool IsEhf = false;
        public bool HasDoc = false;

        public string Filename = null;
        public string Version = null;
        public string DocFormat = null;         // application/vnd.eine
        public string DocFilename = null;       // 07_1004_Purchase_Order_20210120_225053.html
        public string DocEmbedded = null;       // The document, base64 encoded. 

        public EhfReader(Stream astream)
        {
            Read(astream);
        }

        public EhfReader(byte[] abytes)
        {
            Stream vstream=new MemoryStream(abytes);
            Read(vstream);
        }

        public EhfReader(string afilename)
        {
            Filename = afilename;
            using (Stream vstream = new FileStream(Filename, FileMode.Open, FileAccess.Read))
            {
                Read(vstream);
            }
        }

        /// <summary>
        /// Returns the text after the first slash, so "application/pdf" gives "pdf"; a value with
        /// no slash is returned whole.
        /// </summary>
        string FindFormat(string avalue)
        {
            string vformat;
            string[] vstr = avalue.Split('/');
            if (vstr.Length > 1)
            {
                vformat = vstr[1];
            }
            else
            {
                vformat = avalue;
            }
            return vformat;
        }

        private void Read(Stream astream)
        {
            //EHF format
            XmlTextReader vreader = new XmlTextReader(astream);
            // With no resolver, external entities and DTD references are not fetched.
            vreader.XmlResolver = null;

            if (vreader.ReadToFollowing("cbc:EmbeddedDocumentBinaryObject"))
            {
                DocFormat = vreader.GetAttribute("mimeCode");
                DocFilename = vreader.GetAttribute("filename");
                // Moves to the element's first child; an empty element, or a CDATA or comment
                // child, leaves DocEmbedded null.
                vreader.Read();
                if (vreader.NodeType == XmlNodeType.Text)
                {
                    DocEmbedded = vreader.Value;
                }
            }
            HasDoc = !string.IsNullOrEmpty(DocEmbedded);
            // An XML file with no embedded text counts as not EHF.
            IsEhf = HasDoc;
        }


        public void SaveDocToFile(string afilename)
        {
            if (!string.IsNullOrEmpty(DocEmbedded))
            {
                File.WriteAllBytes(afilename, Convert.FromBase64String(DocEmbedded));
            }
        }
    }
}
