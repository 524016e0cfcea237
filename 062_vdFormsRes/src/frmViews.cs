/*
 * Subclasses the views dialog only to apply this class's resources and tooltips to its inherited
 * list, buttons, property grid and layer combo.
 */
using VectorDraw.Professional.Dialogs;
using System.ComponentModel;
using System.Windows.Forms;

namespace vdFormsRes
{
    public class frmViews : VectorDraw.Professional.Dialogs.frmViews
    {
        private System.ComponentModel.IContainer components;

        public frmViews()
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

        /// <summary>
        /// Resources are looked up under each control's field name, such as "butPick" and
        /// "butPick.ToolTip".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViews));
            this.mGroupProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // mViewList
            // 
            resources.ApplyResources(this.mViewList, "mViewList");
            this.formToolTip.SetToolTip(this.mViewList, resources.GetString("mViewList.ToolTip"));
            // 
            // mItemCount
            // 
            resources.ApplyResources(this.mItemCount, "mItemCount");
            this.formToolTip.SetToolTip(this.mItemCount, resources.GetString("mItemCount.ToolTip"));
            // 
            // mGroupProperties
            // 
            resources.ApplyResources(this.mGroupProperties, "mGroupProperties");
            this.formToolTip.SetToolTip(this.mGroupProperties, resources.GetString("mGroupProperties.ToolTip"));
            // 
            // mexit
            // 
            resources.ApplyResources(this.mexit, "mexit");
            this.formToolTip.SetToolTip(this.mexit, resources.GetString("mexit.ToolTip"));
            // 
            // butNew
            // 
            resources.ApplyResources(this.butNew, "butNew");
            this.formToolTip.SetToolTip(this.butNew, resources.GetString("butNew.ToolTip"));
            // 
            // vdPropertyGrid1
            // 
            resources.ApplyResources(this.vdPropertyGrid1, "vdPropertyGrid1");
            this.formToolTip.SetToolTip(this.vdPropertyGrid1, resources.GetString("vdPropertyGrid1.ToolTip"));
            // 
            // butDelete
            // 
            resources.ApplyResources(this.butDelete, "butDelete");
            this.formToolTip.SetToolTip(this.butDelete, resources.GetString("butDelete.ToolTip"));
            // 
            // butPick
            // 
            resources.ApplyResources(this.butPick, "butPick");
            this.formToolTip.SetToolTip(this.butPick, resources.GetString("butPick.ToolTip"));
            // 
            // butSelect
            // 
            resources.ApplyResources(this.butSelect, "butSelect");
            this.formToolTip.SetToolTip(this.butSelect, resources.GetString("butSelect.ToolTip"));
            // 
            // comLayers
            // 
            resources.ApplyResources(this.comLayers, "comLayers");
            this.formToolTip.SetToolTip(this.comLayers, resources.GetString("comLayers.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.formToolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "frmViews";
            this.formToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.mGroupProperties.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
