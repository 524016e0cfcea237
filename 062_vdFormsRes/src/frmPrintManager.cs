/*
 * Localizes the library's print manager dialog: once the base constructor has run, the inherited
 * controls get texts, layout and tooltips from this assembly's resources.
 */
using System.Text;

namespace vdFormsRes
{
    public class frmPrintManager : VectorDraw.Professional.Dialogs.frmPrintManager
    {

        private System.ComponentModel.IContainer components;

        public frmPrintManager()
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
        /// Layout is suspended on the form and its group boxes until every resource is applied,
        /// then resumed once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrintManager));
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.groupPrintArea.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupScale.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textCopies)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // picPreview
            // 
            resources.ApplyResources(this.picPreview, "picPreview");
            this.formToolTip.SetToolTip(this.picPreview, resources.GetString("picPreview.ToolTip"));
            // 
            // butExit
            // 
            resources.ApplyResources(this.butExit, "butExit");
            this.formToolTip.SetToolTip(this.butExit, resources.GetString("butExit.ToolTip"));
            // 
            // groupPrintArea
            // 
            resources.ApplyResources(this.groupPrintArea, "groupPrintArea");
            this.formToolTip.SetToolTip(this.groupPrintArea, resources.GetString("groupPrintArea.ToolTip"));
            // 
            // radioWindow
            // 
            resources.ApplyResources(this.radioWindow, "radioWindow");
            this.formToolTip.SetToolTip(this.radioWindow, resources.GetString("radioWindow.ToolTip"));
            // 
            // radioExtends
            // 
            resources.ApplyResources(this.radioExtends, "radioExtends");
            this.formToolTip.SetToolTip(this.radioExtends, resources.GetString("radioExtends.ToolTip"));
            // 
            // butPick
            // 
            resources.ApplyResources(this.butPick, "butPick");
            this.formToolTip.SetToolTip(this.butPick, resources.GetString("butPick.ToolTip"));
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.formToolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // checkBnW
            // 
            resources.ApplyResources(this.checkBnW, "checkBnW");
            this.formToolTip.SetToolTip(this.checkBnW, resources.GetString("checkBnW.ToolTip"));
            // 
            // butPen
            // 
            resources.ApplyResources(this.butPen, "butPen");
            this.formToolTip.SetToolTip(this.butPen, resources.GetString("butPen.ToolTip"));
            // 
            // groupScale
            // 
            resources.ApplyResources(this.groupScale, "groupScale");
            this.formToolTip.SetToolTip(this.groupScale, resources.GetString("groupScale.ToolTip"));
            // 
            // textDunits
            // 
            resources.ApplyResources(this.textDunits, "textDunits");
            this.formToolTip.SetToolTip(this.textDunits, resources.GetString("textDunits.ToolTip"));
            // 
            // textPunits
            // 
            resources.ApplyResources(this.textPunits, "textPunits");
            this.formToolTip.SetToolTip(this.textPunits, resources.GetString("textPunits.ToolTip"));
            // 
            // checkFit
            // 
            resources.ApplyResources(this.checkFit, "checkFit");
            this.formToolTip.SetToolTip(this.checkFit, resources.GetString("checkFit.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.formToolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.formToolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // labScale
            // 
            resources.ApplyResources(this.labScale, "labScale");
            this.formToolTip.SetToolTip(this.labScale, resources.GetString("labScale.ToolTip"));
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.formToolTip.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            // 
            // radioLand
            // 
            resources.ApplyResources(this.radioLand, "radioLand");
            this.formToolTip.SetToolTip(this.radioLand, resources.GetString("radioLand.ToolTip"));
            // 
            // radioPortrait
            // 
            resources.ApplyResources(this.radioPortrait, "radioPortrait");
            this.formToolTip.SetToolTip(this.radioPortrait, resources.GetString("radioPortrait.ToolTip"));
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.formToolTip.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            // 
            // radioinches
            // 
            resources.ApplyResources(this.radioinches, "radioinches");
            this.formToolTip.SetToolTip(this.radioinches, resources.GetString("radioinches.ToolTip"));
            // 
            // radiomm
            // 
            resources.ApplyResources(this.radiomm, "radiomm");
            this.formToolTip.SetToolTip(this.radiomm, resources.GetString("radiomm.ToolTip"));
            // 
            // textMarTop
            // 
            resources.ApplyResources(this.textMarTop, "textMarTop");
            this.formToolTip.SetToolTip(this.textMarTop, resources.GetString("textMarTop.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.formToolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.formToolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.formToolTip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // textMarLeft
            // 
            resources.ApplyResources(this.textMarLeft, "textMarLeft");
            this.formToolTip.SetToolTip(this.textMarLeft, resources.GetString("textMarLeft.ToolTip"));
            // 
            // textMarRight
            // 
            resources.ApplyResources(this.textMarRight, "textMarRight");
            this.formToolTip.SetToolTip(this.textMarRight, resources.GetString("textMarRight.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.formToolTip.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // textMarBottom
            // 
            resources.ApplyResources(this.textMarBottom, "textMarBottom");
            this.formToolTip.SetToolTip(this.textMarBottom, resources.GetString("textMarBottom.ToolTip"));
            // 
            // butPrint
            // 
            resources.ApplyResources(this.butPrint, "butPrint");
            this.formToolTip.SetToolTip(this.butPrint, resources.GetString("butPrint.ToolTip"));
            // 
            // butSelPrinter
            // 
            resources.ApplyResources(this.butSelPrinter, "butSelPrinter");
            this.formToolTip.SetToolTip(this.butSelPrinter, resources.GetString("butSelPrinter.ToolTip"));
            // 
            // butUpdate
            // 
            resources.ApplyResources(this.butUpdate, "butUpdate");
            this.formToolTip.SetToolTip(this.butUpdate, resources.GetString("butUpdate.ToolTip"));
            // 
            // checkAsBitmap
            // 
            resources.ApplyResources(this.checkAsBitmap, "checkAsBitmap");
            this.formToolTip.SetToolTip(this.checkAsBitmap, resources.GetString("checkAsBitmap.ToolTip"));
            // 
            // radioPreview
            // 
            resources.ApplyResources(this.radioPreview, "radioPreview");
            this.formToolTip.SetToolTip(this.radioPreview, resources.GetString("radioPreview.ToolTip"));
            // 
            // radioPreview1
            // 
            resources.ApplyResources(this.radioPreview1, "radioPreview1");
            this.formToolTip.SetToolTip(this.radioPreview1, resources.GetString("radioPreview1.ToolTip"));
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.formToolTip.SetToolTip(this.groupBox4, resources.GetString("groupBox4.ToolTip"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.formToolTip.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.formToolTip.SetToolTip(this.groupBox5, resources.GetString("groupBox5.ToolTip"));
            // 
            // comboPapers
            // 
            resources.ApplyResources(this.comboPapers, "comboPapers");
            this.formToolTip.SetToolTip(this.comboPapers, resources.GetString("comboPapers.ToolTip"));
            // 
            // textPaperW
            // 
            resources.ApplyResources(this.textPaperW, "textPaperW");
            this.formToolTip.SetToolTip(this.textPaperW, resources.GetString("textPaperW.ToolTip"));
            // 
            // checkCustom
            // 
            resources.ApplyResources(this.checkCustom, "checkCustom");
            this.formToolTip.SetToolTip(this.checkCustom, resources.GetString("checkCustom.ToolTip"));
            // 
            // textBoxPaperH
            // 
            resources.ApplyResources(this.textBoxPaperH, "textBoxPaperH");
            this.formToolTip.SetToolTip(this.textBoxPaperH, resources.GetString("textBoxPaperH.ToolTip"));
            // 
            // labelPaperW
            // 
            resources.ApplyResources(this.labelPaperW, "labelPaperW");
            this.formToolTip.SetToolTip(this.labelPaperW, resources.GetString("labelPaperW.ToolTip"));
            // 
            // labelPapers
            // 
            resources.ApplyResources(this.labelPapers, "labelPapers");
            this.formToolTip.SetToolTip(this.labelPapers, resources.GetString("labelPapers.ToolTip"));
            // 
            // butUpsideDown
            // 
            resources.ApplyResources(this.butUpsideDown, "butUpsideDown");
            this.formToolTip.SetToolTip(this.butUpsideDown, resources.GetString("butUpsideDown.ToolTip"));
            // 
            // labelCopies
            // 
            resources.ApplyResources(this.labelCopies, "labelCopies");
            this.formToolTip.SetToolTip(this.labelCopies, resources.GetString("labelCopies.ToolTip"));
            // 
            // textCopies
            // 
            resources.ApplyResources(this.textCopies, "textCopies");
            this.formToolTip.SetToolTip(this.textCopies, resources.GetString("textCopies.ToolTip"));
            // 
            // checkGrayScale
            // 
            resources.ApplyResources(this.checkGrayScale, "checkGrayScale");
            this.formToolTip.SetToolTip(this.checkGrayScale, resources.GetString("checkGrayScale.ToolTip"));
            // 
            // chkIgnoreGradientBG
            // 
            resources.ApplyResources(this.chkIgnoreGradientBG, "chkIgnoreGradientBG");
            this.formToolTip.SetToolTip(this.chkIgnoreGradientBG, resources.GetString("chkIgnoreGradientBG.ToolTip"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.formToolTip.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // checkSaveToFile
            // 
            resources.ApplyResources(this.checkSaveToFile, "checkSaveToFile");
            this.formToolTip.SetToolTip(this.checkSaveToFile, resources.GetString("checkSaveToFile.ToolTip"));
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.formToolTip.SetToolTip(this.groupBox6, resources.GetString("groupBox6.ToolTip"));
            // 
            // comboSaveToFile
            // 
            resources.ApplyResources(this.comboSaveToFile, "comboSaveToFile");
            this.formToolTip.SetToolTip(this.comboSaveToFile, resources.GetString("comboSaveToFile.ToolTip"));
            // 
            // frmPrintManager
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "frmPrintManager";
            this.formToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.groupPrintArea.ResumeLayout(false);
            this.groupPrintArea.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupScale.ResumeLayout(false);
            this.groupScale.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textCopies)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
