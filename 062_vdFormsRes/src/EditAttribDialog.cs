/*
 * Localizes an inherited attribute-editing dialog by reapplying text, layout and tooltips from
 * this class's resource set onto controls the base form already creates. The constructor lets the
 * base build the form, then InitializeComponent overlays the resources; Dispose releases the local
 * container before the base form.
 */
namespace vdFormsRes
{
    public class EditAttribDialog : VectorDraw.Professional.Dialogs.EditAttribDialog
    {
        #region Windows Forms Designer generated code
        /// <summary>
        /// The base constructor runs first, so every inherited control exists before
        /// InitializeComponent writes resources onto it.
        /// </summary>
        public EditAttribDialog() :
            base()
        {
            /* This call is required by the Windows Forms designer. */
            InitializeComponent();
        }

        //Component overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            // Runs whether disposing is true or false, so the base form always gets its own
            // cleanup.
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Forms Designer.
        //It can be modified using the Windows Forms Designer.
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditAttribDialog));
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            //label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.formToolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            //
            //lblBlockName
            //
            resources.ApplyResources(this.lblBlockName, "lblBlockName");
            this.formToolTip.SetToolTip(this.lblBlockName, resources.GetString("lblBlockName.ToolTip"));
            //
            //bCancel
            //
            resources.ApplyResources(this.bCancel, "bCancel");
            this.formToolTip.SetToolTip(this.bCancel, resources.GetString("bCancel.ToolTip"));
            //
            //bOK
            //
            resources.ApplyResources(this.bOK, "bOK");
            this.formToolTip.SetToolTip(this.bOK, resources.GetString("bOK.ToolTip"));
            //
            //bReset
            //
            resources.ApplyResources(this.bReset, "bReset");
            this.formToolTip.SetToolTip(this.bReset, resources.GetString("bReset.ToolTip"));
            //
            //groupBox1
            //
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.formToolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            //
            //EditAttribDialog
            //
            resources.ApplyResources(this, "$this");
            this.Name = "EditAttribDialog";
            this.formToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
