/*
 * Subclasses the library's line weight dialog and reapplies each inherited control's properties
 * and tooltip from this class's resources.
 */
using System.ComponentModel;

namespace vdFormsRes
{
	public class GetLineWeightDialog : VectorDraw.Professional.Dialogs.GetLineWeightDialog
	{
		private System.ComponentModel.IContainer components=null;
		public GetLineWeightDialog():base()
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
		/// Keys are prefixed with each control's name, and "$this" addresses the form itself,
		/// including its own tooltip.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetLineWeightDialog));
			this.lnWght.SuspendLayout();
			this.SuspendLayout();
			// 
			// bCancel
			// 
			resources.ApplyResources(this.bCancel, "bCancel");
			this.formToolTip.SetToolTip(this.bCancel, resources.GetString("bCancel.ToolTip"));
			// 
			// bOK
			// 
			resources.ApplyResources(this.bOK, "bOK");
			this.formToolTip.SetToolTip(this.bOK, resources.GetString("bOK.ToolTip"));
			// 
			// lvLineWeights
			// 
			resources.ApplyResources(this.lvLineWeights, "lvLineWeights");
			this.formToolTip.SetToolTip(this.lvLineWeights, resources.GetString("lvLineWeights.ToolTip"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.formToolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.formToolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// lnWght
			// 
			resources.ApplyResources(this.lnWght, "lnWght");
			this.formToolTip.SetToolTip(this.lnWght, resources.GetString("lnWght.ToolTip"));
			// 
			// GetLineWeightDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "GetLineWeightDialog";
			this.formToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.lnWght.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
