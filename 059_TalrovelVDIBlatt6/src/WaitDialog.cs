namespace Talrovel.VDI_Blatt6 {
    using System;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using System.Drawing;
    using Infragistics.Win.UltraWinProgressBar;

    #region Class WaitDialog
    ///<summary>
    ///to be used with BackgroundWorker Component
    ///</summary>
    public class WaitDialog : System.Windows.Forms.Form {
        internal Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar;

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        #region Constructor
        public WaitDialog()
            : base() {
            //the call is required by the Windows Visual Designer
            InitializeComponent();
        }
        #endregion Constructor

        #region Methods
        ///<summary>
        ///Clean up any resources being used
        ///
        ///parameters:
        ///      disposing - defines whether the object has to be disposed
        ///</summary>
        protected override void Dispose(Boolean disposing) {
            // The designer components are released only on explicit disposal, not during
            // finalization.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            //call the base class's Dispose method of the Form
            base.Dispose(disposing);
        }

        #region WindowsFormDesigner generated code
        // <summary>
        // Required by the Windows Form Designer
        // The following procedure is required by the Windows Visual Designer
        // It can be modified using the Windows Visual Designer.
        // Do not modify it using the code editor.
        // </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitDialog));
            this.ultraProgressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.SuspendLayout();
            // 
            // ultraProgressBar
            // 
            resources.ApplyResources(this.ultraProgressBar, "ultraProgressBar");
            this.ultraProgressBar.Name = "ultraProgressBar";
            this.ultraProgressBar.TextVisible = false;
            this.ultraProgressBar.UseWaitCursor = true;
            // 
            // WaitDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.ultraProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.UseWaitCursor = true;
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
    #endregion
}
