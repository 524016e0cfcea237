/*
 * Gives the inherited viewport-split dialog its text, layout and tooltips from this class's
 * resource set, applied after the base dialog builds its controls.
 */
using VectorDraw.Professional.Dialogs;
using System.ComponentModel;
using System.Windows.Forms;

namespace vdFormsRes
{
    public class frmVPortsLayoutSplit : VectorDraw.Professional.Dialogs.frmVPortsLayoutSplit
    {
        private System.ComponentModel.IContainer components;

        public frmVPortsLayoutSplit()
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
        /// Layout stays suspended until every resource is applied, so controls lay out once with
        /// their final values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVPortsLayoutSplit));
            this.groupPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.formToolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // textName
            // 
            resources.ApplyResources(this.textName, "textName");
            this.formToolTip.SetToolTip(this.textName, resources.GetString("textName.ToolTip"));
            // 
            // listSplitStyle
            // 
            resources.ApplyResources(this.listSplitStyle, "listSplitStyle");
            this.formToolTip.SetToolTip(this.listSplitStyle, resources.GetString("listSplitStyle.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.formToolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // groupPreview
            // 
            resources.ApplyResources(this.groupPreview, "groupPreview");
            this.formToolTip.SetToolTip(this.groupPreview, resources.GetString("groupPreview.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.formToolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // combDisplayStyle
            // 
            resources.ApplyResources(this.combDisplayStyle, "combDisplayStyle");
            this.formToolTip.SetToolTip(this.combDisplayStyle, resources.GetString("combDisplayStyle.ToolTip"));
            // 
            // combViews
            // 
            resources.ApplyResources(this.combViews, "combViews");
            this.formToolTip.SetToolTip(this.combViews, resources.GetString("combViews.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.formToolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // picPreview
            // 
            resources.ApplyResources(this.picPreview, "picPreview");
            this.formToolTip.SetToolTip(this.picPreview, resources.GetString("picPreview.ToolTip"));
            // 
            // butOK
            // 
            resources.ApplyResources(this.butOK, "butOK");
            this.formToolTip.SetToolTip(this.butOK, resources.GetString("butOK.ToolTip"));
            // 
            // butCancel
            // 
            resources.ApplyResources(this.butCancel, "butCancel");
            this.formToolTip.SetToolTip(this.butCancel, resources.GetString("butCancel.ToolTip"));
            // 
            // checkCreateNew
            // 
            resources.ApplyResources(this.checkCreateNew, "checkCreateNew");
            this.formToolTip.SetToolTip(this.checkCreateNew, resources.GetString("checkCreateNew.ToolTip"));
            // 
            // checkPerspective
            // 
            resources.ApplyResources(this.checkPerspective, "checkPerspective");
            this.formToolTip.SetToolTip(this.checkPerspective, resources.GetString("checkPerspective.ToolTip"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "frmVPortsLayoutSplit";
            this.formToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.groupPreview.ResumeLayout(false);
            this.groupPreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
