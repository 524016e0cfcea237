/*
 * Dialog that edits the data-set folder path. The text box is filled from a fresh Hzk_Base when
 * the form is built, and the browse button can replace that text with a chosen folder. OK writes
 * the text back through another fresh Hzk_Base. Both buttons close the dialog through their
 * DialogResult, so the caller learns from ShowDialog whether a path was stored, and Cancel or
 * Escape leaves the stored path untouched.
 */
namespace Talrovel.VDIManager
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Properties;
	using Talrovel.VDI_Blatt6;

	/// <summary>
	/// Options: the folder of the radiator data sets (Hzk_Base.VDIPath, kept in the registry).
	/// OK stores it; the caller then starts a new Hzk_Base on it.
	/// </summary>
	public class FormOptions : Form
	{
		private Label labPath;
		private TextBox textPath;
		private Button butBrowse;
		private Button butOK;
		private Button butCancel;

		public FormOptions()
		{
			Text = Localization.Options_Title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(480, 110);

			labPath = new Label { Text = Localization.Options_Recordpath, Location = new Point(10, 12), AutoSize = true };
			textPath = new TextBox { Location = new Point(10, 32), Width = 420, Text = new Hzk_Base().VDIPath };
			butBrowse = new Button { Text = "...", Location = new Point(436, 30), Width = 34 };
			butOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(310, 72) };
			butCancel = new Button { Text = Localization.Main_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(395, 72), AutoSize = true };
			butBrowse.Click += butBrowse_Click;
			butOK.Click += butOK_Click;
			AcceptButton = butOK;
			CancelButton = butCancel;
			Controls.AddRange(new Control[] { labPath, textPath, butBrowse, butOK, butCancel });
		}

		private void butBrowse_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.SelectedPath = textPath.Text;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					textPath.Text = dlg.SelectedPath;
			}
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// The button's DialogResult closes the modal dialog only after this Click handler
			// returns, so the path is already stored when ShowDialog gives OK; Enter takes the
			// same route through AcceptButton.
			new Hzk_Base().VDIPath = textPath.Text;
		}
	}
}
