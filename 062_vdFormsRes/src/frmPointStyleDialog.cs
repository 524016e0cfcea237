/*
 * Gives the library's point style dialog localized texts, layout and tooltips from this assembly's
 * resources. The base constructor runs first, then InitializeComponent applies the resources to
 * the inherited controls.
 */
using System.Text;

namespace vdFormsRes
{
    /// <summary>
    /// This is the point style dialog class.
    /// </summary>
    public class frmPointStyleDialog : VectorDraw.Professional.Dialogs.frmPointStyleDialog
    {

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This is the point style dialog class constructor.
        /// </summary>
        public frmPointStyleDialog()
            :
            base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Resource keys are the control names, so they must match the names in the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPointStyleDialog));
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.formToolTip.SetToolTip(this.radioButton1, resources.GetString("radioButton1.ToolTip"));
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.formToolTip.SetToolTip(this.radioButton2, resources.GetString("radioButton2.ToolTip"));
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.formToolTip.SetToolTip(this.radioButton3, resources.GetString("radioButton3.ToolTip"));
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.formToolTip.SetToolTip(this.radioButton4, resources.GetString("radioButton4.ToolTip"));
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.formToolTip.SetToolTip(this.radioButton5, resources.GetString("radioButton5.ToolTip"));
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.formToolTip.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.formToolTip.SetToolTip(this.checkBox1, resources.GetString("checkBox1.ToolTip"));
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.formToolTip.SetToolTip(this.checkBox2, resources.GetString("checkBox2.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.formToolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.formToolTip.SetToolTip(this.textBox1, resources.GetString("textBox1.ToolTip"));
            // 
            // relative
            // 
            resources.ApplyResources(this.relative, "relative");
            this.formToolTip.SetToolTip(this.relative, resources.GetString("relative.ToolTip"));
            // 
            // absolute
            // 
            resources.ApplyResources(this.absolute, "absolute");
            this.formToolTip.SetToolTip(this.absolute, resources.GetString("absolute.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.formToolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.formToolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.formToolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // frmPointStyleDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "frmPointStyleDialog";
            this.formToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
