namespace Talrovel.VDI_Blatt6.PropertyGrid
{
  partial class PropertyEditorContainerControl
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
      this.dropDownButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // textBox
      // 
      this.textBox.BackColor = System.Drawing.SystemColors.Window;
      this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.textBox.Location = new System.Drawing.Point(0, 0);
      this.textBox.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
      this.textBox.Name = "textBox";
      this.textBox.ReadOnly = true;
      this.textBox.Size = new System.Drawing.Size(267, 13);
      this.textBox.TabIndex = 0;
      this.textBox.WordWrap = false;
      // 
      // dropDownButton
      // 
      this.dropDownButton.BackColor = System.Drawing.SystemColors.Control;
      this.dropDownButton.Dock = System.Windows.Forms.DockStyle.Right;
      this.dropDownButton.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.dropDownButton.Image = global::Talrovel.VDI_Blatt6.Properties.Resources.more;
      this.dropDownButton.Location = new System.Drawing.Point(267, 0);
      this.dropDownButton.Margin = new System.Windows.Forms.Padding(0);
      this.dropDownButton.Name = "dropDownButton";
      this.dropDownButton.Size = new System.Drawing.Size(23, 19);
      this.dropDownButton.TabIndex = 0;
      this.dropDownButton.UseVisualStyleBackColor = false;
      this.dropDownButton.Click += new System.EventHandler(this.dropDownButton_Click);
      // 
      // PropertyEditorContainerControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.Controls.Add(this.textBox);
      this.Controls.Add(this.dropDownButton);
      this.Name = "PropertyEditorContainerControl";
      this.Size = new System.Drawing.Size(290, 19);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion Component Designer generated code

    private System.Windows.Forms.Button dropDownButton;
    private System.Windows.Forms.TextBox textBox;
  }
}
