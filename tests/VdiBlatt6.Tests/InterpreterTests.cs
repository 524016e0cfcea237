/*
 * Loads small Fortran-like programs into the interpreter and runs them. It checks return values,
 * the array arguments passed back, and the line and message reported for syntax, runtime and
 * unknown-program errors. Loading (RunType 2) compiles the code and fills in a program id; running
 * (RunType 1) calls function F of that id with the given arguments.
 */
using System.Collections.Generic;
using Talrovel.FortranInterpreter;
using Xunit;

namespace VdiBlatt6.Tests
{
    public class InterpreterTests
    {
        private static InterpreterRun Lade(string code)
        {
            // Fails the test unless loading returns 0, so callers can rely on ProgrammID being
            // set.
            InterpreterRun r = new InterpreterRun { cFunktionName = "F", cProcCode = code, RunType = 2 };
            Assert.Equal(0, ETUInterpreter.fnETUInterpreter(r));
            return r;
        }

        private static InterpreterRun Starte(int programmID, params object[] werte)
        {
            ParamRec[] p = new ParamRec[werte.Length];
            for (int i = 0; i < werte.Length; i++)
            {
                // An object[] argument becomes an array parameter with one slot per element; any
                // other value becomes a one-element parameter.
                object[] v = werte[i] as object[] ?? new[] { werte[i] };
                p[i] = new ParamRec { vars = v, iCntvVar = v.Length };
            }
            return new InterpreterRun { cFunktionName = "F", RunType = 1, ProgrammID = programmID, CallParamValues = p, iCntParamValue = p.Length };
        }

        [Fact]
        public void Schleifen_Verzweigungen_Spruenge_und_Zeichenketten()
        {
            // The /& ... &/ block declares the types of the names used, and a trailing & continues
            // a statement on the next line.
            string code = "/&\nINTEGER N, I, K\nCHARACTER S, A(0:2)\nINTEGER FUNCTION F\n&/\n"
                + "INTEGER FUNCTION F(N, S, A)\n"
                + "C Summe der geraden Zahlen bis N, ungerade übersprungen\n"
                + "      F = 0\n"
                + "      DO 10 I = 1, N\n"
                + "        IF (MOD(I, 2) .NE. 0) GOTO 10\n"
                + "        F = F + I\n"
                + "10    CONTINUE\n"
                + "      K = 0\n"
                + "      DO WHILE (K .LT. 3)\n"
                + "        IF (K == 0) THEN\n"
                + "          A(K) = S(1:3) // '-'\n"
                + "        ELSE IF (K == 1) THEN\n"
                + "          WRITE(A(K), '(A,I3.3,F6.2)') 'X', N, 2.5 ** 2\n"
                + "        ELSE\n"
                + "          READ(S(4:6), '(I3)') I\n"
                + "          A(K) = CHAR(ICHAR('A') + I) // &\n"
                + "            TRIM('B  ')\n"
                + "        END IF\n"
                + "        K = K + 1\n"
                + "      END DO\n"
                + "      END\n";
            InterpreterRun lade = Lade(code);
            InterpreterRun r = Starte(lade.ProgrammID, 7, "ABC002", new object[] { "", "", "" });
            Assert.Equal(0, ETUInterpreter.fnETUInterpreter(r));
            Assert.Equal(12, r.RetValue);
            // The third parameter comes back as the array the program filled.
            Assert.Equal(new object[] { "ABC-", "X007  6.25", "CB" }, (object[])r.ReturnParamValues[2].vars);
        }

        [Fact]
        public void Fehler_im_Code_oder_Lauf_melden_Zeile_und_Grund()
        {
            // Errors are reported through an event on the instance from GetInstance; the handler
            // is removed in finally so later runs don't add to this list.
            ETUInterpreter etu = ETUInterpreter.GetInstance();
            List<string> meldungen = new List<string>();
            ETUInterpreter.DebugEventHandler h = (s, e) => meldungen.Add(e.LineNo + ":" + e.Message);
            etu.Error += h;
            try
            {
                InterpreterRun syntax = new InterpreterRun { cProcCode = "INTEGER FUNCTION F(N)\nF = (N + \nEND\n", RunType = 2 };
                Assert.NotEqual(0, ETUInterpreter.fnETUInterpreter(syntax));
                Assert.Equal(2, syntax.ErrorLineNo);

                InterpreterRun lade = Lade("INTEGER FUNCTION F(N)\nINTEGER A(1:2)\nF = A(N)\nEND\n");
                InterpreterRun r = Starte(lade.ProgrammID, 3);
                Assert.NotEqual(0, ETUInterpreter.fnETUInterpreter(r));
                Assert.Equal(3, r.ErrorLineNo);
                // One message per failure: the syntax error and the index error.
                Assert.Equal(2, meldungen.Count);

                // Running an id that no load here returned fails with a non-zero code.
                Assert.NotEqual(0, ETUInterpreter.fnETUInterpreter(Starte(9999, 1)));
            }
            finally
            {
                etu.Error -= h;
            }
        }
    }
}
