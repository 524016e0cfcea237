/*
 * Subclasses the library's hatch dialog and reapplies resource-based properties and tooltips to
 * its inherited tabs, groups, pictures and inputs.
 */
using System.ComponentModel;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;

namespace vdFormsRes
{
	public class frmGetHatchDialog : VectorDraw.Professional.Dialogs.frmGetHatchDialog
	{

		private System.ComponentModel.IContainer components=null;

		public frmGetHatchDialog():base()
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
		/// Every container suspended or put into BeginInit here is resumed or ended at the bottom,
		/// so resource values are applied in one batch before layout runs.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGetHatchDialog));
			this.groupprops.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgHatchImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgblock)).BeginInit();
			this.groupselectentities.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgcolor)).BeginInit();
			this.grouphatchpattern.SuspendLayout();
			this.grouphatchblock.SuspendLayout();
			this.groupImage.SuspendLayout();
			this.groupColors.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgBKcolor)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureFirstColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureSecondColor)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// combHatchStyle
			// 
			resources.ApplyResources(this.combHatchStyle, "combHatchStyle");
			this.formToolTip.SetToolTip(this.combHatchStyle, resources.GetString("combHatchStyle.ToolTip"));
			// 
			// labStyle
			// 
			resources.ApplyResources(this.labStyle, "labStyle");
			this.formToolTip.SetToolTip(this.labStyle, resources.GetString("labStyle.ToolTip"));
			// 
			// Cancel
			// 
			resources.ApplyResources(this.Cancel, "Cancel");
			this.formToolTip.SetToolTip(this.Cancel, resources.GetString("Cancel.ToolTip"));
			// 
			// OK
			// 
			resources.ApplyResources(this.OK, "OK");
			this.formToolTip.SetToolTip(this.OK, resources.GetString("OK.ToolTip"));
			// 
			// combpatterns
			// 
			resources.ApplyResources(this.combpatterns, "combpatterns");
			this.formToolTip.SetToolTip(this.combpatterns, resources.GetString("combpatterns.ToolTip"));
			// 
			// butpatterns
			// 
			resources.ApplyResources(this.butpatterns, "butpatterns");
			this.formToolTip.SetToolTip(this.butpatterns, resources.GetString("butpatterns.ToolTip"));
			// 
			// groupprops
			// 
			resources.ApplyResources(this.groupprops, "groupprops");
			this.formToolTip.SetToolTip(this.groupprops, resources.GetString("groupprops.ToolTip"));
			// 
			// labangle
			// 
			resources.ApplyResources(this.labangle, "labangle");
			this.formToolTip.SetToolTip(this.labangle, resources.GetString("labangle.ToolTip"));
			// 
			// labscale
			// 
			resources.ApplyResources(this.labscale, "labscale");
			this.formToolTip.SetToolTip(this.labscale, resources.GetString("labscale.ToolTip"));
			// 
			// textScale
			// 
			resources.ApplyResources(this.textScale, "textScale");
			this.formToolTip.SetToolTip(this.textScale, resources.GetString("textScale.ToolTip"));
			// 
			// textAngle
			// 
			resources.ApplyResources(this.textAngle, "textAngle");
			this.formToolTip.SetToolTip(this.textAngle, resources.GetString("textAngle.ToolTip"));
			// 
			// combBlock
			// 
			resources.ApplyResources(this.combBlock, "combBlock");
			this.formToolTip.SetToolTip(this.combBlock, resources.GetString("combBlock.ToolTip"));
			// 
			// imgHatchImage
			// 
			resources.ApplyResources(this.imgHatchImage, "imgHatchImage");
			this.formToolTip.SetToolTip(this.imgHatchImage, resources.GetString("imgHatchImage.ToolTip"));
			// 
			// imgblock
			// 
			resources.ApplyResources(this.imgblock, "imgblock");
			this.formToolTip.SetToolTip(this.imgblock, resources.GetString("imgblock.ToolTip"));
			// 
			// groupselectentities
			// 
			resources.ApplyResources(this.groupselectentities, "groupselectentities");
			this.formToolTip.SetToolTip(this.groupselectentities, resources.GetString("groupselectentities.ToolTip"));
			// 
			// butSelectEntities
			// 
			resources.ApplyResources(this.butSelectEntities, "butSelectEntities");
			this.formToolTip.SetToolTip(this.butSelectEntities, resources.GetString("butSelectEntities.ToolTip"));
			// 
			// labselectedentities
			// 
			resources.ApplyResources(this.labselectedentities, "labselectedentities");
			this.formToolTip.SetToolTip(this.labselectedentities, resources.GetString("labselectedentities.ToolTip"));
			// 
			// butPreview
			// 
			resources.ApplyResources(this.butPreview, "butPreview");
			this.formToolTip.SetToolTip(this.butPreview, resources.GetString("butPreview.ToolTip"));
			// 
			// combImage
			// 
			resources.ApplyResources(this.combImage, "combImage");
			this.formToolTip.SetToolTip(this.combImage, resources.GetString("combImage.ToolTip"));
			// 
			// labSelectedcurves
			// 
			resources.ApplyResources(this.labSelectedcurves, "labSelectedcurves");
			this.formToolTip.SetToolTip(this.labSelectedcurves, resources.GetString("labSelectedcurves.ToolTip"));
			// 
			// labfillcolor
			// 
			resources.ApplyResources(this.labfillcolor, "labfillcolor");
			this.formToolTip.SetToolTip(this.labfillcolor, resources.GetString("labfillcolor.ToolTip"));
			// 
			// imgcolor
			// 
			resources.ApplyResources(this.imgcolor, "imgcolor");
			this.formToolTip.SetToolTip(this.imgcolor, resources.GetString("imgcolor.ToolTip"));
			// 
			// grouphatchpattern
			// 
			resources.ApplyResources(this.grouphatchpattern, "grouphatchpattern");
			this.formToolTip.SetToolTip(this.grouphatchpattern, resources.GetString("grouphatchpattern.ToolTip"));
			// 
			// grouphatchblock
			// 
			resources.ApplyResources(this.grouphatchblock, "grouphatchblock");
			this.formToolTip.SetToolTip(this.grouphatchblock, resources.GetString("grouphatchblock.ToolTip"));
			// 
			// groupImage
			// 
			resources.ApplyResources(this.groupImage, "groupImage");
			this.formToolTip.SetToolTip(this.groupImage, resources.GetString("groupImage.ToolTip"));
			// 
			// groupColors
			// 
			resources.ApplyResources(this.groupColors, "groupColors");
			this.formToolTip.SetToolTip(this.groupColors, resources.GetString("groupColors.ToolTip"));
			// 
			// labBKColor
			// 
			resources.ApplyResources(this.labBKColor, "labBKColor");
			this.formToolTip.SetToolTip(this.labBKColor, resources.GetString("labBKColor.ToolTip"));
			// 
			// imgBKcolor
			// 
			resources.ApplyResources(this.imgBKcolor, "imgBKcolor");
			this.formToolTip.SetToolTip(this.imgBKcolor, resources.GetString("imgBKcolor.ToolTip"));
			// 
			// textTrasparency
			// 
			resources.ApplyResources(this.textTrasparency, "textTrasparency");
			this.formToolTip.SetToolTip(this.textTrasparency, resources.GetString("textTrasparency.ToolTip"));
			// 
			// labtransparency
			// 
			resources.ApplyResources(this.labtransparency, "labtransparency");
			this.formToolTip.SetToolTip(this.labtransparency, resources.GetString("labtransparency.ToolTip"));
			// 
			// butSelectPoint
			// 
			resources.ApplyResources(this.butSelectPoint, "butSelectPoint");
			this.formToolTip.SetToolTip(this.butSelectPoint, resources.GetString("butSelectPoint.ToolTip"));
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.formToolTip.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
			// 
			// tabPage1
			// 
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.formToolTip.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
			// 
			// tabPage2
			// 
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.formToolTip.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip"));
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.formToolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
			// 
			// labfirstcolor
			// 
			resources.ApplyResources(this.labfirstcolor, "labfirstcolor");
			this.formToolTip.SetToolTip(this.labfirstcolor, resources.GetString("labfirstcolor.ToolTip"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.formToolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// pictureFirstColor
			// 
			resources.ApplyResources(this.pictureFirstColor, "pictureFirstColor");
			this.formToolTip.SetToolTip(this.pictureFirstColor, resources.GetString("pictureFirstColor.ToolTip"));
			// 
			// pictureSecondColor
			// 
			resources.ApplyResources(this.pictureSecondColor, "pictureSecondColor");
			this.formToolTip.SetToolTip(this.pictureSecondColor, resources.GetString("pictureSecondColor.ToolTip"));
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.formToolTip.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.formToolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// combGradientType
			// 
			resources.ApplyResources(this.combGradientType, "combGradientType");
			this.formToolTip.SetToolTip(this.combGradientType, resources.GetString("combGradientType.ToolTip"));
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.formToolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
			// 
			// combGradientAngle
			// 
			resources.ApplyResources(this.combGradientAngle, "combGradientAngle");
			this.formToolTip.SetToolTip(this.combGradientAngle, resources.GetString("combGradientAngle.ToolTip"));
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.formToolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
			// 
			// combGradientInverted
			// 
			resources.ApplyResources(this.combGradientInverted, "combGradientInverted");
			this.formToolTip.SetToolTip(this.combGradientInverted, resources.GetString("combGradientInverted.ToolTip"));
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.formToolTip.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.formToolTip.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.formToolTip.SetToolTip(this.pictureBox2, resources.GetString("pictureBox2.ToolTip"));
			// 
			// frmGetHatchDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "frmGetHatchDialog";
			this.formToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.groupprops.ResumeLayout(false);
			this.groupprops.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgHatchImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgblock)).EndInit();
			this.groupselectentities.ResumeLayout(false);
			this.groupselectentities.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgcolor)).EndInit();
			this.grouphatchpattern.ResumeLayout(false);
			this.grouphatchblock.ResumeLayout(false);
			this.groupImage.ResumeLayout(false);
			this.groupColors.ResumeLayout(false);
			this.groupColors.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgBKcolor)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureFirstColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureSecondColor)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
