/*
 * Localizes the library's extended properties dialog by applying this assembly's resources to the
 * inherited controls after the base constructor.
 */
using System.Text;

namespace vdFormsRes
{
    public class frmShowXProperties : VectorDraw.Professional.Dialogs.frmShowXProperties
    {
        private System.ComponentModel.IContainer components;

        public frmShowXProperties()
            :
            base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes components only when called from Dispose, not from a finalizer, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShowXProperties));
            this.SuspendLayout();
            // 
            // listXprops
            // 
            resources.ApplyResources(this.listXprops, "listXprops");
            this.formToolTip.SetToolTip(this.listXprops, resources.GetString("listXprops.ToolTip"));
            // 
            // butCancel
            // 
            resources.ApplyResources(this.butCancel, "butCancel");
            this.formToolTip.SetToolTip(this.butCancel, resources.GetString("butCancel.ToolTip"));
            // 
            // butOK
            // 
            resources.ApplyResources(this.butOK, "butOK");
            this.formToolTip.SetToolTip(this.butOK, resources.GetString("butOK.ToolTip"));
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
            // butEdit
            // 
            resources.ApplyResources(this.butEdit, "butEdit");
            this.formToolTip.SetToolTip(this.butEdit, resources.GetString("butEdit.ToolTip"));
            // 
            // frmShowXProperties
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "frmShowXProperties";
            this.formToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
