/*
 * Applies localized resources to an inherited dimension-style form after the base form builds it.
 * InitializeComponent also reloads the image list from a serialized stream and sets its three
 * keys. It wraps the split container panels and preview picture in suspend/resume and
 * BeginInit/EndInit pairs so layout runs once at the end.
 */
namespace vdFormsRes
{
    public class frmDimStyle : VectorDraw.Professional.Dialogs.frmDimStyle
    {
        #region Windows Forms Designer generated code
        /// <summary>
        /// InitializeComponent must follow base(), since it dereferences inherited fields such as
        /// splitContainer1 and picturePreview.
        /// </summary>
        public frmDimStyle() :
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
            // The base form disposes its own controls, which this class only configures.
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Forms Designer.
        //It can be modified using the Windows Forms Designer.
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDimStyle));
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturePreview)).BeginInit();
            this.SuspendLayout();
            //
            //propertyStyle
            //
            resources.ApplyResources(this.propertyStyle, "propertyStyle");
            this.formToolTip.SetToolTip(this.propertyStyle, resources.GetString("propertyStyle.ToolTip"));
            //
            //comboStyles
            //
            resources.ApplyResources(this.comboStyles, "comboStyles");
            this.formToolTip.SetToolTip(this.comboStyles, resources.GetString("comboStyles.ToolTip"));
            //
            //label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.formToolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            //
            //imageList1
            //
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            //
            //buttonNew
            //
            resources.ApplyResources(this.buttonNew, "buttonNew");
            this.formToolTip.SetToolTip(this.buttonNew, resources.GetString("buttonNew.ToolTip"));
            //
            //buttonDelete
            //
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.formToolTip.SetToolTip(this.buttonDelete, resources.GetString("buttonDelete.ToolTip"));
            //
            //splitContainer1
            //
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            //
            //splitContainer1.Panel1
            //
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.formToolTip.SetToolTip(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTip"));
            //
            //splitContainer1.Panel2
            //
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.formToolTip.SetToolTip(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTip"));
            this.formToolTip.SetToolTip(this.splitContainer1, resources.GetString("splitContainer1.ToolTip"));
            //
            //label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.formToolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            //
            //picturePreview
            //
            resources.ApplyResources(this.picturePreview, "picturePreview");
            this.formToolTip.SetToolTip(this.picturePreview, resources.GetString("picturePreview.ToolTip"));
            //
            //buttonOK
            //
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.formToolTip.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip"));
            //
            //buttonCancel
            //
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.formToolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            //
            //buttonRename
            //
            resources.ApplyResources(this.buttonRename, "buttonRename");
            this.formToolTip.SetToolTip(this.buttonRename, resources.GetString("buttonRename.ToolTip"));
            //
            //frmDimStyle
            //
            resources.ApplyResources(this, "$this");
            this.Name = "frmDimStyle";
            this.formToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picturePreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
