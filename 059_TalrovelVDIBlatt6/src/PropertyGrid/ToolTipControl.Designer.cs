namespace Talrovel.VDI_Blatt6.PropertyGrid
{
  partial class ToolTipControl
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
      this.textBox = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // textBox
      // 
      this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBox.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.textBox.Location = new System.Drawing.Point(0, 7);
      this.textBox.Name = "textBox";
      this.textBox.ReadOnly = true;
      this.textBox.Size = new System.Drawing.Size(289, 13);
      this.textBox.TabIndex = 0;
      // 
      // ToolTipControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.textBox);
      this.Name = "ToolTipControl";
      this.Size = new System.Drawing.Size(289, 20);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion Component Designer generated code

    private System.Windows.Forms.TextBox textBox;
  }
}
