/*
 * Localizes the library's text search dialog: once the base constructor has run, the inherited
 * controls get texts, layout and tooltips from this assembly's resources.
 */
using System.Text;

namespace vdFormsRes
{
    public class frmSearchText : VectorDraw.Professional.Dialogs.frmSearchText
    {

        private System.ComponentModel.IContainer components;

        public frmSearchText()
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
        /// Each control takes its values from resource keys named after the control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSearchText));
            this.grpObjectsProps.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.groupRslts.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFindString
            // 
            resources.ApplyResources(this.lblFindString, "lblFindString");
            this.formToolTip.SetToolTip(this.lblFindString, resources.GetString("lblFindString.ToolTip"));
            // 
            // lblReplace
            // 
            resources.ApplyResources(this.lblReplace, "lblReplace");
            this.formToolTip.SetToolTip(this.lblReplace, resources.GetString("lblReplace.ToolTip"));
            // 
            // txtSearch
            // 
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.formToolTip.SetToolTip(this.txtSearch, resources.GetString("txtSearch.ToolTip"));
            // 
            // txtReplace
            // 
            resources.ApplyResources(this.txtReplace, "txtReplace");
            this.formToolTip.SetToolTip(this.txtReplace, resources.GetString("txtReplace.ToolTip"));
            // 
            // lblFindWhere
            // 
            resources.ApplyResources(this.lblFindWhere, "lblFindWhere");
            this.formToolTip.SetToolTip(this.lblFindWhere, resources.GetString("lblFindWhere.ToolTip"));
            // 
            // cmbSearchIn
            // 
            resources.ApplyResources(this.cmbSearchIn, "cmbSearchIn");
            this.formToolTip.SetToolTip(this.cmbSearchIn, resources.GetString("cmbSearchIn.ToolTip"));
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.formToolTip.SetToolTip(this.btnSelect, resources.GetString("btnSelect.ToolTip"));
            // 
            // grpObjectsProps
            // 
            resources.ApplyResources(this.grpObjectsProps, "grpObjectsProps");
            this.formToolTip.SetToolTip(this.grpObjectsProps, resources.GetString("grpObjectsProps.ToolTip"));
            // 
            // grpOptions
            // 
            resources.ApplyResources(this.grpOptions, "grpOptions");
            this.formToolTip.SetToolTip(this.grpOptions, resources.GetString("grpOptions.ToolTip"));
            // 
            // chkvdMtexts
            // 
            resources.ApplyResources(this.chkvdMtexts, "chkvdMtexts");
            this.formToolTip.SetToolTip(this.chkvdMtexts, resources.GetString("chkvdMtexts.ToolTip"));
            // 
            // chkvdTexts
            // 
            resources.ApplyResources(this.chkvdTexts, "chkvdTexts");
            this.formToolTip.SetToolTip(this.chkvdTexts, resources.GetString("chkvdTexts.ToolTip"));
            // 
            // chkvdDims
            // 
            resources.ApplyResources(this.chkvdDims, "chkvdDims");
            this.formToolTip.SetToolTip(this.chkvdDims, resources.GetString("chkvdDims.ToolTip"));
            // 
            // chkLabels
            // 
            resources.ApplyResources(this.chkLabels, "chkLabels");
            this.formToolTip.SetToolTip(this.chkLabels, resources.GetString("chkLabels.ToolTip"));
            // 
            // chkTooltips
            // 
            resources.ApplyResources(this.chkTooltips, "chkTooltips");
            this.formToolTip.SetToolTip(this.chkTooltips, resources.GetString("chkTooltips.ToolTip"));
            // 
            // chkURLs
            // 
            resources.ApplyResources(this.chkURLs, "chkURLs");
            this.formToolTip.SetToolTip(this.chkURLs, resources.GetString("chkURLs.ToolTip"));
            // 
            // btnNoObjects
            // 
            resources.ApplyResources(this.btnNoObjects, "btnNoObjects");
            this.formToolTip.SetToolTip(this.btnNoObjects, resources.GetString("btnNoObjects.ToolTip"));
            // 
            // btnALLobjects
            // 
            resources.ApplyResources(this.btnALLobjects, "btnALLobjects");
            this.formToolTip.SetToolTip(this.btnALLobjects, resources.GetString("btnALLobjects.ToolTip"));
            // 
            // btnDone
            // 
            resources.ApplyResources(this.btnDone, "btnDone");
            this.formToolTip.SetToolTip(this.btnDone, resources.GetString("btnDone.ToolTip"));
            // 
            // btnReplaceAll
            // 
            resources.ApplyResources(this.btnReplaceAll, "btnReplaceAll");
            this.formToolTip.SetToolTip(this.btnReplaceAll, resources.GetString("btnReplaceAll.ToolTip"));
            // 
            // btnReplace
            // 
            resources.ApplyResources(this.btnReplace, "btnReplace");
            this.formToolTip.SetToolTip(this.btnReplace, resources.GetString("btnReplace.ToolTip"));
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.formToolTip.SetToolTip(this.btnSearch, resources.GetString("btnSearch.ToolTip"));
            // 
            // groupRslts
            // 
            resources.ApplyResources(this.groupRslts, "groupRslts");
            this.formToolTip.SetToolTip(this.groupRslts, resources.GetString("groupRslts.ToolTip"));
            // 
            // lstResults
            // 
            resources.ApplyResources(this.lstResults, "lstResults");
            this.formToolTip.SetToolTip(this.lstResults, resources.GetString("lstResults.ToolTip"));
            // 
            // chkvdAttribs
            // 
            resources.ApplyResources(this.chkvdAttribs, "chkvdAttribs");
            this.formToolTip.SetToolTip(this.chkvdAttribs, resources.GetString("chkvdAttribs.ToolTip"));
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.formToolTip.SetToolTip(this.btnDefault, resources.GetString("btnDefault.ToolTip"));
            // 
            // btnOpDefault
            // 
            resources.ApplyResources(this.btnOpDefault, "btnOpDefault");
            this.formToolTip.SetToolTip(this.btnOpDefault, resources.GetString("btnOpDefault.ToolTip"));
            // 
            // btnOpClear
            // 
            resources.ApplyResources(this.btnOpClear, "btnOpClear");
            this.formToolTip.SetToolTip(this.btnOpClear, resources.GetString("btnOpClear.ToolTip"));
            // 
            // btnOpAll
            // 
            resources.ApplyResources(this.btnOpAll, "btnOpAll");
            this.formToolTip.SetToolTip(this.btnOpAll, resources.GetString("btnOpAll.ToolTip"));
            // 
            // chkInsideXRefs
            // 
            resources.ApplyResources(this.chkInsideXRefs, "chkInsideXRefs");
            this.formToolTip.SetToolTip(this.chkInsideXRefs, resources.GetString("chkInsideXRefs.ToolTip"));
            // 
            // chkInserts
            // 
            resources.ApplyResources(this.chkInserts, "chkInserts");
            this.formToolTip.SetToolTip(this.chkInserts, resources.GetString("chkInserts.ToolTip"));
            // 
            // chkIgnoreFrozen
            // 
            resources.ApplyResources(this.chkIgnoreFrozen, "chkIgnoreFrozen");
            this.formToolTip.SetToolTip(this.chkIgnoreFrozen, resources.GetString("chkIgnoreFrozen.ToolTip"));
            // 
            // chkWholeText
            // 
            resources.ApplyResources(this.chkWholeText, "chkWholeText");
            this.formToolTip.SetToolTip(this.chkWholeText, resources.GetString("chkWholeText.ToolTip"));
            // 
            // chkIgnoreCase
            // 
            resources.ApplyResources(this.chkIgnoreCase, "chkIgnoreCase");
            this.formToolTip.SetToolTip(this.chkIgnoreCase, resources.GetString("chkIgnoreCase.ToolTip"));
            // 
            // lblSelectedObjects
            // 
            resources.ApplyResources(this.lblSelectedObjects, "lblSelectedObjects");
            this.formToolTip.SetToolTip(this.lblSelectedObjects, resources.GetString("lblSelectedObjects.ToolTip"));
            // 
            // lblSelectedCount
            // 
            resources.ApplyResources(this.lblSelectedCount, "lblSelectedCount");
            this.formToolTip.SetToolTip(this.lblSelectedCount, resources.GetString("lblSelectedCount.ToolTip"));
            // 
            // frmSearchText
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "frmSearchText";
            this.formToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.grpObjectsProps.ResumeLayout(false);
            this.grpObjectsProps.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.groupRslts.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
