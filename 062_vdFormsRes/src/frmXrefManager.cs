/*
 * Reapplies localized resources and tooltips from this class to the external-reference manager's
 * inherited buttons, list and group box.
 */
using VectorDraw.Professional.Dialogs;
using System.ComponentModel;
using System.Windows.Forms;

namespace vdFormsRes
{
    public class frmXrefManager : VectorDraw.Professional.Dialogs.frmXrefManager
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent must follow base(), since every control it touches comes from the
        /// base class.
        /// </summary>
        public frmXrefManager()
            : base()
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmXrefManager));
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOK
            // 
            resources.ApplyResources(this.butOK, "butOK");
            this.formToolTip.SetToolTip(this.butOK, resources.GetString("butOK.ToolTip"));
            // 
            // listxrefs
            // 
            resources.ApplyResources(this.listxrefs, "listxrefs");
            this.formToolTip.SetToolTip(this.listxrefs, resources.GetString("listxrefs.ToolTip"));
            // 
            // butAttach
            // 
            resources.ApplyResources(this.butAttach, "butAttach");
            this.formToolTip.SetToolTip(this.butAttach, resources.GetString("butAttach.ToolTip"));
            // 
            // butDetach
            // 
            resources.ApplyResources(this.butDetach, "butDetach");
            this.formToolTip.SetToolTip(this.butDetach, resources.GetString("butDetach.ToolTip"));
            // 
            // butReload
            // 
            resources.ApplyResources(this.butReload, "butReload");
            this.formToolTip.SetToolTip(this.butReload, resources.GetString("butReload.ToolTip"));
            // 
            // butBind
            // 
            resources.ApplyResources(this.butBind, "butBind");
            this.formToolTip.SetToolTip(this.butBind, resources.GetString("butBind.ToolTip"));
            // 
            // butUnload
            // 
            resources.ApplyResources(this.butUnload, "butUnload");
            this.formToolTip.SetToolTip(this.butUnload, resources.GetString("butUnload.ToolTip"));
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.formToolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "frmXrefManager";
            this.formToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
