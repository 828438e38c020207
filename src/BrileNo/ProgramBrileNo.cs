/*
 * Turns the command-line arguments into a ProgParameters object, optionally clears and rewrites a
 * result file, and then runs one BelteVia operation chosen by the DataType string. Each Do method
 * builds a new BelteVia from the same ProgParms and calls a single method on it, so the parameter
 * object is the only state the operations share. After the dispatch, the program logs the error
 * code and a closing message on every path, and it waits for a key press if Pause is set.
 */
using System;
using System.IO;
using System.Reflection;
namespace BrileNo
{
    class ProgramBrileNo
    {
        static void DoSaldo(ProgParameters aProgParms)
        {
            new BelteVia(aProgParms).DoSaldo();
        }
        static void DoTrans(ProgParameters aProgParms)
        {
            new BelteVia(aProgParms).DoTrans();
        }
        static void DoBilag(ProgParameters aProgParms)
        {
            new BelteVia(aProgParms).DoBilag();
        }
        static void DoEHFBilag(ProgParameters aProgParms)
        {
            new BelteVia(aProgParms).DoEHFBilag();
        }
        static void DoInvoice(ProgParameters aProgParms)
        {
            new BelteVia(aProgParms).DoInvoice();
        }
        static void DoInvoiceDoc(ProgParameters aProgParms)
        {
            new BelteVia(aProgParms).DoInvoiceDoc();
        }

        static void DoKReskontro(ProgParameters aProgParms)
        {
            new BelteVia(aProgParms).DoKReskontro();
        }

        static void DoLReskontro(ProgParameters aProgParms)
        {
            new BelteVia(aProgParms).DoLReskontro();
        }

        static void DoGetJournalEntryVouchers(ProgParameters aProgParms)
        {
            new BelteVia(aProgParms).DoGetJournalEntryVouchers();
        }

        static void DoConnectTest(ProgParameters aProgParms)
        {
            new BelteVia(aProgParms).DoConnectTest();
        }

        static Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            return null;
        }

        static void Main(string[] args)
        {
            ProgParameters ProgParms = new ProgParameters(args);

            // If a result file is named, any existing copy is deleted before SaveToFile runs. An
            // empty ResultFile skips both steps.
            if (ProgParms.ResultFile != "")
            {
                if (File.Exists(ProgParms.ResultFile))
                {
                    File.Delete(ProgParms.ResultFile);
                }

                ProgParms.SaveToFile();
            }

            if (ProgParms.IsCorrect())
            {
                ProgParms.Log("LOG", "Starter PowerOffice Go Api.  Gyldige parametre.");
                // Dispatch needs IsCorrect to pass and ErrorCode to still be zero. A DataType that
                // matches no branch runs nothing and falls through to the final logging.
                if (ProgParms.ErrorCode == 0)
                {
                    // These are exact, case-sensitive string comparisons, so for example
                    // "kontoplan" matches no branch.
                    if (ProgParms.DataType == "KONTOPLAN")
                    {
                        DoSaldo(ProgParms);
                    }
                    else if (ProgParms.DataType == "KONTOTRANS")
                    {
                        DoTrans(ProgParms);
                    }

                    else if (ProgParms.DataType == "MVATRANS")
                    {
                        // Tag has to be set before DoTrans is called, because BelteVia receives
                        // this same ProgParms object when it is constructed.
                        ProgParms.Tag = 1; //Har bare med mva i steden for alle transer på kontoplanen
                        DoTrans(ProgParms);
                    }

                    else if (ProgParms.DataType == "BILAG")
                    {
                        DoBilag(ProgParms);
                    }

                    else if (ProgParms.DataType == "EHFBILAG")
                    {
                        DoEHFBilag(ProgParms);
                    }

                    else if (ProgParms.DataType == "FAKTURA")
                    {
                        DoInvoice(ProgParms);
                    }

                    else if (ProgParms.DataType == "FAKTURADOC")
                    {
                        DoInvoiceDoc(ProgParms);
                    }
                    else if (ProgParms.DataType == "KRESKONTRO")
                    {
                        DoKReskontro(ProgParms);
                    }
                    else if (ProgParms.DataType == "LRESKONTRO")
                    {
                        DoLReskontro(ProgParms);
                    }
                    else if (ProgParms.DataType == "GETTILLEGSPOST")
                    {
                        DoGetJournalEntryVouchers(ProgParms);
                    }
                    else if (ProgParms.DataType == "CONNECTTEST")
                    {
                        DoConnectTest(ProgParms);
                    }
                }
            }
            else
            {
                ProgParms.Log("ERROR", "Ugyldige parametre.");
            }
            // The CODE entry is written on both the valid and the invalid path, so the error code
            // is always logged.
            ProgParms.Log("CODE", ProgParms.ErrorCode.ToString(), true);
            ProgParms.Log("LOG", "Avslutter");

            // With Pause set, the console stays open after the final log until a key is pressed.
            if (ProgParms.Pause)
            {
                ProgParms.Log("LOG", "Tast en tast for å avslutte", false);
                Console.ReadKey();
            }
        }
    }
}
