/*
 * Xunit tests that show the groups dialog and construct every Form type in its assembly; the
 * shared WinForms collection keeps them from running in parallel.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace VdiManager.Tests
{
	[Collection("WinForms")]
	public class VdFormsResTests
	{
		[Fact]
		public void GroupsDialogOpensWithItsTexts()
		{
			using (var dlg = new vdFormsRes.frmGroups())
			{
				dlg.Show();
				// Lets the shown form handle pending messages before its state is read.
				Application.DoEvents();
				// The fields are read through the base type, since reflection does not return
				// private fields declared on a base class.
				var tip = (ToolTip)typeof(VectorDraw.Professional.Dialogs.frmGroups)
					.GetField("formToolTip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
				var butClose = (Control)typeof(VectorDraw.Professional.Dialogs.frmGroups)
					.GetField("butClose", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
				Assert.True(dlg.Visible);
				Assert.Equal("butClose.ToolTip", tip.GetToolTip(butClose));
				Assert.Equal("butClose", butClose.Text);
				dlg.Close();
			}
		}

		[Fact]
		public void EveryDialogBuildsFromItsResources()
		{
			// The image lists of the dim and text style dialogs come from serialized image streams.
			foreach (var t in typeof(vdFormsRes.frmGroups).Assembly.GetTypes())
				if (typeof(Form).IsAssignableFrom(t))
					using (var f = (Form)System.Activator.CreateInstance(t)) { }
		}
	}
}
