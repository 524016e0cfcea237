/*
 * Subclasses the library's groups dialog and reapplies resource-based properties and tooltips to
 * its inherited list, inputs and buttons.
 */
using System.ComponentModel;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace vdFormsRes
{
	public class frmGroups : VectorDraw.Professional.Dialogs.frmGroups 
	{
		private System.ComponentModel.IContainer components=null;
		public frmGroups():base()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if ( disposing ) 
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// groupCreate and the form are suspended together and resumed in reverse order, so the
		/// creation controls are laid out once.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGroups));
			this.groupCreate.SuspendLayout();
			this.SuspendLayout();
			// 
			// butClose
			// 
			resources.ApplyResources(this.butClose, "butClose");
			this.formToolTip.SetToolTip(this.butClose, resources.GetString("butClose.ToolTip"));
			// 
			// groupCreate
			// 
			resources.ApplyResources(this.groupCreate, "groupCreate");
			this.formToolTip.SetToolTip(this.groupCreate, resources.GetString("groupCreate.ToolTip"));
			// 
			// labDescription
			// 
			resources.ApplyResources(this.labDescription, "labDescription");
			this.formToolTip.SetToolTip(this.labDescription, resources.GetString("labDescription.ToolTip"));
			// 
			// labName
			// 
			resources.ApplyResources(this.labName, "labName");
			this.formToolTip.SetToolTip(this.labName, resources.GetString("labName.ToolTip"));
			// 
			// textDescription
			// 
			resources.ApplyResources(this.textDescription, "textDescription");
			this.formToolTip.SetToolTip(this.textDescription, resources.GetString("textDescription.ToolTip"));
			// 
			// textName
			// 
			resources.ApplyResources(this.textName, "textName");
			this.formToolTip.SetToolTip(this.textName, resources.GetString("textName.ToolTip"));
			// 
			// butCreate
			// 
			resources.ApplyResources(this.butCreate, "butCreate");
			this.formToolTip.SetToolTip(this.butCreate, resources.GetString("butCreate.ToolTip"));
			// 
			// checkSelectable
			// 
			resources.ApplyResources(this.checkSelectable, "checkSelectable");
			this.formToolTip.SetToolTip(this.checkSelectable, resources.GetString("checkSelectable.ToolTip"));
			// 
			// listGroups
			// 
			resources.ApplyResources(this.listGroups, "listGroups");
			this.formToolTip.SetToolTip(this.listGroups, resources.GetString("listGroups.ToolTip"));
			// 
			// butEdit
			// 
			resources.ApplyResources(this.butEdit, "butEdit");
			this.formToolTip.SetToolTip(this.butEdit, resources.GetString("butEdit.ToolTip"));
			// 
			// butDelete
			// 
			resources.ApplyResources(this.butDelete, "butDelete");
			this.formToolTip.SetToolTip(this.butDelete, resources.GetString("butDelete.ToolTip"));
			// 
			// butAdd
			// 
			resources.ApplyResources(this.butAdd, "butAdd");
			this.formToolTip.SetToolTip(this.butAdd, resources.GetString("butAdd.ToolTip"));
			// 
			// IgnoreCheck
			// 
			resources.ApplyResources(this.IgnoreCheck, "IgnoreCheck");
			this.formToolTip.SetToolTip(this.IgnoreCheck, resources.GetString("IgnoreCheck.ToolTip"));
			// 
			// frmGroups
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "frmGroups";
			this.formToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.groupCreate.ResumeLayout(false);
			this.groupCreate.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
