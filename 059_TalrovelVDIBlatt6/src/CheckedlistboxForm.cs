/*
 * Lets the user tick entries of an ElementAuswahlList in a dialog, working on its own copy of the
 * list in Zubehörs. Set rebuilds the checked list box from Zubehörs. The all, none and invert
 * buttons change the Chked flags and then call Set, while ticking a row writes its new state
 * straight back into that row's element.
 */
using System;
using System.Windows.Forms;

namespace Talrovel.VDI_Blatt6
{
	public partial class CheckedlistboxForm : Form
	{
		private System.ComponentModel.IContainer components;
		private Panel panel_bottom;
		private Button btnNo;
		private Button btnInvert;
		private Button btnAll;
		private Button btnCancel;
		private Button btnOk;
		private Panel panel1;
		private CheckedListBox checkedListBox;
		public CheckedlistboxForm(ElementAuswahlList zubehörs)
		{
			// Each element is copied into a new object, so ticking rows never changes the caller's
			// elements.
			Zubehörs = new ElementAuswahlList();
			Zubehörs.Capacity = zubehörs.Count;
			for (int i = 0; i < zubehörs.Count; i++)
			{
				ElementAuswahl e = (ElementAuswahl)zubehörs[i];
				Zubehörs.Add(new ElementAuswahl(e.Bez, e.Chked));
			}
			InitializeComponent();
			Set();
		}

		internal ElementAuswahlList Zubehörs = new ElementAuswahlList();


		private void Set()
		{
			checkedListBox.Items.Clear();
			for (int i = 0; i < Zubehörs.Count; i++)
			{
				// The element itself is the list item; its ToString supplies Bez as the shown
				// text.
				checkedListBox.Items.Add(((ElementAuswahl)Zubehörs[i]), ((ElementAuswahl)Zubehörs[i]).Chked);
			}
		}




		private void checkedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// ItemCheck fires before the box changes, so e.NewValue gives the new state; it is
			// written to the element at SelectedIndex, and nothing is written while no row is
			// selected.
			if (checkedListBox.SelectedIndex != -1)
			{
				((ElementAuswahl)checkedListBox.Items[checkedListBox.SelectedIndex]).Chked = (e.NewValue == CheckState.Checked);
			}
		}




		private void btnAll_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < Zubehörs.Count; i++)
			{
				((ElementAuswahl)Zubehörs[i]).Chked = true;
			}
			// The box is not bound to Zubehörs, so it is rebuilt to show the changed flags.
			Set();
		}
		private void btnNo_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < Zubehörs.Count; i++)
			{
				((ElementAuswahl)Zubehörs[i]).Chked = false;
			}
			Set();
		}
		private void btnInvert_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < Zubehörs.Count; i++)
			{
				((ElementAuswahl)Zubehörs[i]).Chked = !((ElementAuswahl)Zubehörs[i]).Chked;
			}
			Set();
		}

		private void CheckedlistboxForm_Shown(object sender, EventArgs e)
		{
			btnOk.Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
