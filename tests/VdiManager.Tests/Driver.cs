/*
 * Drives the VDI Manager's main window as a user would and prints the results for the calling
 * process to compare. Main prepares the data and config folders and applies any setup its scenario
 * (args[0]) needs before the window exists. It then shows FormMain and runs the scenario; args[1]
 * is the file to import where a scenario imports. Private controls are reached by reflection on
 * field names. Modal windows are handled by a timer armed before the action that opens them,
 * because a click that shows a modal dialog returns only once the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Talrovel.VDI_Blatt6;
using Talrovel.VDIManager;

namespace VdiManager.Tests
{
	/// <summary>
	/// Runs one scenario on the VDI Manager's main window in its own process (started by the tests with
	/// HOME, XDG_DATA_HOME and MONO_IOMAP set), so the program finds records\VDI_Blatt6.mdb beside the
	/// executable as it does beside VDIManager.exe. Prints what it saw, one item a line.
	/// </summary>
	public static class Driver
	{
		[STAThread]
		public static int Main(string[] args)
		{
			string dataPath = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "data");
			Directory.CreateDirectory(Path.Combine(dataPath, "radiators"));
			// Sets the data folder before FormMain is created; imported files land in its
			// radiators subfolder, which the import and delete scenarios list.
			new Hzk_Base().VDIPath = dataPath;

			// VDIConfig's folder: LocalApplicationData\Talrovel\VDIManager\<major>.<minor>
			Version v = typeof(FormMain).Assembly.GetName().Version;
			string configDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Talrovel", "VDIManager", v.Major + "." + v.Minor);
			if (args[0] == "badconfig")
			{
				Directory.CreateDirectory(configDir);
				File.WriteAllText(Path.Combine(configDir, "VDIConfig.xml"), "no xml");
				// Armed before the window exists, so the message about the unreadable config
				// raised while the window starts is printed and closed.
				OnModal(PrintMessage);
			}
			if (args[0] == "badsave")
			{
				Directory.CreateDirectory(Path.GetDirectoryName(configDir));
				// A file takes the config folder's path, so no folder can be created there; the
				// badsave case arms the handler for the resulting message.
				File.WriteAllText(configDir, "");
			}

			using (FormMain form = new FormMain())
			{
				form.Show();
				// Lets the shown form process its pending messages before the scenario inspects
				// it.
				Application.DoEvents();
				switch (args[0])
				{
					case "tree":
						// Root node text, sheet 6 node text, and whether the tree is visible.
						Print(Tree(form).Nodes["Stamm_Node"].Text, Blatt6(form).Text, Tree(form).Visible);
						// Window title and the captions of the menu bar and the toolbar
						Print(form.Text, string.Join(",", Strips(form).SelectMany(s => s.Items.Cast<ToolStripItem>()).Select(i => i.Text).Where(c => c != "")));
						break;
					case "import":
						Import(form, args[1]);
						ExpandBlatt6(form);
						UltraTreeNode herst = Blatt6(form).Nodes[0];
						herst.Expand();
						Application.DoEvents();
						UltraTreeNode group = herst.Nodes[0];
						UltraTreeNode series = group.Nodes[0];
						// Manufacturer, its first group, that group's first series, and the names
						// of the series' types.
						Print(herst.Text, group.Text, series.Text, string.Join(",", series.Nodes.Cast<UltraTreeNode>().Select(n => n.Text)));
						Print(Directory.GetFiles(Path.Combine(dataPath, "radiators")).Select(Path.GetFileName).ToArray());
						Tree(form).ActiveNode = series.Nodes[0];
						Application.DoEvents();
						Print(Field<TechDataView>(form, "techdataview").Visible);
						// Prints whether the config's record path equals the imported file's
						// folder.
						Print(Field<VDIConfig>(form, "vdiconfig").VDIRecordPath == Path.GetDirectoryName(args[1]));
						Print(Shown(form, "Bauhöhe"), Shown(form, "Norm_Wärmeleistung"), Shown(form, "Wasserinhalt"));
						break;
					case "length":
						Import(form, args[1]);
						ExpandBlatt6(form);
						Blatt6(form).Nodes[0].Expand();
						Application.DoEvents();
						// Makes the first type under manufacturer, group and series active, so the
						// grid shows its data.
						Tree(form).ActiveNode = Blatt6(form).Nodes[0].Nodes[0].Nodes[0].Nodes[0];
						Application.DoEvents();
						// The type's other length, picked in the grid's list (the grid entry's own setter).
						GridItem length = Row(form, "Baulänge");
						object[] value = { "2000", null };
						// The grid entry's non-public SetValue(object, out string) is invoked by
						// reflection, and value[1] receives the out string. Length, output and
						// water content are then printed to show they follow the new length.
						length.GetType().GetMethod("SetValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(object), typeof(string).MakeByRefType() }, null).Invoke(length, value);
						Print(Shown(form, "Baulänge"), Shown(form, "Norm_Wärmeleistung"), Shown(form, "Wasserinhalt"));
						break;
					case "badimport":
						Import(form, args[1]);
						// The first two non-empty lines of the message area are skipped, and the
						// rest are printed.
						Print(Field<RichTextBox>(form, "rtbMessage").Lines.Where(l => l != "").Skip(2).ToArray());
						break;
					case "badsave":
						// The handler stays armed through form.Close below.
						OnModal(PrintMessage);
						break;
					case "delete":
						Import(form, args[1]);
						ExpandBlatt6(form);
						Tree(form).ActiveNode = Blatt6(form).Nodes[0];
						Application.DoEvents();
						// The delete asks for confirmation in a modal box, so the Yes click is
						// armed before the tool is clicked.
						OnModal(f => Click(f, "Yes"));
						ClickTool(form, "mnuDeleteVDI");
						// Manufacturers left under sheet 6, and files left in the radiators
						// folder.
						Print(Blatt6(form).Nodes.Count, Directory.GetFiles(Path.Combine(dataPath, "radiators")).Length);
						break;
					case "dialogs":
						// The options dialog is cancelled through its DialogResult; the click
						// below returns only after that, so the second handler is armed only once
						// the first dialog has closed.
						OnModal(f => { Print(f.Text); f.DialogResult = DialogResult.Cancel; });
						ClickTool(form, "mnuOptions");
						OnModal(f => { Print(f.Text); f.Close(); });
						ClickTool(form, "Info");
						break;
				}
				form.Close();
			}
			return 0;
		}

		/// <summary>
		/// One line per item, so the calling process can read results line by line.
		/// </summary>
		private static void Print(params object[] items)
		{
			foreach (object o in items)
				Console.WriteLine(o);
		}

		private static T Field<T>(object o, string name)
		{
			// Reads a private instance field by name; a missing name throws instead of returning a
			// default.
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		private static UltraTree Tree(FormMain form) { return Field<UltraTree>(form, "uTree"); }

		private static UltraTreeNode Blatt6(FormMain form) { return Tree(form).Nodes["Stamm_Node"].Nodes["Blatt6_Node"]; }

		/// <summary>Opens the tree down to the manufacturers, as a user does before choosing one.</summary>
		private static void ExpandBlatt6(FormMain form)
		{
			Tree(form).Nodes["Stamm_Node"].Expand();
			Blatt6(form).Expand();
			Application.DoEvents();
		}

		private static void Pump(Func<bool> done)
		{
			Stopwatch sw = Stopwatch.StartNew();
			// Keeps messages flowing while waiting, so work posted back to this thread can
			// complete; gives up with TimeoutException after 60 s.
			while (!done())
			{
				if (sw.ElapsedMilliseconds > 60000) throw new TimeoutException();
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>Acts on the next modal window (file dialog, message box, dialog) once it is open.</summary>
		private static void OnModal(Action<Form> act)
		{
			// Windows Forms timer ticks run on the UI thread and continue inside a modal dialog's
			// message loop, so the action reaches a dialog that blocks the click that opened it.
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
			t.Tick += (s, e) =>
			{
				// Takes the first open modal form; the timer stops before acting, so the action
				// runs once, for that window only.
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal);
				if (f == null) return;
				t.Stop();
				act(f);
			};
			t.Start();
		}

		/// <summary>Prints a message box's text and closes it.</summary>
		private static void PrintMessage(Form f)
		{
			// The message box's text is read from its private msgbox_text field.
			Print(f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
			Click(f, "OK");
		}

		private static void Click(Form f, string text)
		{
			// Button captions may carry & mnemonic markers, so these are removed before comparing;
			// a missing button throws.
			f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
		}

		/// <summary>
		/// Depth-first search by Name through nested drop-down items; returns null when nothing
		/// matches.
		/// </summary>
		private static ToolStripItem Find(ToolStripItemCollection items, string key)
		{
			foreach (ToolStripItem item in items)
			{
				if (item.Name == key) return item;
				ToolStripDropDownItem dd = item as ToolStripDropDownItem;
				ToolStripItem found = dd != null ? Find(dd.DropDownItems, key) : null;
				if (found != null) return found;
			}
			return null;
		}

		private static System.Collections.Generic.IEnumerable<ToolStrip> Strips(FormMain form)
		{
			// Searches only strips inside the form's direct child controls, not strips placed on
			// the form itself.
			return form.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<ToolStrip>());
		}

		private static void ClickTool(FormMain form, string key)
		{
			foreach (ToolStrip strip in Strips(form))
			{
				ToolStripItem item = Find(strip.Items, key);
				if (item != null) { item.PerformClick(); return; }
			}
			// No strip holds an item with that name.
			throw new ArgumentException(key);
		}

		/// <summary>Import through the tool and the file dialog, then wait for the worker.</summary>
		private static void Import(FormMain form, string file)
		{
			OnModal(f =>
			{
				// The file dialog's editable combo box (DropDown style) takes the path.
				f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
				Click(f, "Open");
			});
			ClickTool(form, "mnuImportVDI");
			// Waits for the background worker that performs the import to finish.
			Pump(() => !Field<BackgroundWorker>(form, "worker").IsBusy);
		}

		/// <summary>The text that the technical-data grid shows in the row of that label.</summary>
		private static string Shown(FormMain form, string label)
		{
			GridItem item = Row(form, label);
			// ValueText is read by reflection from the item's runtime type, whether public or not.
			return (string)item.GetType().GetProperty("ValueText", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(item);
		}

		/// <summary>The technical-data grid's row of that label.</summary>
		private static GridItem Row(FormMain form, string label)
		{
			// Starts from the selected row and climbs to the root, since the selection can be any
			// row.
			GridItem item = Field<PropertyGrid>(Field<TechDataView>(form, "techdataview"), "propertyGrid").SelectedGridItem;
			while (item.Parent != null) item = item.Parent;
			// Searches only two levels below the root, categories and then their rows; the first
			// row with that label wins, and an absent label throws.
			return item.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).First(i => i.Label == label);
		}
	}
}
