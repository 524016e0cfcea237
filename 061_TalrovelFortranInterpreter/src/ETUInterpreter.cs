/*
 * Loads formula programs, runs them through one shared interpreter object, and answers their
 * data-function calls by raising events. A host attaches handlers to the instance from
 * GetInstance. It then calls fnETUInterpreter with RunType 2 to parse source into a FortranProgram
 * kept in a static table by ID, and later with RunType 1 to run a function of a stored program.
 * While a program runs, expression evaluation hands calls of the VDI functions to CallVDI, which
 * builds a record path from the arguments, raises the matching event and returns the Result field
 * the handler filled in. Every failure ends as return code 1, an error line in the run object and
 * an Error event.
 */
using System;
using System.Collections.Generic;

namespace Talrovel.FortranInterpreter
{
    /// <summary>
    /// Interpreter of the formula functions of a VDI 3805 data set (record types 600/610), a
    /// subset of FORTRAN 77. The data of the data set is reached through the events; their
    /// functions take the record path as pairs of record type and index, e.g.
    /// VDIIWERT('700', I700, '710.01', I71001, 2) for field 2 of the 710.01 record
    /// (an index 0 keeps the current record of that type):
    ///   VDIIWERT/VDIRWERT/VDICWERT(path..., field)  integer/real/character value of a field
    ///   VDIERSTER/VDILETZTER(path..., type)          index of the first/last record of type below the path
    ///   VDIFOLGE/VDIVORHER(path...)                  index of the next/previous record of the path's last type (0: none)
    ///   VDIINDEX(type)                               current index of a record type
    ///   VDIAKTUELL(type, index)                      makes index current, .TRUE. if the record exists
    /// </summary>
    public class ETUInterpreter
    {
        #region Delegates and event arguments

        /// <summary>
        /// Each handler receives an argument object and fills in its Result field, which CallVDI
        /// reads back after the handler returns; a handler that leaves Result alone yields the
        /// field's default of 0, 0.0, an empty string or false.
        /// </summary>
        public delegate void DebugEventHandler(object sender, DebugEventArgs e);
        public delegate void VDIIWertEventHandler(object sender, VDIIEventArgs e);
        public delegate void VDIRWertEventHandler(object sender, VDIREventArgs e);
        public delegate void VDICWertEventHandler(object sender, VDICEventArgs e);
        public delegate void VDIIndexEventHandler(object sender, VDIIndexEventArgs e);
        public delegate void VDIAktuellEventHandler(object sender, VDIAktuellEventArgs e);
        public delegate void VDISatzEventHandler(object sender, VDISatzEventArgs e);

        public class DebugEventArgs : EventArgs
        {
            public string Message;
            public int LineNo;
            public DebugEventArgs(string message, int lineNo)
            {
                Message = message;
                LineNo = lineNo;
            }
        }

        /// <summary>
        /// Arguments carrying a record path (record type and index per level).
        /// </summary>
        public class VDIPfadEventArgs : EventArgs
        {
            /// <summary>
            /// The list built by Pfad, one entry per type/index pair in call order; GetVDISaetze
            /// hands out this same list object.
            /// </summary>
            private readonly List<VDISatz> saetze;
            public VDIPfadEventArgs(List<VDISatz> saetze)
            {
                this.saetze = saetze;
            }
            public List<VDISatz> GetVDISaetze()
            {
                return saetze;
            }
        }

        public class VDIIEventArgs : VDIPfadEventArgs
        {
            /// <summary>
            /// Field number, taken from the last argument of the call.
            /// </summary>
            public int FNr;
            public int Result;
            public VDIIEventArgs(List<VDISatz> saetze, int fnr) : base(saetze) { FNr = fnr; }
        }

        public class VDIREventArgs : VDIPfadEventArgs
        {
            public int FNr;
            public double Result;
            public VDIREventArgs(List<VDISatz> saetze, int fnr) : base(saetze) { FNr = fnr; }
        }

        public class VDICEventArgs : VDIPfadEventArgs
        {
            public int FNr;
            public string Result = "";
            public VDICEventArgs(List<VDISatz> saetze, int fnr) : base(saetze) { FNr = fnr; }
        }

        /// <summary>
        /// VDIErster/VDILetzter: SNr11 is the record type searched below the path; VDIFolge and
        /// VDIVorher leave it empty. Result is the index found (0: none).
        /// </summary>
        public class VDISatzEventArgs : VDIPfadEventArgs
        {
            public string SNr11;
            public int Result;
            public VDISatzEventArgs(List<VDISatz> saetze, string snr11) : base(saetze) { SNr11 = snr11; }
        }

        public class VDIIndexEventArgs : EventArgs
        {
            /// <summary>
            /// Record type, trimmed of surrounding blanks by CallVDI.
            /// </summary>
            public string PSname;
            public int Result;
            public VDIIndexEventArgs(string psname) { PSname = psname; }
        }

        public class VDIAktuellEventArgs : EventArgs
        {
            public string PSname;
            public int Index;
            public bool Result;
            public VDIAktuellEventArgs(string psname, int index) { PSname = psname; Index = index; }
        }

        #endregion

        public event DebugEventHandler Error;
        public event VDIIWertEventHandler VDIIWert;
        public event VDIRWertEventHandler VDIRWert;
        public event VDICWertEventHandler VDICWert;
        public event VDIIndexEventHandler VDIIndex;
        public event VDIAktuellEventHandler VDIAktuell;
        public event VDISatzEventHandler VDIFolge;
        public event VDISatzEventHandler VDIVorher;
        public event VDISatzEventHandler VDIErster;
        public event VDISatzEventHandler VDILetzter;

        /// <summary>
        /// Created on the first GetInstance call. The program table and the ID counter are static
        /// as well, so every caller shares the same loaded programs.
        /// </summary>
        private static ETUInterpreter instance;
        private static readonly Dictionary<int, FortranProgram> programs = new Dictionary<int, FortranProgram>();
        /// <summary>
        /// Last automatically assigned ID; automatic IDs start at 1 and grow by one per RunType 2
        /// call made with ProgrammID 0 or below.
        /// </summary>
        private static int lastProgrammID;

        private ETUInterpreter()
        {
        }

        /// <summary>
        /// fnETUInterpreter uses this same object, so event handlers must be attached to the
        /// instance returned here to receive its calls.
        /// </summary>
        public static ETUInterpreter GetInstance()
        {
            if (instance == null)
                instance = new ETUInterpreter();
            return instance;
        }

        /// <summary>
        /// RunType 2: parses cProcCode and keeps it under ProgrammID (a new one when 0).
        /// RunType 1: runs cFunktionName of program ProgrammID.
        /// Returns 0 on success; otherwise the Error event tells why and ErrorLineNo where.
        /// </summary>
        public static int fnETUInterpreter(InterpreterRun run)
        {
            ETUInterpreter etu = GetInstance();
            // Cleared first so that a successful run reports 0 even when the same run object
            // failed before.
            run.ErrorLineNo = 0;
            try
            {
                switch (run.RunType)
                {
                    case 2:
                        {
                            // Parsing happens before any ID is assigned, so a source that fails to
                            // parse leaves the table and the counter unchanged; a null source is
                            // parsed as empty text.
                            FortranProgram program = FortranProgram.Parse(run.cProcCode ?? "");
                            if (run.ProgrammID <= 0)
                                run.ProgrammID = ++lastProgrammID;
                            // Storing under an ID that is already in use replaces the program held
                            // there.
                            programs[run.ProgrammID] = program;
                            return 0;
                        }
                    case 1:
                        {
                            FortranProgram program;
                            if (!programs.TryGetValue(run.ProgrammID, out program))
                                throw new FortranException(string.Format("Programm {0} ist nicht geladen.", run.ProgrammID), 0);
                            program.Run(etu, run);
                            return 0;
                        }
                    default:
                        throw new FortranException(string.Format("Unbekannter RunType {0}.", run.RunType), 0);
                }
            }
            catch (FortranException ex)
            {
                // Parser and interpreter errors carry their own line number.
                run.ErrorLineNo = ex.LineNo;
                run.ErrorLineNoWithControlChars = ex.LineNo;
                etu.OnError(ex.Message, ex.LineNo);
            }
            catch (Exception ex)
            {
                // Any other exception, such as a missing data handler or a failed conversion in
                // Pfad, has no line of its own, so the run's CurrentLineNo is reported instead.
                run.ErrorLineNo = run.CurrentLineNo;
                run.ErrorLineNoWithControlChars = run.CurrentLineNo;
                etu.OnError(ex.Message, run.CurrentLineNo);
            }
            // Both catch paths fall through to here, so every failure returns 1 whatever its
            // cause.
            return 1;
        }

        private void OnError(string message, int lineNo)
        {
            // Without a subscriber the message is dropped, and only the return code and
            // ErrorLineNo show the failure.
            if (Error != null)
                Error(this, new DebugEventArgs(message, lineNo));
        }

        #region Calls of the data functions

        /// <summary>
        /// Reads the first count arguments as pairs of record type and index. Example: for
        /// VDIIWERT('700', I700, '710.01', I71001, 2) count is 4, giving the pairs ('700', I700)
        /// and ('710.01', I71001), while the caller reads field number 2 separately. With an odd
        /// count the unpaired last argument is not read. Types are trimmed so padded character
        /// values still match.
        /// </summary>
        private static List<VDISatz> Pfad(object[] args, int count)
        {
            List<VDISatz> saetze = new List<VDISatz>();
            for (int i = 0; i + 1 < count; i += 2)
                saetze.Add(new VDISatz(Convert.ToString(args[i]).Trim(), Convert.ToInt32(args[i + 1])));
            return saetze;
        }

        /// <summary>
        /// Throws a plain InvalidOperationException, which fnETUInterpreter reports with the run's
        /// current line.
        /// </summary>
        private static void Need(object handler, string name)
        {
            if (handler == null)
                throw new InvalidOperationException(name + ": keine Datenquelle angemeldet.");
        }

        /// <summary>
        /// Answers a call of one of the VDI data functions; false if name is none of them.
        /// </summary>
        internal bool CallVDI(string name, object[] args, out object result)
        {
            // For the WERT, ERSTER and LETZTER calls the last argument is not part of the path but
            // the field number or the record type to search; FOLGE and VORHER use every argument
            // as path.
            result = null;
            int n = args.Length;
            switch (name)
            {
                case "VDIIWERT":
                    {
                        Need(VDIIWert, name);
                        VDIIEventArgs e = new VDIIEventArgs(Pfad(args, n - 1), Convert.ToInt32(args[n - 1]));
                        VDIIWert(this, e);
                        result = e.Result;
                        return true;
                    }
                case "VDIRWERT":
                    {
                        Need(VDIRWert, name);
                        VDIREventArgs e = new VDIREventArgs(Pfad(args, n - 1), Convert.ToInt32(args[n - 1]));
                        VDIRWert(this, e);
                        result = e.Result;
                        return true;
                    }
                case "VDICWERT":
                    {
                        Need(VDICWert, name);
                        VDICEventArgs e = new VDICEventArgs(Pfad(args, n - 1), Convert.ToInt32(args[n - 1]));
                        VDICWert(this, e);
                        // A handler that sets Result to null still gives the program a string.
                        result = e.Result ?? "";
                        return true;
                    }
                case "VDIERSTER":
                case "VDILETZTER":
                    {
                        // One event-args type serves both names; only the event raised differs.
                        VDISatzEventHandler h = name == "VDIERSTER" ? VDIErster : VDILetzter;
                        Need(h, name);
                        VDISatzEventArgs e = new VDISatzEventArgs(Pfad(args, n - 1), Convert.ToString(args[n - 1]).Trim());
                        h(this, e);
                        result = e.Result;
                        return true;
                    }
                case "VDIFOLGE":
                case "VDIVORHER":
                    {
                        VDISatzEventHandler h = name == "VDIFOLGE" ? VDIFolge : VDIVorher;
                        Need(h, name);
                        VDISatzEventArgs e = new VDISatzEventArgs(Pfad(args, n), "");
                        h(this, e);
                        result = e.Result;
                        return true;
                    }
                case "VDIINDEX":
                    {
                        Need(VDIIndex, name);
                        // VDIINDEX and VDIAKTUELL take no path; their arguments are read by
                        // position as type and index.
                        VDIIndexEventArgs e = new VDIIndexEventArgs(Convert.ToString(args[0]).Trim());
                        VDIIndex(this, e);
                        result = e.Result;
                        return true;
                    }
                case "VDIAKTUELL":
                    {
                        Need(VDIAktuell, name);
                        VDIAktuellEventArgs e = new VDIAktuellEventArgs(Convert.ToString(args[0]).Trim(), Convert.ToInt32(args[1]));
                        VDIAktuell(this, e);
                        result = e.Result;
                        return true;
                    }
            }
            // Returning false lets CallOrIndex go on to the intrinsic functions and then to the
            // program's own units.
            return false;
        }

        #endregion
    }

    /// <summary>
    /// Carries the source line of a parse or run error so fnETUInterpreter can report it; the line
    /// is 0 when the error belongs to no line.
    /// </summary>
    internal class FortranException : Exception
    {
        public int LineNo;
        public FortranException(string message, int lineNo) : base(message)
        {
            LineNo = lineNo;
        }
    }
}
