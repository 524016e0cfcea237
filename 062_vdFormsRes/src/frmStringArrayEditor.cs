/*
 * Localizes the library's string array editor by applying this assembly's resources to the
 * inherited controls after the base constructor.
 */
using System.Text;

namespace vdFormsRes
{
    public class frmStringArrayEditor : VectorDraw.Professional.Dialogs.frmStringArrayEditor
    {
        private System.ComponentModel.IContainer components;

        public frmStringArrayEditor()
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
        /// The form key "$this" carries the dialog's own settings, and each control's keys start
        /// with its name.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStringArrayEditor));
            this.SuspendLayout();
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.formToolTip.SetToolTip(this.listBox1, resources.GetString("listBox1.ToolTip"));
            // 
            // comboLayers
            // 
            resources.ApplyResources(this.comboLayers, "comboLayers");
            this.formToolTip.SetToolTip(this.comboLayers, resources.GetString("comboLayers.ToolTip"));
            // 
            // butAdd
            // 
            resources.ApplyResources(this.butAdd, "butAdd");
            this.formToolTip.SetToolTip(this.butAdd, resources.GetString("butAdd.ToolTip"));
            // 
            // butRemove
            // 
            resources.ApplyResources(this.butRemove, "butRemove");
            this.formToolTip.SetToolTip(this.butRemove, resources.GetString("butRemove.ToolTip"));
            // 
            // butOk
            // 
            resources.ApplyResources(this.butOk, "butOk");
            this.formToolTip.SetToolTip(this.butOk, resources.GetString("butOk.ToolTip"));
            // 
            // butCancel
            // 
            resources.ApplyResources(this.butCancel, "butCancel");
            this.formToolTip.SetToolTip(this.butCancel, resources.GetString("butCancel.ToolTip"));
            // 
            // frmStringArrayEditor
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "frmStringArrayEditor";
            this.formToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
        }
    }
}
