/*
 * Subclasses the library's image definition dialog, then moves and resizes inherited controls and
 * sets German captions and English tooltips directly in code.
 */
using System.Drawing;
using System.ComponentModel;

namespace vdFormsRes
{
	public class FrmImageDefs : VectorDraw.Professional.Dialogs.FrmImageDefs
	{
		private System.ComponentModel.IContainer components=null;

		public FrmImageDefs():base()
		{
			// The base constructor has already created these controls, so InitializeComponent only
			// restyles them.
			InitializeComponent();
		}
		protected  override void Dispose( bool disposing )
		{
			if ( disposing ) 
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownActivePage)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonAttach
			// 
			this.buttonAttach.Location = new System.Drawing.Point(286, 301);
			this.buttonAttach.Size = new System.Drawing.Size(84, 23);
			this.buttonAttach.Text = "Anfügen...";
			this.formToolTip.SetToolTip(this.buttonAttach, "Add new image definition from the disk");
			// 
			// buttonDetach
			// 
			this.buttonDetach.Location = new System.Drawing.Point(484, 301);
			this.buttonDetach.Size = new System.Drawing.Size(62, 23);
			this.buttonDetach.Text = "Lösen";
			this.formToolTip.SetToolTip(this.buttonDetach, "Remove selected image definition from Document");
			// 
			// textBoxPath
			// 
			this.formToolTip.SetToolTip(this.textBoxPath, "The file path of the selected image");
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Text = "Suchen...";
			this.formToolTip.SetToolTip(this.buttonBrowse, "Select image from disk");
			// 
			// panelColor
			// 
			this.formToolTip.SetToolTip(this.panelColor, "Color of image that will be transparent");
			// 
			// buttonColor
			// 
			this.buttonColor.Text = "Wählen...";
			this.formToolTip.SetToolTip(this.buttonColor, "Open color selection dialog");
			// 
			// label1
			// 
			this.label1.Size = new System.Drawing.Size(49, 13);
			this.label1.Text = "Bild Pfad";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(376, 471);
            this.formToolTip.SetToolTip(this.buttonOK, "Keep changes and exit dialog");
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(452, 471);
			this.buttonCancel.Size = new System.Drawing.Size(89, 25);
			this.buttonCancel.Text = "Abbrechen";
			this.formToolTip.SetToolTip(this.buttonCancel, "Cancel changes and exit dialog");
			// 
			// groupBox1
			// 
			this.groupBox1.Text = "Eigenschaften";
			// 
			// butEdit
			// 
			this.butEdit.Location = new System.Drawing.Point(376, 301);
			this.butEdit.Size = new System.Drawing.Size(102, 23);
			this.butEdit.Text = "Bild bearbeiten";
			this.formToolTip.SetToolTip(this.butEdit, "Open the Image Edit dialog");
			// 
			// checkBind
			// 
			this.checkBind.Size = new System.Drawing.Size(59, 17);
			this.checkBind.Text = "Binden";
			this.formToolTip.SetToolTip(this.checkBind, "Attach bitmap of image to file");
			// 
			// lblCurrentPage
			// 
			this.lblCurrentPage.Size = new System.Drawing.Size(78, 13);
			this.lblCurrentPage.Text = "Aktuelle Seite: ";
			this.formToolTip.SetToolTip(this.lblCurrentPage, "Change visible page of multipage TIFF");
			// 
			// numericUpDownActivePage
			// 
			this.numericUpDownActivePage.Location = new System.Drawing.Point(102, 304);
			this.formToolTip.SetToolTip(this.numericUpDownActivePage, "Change visible page of multipage TIFF");
			// 
			// comboIterpolMd
			// 
			this.formToolTip.SetToolTip(this.comboIterpolMd, "Interpolation mode used for selected image ");
			// 
			// label3
			// 
			this.label3.Size = new System.Drawing.Size(65, 13);
			this.label3.Text = "Interpolieren";
			this.formToolTip.SetToolTip(this.label3, "Interpolation mode used for selected image ");
            // 
            // label2
            // 
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.Text = "Transparente Farbe";
            this.formToolTip.SetToolTip(this.label2, "Color of image that will be transparent");
			// 
			// FrmImageDefs
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(559, 508);
			this.Name = "FrmImageDefs";
			this.Text = "Bild Manager";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownActivePage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
