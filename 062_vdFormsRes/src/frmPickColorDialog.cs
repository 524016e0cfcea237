namespace vdFormsRes
{
    /// <summary>
    /// Colour picker dialog. Only form-level "$this" resources are applied, so its child controls
    /// keep whatever the base dialog sets.
    /// </summary>
    public class frmPickColorDialog : VectorDraw.Professional.Dialogs.frmPickColorDialog
    {
        #region Windows Forms Designer generated code
        /// <summary>
        /// The base constructor runs first, so the form is built before its localized properties
        /// are applied.
        /// </summary>
        public frmPickColorDialog() :
            base()
        {
            /* This call is required by the Windows Forms designer. */
            InitializeComponent();
        }

        //Component overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true, not from the finalizer.
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Forms Designer.
        //It can be modified using the Windows Forms Designer.
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPickColorDialog));
            this.SuspendLayout();
            //
            //frmPickColorDialog
            //
            resources.ApplyResources(this, "$this");
            this.Name = "frmPickColorDialog";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
