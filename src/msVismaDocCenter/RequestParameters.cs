/*
 * Holds the settings of one request, read from a key=value request file through IniReader and then
 * removed from disk. The constructor calls SetParameters before deleting the file, so the values
 * are already in the fields when the file goes; SetParameters can also be called again to reload
 * from another file. Every field except MaxInactiveSecs, AppFolder and AppName comes from the
 * file; the last two are only set through their setters.
 */
using System.IO;

namespace msVismaDocCenter
{
    public class RequestParameters
    {
        private int FMaxInactiveSecs = 180;
        private int FClient = 0;
        private int FDocumentId = 0;
        private int FRequestNo = 0;
        private string FMode = "";
        private string FDocImageFormat = ".png";
        private string FFunction = "NOFUNC";
        private string FVismaERPSystem = "VB";
        private string FVDCLocation = "";
        private string FUsername = "";
        private string FPassword = "";
        private string FCaption = "";
        private string FAppFolder = "";
        private string FAppName = "";
        private string FDisplayMode = "SHOW";

        public RequestParameters(string requestFileName)
        {
            SetParameters(requestFileName);
            // Deleting after reading means each request file is used once; a second
            // RequestParameters for the same path finds no file and gets all defaults.
            File.Delete(requestFileName); // parametrit luettu. Request file turhaksi.
        }

        public void SetParameters(string requestFileName)
        {
            IniReader ini = new IniReader(requestFileName);

            FFunction = ini.GetString("DummySection", "FUNCTION", "");
            FMode = ini.GetString("DummySection", "MODE", "");
            FCaption = ini.GetString("DummySection", "Caption", "");
            FVismaERPSystem = ini.GetString("DummySection", "ERPSystem", "VB");
            FVDCLocation = ini.GetString("DummySection", "VDCLocation", "");
            FDocImageFormat = ini.GetString("DummySection", "ImageFormat", ".png");
            FUsername = ini.GetString("DummySection", "UserName", "");
            FPassword = ini.GetString("DummySection", "Password", "");
            // A missing DisplayMode key yields "", replacing the "SHOW" field initializer; the
            // other string keys likewise take the defaults given here rather than their
            // initializers.
            FDisplayMode = ini.GetString("DummySection", "DisplayMode", "");
            // Absent or non-numeric integer keys become -1, not the 0 the fields start with; for
            // example "Client=abc" gives -1.
            FClient = ini.GetInt("DummySection", "Client", -1);
            FDocumentId = ini.GetInt("DummySection", "DocumentId", -1);
            FRequestNo = ini.GetInt("DummySection", "RequestNo", -1);
        }

        /// <summary>
        /// Fixed at 180 seconds; it is not read from the request file.
        /// </summary>
        public int MaxInactiveSecs
        {
            get { return FMaxInactiveSecs; }
        }

        public int Client
        {
            get { return FClient; }
        }

        public int DocumentId
        {
            get { return FDocumentId; }
        }

        public int RequestNo
        {
            get { return FRequestNo; }
        }

        public string Mode
        {
            get { return FMode; }
        }

        public string DocImageFormat
        {
            get { return FDocImageFormat; }
        }

        public string Function
        {
            get { return FFunction; }
        }

        public string VismaERPSystem
        {
            get { return FVismaERPSystem; }
        }

        public string VDCLocation
        {
            get { return FVDCLocation; }
        }

        public string Username
        {
            get { return FUsername; }
        }

        public string Password
        {
            get { return FPassword; }
        }

        public string Caption
        {
            get { return FCaption; }
        }

        public string DisplayMode
        {
            get { return FDisplayMode; }
        }

        public string AppFolder
        {
            get { return FAppFolder; }
            set { FAppFolder = value; }
        }

        public string AppName
        {
            get { return FAppName; }
            set { FAppName = value; }
        }
    }
}
