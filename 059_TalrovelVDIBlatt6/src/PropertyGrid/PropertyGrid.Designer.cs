#region Usings
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion Usings
namespace Talrovel.VDI_Blatt6.PropertyGrid
{
  partial class PropertyGrid
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.topPanel = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // topPanel
      // 
      this.topPanel.AutoScroll = true;
      this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.topPanel.Location = new System.Drawing.Point(0, 0);
      this.topPanel.Margin = new System.Windows.Forms.Padding(0);
      this.topPanel.Name = "topPanel";
      this.topPanel.Size = new System.Drawing.Size(380, 182);
      this.topPanel.TabIndex = 0;
      // 
      // PropertyGrid
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.topPanel);
      this.Name = "PropertyGrid";
      this.Size = new System.Drawing.Size(380, 310);
      this.ResumeLayout(false);

    }

    #endregion Component Designer generated code

    private Panel topPanel;
	}

}
