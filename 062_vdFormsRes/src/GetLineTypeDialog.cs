/*
 * Subclasses the library's line type dialog and gives its OK and Cancel buttons resource-based
 * tooltips.
 */
using System.ComponentModel;

namespace vdFormsRes
{
	public class GetLineTypeDialog : VectorDraw.Professional.Dialogs.GetLineTypeDialog
	{
		private System.ComponentModel.IContainer components=null;

		public GetLineTypeDialog():base()
		{
			InitializeComponent();
		}
		protected  override void Dispose( bool disposing )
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
		/// Only the form gets ApplyResources, so the buttons keep the base's layout and text and
		/// gain only tooltips.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetLineTypeDialog));
            this.lnTps.SuspendLayout();
            this.SuspendLayout();
            // 
            // bOK
            // 
            this.formToolTip.SetToolTip(this.bOK, resources.GetString("bOK.ToolTip"));
            // 
            // bCancel
            // 
            this.formToolTip.SetToolTip(this.bCancel, resources.GetString("bCancel.ToolTip"));
            // 
            // GetLineTypeDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "GetLineTypeDialog";
            this.lnTps.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
