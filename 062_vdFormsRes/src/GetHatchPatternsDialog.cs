/*
 * Subclasses the library's hatch pattern dialog and restyles its inherited buttons, pattern panel
 * and form from resource entries.
 */
using System.ComponentModel;

namespace vdFormsRes
{
	public class GetHatchPatternsDialog : VectorDraw.Professional.Dialogs.GetHatchPatternsDialog
	{
        private System.ComponentModel.IContainer components=null;
		
		public GetHatchPatternsDialog():base()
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
        /// Resources are read under this subclass's type, so values come from its own resource file
        /// rather than the base dialog's.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetHatchPatternsDialog));
			this.htchPttrns.SuspendLayout();
			this.SuspendLayout();
			// 
			// Cancel
			// 
			resources.ApplyResources(this.Cancel, "Cancel");
			this.formToolTip.SetToolTip(this.Cancel, resources.GetString("Cancel.ToolTip"));
			// 
			// Ok
			// 
			resources.ApplyResources(this.Ok, "Ok");
			this.formToolTip.SetToolTip(this.Ok, resources.GetString("Ok.ToolTip"));
			// 
			// htchPttrns
			// 
			resources.ApplyResources(this.htchPttrns, "htchPttrns");
			// 
			// GetHatchPatternsDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "GetHatchPatternsDialog";
			this.htchPttrns.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion
	}
}
