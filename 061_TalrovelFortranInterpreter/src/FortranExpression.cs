/*
 * Turns the text of one statement into tokens, and its expressions into closures that are
 * evaluated later against a Frame of variables. Lexer.Scan produces the token list. Expr walks
 * that list by recursive descent, one method per precedence level, and returns an Ev delegate per
 * expression, while ParseLValue builds the targets of assignments and READs. At run time the
 * delegates read and create variables through Frame.Get and convert values with the static helpers
 * of Expr and Var. A name followed by parentheses goes through CallOrIndex to an array element, a
 * substring, a VDI data function, an intrinsic or a unit of the program. Values are boxed int,
 * double, bool or string throughout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Talrovel.FortranInterpreter
{
    /// <summary>
    /// Kinds of token: Op holds operators already normalised to a word or symbol, Bool the literals
    /// .TRUE. and .FALSE., and End closes every list so lookahead never runs past it.
    /// </summary>
    internal enum TK { Num, Str, Name, Op, LP, RP, Comma, Colon, Eq, Bool, End }

    internal class Tok
    {
        public TK K;
        public string S;
        /// <summary>
        /// Parsed value for Num (int or double), Str and Bool tokens; null for all other kinds.
        /// </summary>
        public object V;
        public override string ToString() { return S; }
    }

    /// <summary>
    /// Splits one statement into tokens. Names and operators are upper case; .EQ. and == both
    /// give the operator "EQ" and so on.
    /// </summary>
    internal static class Lexer
    {
        /// <summary>
        /// Words recognised between dots; TRUE and FALSE become Bool tokens, the rest become
        /// operators.
        /// </summary>
        private static readonly string[] DotOps = { "EQ", "NE", "LT", "LE", "GT", "GE", "AND", "OR", "NOT", "EQV", "NEQV", "TRUE", "FALSE" };

        private static string DotWord(string s, int i)
        {
            // s[i] == '.': returns the word of a dotted operator starting here, else null
            int j = i + 1;
            while (j < s.Length && char.IsLetter(s[j])) j++;
            // Needs at least one letter and a closing dot. Example: at the first dot of '1.EQ.2'
            // the word is EQ, while in '1.E5' the letter E is followed by 5 rather than a dot, so
            // null is returned and the dot stays part of the number.
            if (j < s.Length && s[j] == '.' && j > i + 1)
            {
                string w = s.Substring(i + 1, j - i - 1).ToUpperInvariant();
                if (Array.IndexOf(DotOps, w) >= 0)
                    return w;
            }
            return null;
        }

        public static List<Tok> Scan(string s, int lineNo)
        {
            List<Tok> toks = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                // Either quote may open a string, and inside it the same quote doubled stands for
                // one, so 'IT''S' gives IT'S; reaching the end of the statement before the closing
                // quote is an error.
                if (c == '\'' || c == '"')
                {
                    StringBuilder sb = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= s.Length) throw new FortranException("Zeichenkette nicht abgeschlossen.", lineNo);
                        if (s[i] == c)
                        {
                            if (i + 1 < s.Length && s[i + 1] == c) { sb.Append(c); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    toks.Add(new Tok { K = TK.Str, S = sb.ToString(), V = sb.ToString() });
                    continue;
                }
                // A number may start with a digit, or with a dot followed by a digit as in .5.
                if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    bool real = false;
                    while (i < s.Length && char.IsDigit(s[i])) i++;
                    // The dot belongs to the number only if it does not open a dotted operator, so
                    // 1.EQ.2 scans as 1, EQ, 2 while 1.5 scans as one real.
                    if (i < s.Length && s[i] == '.' && DotWord(s, i) == null)
                    {
                        real = true;
                        i++;
                        while (i < s.Length && char.IsDigit(s[i])) i++;
                    }
                    // An exponent letter counts only when digits follow it, optionally after a
                    // sign; otherwise it is left for the next token, so 2E alone gives the integer
                    // 2 and then the name E.
                    if (i < s.Length && "EeDd".IndexOf(s[i]) >= 0)
                    {
                        int j = i + 1;
                        if (j < s.Length && (s[j] == '+' || s[j] == '-')) j++;
                        if (j < s.Length && char.IsDigit(s[j]))
                        {
                            real = true;
                            i = j;
                            while (i < s.Length && char.IsDigit(s[i])) i++;
                        }
                    }
                    // D exponents are rewritten as E so double.Parse accepts them: 1.5D3 becomes
                    // 1.5E3, value 1500.0.
                    string num = s.Substring(st, i - st).Replace('D', 'E').Replace('d', 'E');
                    object v;
                    if (real)
                        v = double.Parse(num, CultureInfo.InvariantCulture);
                    else
                        v = int.Parse(num, CultureInfo.InvariantCulture);
                    toks.Add(new Tok { K = TK.Num, S = num, V = v });
                    continue;
                }
                if (char.IsLetter(c) || c == '_')
                {
                    int st = i;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
                    // Names are upper-cased here, which makes variables and functions
                    // case-insensitive and lets the implicit typing in Frame.Get test capital
                    // letters only.
                    toks.Add(new Tok { K = TK.Name, S = s.Substring(st, i - st).ToUpperInvariant() });
                    continue;
                }
                if (c == '.')
                {
                    string w = DotWord(s, i);
                    if (w == null) throw new FortranException("Unerwarteter Punkt.", lineNo);
                    // Skips the word plus its two dots.
                    i += w.Length + 2;
                    if (w == "TRUE" || w == "FALSE")
                        toks.Add(new Tok { K = TK.Bool, S = w, V = w == "TRUE" });
                    else
                        toks.Add(new Tok { K = TK.Op, S = w });
                    continue;
                }
                // Two-character operators are tried before single characters, so ** is not read as
                // two multiplications and <= not as LT followed by =.
                string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                switch (two)
                {
                    case "**": toks.Add(new Tok { K = TK.Op, S = "**" }); i += 2; continue;
                    case "//": toks.Add(new Tok { K = TK.Op, S = "//" }); i += 2; continue;
                    case "==": toks.Add(new Tok { K = TK.Op, S = "EQ" }); i += 2; continue;
                    case "/=": toks.Add(new Tok { K = TK.Op, S = "NE" }); i += 2; continue;
                    case "<=": toks.Add(new Tok { K = TK.Op, S = "LE" }); i += 2; continue;
                    case ">=": toks.Add(new Tok { K = TK.Op, S = "GE" }); i += 2; continue;
                }
                switch (c)
                {
                    case '<': toks.Add(new Tok { K = TK.Op, S = "LT" }); break;
                    case '>': toks.Add(new Tok { K = TK.Op, S = "GT" }); break;
                    case '+': case '-': case '*': case '/': toks.Add(new Tok { K = TK.Op, S = c.ToString() }); break;
                    case '(': toks.Add(new Tok { K = TK.LP, S = "(" }); break;
                    case ')': toks.Add(new Tok { K = TK.RP, S = ")" }); break;
                    case ',': toks.Add(new Tok { K = TK.Comma, S = "," }); break;
                    case ':': toks.Add(new Tok { K = TK.Colon, S = ":" }); break;
                    case '=': toks.Add(new Tok { K = TK.Eq, S = "=" }); break;
                    default: throw new FortranException("Unerwartetes Zeichen '" + c + "'.", lineNo);
                }
                i++;
            }
            // The End token lets the parser look at t[p] after the last real token without a
            // bounds check.
            toks.Add(new Tok { K = TK.End, S = "" });
            return toks;
        }
    }

    /// <summary>
    /// A compiled expression, evaluated anew each time against the frame of the running function.
    /// </summary>
    internal delegate object Ev(Frame f);

    /// <summary>
    /// A variable: type letter I (INTEGER), R (REAL, DOUBLE PRECISION), L (LOGICAL) or C
    /// (CHARACTER); arrays have one dimension Low..High.
    /// </summary>
    internal class Var
    {
        public char Type;
        public bool IsArray;
        /// <summary>
        /// Bounds are inclusive; a scalar keeps the default 1..1 and uses Value instead of
        /// Elements.
        /// </summary>
        public int Low = 1, High = 1;
        public object Value;
        public object[] Elements;

        /// <summary>
        /// Starting value of a fresh variable; every type letter other than I, R and L, including
        /// C, starts as an empty string.
        /// </summary>
        public static object Default(char type)
        {
            switch (type)
            {
                case 'I': return 0;
                case 'R': return 0.0;
                case 'L': return false;
                default: return "";
            }
        }

        /// <summary>
        /// Coerces a value on assignment. Integer targets truncate toward zero (3.7 gives 3, -3.7
        /// gives -3), real targets widen integers, and character targets accept numbers as
        /// invariant-culture text. Logical targets accept only bool, and every other pairing
        /// throws.
        /// </summary>
        public static object Convert(char type, object v, int lineNo)
        {
            switch (type)
            {
                case 'I':
                    if (v is int) return v;
                    if (v is double) return (int)Math.Truncate((double)v);
                    break;
                case 'R':
                    if (v is double) return v;
                    if (v is int) return (double)(int)v;
                    break;
                case 'L':
                    if (v is bool) return v;
                    break;
                case 'C':
                    if (v is string) return v;
                    if (v is int || v is double) return System.Convert.ToString(v, CultureInfo.InvariantCulture);
                    break;
            }
            throw new FortranException("Typ passt nicht zur Variablen.", lineNo);
        }

        /// <summary>
        /// Maps a Fortran index to a zero-based slot: with bounds 1..10 index 3 gives slot 2, and
        /// with bounds 0..9 index 0 gives slot 0; an index outside the bounds throws.
        /// </summary>
        public int Offset(int index, int lineNo)
        {
            if (index < Low || index > High)
                throw new FortranException(string.Format("Index {0} außerhalb der Grenzen {1}:{2}.", index, Low, High), lineNo);
            return index - Low;
        }
    }

    /// <summary>
    /// The variables of one running function.
    /// </summary>
    internal class Frame
    {
        public FortranProgram Program;
        public FortranUnit Unit;
        public ETUInterpreter Etu;
        public InterpreterRun Run;
        /// <summary>
        /// Keyed by upper-case name; filled by declarations and, through Get, by the first use of
        /// any other name.
        /// </summary>
        public Dictionary<string, Var> Vars = new Dictionary<string, Var>();
        public Dictionary<object, object[]> Loops = new Dictionary<object, object[]>();
        /// <summary>
        /// Line reported by errors raised during evaluation; the delegates read it here rather than
        /// carrying a line of their own.
        /// </summary>
        public int LineNo;

        /// <summary>
        /// Never returns null. An unknown name is created as a scalar of the implicit type and
        /// stored, so reading an undeclared K gives 0 and an undeclared X gives 0.0.
        /// </summary>
        public Var Get(string name)
        {
            Var v;
            if (!Vars.TryGetValue(name, out v))
            {
                // implizite Typisierung: I bis N ganzzahlig, sonst reell
                char t = (name[0] >= 'I' && name[0] <= 'N') ? 'I' : 'R';
                v = new Var { Type = t, Value = Var.Default(t) };
                Vars[name] = v;
            }
            return v;
        }
    }

    /// <summary>
    /// One argument between parentheses: A alone for an expression, or IsRange with optional bounds
    /// A and B for a:b, where a missing bound stays null.
    /// </summary>
    internal class Arg
    {
        public Ev A, B;
        public bool IsRange;
    }

    /// <summary>
    /// A reference to a variable, an array element or a substring of either, as it stands left
    /// of '=' or in the list of a READ.
    /// </summary>
    internal class LValue
    {
        public string Name;
        public Ev Index;
        public Arg Sub;

        /// <summary>
        /// Reads the element or scalar, then cuts out the substring if one was given; an array
        /// named without an index throws.
        /// </summary>
        public object Get(Frame f)
        {
            Var v = f.Get(Name);
            object val;
            if (v.IsArray)
            {
                if (Index == null) throw new FortranException(Name + ": Index fehlt.", f.LineNo);
                val = v.Elements[v.Offset(Expr.ToInt(Index(f), f), f.LineNo)];
            }
            else
                val = v.Value;
            if (Sub != null)
                val = Expr.Substring(Expr.ToStr(val, f), Sub, f);
            return val;
        }

        /// <summary>
        /// Builds the complete new value before converting it to the variable's type, so a
        /// substring target is replaced within its old text.
        /// </summary>
        public void Set(Frame f, object value)
        {
            Var v = f.Get(Name);
            int off = -1;
            if (v.IsArray)
            {
                if (Index == null) throw new FortranException(Name + ": Index fehlt.", f.LineNo);
                off = v.Offset(Expr.ToInt(Index(f), f), f.LineNo);
            }
            if (Sub != null)
            {
                string old = Expr.ToStr(off >= 0 ? v.Elements[off] : v.Value, f);
                int a = Sub.A == null ? 1 : Expr.ToInt(Sub.A(f), f);
                int b = Sub.B == null ? old.Length : Expr.ToInt(Sub.B(f), f);
                string s = Expr.ToStr(value, f);
                // Example: old 'ABCDE', target (2:3), value 'XYZ' gives a=2 and b=3, the value is
                // cut to 'XY', and the result is 'AXYDE'; a value 'X' is padded to 'X ' and gives
                // 'AX DE'. A short old string is padded to length b first so the slice exists.
                if (old.Length < b) old = old.PadRight(b);
                s = s.Length >= b - a + 1 ? s.Substring(0, Math.Max(0, b - a + 1)) : s.PadRight(b - a + 1);
                value = old.Substring(0, a - 1) + s + old.Substring(b);
            }
            // Whole-value assignments reach this point with the raw value, and Convert decides
            // whether it fits the type.
            value = Var.Convert(v.Type, value, f.LineNo);
            if (off >= 0)
                v.Elements[off] = value;
            else
                v.Value = value;
        }
    }

    /// <summary>
    /// Parses expressions into delegates. Precedence, lowest first: .EQV./.NEQV., .OR., .AND.,
    /// .NOT., relations, //, + -, * /, **.
    /// </summary>
    internal class Expr
    {
        private readonly List<Tok> t;
        /// <summary>
        /// Cursor into the token list; each Parse method advances it past what it consumed, and
        /// callers continue from Pos.
        /// </summary>
        private int p;
        private readonly int line;

        public Expr(List<Tok> toks, int pos, int lineNo)
        {
            t = toks;
            p = pos;
            line = lineNo;
        }

        public int Pos { get { return p; } }
        public Tok Peek { get { return t[p]; } }
        public Tok Next() { return t[p++]; }

        public void Expect(TK k)
        {
            if (t[p].K != k) throw new FortranException("Syntaxfehler bei '" + t[p].S + "'.", line);
            p++;
        }

        private bool IsOp(string op) { return t[p].K == TK.Op && t[p].S == op; }

        /// <summary>
        /// Parses one full expression from the cursor and leaves the cursor on the first token it
        /// cannot use, such as a comma, a ) or End.
        /// </summary>
        public Ev Parse() { return ParseEqv(); }

        private Ev ParseEqv()
        {
            Ev l = ParseOr();
            while (IsOp("EQV") || IsOp("NEQV"))
            {
                bool eqv = Next().S == "EQV";
                // Copies the current left side into a before l is reassigned; a closure that
                // captured l itself would end up calling itself.
                Ev a = l, b = ParseOr();
                // EQV is true when both sides agree and NEQV when they differ, because the inner
                // comparison is flipped when eqv is false.
                l = f => (ToBool(a(f), f) == ToBool(b(f), f)) == eqv;
            }
            return l;
        }

        private Ev ParseOr()
        {
            Ev l = ParseAnd();
            while (IsOp("OR"))
            {
                Next();
                Ev a = l, b = ParseAnd();
                // C# || and && evaluate the right side only when needed, so an error in b is never
                // raised when a already decides the result.
                l = f => ToBool(a(f), f) || ToBool(b(f), f);
            }
            return l;
        }

        private Ev ParseAnd()
        {
            Ev l = ParseNot();
            while (IsOp("AND"))
            {
                Next();
                Ev a = l, b = ParseNot();
                l = f => ToBool(a(f), f) && ToBool(b(f), f);
            }
            return l;
        }

        private Ev ParseNot()
        {
            if (IsOp("NOT"))
            {
                Next();
                // Recursive so that .NOT..NOT.A is accepted; .NOT. binds tighter than .AND. but
                // looser than relations.
                Ev a = ParseNot();
                return f => !ToBool(a(f), f);
            }
            return ParseRel();
        }

        private Ev ParseRel()
        {
            Ev l = ParseConcat();
            // An if rather than a loop, so relations do not chain: in A.LT.B.LT.C the second .LT.
            // is left unconsumed for the caller.
            if (t[p].K == TK.Op && (t[p].S == "EQ" || t[p].S == "NE" || t[p].S == "LT" || t[p].S == "LE" || t[p].S == "GT" || t[p].S == "GE"))
            {
                string op = Next().S;
                Ev a = l, b = ParseConcat();
                l = f =>
                {
                    int c = Compare(a(f), b(f), f);
                    switch (op)
                    {
                        case "EQ": return c == 0;
                        case "NE": return c != 0;
                        case "LT": return c < 0;
                        case "LE": return c <= 0;
                        case "GT": return c > 0;
                        default: return c >= 0;
                    }
                };
            }
            return l;
        }

        private Ev ParseConcat()
        {
            Ev l = ParseAdd();
            while (IsOp("//"))
            {
                Next();
                Ev a = l, b = ParseAdd();
                l = f => ToStr(a(f), f) + ToStr(b(f), f);
            }
            return l;
        }

        private Ev ParseAdd()
        {
            Ev l;
            // A leading sign applies to the first product only, so -A*B is -(A*B), and -2**2 gives
            // -4 because ** is parsed inside ParseMul. Unary minus is computed as 0 minus the
            // operand, which keeps an int an int.
            if (IsOp("-") || IsOp("+"))
            {
                bool neg = Next().S == "-";
                Ev a = ParseMul();
                l = neg ? (Ev)(f => Arith("-", 0, a(f), f)) : a;
            }
            else
                l = ParseMul();
            // Left-associative: 10-3-2 gives (10-3)-2 = 5.
            while (IsOp("+") || IsOp("-"))
            {
                string op = Next().S;
                Ev a = l, b = ParseMul();
                l = f => Arith(op, a(f), b(f), f);
            }
            return l;
        }

        private Ev ParseMul()
        {
            Ev l = ParsePow();
            while (IsOp("*") || IsOp("/"))
            {
                string op = Next().S;
                Ev a = l, b = ParsePow();
                l = f => Arith(op, a(f), b(f), f);
            }
            return l;
        }

        private Ev ParsePow()
        {
            Ev l = ParsePrimary();
            if (IsOp("**"))
            {
                Next();
                Ev a = l;
                // Recursing into ParsePow makes ** right-associative, so 2**3**2 is 2**9 = 512. A
                // signed exponent is parsed as a whole sum, so 2**-1+1 is evaluated as 2**(-1+1) =
                // 1.
                Ev b = IsOp("-") || IsOp("+") ? ParseAdd() : ParsePow();
                l = f => Arith("**", a(f), b(f), f);
            }
            return l;
        }

        private Ev ParsePrimary()
        {
            Tok tok = Next();
            switch (tok.K)
            {
                case TK.Num:
                case TK.Str:
                case TK.Bool:
                    {
                        // The literal is captured once, and the same boxed value is returned on
                        // every evaluation.
                        object v = tok.V;
                        return f => v;
                    }
                case TK.LP:
                    {
                        Ev e = Parse();
                        Expect(TK.RP);
                        return e;
                    }
                case TK.Name:
                    {
                        string name = tok.S;
                        if (t[p].K != TK.LP)
                            return f => f.Get(name).IsArray ? throw new FortranException(name + ": Index fehlt.", f.LineNo) : f.Get(name).Value;
                        List<Arg> args = ParseArgs();
                        Arg sub = null;
                        // A second parenthesis after the first is a substring of an array element,
                        // as in NAME(I)(2:3); only its first argument is used.
                        if (t[p].K == TK.LP)
                        {
                            List<Arg> s2 = ParseArgs();
                            sub = s2[0];
                        }
                        return f => CallOrIndex(name, args, sub, f);
                    }
            }
            throw new FortranException("Ausdruck erwartet bei '" + tok.S + "'.", line);
        }

        /// <summary>
        /// "(a, b:c, ...)": each argument an expression or a range [a]:[b].
        /// </summary>
        public List<Arg> ParseArgs()
        {
            Expect(TK.LP);
            List<Arg> args = new List<Arg>();
            // Empty parentheses give an empty list, as for a function without arguments.
            if (t[p].K == TK.RP) { p++; return args; }
            while (true)
            {
                Arg a = new Arg();
                // A leading colon means the lower bound is omitted, and a colon followed by , or )
                // omits the upper bound, so (:) gives a range with both bounds null.
                if (t[p].K != TK.Colon)
                    a.A = Parse();
                if (t[p].K == TK.Colon)
                {
                    p++;
                    a.IsRange = true;
                    if (t[p].K != TK.Comma && t[p].K != TK.RP)
                        a.B = Parse();
                }
                args.Add(a);
                if (t[p].K == TK.Comma) { p++; continue; }
                Expect(TK.RP);
                return args;
            }
        }

        /// <summary>
        /// Parses NAME, NAME(index), NAME(a:b) or NAME(index)(a:b).
        /// </summary>
        public LValue ParseLValue()
        {
            Tok tok = Next();
            if (tok.K != TK.Name) throw new FortranException("Variable erwartet.", line);
            LValue lv = new LValue { Name = tok.S };
            if (t[p].K == TK.LP)
            {
                List<Arg> args = ParseArgs();
                // A single range is a substring of a scalar and a single expression is an array
                // index; two or more arguments are rejected because arrays have one dimension
                // only.
                if (args.Count == 1 && args[0].IsRange)
                    lv.Sub = args[0];
                else if (args.Count == 1)
                    lv.Index = args[0].A;
                else
                    throw new FortranException(tok.S + ": nur eindimensionale Felder.", line);
                if (lv.Index != null && t[p].K == TK.LP)
                    lv.Sub = ParseArgs()[0];
            }
            return lv;
        }

        private static object CallOrIndex(string name, List<Arg> args, Arg sub, Frame f)
        {
            Var v;
            object val;
            // Uses Vars.TryGetValue rather than Frame.Get so that calling an unknown function does
            // not create a variable. An array takes its first argument as the index, and a known
            // scalar with one range argument is taken as a substring.
            if (f.Vars.TryGetValue(name, out v) && (v.IsArray || (args.Count == 1 && args[0].IsRange)))
            {
                if (v.IsArray)
                {
                    val = v.Elements[v.Offset(ToInt(args[0].A(f), f), f.LineNo)];
                    if (sub != null)
                        val = Substring(ToStr(val, f), sub, f);
                }
                else
                    val = Substring(ToStr(v.Value, f), args[0], f);
                return val;
            }
            // Otherwise the name is a call: all arguments are evaluated first, left to right, and
            // ranges are rejected.
            object[] a = new object[args.Count];
            for (int i = 0; i < a.Length; i++)
            {
                if (args[i].IsRange) throw new FortranException(name + ": unerwarteter Bereich.", f.LineNo);
                a[i] = args[i].A(f);
            }
            // Lookup order is VDI data functions, then intrinsics, then the program's own units,
            // so a name that is also an intrinsic resolves to the intrinsic.
            if (f.Etu.CallVDI(name, a, out val))
                return val;
            if (Intrinsics.Call(name, a, f, out val))
                return val;
            FortranUnit unit;
            if (f.Program.Units.TryGetValue(name, out unit))
                return unit.Call(f, a);
            throw new FortranException("Unbekannte Funktion oder Feld " + name + ".", f.LineNo);
        }

        /// <summary>
        /// Fortran positions are 1-based and inclusive, and missing bounds default to 1 and the
        /// length. Example: for s 'ABC', (2:5) pads s to 'ABC  ' and returns 'BC  ', and (3:2)
        /// returns an empty string. A start below 1, or an end below start-1, throws.
        /// </summary>
        public static string Substring(string s, Arg r, Frame f)
        {
            int a = r.A == null ? 1 : ToInt(r.A(f), f);
            int b = r.B == null ? s.Length : ToInt(r.B(f), f);
            if (b > s.Length) s = s.PadRight(b);
            if (a < 1 || b < a - 1) throw new FortranException(string.Format("Teilzeichenkette ({0}:{1}) ungültig.", a, b), f.LineNo);
            return s.Substring(a - 1, b - a + 1);
        }

        #region values

        /// <summary>
        /// Numbers are never taken as truth values.
        /// </summary>
        public static bool ToBool(object v, Frame f)
        {
            if (v is bool) return (bool)v;
            throw new FortranException("Logischer Wert erwartet.", f.LineNo);
        }

        /// <summary>
        /// Reals truncate toward zero; strings and bools throw.
        /// </summary>
        public static int ToInt(object v, Frame f)
        {
            if (v is int) return (int)v;
            if (v is double) return (int)Math.Truncate((double)v);
            throw new FortranException("Zahl erwartet.", f.LineNo);
        }

        public static double ToDouble(object v, Frame f)
        {
            if (v is double) return (double)v;
            if (v is int) return (int)v;
            throw new FortranException("Zahl erwartet.", f.LineNo);
        }

        /// <summary>
        /// No conversion from numbers here, unlike Var.Convert for character variables, so 'A'//1
        /// throws.
        /// </summary>
        public static string ToStr(object v, Frame f)
        {
            if (v is string) return (string)v;
            throw new FortranException("Zeichenkette erwartet.", f.LineNo);
        }

        public static object Arith(string op, object a, object b, Frame f)
        {
            // Two integers keep integer arithmetic: 7/2 gives 3 and -7/2 gives -3 because C#
            // division truncates toward zero, and division by 0 throws. Any real operand switches
            // to double, where x/0.0 follows IEEE rules and yields infinity or NaN without an
            // error.
            if (a is int && b is int)
            {
                int x = (int)a, y = (int)b;
                switch (op)
                {
                    case "+": return x + y;
                    case "-": return x - y;
                    case "*": return x * y;
                    case "/":
                        if (y == 0) throw new FortranException("Division durch 0.", f.LineNo);
                        return x / y;
                    default:
                        // A non-negative integer power is multiplied out and stays int, so 2**3 =
                        // 8 and x**0 = 1. A negative integer power falls back to Math.Pow and
                        // returns a double, so 2**(-1) = 0.5.
                        if (y >= 0) { int r = 1; for (int i = 0; i < y; i++) r *= x; return r; }
                        return Math.Pow(x, y);
                }
            }
            double dx = ToDouble(a, f), dy = ToDouble(b, f);
            switch (op)
            {
                case "+": return dx + dy;
                case "-": return dx - dy;
                case "*": return dx * dy;
                case "/": return dx / dy;
                default: return Math.Pow(dx, dy);
            }
        }

        /// <summary>
        /// Strings compare without trailing blanks, as Fortran pads the shorter one with blanks.
        /// </summary>
        public static int Compare(object a, object b, Frame f)
        {
            // If either side is a string, both are read as strings and compared ordinally after
            // trailing blanks are removed, so 'AB ' equals 'AB'.
            if (a is string || b is string)
                return string.CompareOrdinal(ToStr(a, f).TrimEnd(' '), ToStr(b, f).TrimEnd(' '));
            if (a is bool || b is bool)
                return ToBool(a, f) == ToBool(b, f) ? 0 : 1;
            if (a is int && b is int)
                return ((int)a).CompareTo((int)b);
            // A mix of int and real compares as doubles, so 2 .EQ. 2.0 is true.
            return ToDouble(a, f).CompareTo(ToDouble(b, f));
        }

        #endregion
    }

    /// <summary>
    /// The intrinsic functions of FORTRAN 77 that formula functions use.
    /// </summary>
    internal static class Intrinsics
    {
        public static bool Call(string name, object[] a, Frame f, out object r)
        {
            r = null;
            switch (name)
            {
                case "ABS": case "IABS": case "DABS":
                    // The result type follows the argument: an int stays int, and anything else
                    // becomes a double.
                    r = a[0] is int ? (object)Math.Abs((int)a[0]) : Math.Abs(Expr.ToDouble(a[0], f)); return true;
                case "MIN": case "MIN0": case "AMIN1": case "DMIN1":
                case "MAX": case "MAX0": case "AMAX1": case "DMAX1":
                    {
                        // MIN and MIN0 start with MIN, while AMIN1 and DMIN1 do so after their
                        // first letter; the MAX names match neither test.
                        bool min = name.StartsWith("MIN") || name.Substring(1).StartsWith("MIN");
                        // Starts from the first argument and keeps the extreme value by Compare,
                        // so a tie keeps the earlier argument and the result has that argument's
                        // type unless an A or D name forces double. Example: MAX(1, 2.5, 2) gives
                        // 2.5.
                        r = a[0];
                        for (int i = 1; i < a.Length; i++)
                        {
                            int c = Expr.Compare(a[i], r, f);
                            if (min ? c < 0 : c > 0) r = a[i];
                        }
                        if (name == "AMIN1" || name == "AMAX1" || name == "DMIN1" || name == "DMAX1") r = Expr.ToDouble(r, f);
                        return true;
                    }
                case "MOD": case "AMOD": case "DMOD":
                    // The result takes the sign of the first argument, as C# % does, so MOD(-7,3)
                    // gives -1.
                    if (a[0] is int && a[1] is int)
                    {
                        if ((int)a[1] == 0) throw new FortranException("MOD durch 0.", f.LineNo);
                        r = (int)a[0] % (int)a[1];
                    }
                    else
                        r = Expr.ToDouble(a[0], f) % Expr.ToDouble(a[1], f);
                    return true;
                case "SIGN": case "ISIGN": case "DSIGN":
                    {
                        // Magnitude of the first argument with the sign of the second, so
                        // SIGN(3,-2) gives -3; a zero second argument counts as positive.
                        bool neg = Expr.ToDouble(a[1], f) < 0;
                        object abs = a[0] is int ? (object)Math.Abs((int)a[0]) : Math.Abs(Expr.ToDouble(a[0], f));
                        r = neg ? Expr.Arith("-", 0, abs, f) : abs;
                        return true;
                    }
                case "INT": case "IFIX": case "IDINT":
                    r = Expr.ToInt(a[0], f); return true;
                case "NINT": case "IDNINT":
                    // Halves round away from zero: 2.5 gives 3 and -2.5 gives -3.
                    r = (int)Math.Round(Expr.ToDouble(a[0], f), MidpointRounding.AwayFromZero); return true;
                case "REAL": case "FLOAT": case "DBLE": case "SNGL":
                    r = Expr.ToDouble(a[0], f); return true;
                case "SQRT": case "DSQRT": r = Math.Sqrt(Expr.ToDouble(a[0], f)); return true;
                case "EXP": case "DEXP": r = Math.Exp(Expr.ToDouble(a[0], f)); return true;
                case "LOG": case "ALOG": case "DLOG": r = Math.Log(Expr.ToDouble(a[0], f)); return true;
                case "LOG10": case "ALOG10": case "DLOG10": r = Math.Log10(Expr.ToDouble(a[0], f)); return true;
                case "SIN": case "DSIN": r = Math.Sin(Expr.ToDouble(a[0], f)); return true;
                case "COS": case "DCOS": r = Math.Cos(Expr.ToDouble(a[0], f)); return true;
                case "TAN": case "DTAN": r = Math.Tan(Expr.ToDouble(a[0], f)); return true;
                case "ATAN": case "DATAN": r = Math.Atan(Expr.ToDouble(a[0], f)); return true;
                case "ATAN2": case "DATAN2": r = Math.Atan2(Expr.ToDouble(a[0], f), Expr.ToDouble(a[1], f)); return true;
                case "LEN": r = Expr.ToStr(a[0], f).Length; return true;
                case "LEN_TRIM": r = Expr.ToStr(a[0], f).TrimEnd(' ').Length; return true;
                case "TRIM": r = Expr.ToStr(a[0], f).TrimEnd(' '); return true;
                case "ADJUSTL":
                    {
                        string s = Expr.ToStr(a[0], f);
                        // Leading blanks move to the end so the length is unchanged: '  AB' gives
                        // 'AB  '.
                        r = s.TrimStart(' ').PadRight(s.Length);
                        return true;
                    }
                // IndexOf gives -1 when the text is absent, so the 1-based result is then 0;
                // INDEX('ABC','C') gives 3.
                case "INDEX": r = Expr.ToStr(a[0], f).IndexOf(Expr.ToStr(a[1], f), StringComparison.Ordinal) + 1; return true;
                // Casts the code to one character; ICHAR reverses this for the first character of
                // a string.
                case "CHAR": r = ((char)Expr.ToInt(a[0], f)).ToString(); return true;
                case "ICHAR":
                    {
                        string s = Expr.ToStr(a[0], f);
                        // An empty string gives 0 instead of failing.
                        r = s.Length == 0 ? 0 : (int)s[0];
                        return true;
                    }
            }
            // False lets CallOrIndex go on to the program's own units.
            return false;
        }
    }
}
