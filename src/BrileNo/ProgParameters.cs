/*
 * Parses the command-line arguments into settings that the export class reads, checks that each
 * DataType has the arguments it needs, and writes log, parameter and error records into the same
 * result file. Arguments have the form "/XX" plus one separator character and a value; the whole
 * argument is upper-cased before parsing. Date ranges and date lists are parsed with the nb-NO
 * format, and end dates are moved to 23:59:59. ErrorCode is shared state: IsCorrect sets 1, a
 * failed file write sets 2 and stops all further writes, and ReportError stores the caller's code.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace BrileNo
{
    /// <summary>
    /// All values come from the constructor's argument parsing; only ErrorCode and Tag can be
    /// changed from outside.
    /// </summary>
    public class ProgParameters
    {

        /// <summary>
        /// Both stay at DateTime.MinValue unless /FD or /TD is given; the Specified flags record
        /// whether they were set.
        /// </summary>
        private DateTime fFromDate;
        private DateTime fToDate;
        private bool fPause = false;
        private bool fDemo = false;
        private bool fFromDateSpecified = false;
        private bool fToDateSpecified = false;

        /// <summary>
        /// Once this is 2, AddToFile writes nothing more, so later logs go only to the console.
        /// </summary>
        private int fErrorCode = 0;

        private string fResultFile = "";
        private string fDatatype = "";
        private int fNoOfYears = 0;
        private int[] fYears = null;
        private int fNoOfDates = 0;
        private DateTime[] fDates = null;
        private int fPeriod = 0;

        private string fGoClientId = "";
        private string fDataId = "";

        /// <summary>
        /// -1 means no /BN argument; IsCorrect requires a value of 0 or more for the image and EHF
        /// exports.
        /// </summary>
        private int fBilagsnr = -1;
        private int fAntall = 0;

        /// <summary>
        /// Not set by any argument; 0 by default, and the export class treats 1 as the VAT-code
        /// variant.
        /// </summary>
        private int fTag = 0;

        /// <summary>
        /// Parses the arguments in order, so a repeated key keeps its last value; if the result
        /// file has no extension afterwards, the path is assumed to have been split at spaces and
        /// is rebuilt.
        /// </summary>
        public ProgParameters(string[] aArgs)
        {
            for (int i = 0; i < aArgs.Length; i++)
            {
                Process(aArgs[i]);
            }
            // This log line is written to the result file name as it stood before FixResultFile
            // rebuilds it.
            if (!ValidResultFile())
            {
                Log("LOG", "Ikke gyldig filnavn", true, true);
                FixResultFile(aArgs);
            }
        }

        public string ResultFile { get { return fResultFile; } }
        public string DataType { get { return fDatatype; } }
        public int NoOfYears { get { return fNoOfYears; } }
        public int[] Years { get { return fYears; } }
        public int NoOfDates { get { return fNoOfDates; } }
        public DateTime[] Dates { get { return fDates; } }
        public int Period { get { return fPeriod; } }
        public string DataId { get { return fDataId; } }
        public DateTime FromDate { get { return fFromDate; } }
        public DateTime ToDate { get { return fToDate; } }
        public bool FromDateSpecified { get { return fFromDateSpecified; } }
        public bool ToDateSpecified { get { return fToDateSpecified; } }
        public string GoClientId { get { return fGoClientId; } }
        public bool Pause { get { return fPause; } }
        public bool Demo { get { return fDemo; } }
        public int ErrorCode { get { return fErrorCode; } set { fErrorCode = value; } }
        public int Bilagsnr { get { return fBilagsnr; } }
        public int Antall { get { return fAntall; } }
        public string Filename { get { return fResultFile; } }
        public int Tag { get { return fTag; } set { fTag = value; } }

        #region Parms
        /// <summary>
        /// Arguments of 4 characters or fewer and unknown keys are ignored without any error.
        /// </summary>
        private void Process(string aParm)
        {
            // Upper-casing applies to values too, so file paths, ids and the client id are stored
            // in upper case.
            String usParm = (aParm.ToUpper());
            if (usParm.Length > 4)
            {
                // The key is the first three characters and the value starts after the fourth, so
                // any single separator works: "/rf=out.txt" and "/RF:out.txt" both give key "/RF"
                // and value "OUT.TXT".
                String aCmd = (usParm.Substring(0, 3)).ToUpper();
                String aVal = (usParm.Substring(4, usParm.Length - 4)).Trim();
                if (aCmd == "/RF")
                {
                    fResultFile = aVal;
                }
                else if (aCmd == "/CI")
                {
                    fGoClientId = aVal;
                }
                else if (aCmd == "/DT")
                {
                    fDatatype = aVal;
                }
                else if (aCmd == "/PE")
                {
                    fPeriod = Convert.ToInt32(aVal);
                }
                else if (aCmd == "/DI")
                {
                    fDataId = aVal;
                }
                else if (aCmd == "/FD")
                {
                    fFromDate = FixFromDate(aVal);
                    fFromDateSpecified = true;
                }
                else if (aCmd == "/TD")
                {
                    fToDate = FixToDate(aVal);
                    fToDateSpecified = true;
                }
                else if (aCmd == "/YS")
                {
                    ProcessYears(aVal);
                }
                else if (aCmd == "/DS")
                {
                    ProcessDates(aVal);
                }
                else if (aCmd == "/PA")
                {
                    // Only YES or JA switch the flag on; any other value turns it off.
                    fPause = ((aVal == "YES") || (aVal == "JA"));
                }
                else if (aCmd == "/DM")
                {
                    fDemo = ((aVal == "YES") || (aVal == "JA"));
                }
                else if (aCmd == "/BN")
                {
                    fBilagsnr = Convert.ToInt32(aVal);
                }
                else if (aCmd == "/AN")
                {
                    fAntall = Convert.ToInt32(aVal);
                }
            }
        }

        /// <summary>
        /// A result file counts as valid only when its path has an extension, which an empty name
        /// never has.
        /// </summary>
        private bool ValidResultFile()
        {
            string ext;

            ext = Path.GetExtension(fResultFile);
            if (ext.Length > 0) return true;
            return false;
        }

        /// <summary>
        /// Appends every argument without a '/' to the result file with a space between them; for
        /// the arguments "/RF=C:\MY" and "DIR\OUT.TXT" the result becomes "C:\MY DIR\OUT.TXT".
        /// </summary>
        private void FixResultFile(string[] aArgs)
        {
            for (int i = 0; i < aArgs.Length; i++)
            {
                // Finn sti i parameterstrengen
                int pos = aArgs[i].IndexOf('/');
                if (pos < 0)
                {
                    // These parts come straight from the raw arguments, so unlike the first part
                    // they keep their original letter case.
                    fResultFile = fResultFile + " " + aArgs[i];
                }
            }
        }

        /// <summary>
        /// Parses the value with Norwegian bokmål date formats such as dd.MM.yyyy and drops any
        /// time part; an unparsable value throws out of the constructor.
        /// </summary>
        private DateTime NorskToDate(string aVal)
        {
            DateTimeFormatInfo aFormat = CultureInfo.GetCultureInfo("nb-NO").DateTimeFormat;
            return Convert.ToDateTime(aVal, aFormat).Date;
        }

        private DateTime FixFromDate(string aVal)
        {
            return NorskToDate(aVal);
        }

        private DateTime FixToDate(string aVal)
        {
            // Sets the end date to 23:59:59 so that a range ending on that day includes the whole
            // day.
            return NorskToDate(aVal).Date.AddHours(23).AddMinutes(59).AddSeconds(59);
        }
        #endregion

        /// <summary>
        /// Returns whether DataType is known and has its required arguments: every type needs a
        /// client id longer than 30 characters and a result file name longer than 5 characters,
        /// plus the dates, DataId, count or voucher values listed per type; failure sets ErrorCode
        /// to 1.
        /// </summary>
        public bool IsCorrect()
        {
            bool Retval = false;

            if (DataType == "KONTOPLAN")
            {
                // KONTOPLAN needs at least one date from /DS.
                if ((fGoClientId.Length > 30) && (fResultFile.Length > 5) && (NoOfDates > 0))
                {
                    Retval = true;
                }
            }
            else if (DataType == "KONTOTRANS")
            {
                if ((fGoClientId.Length > 30) && (fResultFile.Length > 5) &&
                    (FromDateSpecified) && (ToDateSpecified)
                   )
                {
                    Retval = true;
                }
            }
            else if (DataType == "MVATRANS")
            {
                if ((fGoClientId.Length > 30) && (fResultFile.Length > 5) &&
                    (FromDateSpecified) && (ToDateSpecified) && (DataId != null) && (DataId != "")
                    )
                {
                    Retval = true;
                }
            }
            else if (DataType == "BILAG")
            {
                if ((fGoClientId.Length > 30) && (fResultFile.Length > 5) && (fBilagsnr>-1) && (fAntall>0))
                {
                    Retval = true;
                }
            }
            else if (DataType == "EHFBILAG")
            {
                if ((fGoClientId.Length > 30) && (fResultFile.Length > 5) && (fBilagsnr>-1) && (fAntall>0))
                {
                    Retval = true;
                }
            }
            else if (DataType == "FAKTURA")
            {
                if ((fGoClientId.Length > 30) && (fResultFile.Length > 5) &&
                    (FromDateSpecified) && (ToDateSpecified)
                   )
                {
                    Retval = true;
                }
            }
            else if ((DataType == "KRESKONTRO") || (DataType == "LRESKONTRO"))
            {
                if ((fGoClientId.Length > 30) && (fResultFile.Length > 5) &&
                    (FromDateSpecified) && (ToDateSpecified)
                   )
                {
                    Retval = true;
                }
            }
            else if (DataType == "FAKTURADOC") 
            {
                if ((fGoClientId.Length > 30) && (fResultFile.Length > 5) && (DataId != null) && (DataId != ""))
                {
                    Retval = true;
                }
            }
            else if (DataType == "GETTILLEGSPOST")
            {
                if ((fGoClientId.Length > 30) && (fResultFile.Length > 5))
                {
                    Retval = true;
                }
            }
            else if (DataType == "CONNECTTEST")
            {
                if ((fGoClientId.Length > 30) && (fResultFile.Length > 5))
                {
                    Retval = true;
                }
            }
            // An unknown DataType matches no branch, so it also returns false and sets error code
            // 1.
            if (!Retval) fErrorCode = 1;
            return Retval;
        }


        /// <summary>
        /// Accepts either a range "A-B" or an underscore list "A_B_C"; a single year with neither
        /// separator, or a dash form that does not split into exactly two parts, leaves the years
        /// unset.
        /// </summary>
        private void ProcessYears(string aYears)
        {
            string[] aSep = { "-" };

            if (aYears.Contains("-"))
            {
                string[] aParts = aYears.Split(aSep, StringSplitOptions.None);

                if (aParts.Length == 2)
                {
                    int aStartYear = Convert.ToInt32(aParts[0]);
                    // The range counts both ends: start Y and end Y+2 give three years, Y to Y+2;
                    // a count above 5 is cut to 5, while the underscore form has no such limit.
                    fNoOfYears = Convert.ToInt32(aParts[1]) - aStartYear + 1;
                    if (fNoOfYears > 5) fNoOfYears = 5;
                    fYears = new int[fNoOfYears];
                    for (int i = 0; i < fNoOfYears; i++)
                    {
                        fYears[i] = aStartYear + i;
                    }
                }
            }
            else if (aYears.Contains("_"))
            {
                // The underscore list stores the years exactly as given, with no sorting or limit.
                aSep[0] = "_";
                string[] aParts = aYears.Split(aSep, StringSplitOptions.None);
                if (aParts.Length > 0)
                {
                    fNoOfYears = aParts.Length;
                    fYears = new int[fNoOfYears];
                    for (int i = 0; i < fNoOfYears; i++)
                    {
                        fYears[i] = Convert.ToInt32(aParts[i]);
                    }
                }
            }

        }

        /// <summary>
        /// Splits a '-'-separated list of dates, keeps at most the first 5, and stores each one at
        /// 23:59:59 through FixToDate.
        /// </summary>
        private void ProcessDates(string aDates)
        {
            string[] aSep = { "-" };
            // Splitting on '-' means each date must use '.' or '/' as its own separator; an empty
            // part throws when it is parsed.
            string[] aParts = aDates.Split(aSep, StringSplitOptions.None);

            fNoOfDates = aParts.Length;
            if (fNoOfDates > 5) fNoOfDates = 5;
            fDates = new DateTime[fNoOfDates];
            for (int i = 0; i < fNoOfDates; i++)
            {
                fDates[i] = FixToDate(aParts[i]);
            }
        }

        /// <summary>
        /// Writes "&lt;RecId&gt;|&lt;text&gt;" in UTF-8, adding a newline only when asked.
        /// </summary>
        private void AddToFile(string aFilename, string aRecId, string astr, bool aNewLine)
        {
            // After one failed write, every later call is skipped, so a bad path is not retried
            // for each log line.
            if (fErrorCode!=2)
            {
                try {
                    if (aNewLine)
                    {
                        File.AppendAllText(aFilename, aRecId+"|"+astr + Environment.NewLine, System.Text.Encoding.UTF8);
                    }
                    else
                    {
                        File.AppendAllText(aFilename, aRecId+"|"+astr, System.Text.Encoding.UTF8);
                    }
                }
                catch (Exception exc)
                {
                    // The two log calls below pass false for file logging, so they do not go back
                    // through this method.
                    fErrorCode = 2;
                    Log("ERROR", "Klarer ikke skrive til fil: "+ResultFile, false, true);
                    Log("ERROR", exc.Message, false, true);
                }
            }
        }

        private void AddToFile(string aFilename, string aRecId, string aName, string aValue, bool aNewLine)
        {
            AddToFile(aFilename, aRecId, aName + "|" + aValue, aNewLine);
        }

        /// <summary>
        /// Writes every setting as a PARM line; the client id is replaced by asterisks of the same
        /// length, so only its length appears.
        /// </summary>
        public void SaveToFile()
        {
            DateTimeFormatInfo aFormat = CultureInfo.GetCultureInfo("nb-NO").DateTimeFormat;

            AddToFile(Filename, "PARM", "ResultFile", ResultFile, true);
            AddToFile(Filename, "PARM", "GoClientId", new string('*', GoClientId.Length), true);
            AddToFile(Filename, "PARM", "DataType", DataType, true);
            AddToFile(Filename, "PARM", "DataId", DataId, true);
            AddToFile(Filename, "PARM", "Period", Period.ToString(), true);
            AddToFile(Filename, "PARM", "Pause", Pause.ToString(), true);
            AddToFile(Filename, "PARM", "Demo", Demo.ToString(), true);
            AddToFile(Filename, "PARM", "Bilagsnr", Bilagsnr.ToString(), true);
            AddToFile(Filename, "PARM", "Antall", Antall.ToString(), true);
            if (FromDateSpecified)
            {
                AddToFile(Filename, "PARM", "FromDate", FromDate.ToString(aFormat), true);
            }
            if (ToDateSpecified)
            {
                AddToFile(Filename, "PARM", "ToDate", ToDate.ToString(aFormat), true);
            }
            AddToFile(Filename, "PARM", "NoOfYears", NoOfYears.ToString(), true);
            for (int i = 0; i < fNoOfYears; i++)
            {
                AddToFile(Filename, "PARM", "YEAR" + i.ToString(), Years[i].ToString(), true);
            }
            AddToFile(Filename, "PARM", "NoOfDates", NoOfDates.ToString(), true);
            for (int i = 0; i < fNoOfDates; i++)
            {
                AddToFile(Filename, "PARM", "DATE" + i.ToString(), Dates[i].ToString(aFormat), true);
            }
        }

        /// <summary>
        /// Logs to the result file as "&lt;RecId&gt;|&lt;message&gt;" and/or to the console; file
        /// writes stop once ErrorCode is 2.
        /// </summary>
        public void Log(string aRecId, string aMessage, bool aLogToFile = true, bool aDisplayOnScreen = true)
        {
            if (aLogToFile)
            {
                AddToFile(Filename, aRecId, aMessage, true);
            }
            if (aDisplayOnScreen)
            {
                Console.WriteLine(aMessage);
            }
        }

        /// <summary>
        /// Stores the code before logging, so the message shows the new code, for example "... (4).
        /// "; the full exception text is logged as a second ERROR line.
        /// </summary>
        public void ReportError(int aErrorCode, string aMessage, Exception aExc)
        {
            fErrorCode = aErrorCode;
            Log("ERROR", aMessage + " (" + fErrorCode + "). ", true, true);
            if (aExc != null)
            {
                Log("ERROR", aExc.ToString(), true, true);
            }
        }

    }
}
