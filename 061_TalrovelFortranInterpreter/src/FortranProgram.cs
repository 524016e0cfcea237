/*
 * Compiles the source text of a small FORTRAN subset into a list of statement objects for each
 * function, then interprets them. Lines() turns raw text into logical lines: it removes comments,
 * joins continuation lines and splits off labels. Parse() lexes each logical line, sorts out
 * declarations and FUNCTION headers, and compiles executable lines through Statement(). A stack of
 * open blocks lets jump targets be patched when IF and DO blocks close, and Resolve() then binds
 * GOTO labels. Run() picks a function, builds a Frame, binds the call parameters and lets
 * Execute() follow the index that each Exec returns; READ/WRITE text passes through FortranFormat.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Talrovel.FortranInterpreter
{
    /// <summary>
    /// A parsed variable declaration: Type is 'I', 'R', 'L' or 'C' as set by TypeOf, and for arrays
    /// Low..High are inclusive bounds, with Low staying 1 when only an upper bound is given.
    /// </summary>
    internal class Decl
    {
        public string Name;
        public char Type;
        public bool IsArray;
        public int Low = 1, High = 1;
    }

    #region statements

    internal abstract class Stmt
    {
        /// <summary>
        /// Any negative index stops the loop in FortranUnit.Execute, so returning this ends the
        /// current function.
        /// </summary>
        public const int Return = -1;
        /// <summary>
        /// Set by FortranProgram.Add and copied into Frame.LineNo just before Exec, so errors
        /// raised while executing report this line.
        /// </summary>
        public int Line;
        /// <summary>Runs the statement and returns the index of the next one (Return ends the function).</summary>
        public abstract int Exec(Frame f, int pc);
    }

    internal class NopStmt : Stmt
    {
        /// <summary>
        /// Also compiled for END IF, which gives block ends and labels a real statement index to
        /// land on.
        /// </summary>
        public override int Exec(Frame f, int pc) { return pc + 1; }
    }

    internal class ReturnStmt : Stmt
    {
        /// <summary>
        /// RETURN, STOP and END all compile to this; the result stays in the variable named like
        /// the function.
        /// </summary>
        public override int Exec(Frame f, int pc) { return Return; }
    }

    internal class AssignStmt : Stmt
    {
        public LValue Target;
        public Ev Value;
        public override int Exec(Frame f, int pc)
        {
            // The right side is evaluated completely before the target is stored, so a statement
            // like X = X + 1 reads the old value.
            Target.Set(f, Value(f));
            return pc + 1;
        }
    }

    /// <summary>
    /// Jumps to Target; with a condition only when the condition is false. Label is set for GOTO
    /// until the labels are resolved.
    /// </summary>
    internal class JumpStmt : Stmt
    {
        /// <summary>
        /// Null makes the jump unconditional, as in GOTO, ELSE branch ends, EXIT and CYCLE.
        /// </summary>
        public Ev Cond;
        /// <summary>
        /// A statement index, patched when the enclosing block closes or by Resolve; until then it
        /// equals Stmt.Return.
        /// </summary>
        public int Target = -1;
        public int Label;
        public override int Exec(Frame f, int pc)
        {
            // An IF is compiled as a jump around its body, so a true condition falls through into
            // the body.
            if (Cond != null && Expr.ToBool(Cond(f), f))
                return pc + 1;
            return Target;
        }
    }

    /// <summary>
    /// DO var = from, to[, step]: the trip count is fixed when the loop starts, as in FORTRAN 77.
    /// </summary>
    internal class DoStmt : Stmt
    {
        public string Var;
        public Ev From, To, Step;
        public int EndIndex;
        public override int Exec(Frame f, int pc)
        {
            // Without a step the integer 1 is used, so a loop whose bounds are all integers is
            // counted in integer arithmetic.
            object from = From(f), to = To(f), step = Step == null ? (object)1 : Step(f);
            double dstep = Expr.ToDouble(step, f);
            // The trip count below divides by the step, so a zero step is rejected.
            if (dstep == 0)
                throw new FortranException("DO-Schrittweite 0.", f.LineNo);
            // The loop variable gets its start value even when the loop runs zero times.
            new LValue { Name = Var }.Set(f, from);
            double trips;
            // Integer division truncates: for DO I=1,10,3 the count is (10-1+3)/3 = 4 (I = 1, 4,
            // 7, 10); for DO I=10,1 it is (1-10+1)/1 = -8.
            if (from is int && to is int && step is int)
                trips = ((int)to - (int)from + (int)step) / (int)step;
            else
                trips = Math.Floor((Expr.ToDouble(to, f) - Expr.ToDouble(from, f) + dstep) / dstep);
            if (trips <= 0)
                return EndIndex + 1;
            // Loop state lives in the frame and is keyed by this statement; element 0 is the
            // remaining trips as a double and element 1 is the step. Each call gets its own Frame,
            // so a recursive call does not disturb the caller's loop.
            f.Loops[this] = new object[] { trips, step };
            return pc + 1;
        }
    }

    internal class DoEndStmt : Stmt
    {
        public DoStmt Start;
        public int StartIndex;
        public override int Exec(Frame f, int pc)
        {
            // The entry exists whenever the body was entered through DoStmt, which stores it
            // before falling through.
            object[] loop = f.Loops[Start];
            LValue v = new LValue { Name = Start.Var };
            // Expr.Arith applies the usual INTEGER/REAL rules when the stored step is added to the
            // variable.
            v.Set(f, Expr.Arith("+", v.Get(f), loop[1], f));
            double trips = (double)loop[0] - 1;
            loop[0] = trips;
            if (trips > 0)
                return StartIndex + 1;
            return pc + 1;
        }
    }

    internal class DoWhileStmt : Stmt
    {
        public Ev Cond;
        public int EndIndex;
        public override int Exec(Frame f, int pc)
        {
            // The condition is tested on every pass; when it is false, control goes past the
            // DoWhileEndStmt at EndIndex.
            return Expr.ToBool(Cond(f), f) ? pc + 1 : EndIndex + 1;
        }
    }

    internal class DoWhileEndStmt : Stmt
    {
        public int StartIndex;
        /// <summary>
        /// Goes back to the DoWhileStmt itself so that the condition is tested again.
        /// </summary>
        public override int Exec(Frame f, int pc) { return StartIndex; }
    }

    /// <summary>
    /// WRITE(unit, fmt) list into a CHARACTER variable (internal file); WRITE(*, ...) and PRINT
    /// go nowhere.
    /// </summary>
    internal class WriteStmt : Stmt
    {
        /// <summary>
        /// Null for WRITE(*, ...) and PRINT; in that case the text is built and then dropped.
        /// </summary>
        public LValue Unit;
        public Ev Format;
        public List<Ev> Items = new List<Ev>();
        public override int Exec(Frame f, int pc)
        {
            List<object> values = new List<object>();
            // Every item is evaluated before any formatting takes place.
            foreach (Ev e in Items)
                values.Add(e(f));
            string text;
            // List-directed output: values joined by single blanks, LOGICAL as T or F, numbers in
            // invariant culture, e.g. 2.5 rather than 2,5.
            if (Format == null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (object v in values)
                {
                    if (sb.Length > 0) sb.Append(' ');
                    sb.Append(v is bool ? ((bool)v ? "T" : "F") : Convert.ToString(v, CultureInfo.InvariantCulture));
                }
                text = sb.ToString();
            }
            else
                text = FortranFormat.Write(Expr.ToStr(Format(f), f), values, f);
            // The whole formatted line is stored in the character variable in one assignment.
            if (Unit != null)
                Unit.Set(f, text);
            return pc + 1;
        }
    }

    /// <summary>
    /// READ(unit, fmt) list from a CHARACTER expression (internal file).
    /// </summary>
    internal class ReadStmt : Stmt
    {
        public Ev Unit;
        public Ev Format;
        public List<LValue> Items = new List<LValue>();
        public override int Exec(Frame f, int pc)
        {
            // The unit is an expression whose value, converted to a string, is the text to read
            // from.
            string text = Expr.ToStr(Unit(f), f);
            // Without a format, fields are split on commas and blanks; with one, they are cut by
            // width following the format items.
            List<string> fields = Format == null
                ? FortranFormat.SplitList(text)
                : FortranFormat.Read(Expr.ToStr(Format(f), f), text, Items.Count, f);
            // If the text yields fewer fields than items, the remaining items keep their values;
            // surplus fields are ignored.
            for (int i = 0; i < Items.Count && i < fields.Count; i++)
            {
                // The type comes from the variable named by the item, so an array element takes
                // the type of its array.
                char type = f.Get(Items[i].Name).Type;
                Items[i].Set(f, FortranFormat.FromText(fields[i], type, f));
            }
            return pc + 1;
        }
    }

    #endregion

    /// <summary>
    /// One FUNCTION of the code: its parameters, declarations and statements.
    /// </summary>
    internal class FortranUnit
    {
        public string Name;
        /// <summary>
        /// A blank means no type was written; Parse always replaces it, either with the type from
        /// the declarations or by the implicit I-N rule.
        /// </summary>
        public char ResultType = ' ';
        public List<string> Params = new List<string>();
        public Dictionary<string, Decl> Decls = new Dictionary<string, Decl>();
        public List<Stmt> Stmts = new List<Stmt>();
        /// <summary>
        /// Maps a label number to the index of the first statement compiled from the labelled line.
        /// </summary>
        public Dictionary<int, int> Labels = new Dictionary<int, int>();

        /// <summary>
        /// Upper limit on statements executed by one Execute call; beyond it the function counts as
        /// endless.
        /// </summary>
        private const int MaxSteps = 10000000;

        /// <summary>
        /// Builds a fresh frame in which every declared variable holds the default for its type,
        /// and adds the result variable.
        /// </summary>
        public Frame NewFrame(FortranProgram program, ETUInterpreter etu, InterpreterRun run)
        {
            Frame f = new Frame { Program = program, Unit = this, Etu = etu, Run = run };
            foreach (Decl d in Decls.Values)
            {
                Var v = new Var { Type = d.Type, IsArray = d.IsArray, Low = d.Low, High = d.High };
                if (d.IsArray)
                {
                    // Elements are stored from index 0: bounds (0:9) give 10 slots and (5) gives
                    // 5.
                    v.Elements = new object[d.High - d.Low + 1];
                    for (int i = 0; i < v.Elements.Length; i++)
                        v.Elements[i] = Var.Default(d.Type);
                }
                else
                    v.Value = Var.Default(d.Type);
                f.Vars[d.Name] = v;
            }
            // The function's name serves as its result variable; if the name is also declared, the
            // declared type takes precedence over ResultType.
            if (!Decls.ContainsKey(Name) && ResultType != ' ')
                f.Vars[Name] = new Var { Type = ResultType, Value = Var.Default(ResultType) };
            return f;
        }

        public void Execute(Frame f)
        {
            int pc = 0, steps = 0;
            while (pc >= 0 && pc < Stmts.Count)
            {
                Stmt s = Stmts[pc];
                // LineNo is set before Exec so that exceptions from expression evaluation carry
                // this statement's line.
                f.LineNo = s.Line;
                if (f.Run != null)
                    f.Run.CurrentLineNo = s.Line;
                // The count is local to this call; a function called from an expression runs its
                // own Execute with its own count.
                if (++steps > MaxSteps)
                    throw new FortranException("Die Funktion endet nicht.", s.Line);
                pc = s.Exec(f, pc);
            }
        }

        /// <summary>
        /// Call from an expression of another function: arguments by value.
        /// </summary>
        public object Call(Frame caller, object[] args)
        {
            // Each call creates a new frame, so recursive calls have separate locals and loop
            // state.
            Frame f = NewFrame(caller.Program, caller.Etu, caller.Run);
            // Extra arguments are ignored and parameters left without an argument keep their
            // defaults.
            for (int i = 0; i < Params.Count && i < args.Length; i++)
            {
                Var v = f.Get(Params[i]);
                // The argument is converted to the parameter's declared type; the caller's line is
                // used for conversion errors.
                v.Value = Var.Convert(v.Type, args[i], caller.LineNo);
            }
            Execute(f);
            // The result is whatever was last assigned to the variable named like the function.
            return f.Get(Name).Value;
        }
    }

    /// <summary>
    /// The code handed over with RunType 2: declarations between the lines "/&amp;" and "&amp;/"
    /// (they belong to the function that follows), then one or more FUNCTIONs up to END.
    /// Fixed-form comment lines (C, * or ! in column 1) and "!" comments are skipped; a line
    /// ending with &amp; or the next one starting with &amp; continues a statement; a number in
    /// front of a statement is its label.
    /// </summary>
    internal class FortranProgram
    {
        /// <summary>
        /// Keyed by the function name as lexed; Run upper-cases the requested name before it looks
        /// it up.
        /// </summary>
        public Dictionary<string, FortranUnit> Units = new Dictionary<string, FortranUnit>();
        /// <summary>
        /// The first unit parsed; Run falls back to it when the code holds exactly one unit.
        /// </summary>
        private FortranUnit first;

        /// <summary>
        /// A logical line after continuations are joined: No is the 1-based number of its first
        /// physical line, Label is 0 when there is none, and Declarations is true between "/&amp;"
        /// and "&amp;/".
        /// </summary>
        private class Line
        {
            public string Text;
            public int No;
            public int Label;
            public bool Declarations;
        }

        /// <summary>
        /// An open IF, DO or DO WHILE block (both loop kinds use "DO"). Start is the index of the
        /// loop head, and Label is nonzero for DO loops closed by a labelled statement. PendingCond
        /// is the latest branch test, whose false target waits for the next ELSE or END IF. ToEnd
        /// gathers the jumps at the end of each branch.
        /// </summary>
        private class Block
        {
            public string Kind;
            public int Label;
            public int Start;
            public JumpStmt PendingCond;
            public List<JumpStmt> ToEnd = new List<JumpStmt>();
            public List<JumpStmt> Exits = new List<JumpStmt>();
            public List<JumpStmt> Cycles = new List<JumpStmt>();
            public DoStmt Do;
            public DoWhileStmt While;
        }

        /// <summary>
        /// "DOUBLE" lets DOUBLE PRECISION be written as two words; "DOUBLEPRECISION" as one word
        /// falls to the default case and becomes 'R'.
        /// </summary>
        private static readonly string[] TypeNames = { "INTEGER", "REAL", "DOUBLE", "DOUBLEPRECISION", "LOGICAL", "CHARACTER" };

        private static string StripComment(string s)
        {
            // Tracks the opening quote character, so a '!' inside 'A!B' is kept while a '!' after
            // the closing quote starts a comment.
            char quote = '\0';
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (quote != '\0') { if (c == quote) quote = '\0'; }
                else if (c == '\'' || c == '"') quote = c;
                else if (c == '!') return s.Substring(0, i);
            }
            return s;
        }

        private static List<Line> Lines(string code)
        {
            List<Line> lines = new List<Line>();
            // Line endings are unified first so that Split yields one entry for each physical
            // line.
            string[] raw = code.Replace("\r\n", "\n").Split('\n');
            bool decl = false;
            Line open = null;
            for (int i = 0; i < raw.Length; i++)
            {
                string r = raw[i].TrimEnd('\r');
                string t = r.Trim();
                // The declaration markers also end any open continuation, so a statement never
                // runs across them.
                if (t == "/&") { decl = true; open = null; continue; }
                if (t == "&/") { decl = false; open = null; continue; }
                if (t.Length == 0) continue;
                // The test uses the untrimmed line, so only column 1 counts: C or c marks a
                // comment only when followed by a blank or the end of the line (so "CHARACTER X"
                // written from column 1 stays code), while * and ! always do.
                if ("Cc*!".IndexOf(r[0]) >= 0 && (r.Length == 1 || char.IsWhiteSpace(r[1]) || r[0] == '*' || r[0] == '!'))
                    continue;
                t = StripComment(t).Trim();
                if (t.Length == 0) continue;
                // A leading & appends this text to the previous logical line whether or not that
                // line ended with &.
                if (t[0] == '&' && lines.Count > 0)
                {
                    lines[lines.Count - 1].Text += " " + t.Substring(1);
                    // If the appended text itself ends with &, that line stays open for the next
                    // physical line.
                    open = t.EndsWith("&") ? lines[lines.Count - 1] : null;
                    if (open != null) open.Text = open.Text.TrimEnd('&');
                    continue;
                }
                // The previous line ended with &, so this text is appended to it without its own
                // trailing &.
                if (open != null)
                {
                    open.Text += " " + t.TrimEnd('&');
                    if (!t.EndsWith("&")) open = null;
                    continue;
                }
                // No is i + 1 because the array index is 0-based and line numbers are 1-based.
                Line l = new Line { No = i + 1, Declarations = decl };
                int j = 0;
                while (j < t.Length && char.IsDigit(t[j])) j++;
                // Leading digits are a label only when whitespace follows: "10 CONTINUE" gets
                // label 10, while a line made only of "10" gets none.
                if (j > 0 && j < t.Length && char.IsWhiteSpace(t[j]))
                {
                    l.Label = int.Parse(t.Substring(0, j), CultureInfo.InvariantCulture);
                    t = t.Substring(j).Trim();
                }
                if (t.EndsWith("&"))
                {
                    t = t.TrimEnd('&');
                    open = l;
                }
                l.Text = t;
                lines.Add(l);
            }
            return lines;
        }

        public static FortranProgram Parse(string code)
        {
            FortranProgram prog = new FortranProgram();
            // Declarations seen in a "/&" block or before any header wait here until the next
            // FUNCTION header takes them.
            List<Decl> pending = new List<Decl>();
            // The result type given by a header inside a declaration block, used by the next real
            // header if that header has no type.
            char pendingType = ' ';
            FortranUnit unit = null;
            Stack<Block> blocks = new Stack<Block>();
            foreach (Line line in Lines(code))
            {
                List<Tok> toks = Lexer.Scan(line.Text, line.No);
                // Deklarationen und Kopfzeilen
                char type;
                int p = TypeOf(toks, out type);
                bool header = false;
                // A typed header such as INTEGER FUNCTION F(X): TypeOf leaves p on FUNCTION, so
                // the name is at p + 1.
                if (p >= 0 && toks[p].K == TK.Name && toks[p].S == "FUNCTION")
                    header = true;
                else if (toks[0].K == TK.Name && toks[0].S == "FUNCTION" && toks[1].K == TK.Name)
                {
                    header = true;
                    p = 0;
                    type = ' ';
                }
                if (header)
                {
                    string name = toks[p + 1].S;
                    // Inside a declaration block a header only supplies the result type; the
                    // function itself begins at the later header outside the block.
                    if (line.Declarations)
                    {
                        pendingType = type;
                        continue;
                    }
                    unit = new FortranUnit { Name = name, ResultType = type != ' ' ? type : pendingType };
                    if (unit.ResultType == ' ')
                        unit.ResultType = (name[0] >= 'I' && name[0] <= 'N') ? 'I' : 'R';
                    int q = p + 2;
                    // The parameters are the names between the parentheses, with commas optional;
                    // the loop stops at the first token that is not a name.
                    if (toks[q].K == TK.LP)
                    {
                        q++;
                        while (toks[q].K == TK.Name)
                        {
                            unit.Params.Add(toks[q].S);
                            q++;
                            if (toks[q].K == TK.Comma) q++;
                        }
                    }
                    // Declarations collected before this header belong to this function.
                    foreach (Decl d in pending)
                        unit.Decls[d.Name] = d;
                    pending.Clear();
                    pendingType = ' ';
                    // A new header discards any blocks still open from the previous function.
                    blocks.Clear();
                    prog.Units[name] = unit;
                    if (prog.first == null) prog.first = unit;
                    continue;
                }
                if (p >= 0)
                {
                    List<Decl> decls = Declarations(toks, p, type, line.No);
                    // Declarations inside a "/&" block, or before any function, are held for the
                    // next function.
                    if (line.Declarations || unit == null)
                        pending.AddRange(decls);
                    else
                        foreach (Decl d in decls)
                            unit.Decls[d.Name] = d;
                    continue;
                }
                // Only declarations and headers may appear between "/&" and "&/".
                if (line.Declarations)
                    throw new FortranException("Deklaration erwartet.", line.No);
                // IMPLICIT and SAVE are skipped, unless an = follows and the line is an assignment
                // to a variable of that name.
                if (toks[0].K == TK.Name && (toks[0].S == "IMPLICIT" || toks[0].S == "SAVE") && toks[1].K != TK.Eq)
                    continue;
                if (unit == null)
                {
                    // Executable lines before any header form a unit named MAIN with an INTEGER
                    // result.
                    unit = new FortranUnit { Name = "MAIN", ResultType = 'I' };
                    foreach (Decl d in pending)
                        unit.Decls[d.Name] = d;
                    pending.Clear();
                    prog.Units[unit.Name] = unit;
                    if (prog.first == null) prog.first = unit;
                }
                // Remembered before compiling, so a label points at the first statement produced
                // by this line, e.g. the conditional jump of a logical IF.
                int startIndex = unit.Stmts.Count;
                bool end = Statement(unit, blocks, toks, line.No);
                if (line.Label != 0)
                {
                    unit.Labels[line.Label] = startIndex;
                    // The labelled statement is compiled first and then closes every innermost DO
                    // that names this label; nested DO 10 loops that share "10 CONTINUE" are
                    // closed in turn.
                    while (blocks.Count > 0 && blocks.Peek().Kind == "DO" && blocks.Peek().Label == line.Label)
                        CloseDo(unit, blocks.Pop(), line.No);
                }
                // END finishes the unit: blocks must be closed and its GOTOs are bound before the
                // next unit starts.
                if (end)
                {
                    if (blocks.Count > 0)
                        throw new FortranException("Block nicht abgeschlossen vor END.", line.No);
                    Resolve(unit);
                    unit = null;
                }
            }
            // A function that runs to the end of the text without END is still resolved and kept.
            if (unit != null)
            {
                if (blocks.Count > 0)
                    throw new FortranException("Block nicht abgeschlossen.", 0);
                Resolve(unit);
            }
            return prog;
        }

        private static void Resolve(FortranUnit unit)
        {
            // Only statements built by GOTO have a nonzero Label; the jumps of IF and DO already
            // have targets from block closing.
            foreach (Stmt s in unit.Stmts)
            {
                JumpStmt j = s as JumpStmt;
                if (j != null && j.Label != 0)
                {
                    int target;
                    if (!unit.Labels.TryGetValue(j.Label, out target))
                        throw new FortranException("Marke " + j.Label + " fehlt.", j.Line);
                    j.Target = target;
                }
            }
        }

        /// <summary>
        /// Position after the type name (and its *length) if the statement is a declaration, else -1.
        /// </summary>
        private static int TypeOf(List<Tok> toks, out char type)
        {
            type = ' ';
            // An = right after the type name means an assignment to a variable named like a type,
            // e.g. REAL = 1.
            if (toks[0].K != TK.Name || Array.IndexOf(TypeNames, toks[0].S) < 0 || toks[1].K == TK.Eq)
                return -1;
            int p = 1;
            switch (toks[0].S)
            {
                case "INTEGER": type = 'I'; break;
                case "LOGICAL": type = 'L'; break;
                case "CHARACTER": type = 'C'; break;
                case "DOUBLE":
                    // DOUBLE without a following PRECISION is not read as a declaration.
                    if (toks[1].K != TK.Name || toks[1].S != "PRECISION") return -1;
                    p = 2;
                    type = 'R';
                    break;
                default: type = 'R'; break;
            }
            // Skips a length such as CHARACTER*20 or CHARACTER*(N+1); the length itself is not
            // kept.
            p = SkipLength(toks, p);
            return p;
        }

        private static int SkipLength(List<Tok> toks, int p)
        {
            // After '*', either a parenthesized group, counted by depth, or a single token is
            // skipped.
            if (toks[p].K == TK.Op && toks[p].S == "*")
            {
                p++;
                if (toks[p].K == TK.LP)
                {
                    int depth = 0;
                    do
                    {
                        if (toks[p].K == TK.LP) depth++;
                        if (toks[p].K == TK.RP) depth--;
                        p++;
                    } while (depth > 0 && toks[p].K != TK.End);
                }
                else
                    p++;
            }
            return p;
        }

        private static List<Decl> Declarations(List<Tok> toks, int p, char type, int lineNo)
        {
            List<Decl> decls = new List<Decl>();
            // A comma directly after the type is allowed, as in INTEGER, X.
            if (toks[p].K == TK.Comma) p++;
            while (toks[p].K != TK.End)
            {
                if (toks[p].K != TK.Name)
                    throw new FortranException("Variablenname erwartet.", lineNo);
                Decl d = new Decl { Name = toks[p].S, Type = type };
                // A length given for one name, as in NAME*10, is skipped and ignored.
                p = SkipLength(toks, p + 1);
                if (toks[p].K == TK.LP)
                {
                    // The dimension is parsed as an argument list so that both (10) and (0:9) are
                    // accepted.
                    Expr e = new Expr(toks, p, lineNo);
                    List<Arg> dims = e.ParseArgs();
                    if (dims.Count != 1)
                        throw new FortranException(d.Name + ": nur eindimensionale Felder.", lineNo);
                    // A frame without variables is used, so bounds can only be expressions that
                    // need no variable values.
                    Frame none = new Frame();
                    d.IsArray = true;
                    // A range sets both bounds, e.g. (0:9) gives Low 0 and High 9; a single value
                    // n gives 1..n.
                    if (dims[0].IsRange)
                    {
                        d.Low = Expr.ToInt(dims[0].A(none), none);
                        d.High = Expr.ToInt(dims[0].B(none), none);
                    }
                    else
                        d.High = Expr.ToInt(dims[0].A(none), none);
                    p = e.Pos;
                    // A length may also follow the dimension, as in A(5)*8.
                    p = SkipLength(toks, p);
                }
                decls.Add(d);
                if (toks[p].K == TK.Comma) p++;
                else if (toks[p].K != TK.End)
                    throw new FortranException("Komma erwartet.", lineNo);
            }
            return decls;
        }

        private static bool IsName(List<Tok> toks, int p, string name)
        {
            return toks[p].K == TK.Name && toks[p].S == name;
        }

        /// <summary>
        /// Stamps the line, appends the statement and hands it back typed, so callers can keep it
        /// for later patching.
        /// </summary>
        private static T Add<T>(FortranUnit unit, T s, int lineNo) where T : Stmt
        {
            s.Line = lineNo;
            unit.Stmts.Add(s);
            return s;
        }

        private static Block Innermost(Stack<Block> blocks, int lineNo)
        {
            // A Stack enumerates from its top; IF blocks are skipped so that EXIT inside an IF
            // within a loop applies to that loop.
            foreach (Block b in blocks)
                if (b.Kind != "IF")
                    return b;
            throw new FortranException("EXIT/CYCLE außerhalb einer Schleife.", lineNo);
        }

        private static void CloseDo(FortranUnit unit, Block b, int lineNo)
        {
            // The index the loop-end statement is about to receive.
            int endIndex = unit.Stmts.Count;
            if (b.Do != null)
            {
                Add(unit, new DoEndStmt { Start = b.Do, StartIndex = b.Start }, lineNo);
                // DoStmt jumps to EndIndex + 1 when there are no trips, which is the statement
                // after the DoEndStmt added above.
                b.Do.EndIndex = endIndex;
            }
            else
            {
                Add(unit, new DoWhileEndStmt { StartIndex = b.Start }, lineNo);
                b.While.EndIndex = endIndex;
            }
            // EXIT lands after the loop end; CYCLE lands on the loop end, so the counter advances
            // or the WHILE condition is tested again.
            foreach (JumpStmt j in b.Exits) j.Target = endIndex + 1;
            foreach (JumpStmt j in b.Cycles) j.Target = endIndex;
        }

        /// <summary>
        /// Adds the statement; returns true at END of the function.
        /// </summary>
        private static bool Statement(FortranUnit unit, Stack<Block> blocks, List<Tok> toks, int lineNo)
        {
            Tok t0 = toks[0];
            if (t0.K != TK.Name)
                throw new FortranException("Anweisung erwartet.", lineNo);
            int n = toks.Count - 1;
            string k = t0.S;
            // Zuweisung, wenn auf oberster Ebene ein '=' steht (und es keine DO-Schleife ist)
            if (!(k == "DO" && n > 2 && (toks[1].K == TK.Num || (toks[1].K == TK.Name && toks[2].K == TK.Eq))))
            {
                int depth = 0;
                for (int i = 0; i < n; i++)
                {
                    if (toks[i].K == TK.LP) depth++;
                    else if (toks[i].K == TK.RP) depth--;
                    else if (toks[i].K == TK.Eq && depth == 0 && !(k == "IF" && i > 1))
                    {
                        Expr e = new Expr(toks, 0, lineNo);
                        LValue lv = e.ParseLValue();
                        // The target must end exactly at the =, which rejects something like X Y =
                        // 1.
                        if (e.Pos != i)
                            throw new FortranException("Zuweisung ungültig.", lineNo);
                        e = new Expr(toks, i + 1, lineNo);
                        Ev v = e.Parse();
                        // Every token after the value must be consumed, otherwise the line has
                        // trailing garbage.
                        if (e.Peek.K != TK.End)
                            throw new FortranException("Syntaxfehler bei '" + e.Peek.S + "'.", lineNo);
                        Add(unit, new AssignStmt { Target = lv, Value = v }, lineNo);
                        return false;
                    }
                }
            }
            switch (k)
            {
                case "IF":
                    {
                        Expr e = new Expr(toks, 1, lineNo);
                        e.Expect(TK.LP);
                        Ev cond = e.Parse();
                        e.Expect(TK.RP);
                        // It is a block IF only when THEN is the last token.
                        if (IsName(toks, e.Pos, "THEN") && toks[e.Pos + 1].K == TK.End)
                        {
                            Block b = new Block { Kind = "IF" };
                            b.PendingCond = Add(unit, new JumpStmt { Cond = cond }, lineNo);
                            blocks.Push(b);
                            return false;
                        }
                        // Logical IF: a conditional jump over the single nested statement, patched
                        // after it is compiled so it also skips the several statements that
                        // statement may produce.
                        JumpStmt j = Add(unit, new JumpStmt { Cond = cond }, lineNo);
                        List<Tok> rest = toks.GetRange(e.Pos, toks.Count - e.Pos);
                        // The nested statement may not open or close a block, because its jump
                        // target is fixed immediately.
                        if (rest[0].K == TK.Name && (rest[0].S == "IF" || rest[0].S == "DO" || rest[0].S == "END"))
                            throw new FortranException("Anweisung im logischen IF ungültig.", lineNo);
                        Statement(unit, blocks, rest, lineNo);
                        j.Target = unit.Stmts.Count;
                        return false;
                    }
                case "ELSEIF":
                case "ELSE":
                    {
                        int p = 1;
                        bool elseIf = k == "ELSEIF";
                        if (k == "ELSE" && IsName(toks, 1, "IF")) { elseIf = true; p = 2; }
                        // An ELSE after the final ELSE of a block finds PendingCond already null
                        // and is rejected.
                        if (blocks.Count == 0 || blocks.Peek().Kind != "IF" || blocks.Peek().PendingCond == null)
                            throw new FortranException("ELSE ohne IF.", lineNo);
                        Block b = blocks.Peek();
                        // The branch that just ended jumps to END IF; this jump is placed before
                        // the new branch starts.
                        b.ToEnd.Add(Add(unit, new JumpStmt(), lineNo));
                        // The previous test's false case lands after that jump, at the start of
                        // this branch.
                        b.PendingCond.Target = unit.Stmts.Count;
                        b.PendingCond = null;
                        if (elseIf)
                        {
                            Expr e = new Expr(toks, p, lineNo);
                            e.Expect(TK.LP);
                            Ev cond = e.Parse();
                            e.Expect(TK.RP);
                            // ELSE IF opens a new pending test; a plain ELSE leaves none.
                            b.PendingCond = Add(unit, new JumpStmt { Cond = cond }, lineNo);
                        }
                        return false;
                    }
                case "ENDIF":
                case "ENDDO":
                case "END":
                    {
                        // END IF and END DO written as two words are recognized through the second
                        // token; END and END FUNCTION both give another word or an empty one and
                        // end the function.
                        string what = k == "ENDIF" ? "IF" : k == "ENDDO" ? "DO" : toks[1].K == TK.Name ? toks[1].S : "";
                        if (what == "IF")
                        {
                            if (blocks.Count == 0 || blocks.Peek().Kind != "IF")
                                throw new FortranException("END IF ohne IF.", lineNo);
                            Block b = blocks.Pop();
                            // The Nop gives END IF an index; the last branch test and all
                            // branch-end jumps land on it.
                            Add(unit, new NopStmt(), lineNo);
                            int end = unit.Stmts.Count - 1;
                            if (b.PendingCond != null) b.PendingCond.Target = end;
                            foreach (JumpStmt j in b.ToEnd) j.Target = end;
                            return false;
                        }
                        if (what == "DO")
                        {
                            // END DO closes only the innermost block, and only an unlabelled DO;
                            // labelled loops are closed by their label.
                            if (blocks.Count == 0 || blocks.Peek().Kind == "IF" || blocks.Peek().Label != 0)
                                throw new FortranException("END DO ohne DO.", lineNo);
                            CloseDo(unit, blocks.Pop(), lineNo);
                            return false;
                        }
                        // END acts as RETURN and tells Parse the function is complete.
                        Add(unit, new ReturnStmt(), lineNo);
                        return true;
                    }
                case "DO":
                    {
                        Block b = new Block { Kind = "DO" };
                        int p = 1;
                        if (IsName(toks, 1, "WHILE"))
                        {
                            Expr e = new Expr(toks, 2, lineNo);
                            e.Expect(TK.LP);
                            Ev cond = e.Parse();
                            e.Expect(TK.RP);
                            // Start is the index of the DoWhileStmt, which DoWhileEndStmt jumps
                            // back to.
                            b.Start = unit.Stmts.Count;
                            b.While = Add(unit, new DoWhileStmt { Cond = cond }, lineNo);
                            blocks.Push(b);
                            return false;
                        }
                        // Labelled form DO 10 I = 1, N, with an optional comma after the label.
                        if (toks[1].K == TK.Num)
                        {
                            b.Label = (int)toks[1].V;
                            p = 2;
                            if (toks[p].K == TK.Comma) p++;
                        }
                        // The loop variable must be a simple name followed directly by =.
                        if (toks[p].K != TK.Name || toks[p + 1].K != TK.Eq)
                            throw new FortranException("DO-Variable erwartet.", lineNo);
                        DoStmt d = new DoStmt { Var = toks[p].S };
                        Expr x = new Expr(toks, p + 2, lineNo);
                        d.From = x.Parse();
                        x.Expect(TK.Comma);
                        d.To = x.Parse();
                        // The step is optional; DoStmt uses 1 when Step is null.
                        if (x.Peek.K == TK.Comma)
                        {
                            x.Next();
                            d.Step = x.Parse();
                        }
                        if (x.Peek.K != TK.End)
                            throw new FortranException("Syntaxfehler in DO.", lineNo);
                        b.Start = unit.Stmts.Count;
                        b.Do = Add(unit, d, lineNo);
                        blocks.Push(b);
                        return false;
                    }
                case "GOTO":
                case "GO":
                    {
                        // Accepts both GOTO 10 and GO TO 10.
                        int p = k == "GO" && IsName(toks, 1, "TO") ? 2 : 1;
                        if (toks[p].K != TK.Num)
                            throw new FortranException("Marke erwartet.", lineNo);
                        // The label is bound to an index by Resolve once the function has ended.
                        Add(unit, new JumpStmt { Label = (int)toks[p].V }, lineNo);
                        return false;
                    }
                case "EXIT":
                    Innermost(blocks, lineNo).Exits.Add(Add(unit, new JumpStmt(), lineNo));
                    return false;
                case "CYCLE":
                    Innermost(blocks, lineNo).Cycles.Add(Add(unit, new JumpStmt(), lineNo));
                    return false;
                case "CONTINUE":
                    Add(unit, new NopStmt(), lineNo);
                    return false;
                // STOP ends only the current function, just as RETURN does.
                case "RETURN":
                case "STOP":
                    Add(unit, new ReturnStmt(), lineNo);
                    return false;
                case "WRITE":
                case "READ":
                case "PRINT":
                    IoStatement(unit, toks, lineNo);
                    return false;
            }
            throw new FortranException("Unbekannte Anweisung " + k + ".", lineNo);
        }

        private static void IoStatement(FortranUnit unit, List<Tok> toks, int lineNo)
        {
            string k = toks[0].S;
            Expr e = new Expr(toks, 1, lineNo);
            Ev format = null;
            LValue wunit = null;
            Ev runit = null;
            bool star = false;
            // PRINT fmt, list has no parenthesized control list and writes nowhere.
            if (k == "PRINT")
                star = true;
            else
            {
                e.Expect(TK.LP);
                // A * unit means standard input or output.
                if (e.Peek.K == TK.Op && e.Peek.S == "*") { e.Next(); star = true; }
                else if (k == "WRITE") wunit = e.ParseLValue();
                else runit = e.Parse();
                e.Expect(TK.Comma);
            }
            // A * format means list-directed input or output, shown by a null Format.
            if (e.Peek.K == TK.Op && e.Peek.S == "*") e.Next();
            else format = e.Parse();
            if (k != "PRINT")
                e.Expect(TK.RP);
            else if (e.Peek.K == TK.Comma)
                e.Next();
            if (k == "READ")
            {
                // READ works only on internal files, so READ(*, ...) is rejected.
                if (star) throw new FortranException("READ nur aus Zeichenketten.", lineNo);
                ReadStmt r = Add(unit, new ReadStmt { Unit = runit, Format = format }, lineNo);
                // The items are assignable targets separated by commas.
                while (e.Peek.K != TK.End)
                {
                    r.Items.Add(e.ParseLValue());
                    if (e.Peek.K == TK.Comma) e.Next();
                }
                return;
            }
            WriteStmt w = Add(unit, new WriteStmt { Unit = wunit, Format = format }, lineNo);
            while (e.Peek.K != TK.End)
            {
                w.Items.Add(e.Parse());
                if (e.Peek.K == TK.Comma) e.Next();
            }
        }

        /// <summary>
        /// Runs run.cFunktionName (the only function when the code has just one) with
        /// run.CallParamValues and hands back the values of the parameters and the function.
        /// </summary>
        public void Run(ETUInterpreter etu, InterpreterRun run)
        {
            FortranUnit unit;
            // A null name is treated as empty; the name is trimmed and upper-cased to match the
            // parsed names.
            string name = (run.cFunktionName ?? "").Trim().ToUpperInvariant();
            if (!Units.TryGetValue(name, out unit))
            {
                // An unknown name is accepted only when there is exactly one function, which then
                // runs.
                if (Units.Count != 1)
                    throw new FortranException("Funktion " + run.cFunktionName + " nicht gefunden.", 0);
                unit = first;
            }
            Frame f = unit.NewFrame(this, etu, run);
            // iCntParamValue and the array length both limit the number of parameters bound.
            int count = run.CallParamValues == null ? 0 : Math.Min(run.iCntParamValue, run.CallParamValues.Length);
            string[] bound = new string[count];
            for (int i = 0; i < count; i++)
            {
                ParamRec pr = run.CallParamValues[i];
                // Parameters are matched by name first and by position otherwise, e.g. an unnamed
                // third value binds to the third parameter.
                string pname = pr.paramname == null ? "" : pr.paramname.Trim().ToUpperInvariant();
                if (!unit.Params.Contains(pname))
                {
                    if (i >= unit.Params.Count)
                        throw new FortranException("Zu viele Parameter für " + unit.Name + ".", 0);
                    pname = unit.Params[i];
                }
                bound[i] = pname;
                Var v = f.Get(pname);
                // vars may hold an object array or a single value; a single value is wrapped so
                // that both cases share the code below.
                object[] vals = pr.vars as object[] ?? new object[] { pr.vars };
                if (v.IsArray)
                {
                    // Array elements are filled from index 0 whatever the lower bound is, limited
                    // by the array size, the values given and iCntvVar (at least 1); null entries
                    // keep their defaults.
                    for (int j = 0; j < v.Elements.Length && j < vals.Length && j < Math.Max(pr.iCntvVar, 1); j++)
                        if (vals[j] != null)
                            v.Elements[j] = Var.Convert(v.Type, vals[j], 0);
                }
                else if (vals.Length > 0 && vals[0] != null)
                    v.Value = Var.Convert(v.Type, vals[0], 0);
            }
            unit.Execute(f);
            run.ReturnParamValues = new ParamRec[count];
            for (int i = 0; i < count; i++)
            {
                Var v = f.Get(bound[i]);
                // Arrays are cloned, so the returned values do not share storage with the frame.
                object[] vals = v.IsArray ? (object[])v.Elements.Clone() : new object[] { v.Value };
                run.ReturnParamValues[i] = new ParamRec
                {
                    paramname = run.CallParamValues[i].paramname,
                    paramtype = run.CallParamValues[i].paramtype,
                    vars = vals,
                    iCntvVar = vals.Length
                };
            }
            // The function's value is its name variable, which NewFrame always creates for a typed
            // function.
            run.RetValue = f.Vars.ContainsKey(unit.Name) ? f.Vars[unit.Name].Value : null;
        }
    }

    /// <summary>
    /// Format items of READ/WRITE: Iw[.m], Fw.d (E and G as F), A[w], nX and quoted text, each
    /// with an optional repeat count.
    /// </summary>
    internal static class FortranFormat
    {
        /// <summary>
        /// Kind is I, F, A or X, or a quote for literal text; W and D are -1 when not given, and
        /// for X, W holds the count of blanks.
        /// </summary>
        private class Item
        {
            public char Kind;
            public int W = -1, D = -1;
            public string Text;
        }

        private static List<Item> Items(string fmt, Frame f)
        {
            string s = fmt.Trim();
            // Only one outer pair of parentheses is removed; nested groups are not parsed.
            if (s.StartsWith("(") && s.EndsWith(")"))
                s = s.Substring(1, s.Length - 2);
            List<Item> items = new List<Item>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (c == ',' || char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '\'' || c == '"')
                {
                    // A literal ends at the next quote of the same kind; its text is copied
                    // without the quotes.
                    int j = s.IndexOf(c, i + 1);
                    if (j < 0) throw new FortranException("Format ungültig: " + fmt, f.LineNo);
                    items.Add(new Item { Kind = '\'', Text = s.Substring(i + 1, j - i - 1) });
                    i = j + 1;
                    continue;
                }
                int rep = 1;
                int st = i;
                while (i < s.Length && char.IsDigit(s[i])) i++;
                // A repeat count precedes the descriptor, e.g. 3I5 gives three I5 items.
                if (i > st) rep = int.Parse(s.Substring(st, i - st), CultureInfo.InvariantCulture);
                if (i >= s.Length) throw new FortranException("Format ungültig: " + fmt, f.LineNo);
                char kind = char.ToUpperInvariant(s[i++]);
                if ("IFEGAX".IndexOf(kind) < 0) throw new FortranException("Format ungültig: " + fmt, f.LineNo);
                // E and G are both written and read as F.
                Item it = new Item { Kind = kind == 'E' || kind == 'G' ? 'F' : kind };
                st = i;
                while (i < s.Length && char.IsDigit(s[i])) i++;
                if (i > st) it.W = int.Parse(s.Substring(st, i - st), CultureInfo.InvariantCulture);
                if (i < s.Length && s[i] == '.')
                {
                    st = ++i;
                    while (i < s.Length && char.IsDigit(s[i])) i++;
                    it.D = int.Parse(s.Substring(st, i - st), CultureInfo.InvariantCulture);
                }
                // For nX the leading number is the width, not a repeat: 3X is one item of three
                // blanks.
                if (it.Kind == 'X') { it.W = rep; rep = 1; }
                // The same Item object is added rep times; that is harmless because items are
                // never changed after parsing.
                for (int r = 0; r < rep; r++) items.Add(it);
            }
            return items;
        }

        private static string Fit(string s, int w)
        {
            // Without a width the text is used as it is.
            if (w < 0) return s;
            // Output too wide for the field becomes all asterisks, e.g. 12345 in I3 gives "***".
            if (s.Length > w) return new string('*', w);
            return s.PadLeft(w);
        }

        public static string Write(string fmt, List<object> values, Frame f)
        {
            StringBuilder sb = new StringBuilder();
            int v = 0;
            foreach (Item it in Items(fmt, f))
            {
                if (it.Kind == '\'') { sb.Append(it.Text); continue; }
                if (it.Kind == 'X') { sb.Append(' ', it.W); continue; }
                // Output stops at the first data item with no value left, so literals after it are
                // left out.
                if (v >= values.Count) break;
                object val = values[v++];
                switch (it.Kind)
                {
                    case 'I':
                        {
                            int x = Expr.ToInt(val, f);
                            // The absolute value is taken as a long so that int.MinValue does not
                            // overflow.
                            string digits = Math.Abs((long)x).ToString(CultureInfo.InvariantCulture);
                            // Iw.m pads to at least m digits: 7 with I5.3 gives "  007".
                            if (it.D > 0) digits = digits.PadLeft(it.D, '0');
                            sb.Append(Fit((x < 0 ? "-" : "") + digits, it.W));
                            break;
                        }
                    case 'F':
                        // Fixed decimals, e.g. 3.14159 with F8.2 gives "    3.14"; without .d
                        // there are 0 decimals.
                        sb.Append(Fit(Expr.ToDouble(val, f).ToString("F" + Math.Max(it.D, 0), CultureInfo.InvariantCulture), it.W));
                        break;
                    default:
                        {
                            string s = Expr.ToStr(val, f);
                            if (it.W >= 0)
                                s = s.Length >= it.W ? s.Substring(0, it.W) : s.PadLeft(it.W);
                            sb.Append(s);
                            break;
                        }
                }
            }
            return sb.ToString();
        }

        public static List<string> Read(string fmt, string text, int count, Frame f)
        {
            List<string> fields = new List<string>();
            int pos = 0;
            foreach (Item it in Items(fmt, f))
            {
                // Stops once every READ item has a field.
                if (fields.Count >= count) break;
                // A literal in the format skips as many characters as it has.
                if (it.Kind == '\'') { pos += it.Text.Length; continue; }
                // An item without a width takes the rest of the text.
                int w = it.W < 0 ? Math.Max(0, text.Length - pos) : it.W;
                // Fields beyond the end of the text are empty and convert to 0, false or "".
                string field = pos >= text.Length ? "" : text.Substring(pos, Math.Min(w, text.Length - pos));
                pos += w;
                if (it.Kind != 'X')
                    fields.Add(it.Kind == 'A' ? field : field.Trim());
            }
            return fields;
        }

        public static List<string> SplitList(string text)
        {
            List<string> fields = new List<string>();
            // Commas, blanks and tabs all separate; quotes are stripped only at the ends, e.g. "1,
            // 2.5 'AB'" gives 1, 2.5 and AB.
            foreach (string s in text.Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                fields.Add(s.Trim('\'', '"'));
            return fields;
        }

        public static object FromText(string s, char type, Frame f)
        {
            try
            {
                switch (type)
                {
                    // A blank field reads as 0.
                    case 'I': return s.Trim().Length == 0 ? 0 : int.Parse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
                    // A D exponent is accepted like E, e.g. 1.5D3 reads as 1500.
                    case 'R': return s.Trim().Length == 0 ? 0.0 : double.Parse(s.Trim().Replace('D', 'E').Replace('d', 'E'), CultureInfo.InvariantCulture);
                    case 'L':
                        // Leading dots are removed, so .TRUE., T and TRUE all give true; any other
                        // text gives false.
                        string t = s.Trim().TrimStart('.').ToUpperInvariant();
                        return t.StartsWith("T");
                    // CHARACTER values are returned untrimmed.
                    default: return s;
                }
            }
            catch (FormatException)
            {
                // A number that cannot be parsed is reported with the current statement's line.
                throw new FortranException("Wert '" + s + "' nicht lesbar.", f.LineNo);
            }
        }
    }
}
