/*
 * Loads a key=value text file into memory once and answers key lookups from it, ignoring the
 * section argument; GetString scans the lines in order with HasId and FindValueString, and GetInt
 * parses GetString's result.
 */
using System;
using System.IO;

namespace msVismaDocCenter
{
    public class IniReader
    {
        /// <summary>
        /// Null when the file was missing; lookups then return their defaults.
        /// </summary>
        private string[] FLines = null;

        public IniReader(string filename)
        {
            if (File.Exists(filename))
            {
                FLines = File.ReadAllLines(filename);
            }
        }

        /// <summary>
        /// Case-insensitive match of the key plus "=" at the start of the line, so "client=5"
        /// matches "Client" but "Client = 5" does not.
        /// </summary>
        bool HasId(string line, string id)
        {
            return (line.ToUpper().IndexOf(id.ToUpper() + "=") == 0);
        }

        string FindValueString(string line)
        {
            string res = "";
            int p = line.IndexOf("=");

            if (p > 0)
            {
                res = line.Substring(p + 1);
            }

            return res.Trim();
        }

        public string GetString(string section, string id, string defaultValue = "")
        {
            // section not implemented!!!
            bool found = false;
            string res = "";

            if (FLines != null)
            {
                // The first matching line wins; later duplicates of the same key are ignored.
                foreach (string line in FLines)
                {
                    if (HasId(line, id))
                    {
                        res = FindValueString(line);
                        found = true;
                        break;
                    }
                }
            }

            if (!found) res = defaultValue;

            return res;
        }

        public int GetInt(string section, string id, int defaultValue = -1)
        {
            int res = defaultValue;
            string sValue = GetString(section, id);

            // A missing key gives "" from GetString, which fails to parse and so also yields the
            // default.
            if (!int.TryParse(sValue, out res)) res = defaultValue;

            return res;
        }
    }
}
