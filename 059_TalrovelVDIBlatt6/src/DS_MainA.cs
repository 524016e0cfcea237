/*
 * Builds the schema of a typed DataSet. InitClass sets the dataset's XML name, namespace, culture
 * and serialization mode, then creates forty tables and registers them. It links thirty-three of
 * those tables into one tree rooted at SA010, using foreign-key constraints that cascade, plus a
 * matching navigation relation for each link. The table and relation fields it assigns are shared
 * across the partial class, so InitClass has to run before any of them is read. The
 * ShouldSerialize methods all return false, so component-model serialization skips the table
 * properties, and the tables are carried by the dataset's own schema and rows instead.
 */
namespace Talrovel.VDI_Blatt6 {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DS_Main : global::System.Data.DataSet {

		/// <summary>
		/// Works in three phases whose order matters. First every table is added to Tables, because
		/// a ForeignKeyConstraint or DataRelation can only link columns of tables that already
		/// belong to this DataSet. Then each constraint is added to its child table, and only then
		/// are the relations added. No rows are loaded here, so each constraint is attached to
		/// empty tables and no existing data can fail its check. A second call on the same instance
		/// would try to add tables whose names are already in Tables, which DataTableCollection
		/// rejects with an exception.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitClass() {
            // DataSetName is the root element name when the dataset or its schema is written as
            // XML. Renaming it changes the shape of every XML document the dataset produces.
            this.DataSetName = "DS_Main";
            // With an empty prefix, elements are written in the namespace set on the next line
            // without a prefix in front of their names.
            this.Prefix = "";
            // This namespace is stamped on the XML schema and on the row elements the dataset
            // writes. Changing it changes which XML documents line up with these tables.
            this.Namespace = "http://tempuri.org/DS_Main.xsd";
            // Locale fixes the culture used by the dataset's tables for string comparison,
            // sorting, Select filters and expression formatting. With a fixed culture, those
            // results do not shift with the culture of the thread or machine running the program.
            this.Locale = new global::System.Globalization.CultureInfo("en-US");
            // With EnforceConstraints on, any edit that breaks a unique or foreign-key constraint
            // throws ConstraintException at once. If a bulk load turns this off, setting it back
            // to true re-checks every row and throws if any row violates a constraint.
            this.EnforceConstraints = true;
            // IncludeSchema embeds the full table, constraint and relation schema when the dataset
            // is serialized. The receiving side therefore rebuilds the structure from the stream
            // rather than relying only on the typed class.
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            // Each table must join Tables before any constraint or relation below refers to its
            // columns. Tables.Add throws if a table with the same name is already present or if
            // the table belongs to another DataSet.
            this.tableSA010 = new SA010DataTable();
            base.Tables.Add(this.tableSA010);
            this.tableSA100 = new SA100DataTable();
            base.Tables.Add(this.tableSA100);
            this.tableSA110 = new SA110DataTable();
            base.Tables.Add(this.tableSA110);
            this.tableSA700 = new SA700DataTable();
            base.Tables.Add(this.tableSA700);
            this.tableSA710_01 = new SA710_01DataTable();
            base.Tables.Add(this.tableSA710_01);
            this.tableSA710_02 = new SA710_02DataTable();
            base.Tables.Add(this.tableSA710_02);
            this.tableSA710_03 = new SA710_03DataTable();
            base.Tables.Add(this.tableSA710_03);
            this.tableSA710_04 = new SA710_04DataTable();
            base.Tables.Add(this.tableSA710_04);
            this.tableSA710_11 = new SA710_11DataTable();
            base.Tables.Add(this.tableSA710_11);
            this.tableSA710_12 = new SA710_12DataTable();
            base.Tables.Add(this.tableSA710_12);
            this.tableSA200 = new SA200DataTable();
            base.Tables.Add(this.tableSA200);
            this.tableSA200_01 = new SA200_01DataTable();
            base.Tables.Add(this.tableSA200_01);
            this.tableSA300 = new SA300DataTable();
            base.Tables.Add(this.tableSA300);
            this.tableSA300_01 = new SA300_01DataTable();
            base.Tables.Add(this.tableSA300_01);
            this.tableSA400 = new SA400DataTable();
            base.Tables.Add(this.tableSA400);
            this.tableSA450 = new SA450DataTable();
            base.Tables.Add(this.tableSA450);
            this.tableSA450_01 = new SA450_01DataTable();
            base.Tables.Add(this.tableSA450_01);
            this.tableSA400_01 = new SA400_01DataTable();
            base.Tables.Add(this.tableSA400_01);
            this.tableSA500 = new SA500DataTable();
            base.Tables.Add(this.tableSA500);
            this.tableSA800 = new SA800DataTable();
            base.Tables.Add(this.tableSA800);
            this.tableSA810 = new SA810DataTable();
            base.Tables.Add(this.tableSA810);
            this.tableSA850 = new SA850DataTable();
            base.Tables.Add(this.tableSA850);
            this.tableSA860 = new SA860DataTable();
            base.Tables.Add(this.tableSA860);
            this.tableSA160 = new SA160DataTable();
            base.Tables.Add(this.tableSA160);
            this.tableSA160_01 = new SA160_01DataTable();
            base.Tables.Add(this.tableSA160_01);
            this.tableSA760 = new SA760DataTable();
            base.Tables.Add(this.tableSA760);
            this.tableSA760_01 = new SA760_01DataTable();
            base.Tables.Add(this.tableSA760_01);
            this.tableSA900 = new SA900DataTable();
            base.Tables.Add(this.tableSA900);
            // The six Abfrage_ tables take part in no constraint or relation below. Their rows
            // stand alone, and no cascade from the SA tables ever deletes or changes them.
            this.tableAbfrage_BLZubehoer = new Abfrage_BLZubehoerDataTable();
            base.Tables.Add(this.tableAbfrage_BLZubehoer);
            this.tableAbfrage_Zubehoer760 = new Abfrage_Zubehoer760DataTable();
            base.Tables.Add(this.tableAbfrage_Zubehoer760);
            this.tableAbfrage_TD_02 = new Abfrage_TD_02DataTable();
            base.Tables.Add(this.tableAbfrage_TD_02);
            this.tableAbfrage_TD_03 = new Abfrage_TD_03DataTable();
            base.Tables.Add(this.tableAbfrage_TD_03);
            this.tableAbfrage_TD_04 = new Abfrage_TD_04DataTable();
            base.Tables.Add(this.tableAbfrage_TD_04);
            this.tableAbfrage_TD_01 = new Abfrage_TD_01DataTable();
            base.Tables.Add(this.tableAbfrage_TD_01);
            // These six tables are added after the Abfrage_ tables, yet each is still tied into
            // the SA010 tree below. Tables are indexed in the order they are added, so any code
            // reading Tables by position depends on this exact sequence.
            this.tableSA600 = new SA600DataTable();
            base.Tables.Add(this.tableSA600);
            this.tableSA610 = new SA610DataTable();
            base.Tables.Add(this.tableSA610);
            this.tableSA710_05 = new SA710_05DataTable();
            base.Tables.Add(this.tableSA710_05);
            this.tableSA350 = new SA350DataTable();
            base.Tables.Add(this.tableSA350);
            this.tableSA350_01 = new SA350_01DataTable();
            base.Tables.Add(this.tableSA350_01);
            this.tableSA730 = new SA730DataTable();
            base.Tables.Add(this.tableSA730);
            // A single variable is reused for all thirty-three constraints. Each constraint is
            // fully configured before the variable is reassigned, and the child table's
            // Constraints collection keeps its own reference.
            global::System.Data.ForeignKeyConstraint fkc;
            // SA010.Ind is the parent key and SA100.Ind010 the child key, and the constraint is
            // added to the child table. The parent column has to be unique; if SA010.Ind has no
            // unique constraint yet, adding the foreign key creates one. The two columns must have
            // the same data type or the constructor throws.
            fkc = new global::System.Data.ForeignKeyConstraint("SA010SA100", new global::System.Data.DataColumn[] {
                        this.tableSA010.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA100.Ind010Column});
            this.tableSA100.Constraints.Add(fkc);
            // With AcceptRejectRule.None, calling AcceptChanges or RejectChanges on an SA010 row
            // does not carry over to its SA100 children. Child rows keep their own pending state
            // until they are accepted or rejected themselves.
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            // Deleting a parent row deletes every child row whose key matches. For example,
            // deleting the SA010 row with Ind 5 removes every SA100 row with Ind010 5. Each of
            // those deletions then cascades through the constraints below, to the SA110 rows
            // pointing at that SA100 Ind, and onward.
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            // Changing a parent key rewrites the child keys to match. For example, if an SA010
            // row's Ind goes from 5 to 8, its SA100 rows change Ind010 from 5 to 8. The cascade
            // stops there, because those SA100 rows keep their own Ind, so their SA110 children
            // are untouched.
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // SA110.Ind is the parent key for nine tables: SA700, SA200, SA300, SA400, SA500,
            // SA800, SA850, SA160 and SA600. Deleting one SA110 row therefore clears matching rows
            // across all nine branches and their descendants.
            fkc = new global::System.Data.ForeignKeyConstraint("SA100SA110", new global::System.Data.DataColumn[] {
                        this.tableSA100.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA110.Ind100Column});
            this.tableSA110.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA110SA700", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA700.Ind110Column});
            this.tableSA700.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // SA700.Ind is the parent key for seven tables: SA710_01 through SA710_05, SA760 and
            // SA730. This is the second-widest fan-out after SA110.
            fkc = new global::System.Data.ForeignKeyConstraint("SA700SA710_01", new global::System.Data.DataColumn[] {
                        this.tableSA700.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA710_01.Ind700Column});
            this.tableSA710_01.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA700SA710_02", new global::System.Data.DataColumn[] {
                        this.tableSA700.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA710_02.Ind700Column});
            this.tableSA710_02.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA700SA710_03", new global::System.Data.DataColumn[] {
                        this.tableSA700.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA710_03.Ind700Column});
            this.tableSA710_03.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA700SA710_04", new global::System.Data.DataColumn[] {
                        this.tableSA700.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA710_04.Ind700Column});
            this.tableSA710_04.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // SA710_01 is both a child of SA700 and the parent of SA710_11 and SA710_12. This
            // gives the deepest path in the tree, six levels: SA010, SA100, SA110, SA700,
            // SA710_01, SA710_11. One SA010 delete can cascade all the way down to that last
            // level.
            fkc = new global::System.Data.ForeignKeyConstraint("SA710_01SA710_11", new global::System.Data.DataColumn[] {
                        this.tableSA710_01.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA710_11.Ind710_01Column});
            this.tableSA710_11.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA710_01SA710_12", new global::System.Data.DataColumn[] {
                        this.tableSA710_01.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA710_12.Ind710_01Column});
            this.tableSA710_12.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // SA200 hangs from SA110 and has a single child, SA200_01, linked next.
            fkc = new global::System.Data.ForeignKeyConstraint("SA110SA200", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA200.Ind110Column});
            this.tableSA200.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA200SA200_01", new global::System.Data.DataColumn[] {
                        this.tableSA200.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA200_01.Ind200Column});
            this.tableSA200_01.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA110SA300", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA300.Ind110Column});
            this.tableSA300.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA300SA300_01", new global::System.Data.DataColumn[] {
                        this.tableSA300.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA300_01.Ind300Column});
            this.tableSA300_01.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // SA400 has two children, SA450 and SA400_01, and SA450 in turn has SA450_01. A delete
            // in SA400 therefore reaches three tables.
            fkc = new global::System.Data.ForeignKeyConstraint("SA110SA400", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA400.Ind110Column});
            this.tableSA400.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA400SA450", new global::System.Data.DataColumn[] {
                        this.tableSA400.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA450.Ind400Column});
            this.tableSA450.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA450SA450_01", new global::System.Data.DataColumn[] {
                        this.tableSA450.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA450_01.Ind450Column});
            this.tableSA450_01.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA400SA400_01", new global::System.Data.DataColumn[] {
                        this.tableSA400.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA400_01.Ind400Column});
            this.tableSA400_01.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA110SA500", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA500.Ind110Column});
            this.tableSA500.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // SA800 and SA850 each have exactly one child table, SA810 and SA860, linked right
            // after them.
            fkc = new global::System.Data.ForeignKeyConstraint("SA110SA800", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA800.Ind110Column});
            this.tableSA800.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA800SA810", new global::System.Data.DataColumn[] {
                        this.tableSA800.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA810.Ind800Column});
            this.tableSA810.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA110SA850", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA850.Ind110Column});
            this.tableSA850.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA850SA860", new global::System.Data.DataColumn[] {
                        this.tableSA850.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA860.Ind850Column});
            this.tableSA860.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // SA160 follows the same one-parent, one-child pattern as SA200, with SA160_01 beneath
            // it.
            fkc = new global::System.Data.ForeignKeyConstraint("SA110SA160", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA160.Ind110Column});
            this.tableSA160.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA160SA160_01", new global::System.Data.DataColumn[] {
                        this.tableSA160.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA160_01.Ind160Column});
            this.tableSA160_01.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // SA760 is a second-level child under SA700, and SA760_01 hangs from it in turn.
            fkc = new global::System.Data.ForeignKeyConstraint("SA700SA760", new global::System.Data.DataColumn[] {
                        this.tableSA700.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA760.Ind700Column});
            this.tableSA760.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA760SA760_01", new global::System.Data.DataColumn[] {
                        this.tableSA760.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA760_01.Ind760Column});
            this.tableSA760_01.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // SA900 is the second direct child of SA010, outside the SA100 branch. Deleting an
            // SA010 row removes its SA900 rows as well as the whole SA100 subtree.
            fkc = new global::System.Data.ForeignKeyConstraint("SA010SA900", new global::System.Data.DataColumn[] {
                        this.tableSA010.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA900.Ind010Column});
            this.tableSA900.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // The name of this constraint contains an underscore, unlike the others. A lookup in
            // SA600's Constraints collection must use "SA110_SA600", while the matching relation
            // added later is named "SA110SA600".
            fkc = new global::System.Data.ForeignKeyConstraint("SA110_SA600", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA600.Ind110Column});
            this.tableSA600.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA600SA610", new global::System.Data.DataColumn[] {
                        this.tableSA600.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA610.Ind600Column});
            this.tableSA610.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // This constraint and those after it attach tables that were added after the Abfrage_
            // tables. Every table was already in Tables before any constraint was built, so
            // position in the list does not affect linking.
            fkc = new global::System.Data.ForeignKeyConstraint("SA700SA710_05", new global::System.Data.DataColumn[] {
                        this.tableSA700.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA710_05.Ind700Column});
            this.tableSA710_05.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // SA300 has two children, SA300_01 and SA350, and SA350 has its own child, SA350_01.
            fkc = new global::System.Data.ForeignKeyConstraint("SA300SA350", new global::System.Data.DataColumn[] {
                        this.tableSA300.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA350.Ind300Column});
            this.tableSA350.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("SA350SA350_01", new global::System.Data.DataColumn[] {
                        this.tableSA350.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA350_01.Ind350Column});
            this.tableSA350_01.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // This is the last constraint. After it, every SA table except SA010 has exactly one
            // parent key, and SA010 is the only root.
            fkc = new global::System.Data.ForeignKeyConstraint("SA700SA730", new global::System.Data.DataColumn[] {
                        this.tableSA700.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA730.Ind700Column});
            this.tableSA730.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            // Passing false means this relation creates no constraint of its own. Cascading and
            // checking come from the foreign keys already added above, and the relation is used
            // for navigation between rows, such as GetChildRows and GetParentRow. Relation names
            // must be unique within Relations, and columns of different types make the constructor
            // throw.
            this.relationSA010SA100 = new global::System.Data.DataRelation("SA010SA100", new global::System.Data.DataColumn[] {
                        this.tableSA010.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA100.Ind010Column}, false);
            this.Relations.Add(this.relationSA010SA100);
            this.relationSA100SA110 = new global::System.Data.DataRelation("SA100SA110", new global::System.Data.DataColumn[] {
                        this.tableSA100.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA110.Ind100Column}, false);
            this.Relations.Add(this.relationSA100SA110);
            this.relationSA110SA700 = new global::System.Data.DataRelation("SA110SA700", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA700.Ind110Column}, false);
            this.Relations.Add(this.relationSA110SA700);
            this.relationSA700SA710_01 = new global::System.Data.DataRelation("SA700SA710_01", new global::System.Data.DataColumn[] {
                        this.tableSA700.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA710_01.Ind700Column}, false);
            this.Relations.Add(this.relationSA700SA710_01);
            this.relationSA700SA710_02 = new global::System.Data.DataRelation("SA700SA710_02", new global::System.Data.DataColumn[] {
                        this.tableSA700.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA710_02.Ind700Column}, false);
            this.Relations.Add(this.relationSA700SA710_02);
            this.relationSA700SA710_03 = new global::System.Data.DataRelation("SA700SA710_03", new global::System.Data.DataColumn[] {
                        this.tableSA700.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA710_03.Ind700Column}, false);
            this.Relations.Add(this.relationSA700SA710_03);
            this.relationSA700SA710_04 = new global::System.Data.DataRelation("SA700SA710_04", new global::System.Data.DataColumn[] {
                        this.tableSA700.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA710_04.Ind700Column}, false);
            this.Relations.Add(this.relationSA700SA710_04);
            // These two relations let an SA710_01 row list its SA710_11 and SA710_12 rows
            // directly, without filtering either table by Ind710_01.
            this.relationSA710_01SA710_11 = new global::System.Data.DataRelation("SA710_01SA710_11", new global::System.Data.DataColumn[] {
                        this.tableSA710_01.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA710_11.Ind710_01Column}, false);
            this.Relations.Add(this.relationSA710_01SA710_11);
            this.relationSA710_01SA710_12 = new global::System.Data.DataRelation("SA710_01SA710_12", new global::System.Data.DataColumn[] {
                        this.tableSA710_01.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA710_12.Ind710_01Column}, false);
            this.Relations.Add(this.relationSA710_01SA710_12);
            // Each SA110 branch gets a relation with the same columns as its constraint, so
            // navigation and cascading follow the same path.
            this.relationSA110SA200 = new global::System.Data.DataRelation("SA110SA200", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA200.Ind110Column}, false);
            this.Relations.Add(this.relationSA110SA200);
            this.relationSA200SA200_01 = new global::System.Data.DataRelation("SA200SA200_01", new global::System.Data.DataColumn[] {
                        this.tableSA200.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA200_01.Ind200Column}, false);
            this.Relations.Add(this.relationSA200SA200_01);
            this.relationSA110SA300 = new global::System.Data.DataRelation("SA110SA300", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA300.Ind110Column}, false);
            this.Relations.Add(this.relationSA110SA300);
            this.relationSA300SA300_01 = new global::System.Data.DataRelation("SA300SA300_01", new global::System.Data.DataColumn[] {
                        this.tableSA300.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA300_01.Ind300Column}, false);
            this.Relations.Add(this.relationSA300SA300_01);
            this.relationSA110SA400 = new global::System.Data.DataRelation("SA110SA400", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA400.Ind110Column}, false);
            this.Relations.Add(this.relationSA110SA400);
            this.relationSA400SA450 = new global::System.Data.DataRelation("SA400SA450", new global::System.Data.DataColumn[] {
                        this.tableSA400.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA450.Ind400Column}, false);
            this.Relations.Add(this.relationSA400SA450);
            this.relationSA450SA450_01 = new global::System.Data.DataRelation("SA450SA450_01", new global::System.Data.DataColumn[] {
                        this.tableSA450.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA450_01.Ind450Column}, false);
            this.Relations.Add(this.relationSA450SA450_01);
            this.relationSA400SA400_01 = new global::System.Data.DataRelation("SA400SA400_01", new global::System.Data.DataColumn[] {
                        this.tableSA400.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA400_01.Ind400Column}, false);
            this.Relations.Add(this.relationSA400SA400_01);
            this.relationSA110SA500 = new global::System.Data.DataRelation("SA110SA500", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA500.Ind110Column}, false);
            this.Relations.Add(this.relationSA110SA500);
            this.relationSA110SA800 = new global::System.Data.DataRelation("SA110SA800", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA800.Ind110Column}, false);
            this.Relations.Add(this.relationSA110SA800);
            this.relationSA800SA810 = new global::System.Data.DataRelation("SA800SA810", new global::System.Data.DataColumn[] {
                        this.tableSA800.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA810.Ind800Column}, false);
            this.Relations.Add(this.relationSA800SA810);
            this.relationSA110SA850 = new global::System.Data.DataRelation("SA110SA850", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA850.Ind110Column}, false);
            this.Relations.Add(this.relationSA110SA850);
            this.relationSA850SA860 = new global::System.Data.DataRelation("SA850SA860", new global::System.Data.DataColumn[] {
                        this.tableSA850.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA860.Ind850Column}, false);
            this.Relations.Add(this.relationSA850SA860);
            this.relationSA110SA160 = new global::System.Data.DataRelation("SA110SA160", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA160.Ind110Column}, false);
            this.Relations.Add(this.relationSA110SA160);
            this.relationSA160SA160_01 = new global::System.Data.DataRelation("SA160SA160_01", new global::System.Data.DataColumn[] {
                        this.tableSA160.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA160_01.Ind160Column}, false);
            this.Relations.Add(this.relationSA160SA160_01);
            // SA760 and SA760_01 are linked here for navigation, in the same order as their
            // constraints.
            this.relationSA700SA760 = new global::System.Data.DataRelation("SA700SA760", new global::System.Data.DataColumn[] {
                        this.tableSA700.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA760.Ind700Column}, false);
            this.Relations.Add(this.relationSA700SA760);
            this.relationSA760SA760_01 = new global::System.Data.DataRelation("SA760SA760_01", new global::System.Data.DataColumn[] {
                        this.tableSA760.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA760_01.Ind760Column}, false);
            this.Relations.Add(this.relationSA760SA760_01);
            // This relation gives SA010 rows direct access to their SA900 children alongside the
            // SA100 relation.
            this.relationSA010SA900 = new global::System.Data.DataRelation("SA010SA900", new global::System.Data.DataColumn[] {
                        this.tableSA010.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA900.Ind010Column}, false);
            this.Relations.Add(this.relationSA010SA900);
            // The field is named relationSA110_SA600, but the relation's name is "SA110SA600". A
            // lookup through Relations by name must use the name without the underscore.
            this.relationSA110_SA600 = new global::System.Data.DataRelation("SA110SA600", new global::System.Data.DataColumn[] {
                        this.tableSA110.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA600.Ind110Column}, false);
            this.Relations.Add(this.relationSA110_SA600);
            this.relationSA600SA610 = new global::System.Data.DataRelation("SA600SA610", new global::System.Data.DataColumn[] {
                        this.tableSA600.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA610.Ind600Column}, false);
            this.Relations.Add(this.relationSA600SA610);
            // The relations from here to the end mirror the last four constraints, so every one of
            // the thirty-three constraints has a matching relation.
            this.relationSA700SA710_05 = new global::System.Data.DataRelation("SA700SA710_05", new global::System.Data.DataColumn[] {
                        this.tableSA700.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA710_05.Ind700Column}, false);
            this.Relations.Add(this.relationSA700SA710_05);
            this.relationSA300SA350 = new global::System.Data.DataRelation("SA300SA350", new global::System.Data.DataColumn[] {
                        this.tableSA300.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA350.Ind300Column}, false);
            this.Relations.Add(this.relationSA300SA350);
            this.relationSA350SA350_01 = new global::System.Data.DataRelation("SA350SA350_01", new global::System.Data.DataColumn[] {
                        this.tableSA350.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA350_01.Ind350Column}, false);
            this.Relations.Add(this.relationSA350SA350_01);
            // This is the final relation. Once it is added, the schema is complete and rows can be
            // loaded under the constraint and culture settings above.
            this.relationSA700SA730 = new global::System.Data.DataRelation("SA700SA730", new global::System.Data.DataColumn[] {
                        this.tableSA700.IndColumn}, new global::System.Data.DataColumn[] {
                        this.tableSA730.Ind700Column}, false);
            this.Relations.Add(this.relationSA700SA730);
        }
        
        /// <summary>
        /// The ShouldSerialize&lt;Name&gt; pattern is what component-model serialization consults
        /// for the SA010 property. Returning false stops it from persisting the table as a property
        /// value, and the table's contents travel through the dataset's own schema and rows
        /// instead.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeSA010() {
            return false;
        }
        
        /// <summary>
        /// SA100 follows the same rule, and it is likewise carried only by the dataset's own
        /// serialization.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeSA100() {
            return false;
        }
        
        /// <summary>
        /// SA110 is likewise excluded from property serialization, so its rows and its nine child
        /// links are restored from the dataset schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeSA110() {
            return false;
        }
        
        /// <summary>
        /// SA700 is excluded as well, and its relations to its seven child tables are rebuilt from
        /// the included schema.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeSA700() {
            return false;
        }
        
        /// <summary>
        /// SA710_01 returns false like the tables above it, so none of these table properties is
        /// written by property-based serializers.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeSA710_01() {
            return false;
        }
    }
}

#pragma warning restore 1591
