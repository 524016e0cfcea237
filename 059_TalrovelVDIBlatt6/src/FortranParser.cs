/*
 * Turns one Fortran declaration line into a list of FortranVariable, FortranFunction and
 * FortranParameters objects, and builds interpreter run settings for a parsed function. ParseLine
 * walks the line one character at a time with a small state machine and hands the rest of the line
 * to the Get helpers. Each helper moves the shared index to the last character it read, so the
 * loop's own increment lands on the first unread character. A function declaration ends parsing
 * once its parameter list is read. A FortranFunction whose Code600, Code610, ParamNames and
 * Variables are set can then produce an InterpreterRun, either to load its code or to call it.
 */
using Talrovel.FortranInterpreter;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Talrovel.VDI_Blatt6
{
    #region Fortran-Variables
  

    internal class FortranFunction
    {
        /// <summary>
        /// GetFunction matches this at the start of the remaining text, ignoring case, and then
        /// skips its length.
        /// </summary>
        internal static string KeyWord = "FUNCTION";
        private FortranType fortrantype;
        internal FortranType FortranType
        {
            get { return fortrantype; }
            set { fortrantype = value; }
        }

        internal FortranDimension Dimension;
        internal string Name;
        internal string[] ParamNames;
        internal List<FortranVariable> Variables;

        internal string Code600;
        internal string Code610;

        /// <summary>
        /// -1 means unset; GetTGA_810RunParameters passes 0 to the interpreter in that case.
        /// </summary>
        internal int ProgrammID = -1;

        /// <summary>
        /// Die Parameter für den 810-Aufruf mit der gewünschten TGA
        /// </summary>
        internal InterpreterRun GetTGA_810RunParameters(string tga, bool forRun)
        {
            // With forRun set, two CHARACTER call parameters are built. The first holds tga alone;
            // the second is an array whose length comes from the bounds of Variables[1].
            // ParamNames and Variables therefore need at least two entries, and
            // Variables[1].Dimension must be set. Without forRun no parameters are passed and the
            // function's code is sent instead.
            ParamRec[] cCallParamValues = null;
            InterpreterRun ir;

            if(forRun)
            {
                cCallParamValues = new ParamRec[2];
                cCallParamValues[0] = new ParamRec();
                cCallParamValues[0].paramname = ParamNames[0];
                cCallParamValues[0].paramtype = "CHARACTER";
                cCallParamValues[0].vars = new object[1];
                ((object[])cCallParamValues[0].vars)[0] = tga;
                cCallParamValues[0].iCntvVar = 1;
                cCallParamValues[1] = new ParamRec();
                cCallParamValues[1].paramname = ParamNames[1];
                cCallParamValues[1].paramtype = "CHARACTER";
                // The length is High - Low + 1: bounds 1..10 give 10 slots, and the default 1..1
                // gives one.
                cCallParamValues[1].iCntvVar = Variables[1].Dimension.High - Variables[1].Dimension.Low + 1;
                cCallParamValues[1].vars = new object[cCallParamValues[1].iCntvVar];
                // Each slot starts as an empty string rather than null.
                for(int i = 0; i < cCallParamValues[1].iCntvVar; i++)
                {
                    ((object[])cCallParamValues[1].vars)[i] = "";
                }
            }

            ir = new InterpreterRun();
            ir.cFunktionName = Name;
            ir.cProcCode = null;
            // For loading, the code is wrapped as "/&", newline, Code600, "&/", newline, Code610.
            // AppendLine uses Environment.NewLine, which is "\r\n" on Windows, so the Replace
            // leaves only "\n" line ends, including those inside Code600 and Code610.
            if(!forRun)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("/&");
                sb.Append(Code600);
                sb.AppendLine("&/");
                sb.Append(Code610);
                // Bei Zeilenumbruch wird \r\n verwendet:
			    ir.cProcCode = sb.ToString().Replace("\r\n","\n");
            }

            ir.RetValue = null;
            ir.CallParamValues = cCallParamValues;
            ir.iCntParamValue = 0;
            // The count must match the array: 2 when call values were built, otherwise 0.
            if (cCallParamValues != null)
                ir.iCntParamValue = 2;
            ir.ReturnParamValues = null;
            ir.TraceFlag = 0;
            // RunType 1 goes with the call parameters and no code; RunType 2 goes with the code in
            // cProcCode and no parameters.
            if (forRun)
            {
                ir.RunType = 1;
            }
            else
            {
                ir.RunType = 2;	
            }
            ir.ErrorLineNo = 0;
            ir.LogLevel = 0;
            ir.CurrentLineNo = 0;
            ir.ProgrammID = ProgrammID;
			// An unset ID of -1 is sent as 0.
			if(ir.ProgrammID == -1)
		        ir.ProgrammID = 0;
            ir.ErrorLineNoWithControlChars = 0;

            return ir;
        }
    }

    internal class FortranVariable
    {
        private FortranType fortrantype;
        internal FortranType FortranType
        {
            get { return fortrantype; }
            set { fortrantype = value; }
        }

        /// <summary>
        /// ParseLine gives every variable that follows a comma its own fresh instance, so changing
        /// one variable's bounds does not change another's.
        /// </summary>
        internal FortranDimension Dimension;
        internal string Name;
    }

    internal class FortranDimension
    {
        /// <summary>
        /// The defaults 1..1 describe a single element, used when no "(n)" or "(low:high)" follows
        /// the name.
        /// </summary>
        internal int Low = 1;
        internal int High = 1;
    }

    internal class FortranParameters
    {
        /// <summary>
        /// The parameter names from the bracketed list after a function name, trimmed and in
        /// written order.
        /// </summary>
        internal string[] Parameters;
    }
    #endregion

    #region FortranParser

    public class FortranParseException : Exception
    {
        public FortranParseException(string message) : base(message)
        {
        }
    }


    internal class FortranParser
    {
        #region IsIdentifierSign
        /// <summary>
        /// Only ASCII letters, digits and underscore count, so a letter such as an umlaut ends an
        /// identifier.
        /// </summary>
        private static bool IsIdentifierSign(char sign)
        {
            return
                (sign >= 'a' && sign <= 'z') ||
                (sign >= 'A' && sign <= 'Z') ||
                (sign >= '0' && sign <= '9') ||
                (sign == '_');
        }
        #endregion

        #region GetFortranType
        /// <summary>
        /// Tries the names in FortranTypeStrings in order and takes the first one the remaining
        /// text starts with, ignoring case. It then moves i to that name's last character.
        /// FortranType.NO means no name matched, and i is left untouched.
        /// </summary>
        private FortranType GetFortranType(string decl, ref int i)
        {
            FortranType fortrantype = FortranType.NO;

            for (int j = 0; j < FortranTypeStrings.Length; j++)
            {
                if (decl.StartsWith(FortranTypeStrings[j], StringComparison.OrdinalIgnoreCase))
                {
                    // The enum member is looked up by the exact text from FortranTypeStrings,
                    // case-sensitively.
                    fortrantype = (FortranType)Enum.Parse(typeof(FortranType), FortranTypeStrings[j], false);
                    i += FortranTypeStrings[j].Length - 1;
                    break;
                }
            }
            return fortrantype;
        }
        #endregion

        #region GetFunction
        /// <summary>
        /// Same scheme as GetFortranType: on a match, i ends on the last letter of FUNCTION, so the
        /// caller's i++ steps past it.
        /// </summary>
        private bool GetFunction(string decl, ref int i)
        {
            bool isFunction = false;

            if (decl.StartsWith(FortranFunction.KeyWord, StringComparison.OrdinalIgnoreCase))
            {
                isFunction = true;
                i += FortranFunction.KeyWord.Length - 1;
            }

            return isFunction;
        }
        #endregion

        #region GetIdentifier
        /// <summary>
        /// Takes the longest leading run of identifier characters; when none is found i stays, so
        /// the caller's loop steps over that character, and false is returned.
        /// </summary>
        private bool GetIdentifier(string decl, ref int i, out string identifier)
        {
            StringBuilder sb = new StringBuilder();
            char[] ca = decl.ToCharArray();

            for (int j = 0; j < ca.Length; j++)
            {
                if (!IsIdentifierSign(ca[j]))
                    break;

                sb.Append(ca[j]);
            }
            identifier = sb.ToString();
            // Length - 1 leaves i on the identifier's last character; for "AB(3)", identifier is
            // "AB" and i moves by 1.
            i += Math.Max(identifier.Length - 1, 0);
            return !String.IsNullOrEmpty(identifier);
        }
        #endregion

        #region GetDimension
        /// <summary>
        /// Reads "(n)" or "(low:high)" at the start of decl. Spaces are dropped from the copy while
        /// j still counts the original characters, so i += j lands on the closing bracket in the
        /// original text. dimension is replaced only when both bounds parse.
        /// </summary>
        private bool GetDimension(string decl, ref int i, ref FortranDimension dimension)
        {
            bool dimensionFound = false;
            string dim = "";
            int j = 0;

            // Text that does not start with "(" or has no ")" is not a dimension, and both i and
            // dimension stay unchanged.
            if (decl.StartsWith("("))
            {
                char[] ca = decl.ToCharArray();

                // Leerzeichen entfernen
                for (j = 0; j < ca.Length; j++)
                {
                    if (ca[j] != ' ')
                    {
                        dim += ca[j];
                        if (ca[j] == ')')
                        {
                            dimensionFound = true;
                            break;
                        }
                    }
                }
            }
            // Wenn keine Dimension gefunden wurde, ist alles OK
            if (!dimensionFound)
                return false;

            i += j;
            string low = "1";
            string high = "1";
            // Example: "( 0 : 5 )" becomes "(0:5)", k is 2, low is Substring(1, 1) = "0" and high
            // is Substring(3, 1) = "5". Without a colon, "(10)" gives Low 1 and High 10.
            int k = dim.IndexOf(':');
            if (k == -1)
            {
                high = dim.Substring(1, dim.Length - 2);
            }
            else
            {
                low = dim.Substring(1, k - 1);
                high = dim.Substring(k + 1, dim.Length - k - 2);
            }

            dimension = new FortranDimension();
            // Empty or non-numeric bounds such as "()" or "(N)", and values beyond the int range,
            // are reported as a FortranParseException.
            try
            {
                dimension.Low = int.Parse(low);
                dimension.High = int.Parse(high);
            }
            catch (FormatException)
            {
                throw new FortranParseException("Dimension erwartet");
            }
            catch (OverflowException)
            {
                throw new FortranParseException("Dimension erwartet");
            }

            return true;
        }
        #endregion

        #region GetParameters
        /// <summary>
        /// Unlike the other helpers it takes no index, because ParseLine stops right after calling
        /// it. Spaces are dropped and the text between the brackets is split at commas. "(A, B)"
        /// gives "A" and "B", while "()" gives a single empty name.
        /// </summary>
        private bool GetParameters(string decl, out string[] parameters)
        {
            bool parametersFound = false;
            parameters = null;
            string p = "";
            int i = 0;

            if (decl.StartsWith("("))
            {
                char[] ca = decl.ToCharArray();

                // Leerzeichen entfernen
                for (i = 0; i < ca.Length; i++)
                {
                    if (ca[i] != ' ')
                    {
                        p += ca[i];
                        if (ca[i] == ')')
                        {
                            parametersFound = true;
                            break;
                        }
                    }
                }
            }

            // Wenn keine Parameter gefunden wurden, ist alles OK
            if (!parametersFound)
                return false;

            parameters = p.Substring(1, p.Length - 2).Split(new char[] { ',' });
            for (int j = 0; j < parameters.Length; j++)
                parameters[j] = parameters[j].Trim();

            return true;
        }
        #endregion

        #region Public ParseLine
        /// <summary>
        /// Order matters for GetFortranType, which takes the first entry the text starts with.
        /// </summary>
        internal static String[] FortranTypeStrings =
            new String[] { "INTEGER", "REAL", "DOUBLE PRECISION", "LOGICAL", "CHARACTER" };

        /// <summary>
        /// Returns an empty list for null or empty input. In state No a type is expected. Type and
        /// Function expect a dimension, the FUNCTION keyword or a name. Variable expects a comma or
        /// a dimension. Parameter reads the list and ends parsing. Characters that fit no state,
        /// such as a '*', are skipped. A missing type at the start throws FortranParseException.
        /// </summary>
        internal ArrayList ParseLine(string declaration)
        {
            ArrayList fortran = new ArrayList();
            if (String.IsNullOrEmpty(declaration))
                return fortran;

            FortranExpressionType fet = FortranExpressionType.No;
            string identifier;
            FortranType fortrantype = FortranType.NO;
            FortranDimension fortranDimension = new FortranDimension();
            FortranDimension dim = new FortranDimension();
            FortranVariable fortranVariable = null;

            char[] ca = declaration.ToCharArray();
            // Trace for "REAL FUNCTION F(A, B)": REAL moves i to 3 and FUNCTION moves it to 12. F
            // creates the FortranFunction and switches to Parameter, and at '(' GetParameters adds
            // "A" and "B", giving two list entries.
            for (int i = 0; i < ca.Length;i++)
            {
                if (ca[i] == ' ')
                    continue;
                switch (fet)
                {
                    case FortranExpressionType.No:    // Variablentyp erwartet
                        fortrantype = GetFortranType(declaration.Substring(i), ref i);
                        if (fortrantype == FortranType.NO)
                        {
                            throw new FortranParseException("Fortran-Typ erwartet.");
                        }
                        fet = FortranExpressionType.Type;
                        break;
                    case FortranExpressionType.Type:  // Variablenname oder Funktionsname
                    case FortranExpressionType.Function:
                        if(! GetDimension(declaration.Substring(i), ref i, ref dim))
                        {
                            if (GetFunction(declaration.Substring(i), ref i))
                            {
                                fet = FortranExpressionType.Function;
                            }
                            else if (GetIdentifier(declaration.Substring(i), ref i, out identifier))
                            {
                                // From Type, the first name makes the declaration a variable list;
                                // from Function, it is the function's name.
                                if (fet == FortranExpressionType.Type)
                                    fet = FortranExpressionType.Variable;
                                switch (fet)
                                {
                                    case FortranExpressionType.Variable:
                                        FortranVariable fv = new FortranVariable();
                                        fv.Name = identifier;
                                        fv.FortranType = fortrantype;
                                        fv.Dimension = fortranDimension;
                                        fortran.Add(fv);
                                        fortranVariable = fv;
                                        break;
                                    case FortranExpressionType.Function:
                                        FortranFunction ff = new FortranFunction();
                                        ff.Name = identifier;
                                        ff.FortranType = fortrantype;
                                        ff.Dimension = fortranDimension;
                                        fortran.Add(ff);
                                        // Parsing ends at the next non-space character after the
                                        // name, whatever that character is.
                                        fet = FortranExpressionType.Parameter;
                                        break;
                                }
                            }
                        }
                        break;
                    case FortranExpressionType.Variable : // Dimension oder Komma oder Anweisungsende
                        if (ca[i] == ',')
                        {
                            fet = FortranExpressionType.Type;
                            // Each further variable gets its own dimension object, which defaults
                            // to 1..1.
                            fortranDimension = new FortranDimension();
                            continue;
                        }
                        // A "(n)" or "(low:high)" after a name replaces that variable's dimension;
                        // "INTEGER A(3), B" gives A the bounds 1..3 and B the bounds 1..1.
                        if (GetDimension(declaration.Substring(i), ref i, ref fortranDimension))
                        {
                            fortranVariable.Dimension = fortranDimension;
                            continue;
                        }
                        // Other characters after a variable name, such as a second name without a
                        // comma, are ignored.
                        break;
                    case FortranExpressionType.Parameter:
                        FortranParameters fortranParameters = new FortranParameters();
                        // Nothing is added when no "(...)" follows, but parsing stops either way.
                        if (GetParameters(declaration.Substring(i), out fortranParameters.Parameters))
                        {
                            fortran.Add(fortranParameters);
                        }
                        // Originalcode soll ab hier nicht mehr interpretiert werden !
                        return fortran;
                }
            }
            return fortran;
        }
        #endregion
    }
    #endregion
    #region VDIException Class
    public class VDIException : ApplicationException
    {
        public VDIException(string message) : base(message)
        {
        }
    }
    #endregion
}
