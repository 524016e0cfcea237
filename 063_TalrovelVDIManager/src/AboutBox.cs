/*
 * Builds a fixed-size About dialog whose title and text lines come from attributes of the running
 * assembly, each read through one generic helper.
 */
namespace Talrovel.VDIManager
{
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;

	/// <summary>
	/// Info: product, version, copyright and description of the program from its assembly.
	/// </summary>
	public class AboutBox : Form
	{
		public AboutBox()
		{
			Assembly asm = Assembly.GetExecutingAssembly();
			Text = Attribute<AssemblyTitleAttribute>(asm, a => a.Title);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 150);

			Label info = new Label();
			info.Location = new Point(12, 12);
			info.Size = new Size(336, 90);
			info.Text = Attribute<AssemblyProductAttribute>(asm, a => a.Product) + "\r\n"
				+ asm.GetName().Version + "\r\n"
				+ Attribute<AssemblyCopyrightAttribute>(asm, a => a.Copyright) + "\r\n"
				+ Attribute<AssemblyDescriptionAttribute>(asm, a => a.Description);
			// OK is both AcceptButton and CancelButton, so Enter and Escape both close the dialog
			// with DialogResult.OK.
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(273, 115) };
			AcceptButton = ok;
			CancelButton = ok;
			Controls.AddRange(new Control[] { info, ok });
		}

		private static string Attribute<T>(Assembly asm, System.Func<T, string> value) where T : System.Attribute
		{
			// Inherited attributes are not searched.
			object[] attrs = asm.GetCustomAttributes(typeof(T), false);
			// Only the first match is used; a missing attribute yields an empty string, which
			// leaves a blank label line rather than throwing.
			return attrs.Length > 0 ? value((T)attrs[0]) : "";
		}
	}
}
