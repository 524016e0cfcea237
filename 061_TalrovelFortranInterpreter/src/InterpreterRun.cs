namespace Talrovel.FortranInterpreter
{
    /// <summary>
    /// One parameter of a run: its name, its Fortran type name and its values. A scalar holds one
    /// value in vars, an array one per element (iCntvVar of them).
    /// </summary>
    public class ParamRec
    {
        public string paramname;
        public string paramtype;
        public object vars;
        public int iCntvVar;
    }

    /// <summary>
    /// One call of the interpreter. RunType 2 hands over the code (cProcCode) and gets back a
    /// ProgrammID; RunType 1 runs the function cFunktionName of that program with CallParamValues
    /// and gets back the parameters' values after the run in ReturnParamValues and the function
    /// value in RetValue. ErrorLineNo tells the line of the code where a run failed.
    /// </summary>
    public class InterpreterRun
    {
        public string cFunktionName;
        public string cProcCode;
        public object RetValue;
        public ParamRec[] CallParamValues;
        public int iCntParamValue;
        public ParamRec[] ReturnParamValues;
        public int TraceFlag;
        public int RunType;
        public int ErrorLineNo;
        public int LogLevel;
        public int CurrentLineNo;
        public int ProgrammID;
        public int ErrorLineNoWithControlChars;
    }
}
