/*
 * Reapplies this class's own resource strings and tooltips to the text-style dialog's inherited
 * controls, so their text and layout come from this assembly's resources.
 */
using VectorDraw.Professional.Dialogs;
using System.ComponentModel;
using System.Windows.Forms;

namespace vdFormsRes
{
    public class frmTextStyle : VectorDraw.Professional.Dialogs.frmTextStyle
    {
        private System.ComponentModel.IContainer components;

        public frmTextStyle()
            : base()
        {
            // Runs after base() because the controls it configures are created by the base class.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTextStyle));
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturePreview)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.formToolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.formToolTip.SetToolTip(this.buttonDelete, resources.GetString("buttonDelete.ToolTip"));
            // 
            // buttonRename
            // 
            resources.ApplyResources(this.buttonRename, "buttonRename");
            this.formToolTip.SetToolTip(this.buttonRename, resources.GetString("buttonRename.ToolTip"));
            // 
            // buttonNew
            // 
            resources.ApplyResources(this.buttonNew, "buttonNew");
            this.formToolTip.SetToolTip(this.buttonNew, resources.GetString("buttonNew.ToolTip"));
            // 
            // comboStyles
            // 
            resources.ApplyResources(this.comboStyles, "comboStyles");
            this.formToolTip.SetToolTip(this.comboStyles, resources.GetString("comboStyles.ToolTip"));
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.formToolTip.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            // 
            // checkSHX
            // 
            resources.ApplyResources(this.checkSHX, "checkSHX");
            this.formToolTip.SetToolTip(this.checkSHX, resources.GetString("checkSHX.ToolTip"));
            // 
            // comboTTF
            // 
            resources.ApplyResources(this.comboTTF, "comboTTF");
            this.formToolTip.SetToolTip(this.comboTTF, resources.GetString("comboTTF.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.formToolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // textHeight
            // 
            resources.ApplyResources(this.textHeight, "textHeight");
            this.formToolTip.SetToolTip(this.textHeight, resources.GetString("textHeight.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.formToolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // comboBF
            // 
            resources.ApplyResources(this.comboBF, "comboBF");
            this.formToolTip.SetToolTip(this.comboBF, resources.GetString("comboBF.ToolTip"));
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.formToolTip.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            // 
            // checkOverLine
            // 
            resources.ApplyResources(this.checkOverLine, "checkOverLine");
            this.formToolTip.SetToolTip(this.checkOverLine, resources.GetString("checkOverLine.ToolTip"));
            // 
            // checkStrikeOut
            // 
            resources.ApplyResources(this.checkStrikeOut, "checkStrikeOut");
            this.formToolTip.SetToolTip(this.checkStrikeOut, resources.GetString("checkStrikeOut.ToolTip"));
            // 
            // checkUnderline
            // 
            resources.ApplyResources(this.checkUnderline, "checkUnderline");
            this.formToolTip.SetToolTip(this.checkUnderline, resources.GetString("checkUnderline.ToolTip"));
            // 
            // checkItalic
            // 
            resources.ApplyResources(this.checkItalic, "checkItalic");
            this.formToolTip.SetToolTip(this.checkItalic, resources.GetString("checkItalic.ToolTip"));
            // 
            // checkBold
            // 
            resources.ApplyResources(this.checkBold, "checkBold");
            this.formToolTip.SetToolTip(this.checkBold, resources.GetString("checkBold.ToolTip"));
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.formToolTip.SetToolTip(this.groupBox4, resources.GetString("groupBox4.ToolTip"));
            // 
            // buttonPreview
            // 
            resources.ApplyResources(this.buttonPreview, "buttonPreview");
            this.formToolTip.SetToolTip(this.buttonPreview, resources.GetString("buttonPreview.ToolTip"));
            // 
            // textPreview
            // 
            resources.ApplyResources(this.textPreview, "textPreview");
            this.formToolTip.SetToolTip(this.textPreview, resources.GetString("textPreview.ToolTip"));
            // 
            // picturePreview
            // 
            resources.ApplyResources(this.picturePreview, "picturePreview");
            this.formToolTip.SetToolTip(this.picturePreview, resources.GetString("picturePreview.ToolTip"));
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.formToolTip.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip"));
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.formToolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            // 
            // buttonMore
            // 
            resources.ApplyResources(this.buttonMore, "buttonMore");
            this.formToolTip.SetToolTip(this.buttonMore, resources.GetString("buttonMore.ToolTip"));
            // 
            // propertyStyle
            // 
            resources.ApplyResources(this.propertyStyle, "propertyStyle");
            this.formToolTip.SetToolTip(this.propertyStyle, resources.GetString("propertyStyle.ToolTip"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "frmTextStyle";
            this.formToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturePreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
