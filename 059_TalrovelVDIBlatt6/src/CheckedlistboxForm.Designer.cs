using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace Talrovel.VDI_Blatt6
{
	internal class ElementAuswahl : System.IComparable
	{
		private bool chked;
		private string bez;
		public ElementAuswahl(string bez, bool chked)
		{
			this.bez = bez;
			this.chked = chked;
		}
		public bool Chked
		{ get { return chked; } set { chked = value; } }
		public string Bez
		{ get { return bez; } set { bez = value; } }
		public override string ToString()
		{
			return bez;
		}
		public int CompareTo(Object o)
		{
			if (!(o is ElementAuswahl))
			{
				throw new System.ArgumentException("Das übergebene Objekt muss vom Typ ElementAuswahl sein");
			}
			return System.String.Compare(bez, ((ElementAuswahl)o).bez);
		}

	}
	public class ElementAuswahlList : System.Collections.ArrayList
	{
		private string bezeichnung;
		public string Bezeichnung
		{
			get { return bezeichnung; }
			set { bezeichnung = value; }
		}
		public bool AllMarked()
		{
			for (int i = 0; i < Count; i++)
			{
				if (!((ElementAuswahl)this[i]).Chked)
				{
					return false;
				}
			}
			return true;
		}
		public override string ToString()
		{
			int marked = 0;
			string au = "";

			for (int i = 0; i < Count; i++)
			{
				if (((ElementAuswahl)this[i]).Chked)
				{
					if (marked == 0)
					{
						au = ((ElementAuswahl)this[i]).Bez;
					}
					marked++;
				}
			}
			switch (marked)
			{
				case 0:
					return Properties.Localization.CheckedlistboxEditor_NoSelected;
				case 1:
					return au;
				default:
					if (marked == Count)
					{
						return Properties.Localization.CheckedlistboxEditor_AllSelected;
					}
					else
					{
						return string.Format(Properties.Localization.CheckedlistboxEditor_NSelected, marked);
					}
			}
		}
		public string GetMarked()
		{
			string st = "";

			for (int i = 0; i < Count; i++)
			{
				if (((ElementAuswahl)this[i]).Chked)
				{
					st = st + this[i].ToString() + ";";
				}
			}

			return st;
		}
		public bool SetMarks(string S, System.Collections.ArrayList list, bool All)
		{
			bool ergo = false;

			if (All)
			{
				for (int i = 0; i < Count; i++)
				{
					((ElementAuswahl)this[i]).Chked = true;
				}

			}
			else
			{
				for (int i = 0; i < Count; i++)
				{
					((ElementAuswahl)this[i]).Chked = false;
				}
			}
			if (string.IsNullOrEmpty(S))
			{
				return true;
			}
			string[] SA = S.Split(';');
			if (SA.GetLength(0) == 0)
			{
				return true;
			}
			try
			{
				int l = SA.GetLength(0);
				if (SA[SA.GetLength(0) - 1] == "")
				{
					l--;
				}
				for (int i = 0; i < l; i++)
				{
					object T = null;
					if (list[0] is string)
					{
						T = SA[i];
					}
					else
					{
						T = double.Parse(SA[i]);
					}

					int idx = list.BinarySearch(T);

					if (idx >= 0)
					{
						((ElementAuswahl)this[idx]).Chked = true;
					}

				}
				ergo = true;

			}
			catch
			{
			}
			return ergo;
		}
		public int IndexOf(string Bez)
		{
			for (int i = 0; i < Count; i++)
			{
				if (((ElementAuswahl)this[i]).Bez == Bez)
				{
					return i;
				}
			}
			return -1;
		}
	}

	partial class CheckedlistboxForm
	{
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckedlistboxForm));
			this.panel_bottom = new System.Windows.Forms.Panel();
			this.btnNo = new System.Windows.Forms.Button();
			this.btnInvert = new System.Windows.Forms.Button();
			this.btnAll = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.checkedListBox = new System.Windows.Forms.CheckedListBox();
			this.panel_bottom.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			//
			// panel_bottom
			//
			this.panel_bottom.AccessibleDescription = null;
			this.panel_bottom.AccessibleName = null;
			resources.ApplyResources(this.panel_bottom, "panel_bottom");
			this.panel_bottom.BackgroundImage = null;
			this.panel_bottom.Controls.Add(this.btnNo);
			this.panel_bottom.Controls.Add(this.btnInvert);
			this.panel_bottom.Controls.Add(this.btnAll);
			this.panel_bottom.Controls.Add(this.btnCancel);
			this.panel_bottom.Controls.Add(this.btnOk);
			this.panel_bottom.Font = null;
			this.panel_bottom.Name = "panel_bottom";
			//
			// btnNo
			//
			this.btnNo.AccessibleDescription = null;
			this.btnNo.AccessibleName = null;
			resources.ApplyResources(this.btnNo, "btnNo");
			this.btnNo.BackgroundImage = null;
			this.btnNo.Font = null;
			this.btnNo.Name = "btnNo";
			this.btnNo.UseVisualStyleBackColor = true;
			this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
			//
			// btnInvert
			//
			this.btnInvert.AccessibleDescription = null;
			this.btnInvert.AccessibleName = null;
			resources.ApplyResources(this.btnInvert, "btnInvert");
			this.btnInvert.BackgroundImage = null;
			this.btnInvert.Font = null;
			this.btnInvert.Name = "btnInvert";
			this.btnInvert.UseVisualStyleBackColor = true;
			this.btnInvert.Click += new System.EventHandler(this.btnInvert_Click);
			//
			// btnAll
			//
			this.btnAll.AccessibleDescription = null;
			this.btnAll.AccessibleName = null;
			resources.ApplyResources(this.btnAll, "btnAll");
			this.btnAll.BackgroundImage = null;
			this.btnAll.Font = null;
			this.btnAll.Name = "btnAll";
			this.btnAll.UseVisualStyleBackColor = true;
			this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
			//
			// btnCancel
			//
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackgroundImage = null;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = null;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			//
			// btnOk
			//
			this.btnOk.AccessibleDescription = null;
			this.btnOk.AccessibleName = null;
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.BackgroundImage = null;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Font = null;
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			//
			// panel1
			//
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.checkedListBox);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			//
			// checkedListBox
			//
			this.checkedListBox.AccessibleDescription = null;
			this.checkedListBox.AccessibleName = null;
			resources.ApplyResources(this.checkedListBox, "checkedListBox");
			this.checkedListBox.BackgroundImage = null;
			this.checkedListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.checkedListBox.CheckOnClick = true;
			this.checkedListBox.Font = null;
			this.checkedListBox.Name = "checkedListBox";
			this.checkedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox_ItemCheck);
			//
			// CheckedlistboxForm
			//
			this.AcceptButton = this.btnOk;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel_bottom);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CheckedlistboxForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.CheckedlistboxForm_Shown);
			this.panel_bottom.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
