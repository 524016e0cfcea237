/*
 * Runs a Windows Forms desktop program that shows VDI radiator data sets as a tree, imports new
 * data files in the background, and deletes existing ones. FillTree lists one node per entry of
 * hzk_base.VDI_Items, and uTree_BeforeExpand loads a data set's products only when its node is
 * first expanded. Every data node key has the form "index.kind.ind", and the three GetXxx helpers
 * read it back to find the VDI_DS and its rows. An import batch runs as a loop:
 * ImportNextInFileList starts the BackgroundWorker for one file, and worker_RunWorkerCompleted
 * advances importListIndex and calls it again until the list is used up.
 */
namespace Talrovel.VDIManager
{
	using System;
	using System.Windows.Forms;
	using Properties;
	using Talrovel.VDI_Blatt6;
	using System.Threading;
	using System.Globalization;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinTree;
	using Infragistics.Win.UltraWinStatusBar;
	using Infragistics.Win.UltraWinToolTip;
	using System.IO;
	using System.ComponentModel;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using Infragistics.Win;

	/// <summary>
	/// The main window; Main creates it after setting the thread culture, and the form owns the
	/// tree, the two detail views and the import worker.
	/// </summary>
	public class FormMain : System.Windows.Forms.Form
	{
        private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ImageList imageList;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager;
		private System.Windows.Forms.RichTextBox rtbMessage;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter spl_left;
		private Infragistics.Win.UltraWinTree.UltraTree uTree;
		private System.Windows.Forms.Splitter spl_bottom;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FormMain_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FormMain_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FormMain_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FormMain_Toolbars_Dock_Area_Right;
		private System.Windows.Forms.Panel p_Main;
		private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.ComponentModel.BackgroundWorker worker;
		/// <summary>
		/// Shared configuration from VDIConfig.GetInstance(); it keeps paths, window layout and the
		/// manufacturer list, and it is saved when an import batch finishes and when the form
		/// closes.
		/// </summary>
		private VDIConfig vdiconfig;
		/// <summary>
		/// Orders manufacturer nodes by their text and then by their Tag, compared as strings, so
		/// two data sets from the same manufacturer sort by revision.
		/// </summary>
		private class TreeSort010Comparer:IComparer {
			int IComparer.Compare(Object x, Object y) {
				UltraTreeNode node0 = (UltraTreeNode)x;
				UltraTreeNode node1 = (UltraTreeNode)y;
				int rv = node0.Text.CompareTo(node1.Text);
                if (rv == 0)
                {
					// Only reached when the texts match; the cast throws if a Tag holds anything
					// other than a string, so FillTree must keep storing the revision there.
					rv = ((string)node0.Tag).CompareTo((string)node1.Tag);
				} 
				return rv;
			}
		}
		/// <summary>
		/// One shared comparer instance, attached to tree level 2 in the constructor.
		/// </summary>
		private TreeSort010Comparer TreeLevelSort010Comparer = new TreeSort010Comparer();
		private ProductView productview = new ProductView();
		private TechDataView techdataview = new TechDataView();

		/// <summary>
		/// Holds the list of data sets found in the data folder; it is replaced when the options
		/// change and reinitialised after each import or delete.
		/// </summary>
		private Hzk_Base hzk_base;
		/// <summary>
		/// Position in openFileDialog.FileNames of the file being imported; it is -1 until the
		/// first import starts.
		/// </summary>
		private int importListIndex = -1;
		/// <summary>
		/// Created fresh for each import batch and shared by the worker thread and the completion
		/// handler.
		/// </summary>
		private ImportDataBase vdi_Import;

        public FormMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Application_Idle runs whenever the message queue empties and keeps the toolbar
            // buttons in step with the selection and the worker state.
            Application.Idle += Application_Idle;

            vdiconfig = VDIConfig.GetInstance();

            techdataview.Manufacturers = vdiconfig.Manufacturers;

            helpProvider.HelpNamespace = VDIConfig.HelpNameSpace;
            uTree.Appearances.Add("Stamm_Node");
            uTree.Appearances.Add("Blatt2_Node").Image = 1;
            uTree.Appearances.Add("Blatt6_Node").Image = 2;
            uTree.Appearances.Add("Hst_Node").Image = 0;
            uTree.Appearances.Add("Hzk100_Node").Image = 2;
            uTree.Appearances.Add("Hzk110_Node").Image = 3;
            // Level 2 holds the manufacturer nodes that FillTree adds, so sorting applies only
            // there.
            uTree.NodeLevelOverrides[2].SortComparer = TreeLevelSort010Comparer;
            uTree.NodeLevelOverrides[2].Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            // CheckOnExpand shows an expander before any children exist, which lets
            // uTree_BeforeExpand fill levels 1 and 2 lazily.
            uTree.NodeLevelOverrides[1].ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.CheckOnExpand;
            uTree.NodeLevelOverrides[2].ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.CheckOnExpand;

            // Only the root and the empty "Blatt6_Node" are built here; its children are added
            // when it is first expanded.
            UltraTreeNode node_stamm = uTree.Nodes.Add("Stamm_Node", Localization.Main_Stamm);
            node_stamm.Override.NodeAppearance = uTree.Appearances["Stamm_Node"];
            node_stamm.Key = "Stamm_Node";
            UltraTreeNode node_hzk = node_stamm.Nodes.Add("Blatt6_Node", Localization.Main_Heizkörper);
            node_hzk.Override.NodeAppearance = uTree.Appearances["Blatt6_Node"];
            node_hzk.Key = "Blatt6_Node";

            // Both views share p_Main and stay hidden until uTree_AfterSelect decides which one to
            // show.
            productview.Visible = false;
            productview.Dock = DockStyle.Fill;
            productview.Parent = p_Main;
            techdataview.Visible = false;
            techdataview.Dock = DockStyle.Fill;
            techdataview.Parent = p_Main;
            ultraStatusBar.Panels["Status"].Text = Localization.Main_Ready;

            // Init reads the available data sets before any tree node can be expanded.
            hzk_base = new Hzk_Base();
            hzk_base.Init();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Only managed cleanup happens when disposing is true; the components container
			// disposes the designer-created components it holds.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Benötigte Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Menu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool mnuFile = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuFile");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool mnuHelp = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuHelp");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Toolbar");
			Infragistics.Win.UltraWinToolbars.ButtonTool mnuImportVDI = new Infragistics.Win.UltraWinToolbars.ButtonTool("mnuImportVDI");
			Infragistics.Win.UltraWinToolbars.ButtonTool mnuDeleteVDI = new Infragistics.Win.UltraWinToolbars.ButtonTool("mnuDeleteVDI");
			Infragistics.Win.UltraWinToolbars.ButtonTool mnuRefresh = new Infragistics.Win.UltraWinToolbars.ButtonTool("mnuRefresh");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuFile");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("mnuImportVDI");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("mnuDeleteVDI");
			Infragistics.Win.UltraWinToolbars.ButtonTool mnuOptions = new Infragistics.Win.UltraWinToolbars.ButtonTool("mnuOptions");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("mnuClose");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ETU_RUN");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuHelp");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Hilfe");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Info");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("mnuImportVDI");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("mnuDeleteVDI");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("mnuOptions");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("mnuClose");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("mnuRefresh");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("mnuHzkAnsicht");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ETU_RUN");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Hilfe");
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Info");

			imageList = new System.Windows.Forms.ImageList(this.components);

			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.ultraStatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			this.rtbMessage = new System.Windows.Forms.RichTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.p_Main = new System.Windows.Forms.Panel();
			this.spl_left = new System.Windows.Forms.Splitter();
			this.uTree = new Infragistics.Win.UltraWinTree.UltraTree();
			this.spl_bottom = new System.Windows.Forms.Splitter();
			this.ultraToolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this._FormMain_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._FormMain_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._FormMain_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._FormMain_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.worker = new System.ComponentModel.BackgroundWorker();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uTree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).BeginInit();
			this.SuspendLayout();
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.White;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "delete2.png");
			//
			// openFileDialog
			//
			this.openFileDialog.DefaultExt = "vdi";
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			this.openFileDialog.Multiselect = true;
			//
			// ultraStatusBar
			//
			resources.ApplyResources(this.ultraStatusBar, "ultraStatusBar");
			this.ultraStatusBar.Name = "ultraStatusBar";
			ultraStatusPanel1.Key = "Status";
			ultraStatusPanel1.Width = 250;
			ultraStatusPanel2.Key = "Progress";
			ultraStatusPanel2.ProgressBarInfo.Label = ((string)(resources.GetObject("resource.Label")));
			ultraStatusPanel2.ProgressBarInfo.PercentFormat = ((string)(resources.GetObject("resource.PercentFormat")));
			ultraStatusPanel2.ProgressBarInfo.ShowLabel = false;
			ultraStatusPanel2.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.ProgressBar;
			ultraStatusPanel2.Visible = false;
			ultraStatusPanel2.Width = 300;
			ultraStatusPanel3.MinWidth = 75;
			ultraStatusPanel3.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.EmbeddableButton;
			ultraStatusPanel3.Visible = false;
			ultraStatusPanel3.Width = 75;
			this.ultraStatusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3});
			this.helpProvider.SetShowHelp(this.ultraStatusBar,((bool)(resources.GetObject("ultraStatusBar.ShowHelp"))));
			this.ultraStatusBar.ButtonClick += new Infragistics.Win.UltraWinStatusBar.PanelEventHandler(this.ultraStatusBar_ButtonClick);
			//
			// rtbMessage
			//
			resources.ApplyResources(this.rtbMessage, "rtbMessage");
			this.rtbMessage.Name = "rtbMessage";
			this.rtbMessage.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.rtbMessage,((bool)(resources.GetObject("rtbMessage.ShowHelp"))));
			//
			// panel1
			//
			this.panel1.Controls.Add(this.p_Main);
			this.panel1.Controls.Add(this.spl_left);
			this.panel1.Controls.Add(this.uTree);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1,((bool)(resources.GetObject("panel1.ShowHelp"))));
			//
			// p_Main
			//
			resources.ApplyResources(this.p_Main, "p_Main");
			this.p_Main.Name = "p_Main";
			this.helpProvider.SetShowHelp(this.p_Main,((bool)(resources.GetObject("p_Main.ShowHelp"))));
			//
			// spl_left
			//
			resources.ApplyResources(this.spl_left, "spl_left");
			this.spl_left.Name = "spl_left";
			this.helpProvider.SetShowHelp(this.spl_left,((bool)(resources.GetObject("spl_left.ShowHelp"))));
			this.spl_left.TabStop = false;
			//
			// uTree
			//
			resources.ApplyResources(this.uTree, "uTree");
			this.uTree.HideSelection = false;
			this.uTree.ImageList = this.imageList;
			this.uTree.Name = "uTree";
			this.helpProvider.SetShowHelp(this.uTree,((bool)(resources.GetObject("uTree.ShowHelp"))));
			this.uTree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.uTree_AfterSelect);
			this.uTree.BeforeExpand += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.uTree_BeforeExpand);
			this.uTree.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.uTree_MouseEnterElement);
			//
			// spl_bottom
			//
			resources.ApplyResources(this.spl_bottom, "spl_bottom");
			this.spl_bottom.Name = "spl_bottom";
			this.helpProvider.SetShowHelp(this.spl_bottom,((bool)(resources.GetObject("spl_bottom.ShowHelp"))));
			this.spl_bottom.TabStop = false;
			//
			// ultraToolTipManager
			//
			resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
			resources.ApplyResources(appearance5, "appearance5");
			appearance5.ForceApplyResources = "FontData|";
			this.ultraToolTipManager.Appearance = appearance5;
			this.ultraToolTipManager.ContainingControl = this;
			//
			// _FormMain_Toolbars_Dock_Area_Right
			//
			this._FormMain_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._FormMain_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
			this._FormMain_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._FormMain_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._FormMain_Toolbars_Dock_Area_Right, "_FormMain_Toolbars_Dock_Area_Right");
			this._FormMain_Toolbars_Dock_Area_Right.Name = "_FormMain_Toolbars_Dock_Area_Right";
			this.helpProvider.SetShowHelp(this._FormMain_Toolbars_Dock_Area_Right,((bool)(resources.GetObject("_FormMain_Toolbars_Dock_Area_Right.ShowHelp"))));
			this._FormMain_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager;
			//
			// ultraToolbarsManager
			//
			this.ultraToolbarsManager.DesignerFlags = 1;
			this.ultraToolbarsManager.DockWithinContainer = this;
			this.ultraToolbarsManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.ultraToolbarsManager.ShowFullMenusDelay = 500;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.IsMainMenuBar = true;
			resources.ApplyResources(mnuFile.SharedProps, "popupMenuTool1.SharedProps");
			mnuFile.SharedProps.ForceApplyResources = "SharedProps";
			resources.ApplyResources(mnuHelp.SharedProps, "popupMenuTool2.SharedProps");
			mnuHelp.SharedProps.ForceApplyResources = "SharedProps";
			ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            mnuFile,
            mnuHelp});
			ultraToolbar2.DockedColumn = 0;
			ultraToolbar2.DockedRow = 1;
			resources.ApplyResources(mnuImportVDI.SharedProps, "buttonTool1.SharedProps");
			mnuImportVDI.SharedProps.ForceApplyResources = "SharedProps";
			resources.ApplyResources(mnuDeleteVDI.SharedProps, "buttonTool2.SharedProps");
			mnuDeleteVDI.SharedProps.ForceApplyResources = "SharedProps";
			mnuRefresh.InstanceProps.IsFirstInGroup = true;
			resources.ApplyResources(mnuRefresh.SharedProps, "buttonTool3.SharedProps");
			mnuRefresh.SharedProps.ForceApplyResources = "SharedProps";
			ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            mnuImportVDI,
            mnuDeleteVDI,
            mnuRefresh});
			this.ultraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2});
			resources.ApplyResources(popupMenuTool3.SharedPropsInternal, "popupMenuTool3.SharedPropsInternal");
			mnuOptions.InstanceProps.IsFirstInGroup = true;
			resources.ApplyResources(mnuOptions.SharedProps, "buttonTool6.SharedProps");
			mnuOptions.SharedProps.ForceApplyResources = "SharedProps";
			buttonTool8.InstanceProps.IsFirstInGroup = true;
			resources.ApplyResources(buttonTool8.SharedProps, "buttonTool8.SharedProps");
			buttonTool8.SharedProps.ForceApplyResources = "SharedProps";
			buttonTool18.InstanceProps.IsFirstInGroup = true;
			resources.ApplyResources(buttonTool18.SharedProps, "buttonTool18.SharedProps");
			buttonTool18.SharedProps.ForceApplyResources = "SharedProps";
			popupMenuTool3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            mnuOptions,
            buttonTool8,
            buttonTool18});
			resources.ApplyResources(popupMenuTool3.SharedProps, "popupMenuTool3.SharedProps");
			popupMenuTool3.SharedProps.ForceApplyResources = "SharedProps|SharedPropsInternal";
			resources.ApplyResources(popupMenuTool4.SharedPropsInternal, "popupMenuTool4.SharedPropsInternal");
			resources.ApplyResources(buttonTool20.SharedProps, "buttonTool20.SharedProps");
			buttonTool20.SharedProps.ForceApplyResources = "SharedProps";
			resources.ApplyResources(buttonTool21.SharedProps, "buttonTool21.SharedProps");
			buttonTool21.SharedProps.ForceApplyResources = "SharedProps";
			popupMenuTool4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool20,
            buttonTool21});
			resources.ApplyResources(popupMenuTool4.SharedProps, "popupMenuTool4.SharedProps");
			popupMenuTool4.SharedProps.ForceApplyResources = "SharedProps|SharedPropsInternal";
			appearance1.Image = resources.GetObject("appearance1.Image");
			resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
			resources.ApplyResources(appearance1, "appearance1");
			appearance1.ForceApplyResources = "FontData|";
			buttonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
			resources.ApplyResources(buttonTool9.SharedPropsInternal, "buttonTool9.SharedPropsInternal");
			resources.ApplyResources(buttonTool9.SharedProps, "buttonTool9.SharedProps");
			buttonTool9.SharedProps.ForceApplyResources = "SharedProps|SharedPropsInternal";
			appearance2.Image = resources.GetObject("appearance2.Image");
			resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
			resources.ApplyResources(appearance2, "appearance2");
			appearance2.ForceApplyResources = "FontData|";
			buttonTool10.SharedPropsInternal.AppearancesLarge.Appearance = appearance2;
			appearance3.Image = resources.GetObject("appearance3.Image");
			resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
			resources.ApplyResources(appearance3, "appearance3");
			appearance3.ForceApplyResources = "FontData|";
			buttonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
			resources.ApplyResources(buttonTool10.SharedPropsInternal, "buttonTool10.SharedPropsInternal");
			buttonTool10.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
			resources.ApplyResources(buttonTool10.SharedProps, "buttonTool10.SharedProps");
			buttonTool10.SharedProps.ForceApplyResources = "SharedProps|SharedPropsInternal";
			resources.ApplyResources(buttonTool11.SharedPropsInternal, "buttonTool11.SharedPropsInternal");
			resources.ApplyResources(buttonTool11.SharedProps, "buttonTool11.SharedProps");
			buttonTool11.SharedProps.ForceApplyResources = "SharedProps|SharedPropsInternal";
			resources.ApplyResources(buttonTool12.SharedPropsInternal, "buttonTool12.SharedPropsInternal");
			buttonTool12.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			resources.ApplyResources(buttonTool12.SharedProps, "buttonTool12.SharedProps");
			buttonTool12.SharedProps.ForceApplyResources = "SharedProps|SharedPropsInternal";
			appearance4.Image = resources.GetObject("appearance4.Image");
			resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
			resources.ApplyResources(appearance4, "appearance4");
			appearance4.ForceApplyResources = "FontData|";
			buttonTool13.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
			resources.ApplyResources(buttonTool13.SharedPropsInternal, "buttonTool13.SharedPropsInternal");
			buttonTool13.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F5;
			resources.ApplyResources(buttonTool13.SharedProps, "buttonTool13.SharedProps");
			buttonTool13.SharedProps.ForceApplyResources = "SharedProps|SharedPropsInternal";
			resources.ApplyResources(buttonTool14.SharedPropsInternal, "buttonTool14.SharedPropsInternal");
			buttonTool14.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			resources.ApplyResources(buttonTool14.SharedProps, "buttonTool14.SharedProps");
			buttonTool14.SharedProps.ForceApplyResources = "SharedProps|SharedPropsInternal";
			resources.ApplyResources(buttonTool16.SharedPropsInternal, "buttonTool16.SharedPropsInternal");
			buttonTool16.SharedPropsInternal.Visible = false;
			resources.ApplyResources(buttonTool16.SharedProps, "buttonTool16.SharedProps");
			buttonTool16.SharedProps.ForceApplyResources = "SharedProps|SharedPropsInternal";
			appearance17.Image = resources.GetObject("appearance17.Image");
			resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
			resources.ApplyResources(appearance17, "appearance17");
			appearance17.ForceApplyResources = "FontData|";
			buttonTool17.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
			resources.ApplyResources(buttonTool17.SharedPropsInternal, "buttonTool17.SharedPropsInternal");
			resources.ApplyResources(buttonTool17.SharedProps, "buttonTool17.SharedProps");
			buttonTool17.SharedProps.ForceApplyResources = "SharedProps|SharedPropsInternal";
			resources.ApplyResources(buttonTool19.SharedPropsInternal, "buttonTool19.SharedPropsInternal");
			resources.ApplyResources(buttonTool19.SharedProps, "buttonTool19.SharedProps");
			buttonTool19.SharedProps.ForceApplyResources = "SharedProps|SharedPropsInternal";
			this.ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool3,
            popupMenuTool4,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14,
            buttonTool16,
            buttonTool17,
            buttonTool19});
			this.ultraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
			//
			// _FormMain_Toolbars_Dock_Area_Left
			//
			this._FormMain_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._FormMain_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
			this._FormMain_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._FormMain_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._FormMain_Toolbars_Dock_Area_Left, "_FormMain_Toolbars_Dock_Area_Left");
			this._FormMain_Toolbars_Dock_Area_Left.Name = "_FormMain_Toolbars_Dock_Area_Left";
			this.helpProvider.SetShowHelp(this._FormMain_Toolbars_Dock_Area_Left,((bool)(resources.GetObject("_FormMain_Toolbars_Dock_Area_Left.ShowHelp"))));
			this._FormMain_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager;
			//
			// _FormMain_Toolbars_Dock_Area_Top
			//
			this._FormMain_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._FormMain_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
			this._FormMain_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._FormMain_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._FormMain_Toolbars_Dock_Area_Top, "_FormMain_Toolbars_Dock_Area_Top");
			this._FormMain_Toolbars_Dock_Area_Top.Name = "_FormMain_Toolbars_Dock_Area_Top";
			this.helpProvider.SetShowHelp(this._FormMain_Toolbars_Dock_Area_Top,((bool)(resources.GetObject("_FormMain_Toolbars_Dock_Area_Top.ShowHelp"))));
			this._FormMain_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager;
			//
			// _FormMain_Toolbars_Dock_Area_Bottom
			//
			this._FormMain_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._FormMain_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
			this._FormMain_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._FormMain_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._FormMain_Toolbars_Dock_Area_Bottom, "_FormMain_Toolbars_Dock_Area_Bottom");
			this._FormMain_Toolbars_Dock_Area_Bottom.Name = "_FormMain_Toolbars_Dock_Area_Bottom";
			this.helpProvider.SetShowHelp(this._FormMain_Toolbars_Dock_Area_Bottom,((bool)(resources.GetObject("_FormMain_Toolbars_Dock_Area_Bottom.ShowHelp"))));
			this._FormMain_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager;
			//
			// helpProvider
			//
			resources.ApplyResources(this.helpProvider, "helpProvider");
			//
			// FormMain
			//
			this.worker.WorkerReportsProgress = true;
			this.worker.WorkerSupportsCancellation = true;
			this.worker.DoWork += new DoWorkEventHandler(worker_DoWork);
			this.worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
			this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
		
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.spl_bottom);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.rtbMessage);
			this.Controls.Add(this._FormMain_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._FormMain_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._FormMain_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._FormMain_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this.ultraStatusBar);
			this.helpProvider.SetHelpKeyword(this,resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this,((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.Name = "FormMain";
			this.helpProvider.SetShowHelp(this,((bool)(resources.GetObject("$this.ShowHelp"))));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.FormClosed += new FormClosedEventHandler(FormMain_FormClosed);
			this.Shown += new System.EventHandler(this.FormMain_Shown);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uTree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// An optional first argument such as "/en-US" selects the culture.
			if (args.Length >= 1)
			{
				string lang = args[0];

				// The leading "/" is stripped, so "/de-DE" becomes "de-DE"; a name that
				// CultureInfo does not know throws here.
				if (!string.IsNullOrEmpty(lang) && lang.StartsWith("/"))
				{
					Thread.CurrentThread.CurrentCulture = new CultureInfo(lang.Substring(1));
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang.Substring(1));
				}
			}

			// Both cultures are set before the form is constructed, so every Localization string
			// the form reads uses the chosen culture.
			Application.Run(new FormMain());
		}

		/// <summary>
		/// Rebuilds the manufacturer level under "Blatt6_Node" from hzk_base.VDI_Items; the old
		/// child nodes and their loaded products are discarded.
		/// </summary>
		private void FillTree()
		{
			Cursor.Current = Cursors.WaitCursor;
			// The views are hidden because they may show rows of a data set whose node is about to
			// be removed.
			productview.Visible = false;
			techdataview.Visible = false;
			uTree.BeginUpdate();
			try
			{
				// The lookup depends on the two keys set in the constructor.
				UltraTreeNode node = uTree.Nodes["Stamm_Node"].Nodes["Blatt6_Node"];
				node.Nodes.Clear();
				node.CollapseAll();
				for (int i = 0; i < hzk_base.VDI_Items.Count; i++)
				{
					DS_Main.SA010Row rowView = (DS_Main.SA010Row)((VDI_DS)hzk_base.VDI_Items.GetByIndex(i)).rv010.Row;
					// The key starts with the list position i, not a database id, because
					// GetNodeHstID later passes it to GetByIndex; for example the third item with
					// Ind 7 becomes "2.SA010.7".
					UltraTreeNode node_sa010 = new UltraTreeNode(string.Format("{0}.SA010.{1}", i, rowView.Ind), rowView.Herstellername);
					node_sa010.Override.NodeAppearance = uTree.Appearances["Hst_Node"];
					// The revision date goes into Tag for the level-2 comparer; the tree shows
					// only the manufacturer name.
					node_sa010.Tag = rowView.Revisionsdatum;
					node.Nodes.Add(node_sa010);
				}
			}
			finally
			{
				uTree.EndUpdate();
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Returns the middle segment of a node key ("2.SA100.15" gives "SA100"); fixed keys such
		/// as "Blatt6_Node" have no dot and yield an empty string.
		/// </summary>
		private string GetSAFromNodeKey(string key)
		{
			string[] vals = key.Split(new char[] { '.' });
			if (vals.Length < 2)
			{
				return string.Empty;
			}
			else
			{
				return vals[1];
			}
		}

		/// <summary>
		/// Starts the background import of the file at importListIndex and returns true once the
		/// worker is running; it returns false when the list is used up, the user cancels, or a
		/// file cannot be read.
		/// </summary>
		private bool ImportNextInFileList()
		{
			// Called again after each finished import, so the index may already be past the last
			// file.
			if (importListIndex >= openFileDialog.FileNames.Length)
				return false;

			bool importItem = false;
			string message = "";

			// The loop repeats only when the user declines to overwrite and another file remains.
			while (!importItem)
			{
				ultraStatusBar.Panels[0].Text = Localization.Main_ImportVDI;
				string filename = openFileDialog.FileNames[importListIndex];
				NewMessage(string.Format(Localization.Main_VDIImportMsg, filename));
				Refresh();
				importItem = true;
				// This call must succeed first, because the target file name is built from the
				// manufacturer and revision it sets.
				if (vdi_Import.Set_Herst_Revdatum(filename))
				{
					bool checkOk = false;
					// Despite its name, message holds the target .mdb path, for example
					// HzkPath\Maker_Rev.mdb, with both parts passed through GetValidFileName.
					message = string.Format("{0}\\{1}_{2}.mdb", hzk_base.HzkPath, vdi_Import.GetValidFileName(vdi_Import.Hersteller), vdi_Import.GetValidFileName(vdi_Import.RevDate));
					// If a database for the same manufacturer and revision already exists, the
					// user chooses whether to replace it, skip this file, or stop the batch.
					if (File.Exists(message))
					{
						switch (MessageBox.Show(string.Format(Localization.Main_ImportVDIExistsMsg, vdi_Import.Hersteller, vdi_Import.RevDate), Localization.Main_Question, MessageBoxButtons.YesNoCancel))
						{
							case DialogResult.Cancel:
								NewMessage(Localization.Main_ImportVDICanceled);
								return false;
							case DialogResult.Yes:
								File.Delete(message);
								NewMessage(Localization.Main_ExistingVDIFileDeleted);
								checkOk = true;
								break;
							case DialogResult.No:
								NewMessage(Localization.Main_ImportVDICanceled2);
								// continue with next item...
								importItem = false;
								// Skipping moves to the next file without starting the worker, and
								// the loop tries that file.
								importListIndex++;
								if (importListIndex >= openFileDialog.FileNames.Length)
									return false;
								break;
						}
					}
					else
					{
						checkOk = true;
					}

					// The cancel button (panel 2) and the progress bar (panel 1) are shown only
					// while a worker runs; worker_RunWorkerCompleted hides them again.
					if (checkOk)
					{
						// start import
						ultraStatusBar.Panels[2].Visible = true;
						ultraStatusBar.Panels[2].Enabled = true;
						ultraStatusBar.Panels[2].Text = Localization.Main_Cancel;
						ultraStatusBar.Panels[1].Visible = true;
						vdi_Import.Init(filename, message);
						// RunWorkerAsync throws if the worker is still busy, so a new import may
						// start only after the previous completion handler has run.
						worker.RunWorkerAsync();
					}
				}
				else
					return false;
			}
			// Returning true tells the caller that completion will arrive later through
			// worker_RunWorkerCompleted.
			return true;
		}

		/// <summary>
		/// Dispatches toolbar and menu commands by tool key.
		/// </summary>
		private void ultraToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "mnuClose":
					Application.Exit();
					break;

				// Starts a batch import of every file selected in the dialog, remembering the
				// folder for next time.
				case "mnuImportVDI":
					openFileDialog.InitialDirectory = vdiconfig.VDIRecordPath;
					if (openFileDialog.ShowDialog() == DialogResult.OK)
					{
						vdiconfig.VDIRecordPath = Path.GetDirectoryName(Path.GetFullPath(openFileDialog.FileName));

						// A missing data folder must be confirmed or created first; if the user
						// declines, the import does not start.
						if (!Directory.Exists(hzk_base.HzkPath))
						{
							string newMsg;
							if (!hzk_base.ConfirmForGeneratingHzkPath(out newMsg))
							{
								if (!string.IsNullOrEmpty(newMsg))
									NewMessage(newMsg);
								return;
							}
							if (!string.IsNullOrEmpty(newMsg))
								NewMessage(newMsg);
						}

						ultraStatusBar.Panels[0].Text = Localization.Main_ImportVDI;
						NewMessage(Localization.Main_ImportVDI_Status);
						// Reset before each batch, because the same dialog and index serve the
						// whole chain of worker runs.
						importListIndex = 0;
						vdi_Import = new ImportDataBase();
						ImportNextInFileList();
					}
					break;

				case "mnuDeleteVDI":

					// Only a manufacturer node (kind "SA010") stands for a whole data file that
					// can be deleted.
					if (uTree.ActiveNode == null || GetSAFromNodeKey(uTree.ActiveNode.Key) != "SA010")
						break;
					// The first key segment is the position in VDI_Items, matching how FillTree
					// built the key.
					int vdi_index = GetNodeHstID(uTree.ActiveNode);
					string filename = hzk_base.HzkPath + "\\" + ((VDI_DS)hzk_base.VDI_Items.GetByIndex(vdi_index)).filename;
					DS_Main.SA010Row rowView = (DS_Main.SA010Row)((VDI_DS)hzk_base.VDI_Items.GetByIndex(vdi_index)).rv010.Row;
					if (MessageBox.Show(string.Format(Localization.Main_DelVDIDS1, rowView.Herstellername, rowView.Revisionsdatum),
						Localization.Main_DelVDIDS2,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
						break;

					if (File.Exists(filename))
						File.Delete(filename);
					else
					{
						MessageBox.Show(string.Format(Localization.Main_DatafileNotFound, filename), Localization.Main_Error, MessageBoxButtons.OK);
					}
					// After the delete, the list and the tree are rebuilt and the views updated
					// for whatever node is now active.
					hzk_base.Init();
					FillTree();
					// The handler reads only uTree.ActiveNode, so null event args are acceptable
					// here.
					uTree_AfterSelect(this, null);
					break;

				case "mnuOptions":
					FormOptions options = new FormOptions();
					if (options.ShowDialog() == DialogResult.OK)
					{
						// A new Hzk_Base is created because the options may have changed the data
						// folder; unlike the import case, the result of the folder confirmation is
						// not checked.
						hzk_base = new Hzk_Base();
						hzk_base.Init();
						if (!Directory.Exists(hzk_base.HzkPath))
						{
							string newMsg;
							hzk_base.ConfirmForGeneratingHzkPath(out newMsg);
							if (!string.IsNullOrEmpty(newMsg))
								NewMessage(newMsg);
						}
						FillTree();
					}
					break;

				// Setting the "Blatt6_Node" Tag to false marks the list as not yet loaded for
				// uTree_BeforeExpand, then the list is reread at once.
				case "mnuRefresh":
					((UltraTreeNode)uTree.Nodes["Stamm_Node"].Nodes["Blatt6_Node"]).Tag = false;
					hzk_base.Init();
					FillTree();
					break;

				case "ETU_RUN":
					ETURun();
					break;

				case "Hilfe":
                    // The help file is looked up next to the executable.
                    string directory_path = Path.GetDirectoryName(Application.ExecutablePath);
                    Help.ShowHelp(this, directory_path + "\\VDIManager.chm");
					break;

				case "Info":
					AboutBox dlg_about = new AboutBox();
					dlg_about.ShowDialog();
					break;
			}
		}

		private void SelectFirstNode()
		{
			CancelableNodeEventArgs e = new CancelableNodeEventArgs(uTree.Nodes[0].Nodes[1]);
			uTree_BeforeExpand(this, e);
			e = new CancelableNodeEventArgs(uTree.Nodes[0].Nodes[1].Nodes[0]);
			uTree_BeforeExpand(this, e);
			uTree.ExpandAll();
			uTree.Focus();
			uTree.ActiveNode = uTree.Nodes[0].Nodes[1].Nodes[0].Nodes[0].Nodes[0].Nodes[0];
			uTree.Nodes[0].Nodes[1].Nodes[0].Nodes[0].Nodes[0].Nodes[0].Selected = true;
			uTree.Refresh();
		}

		/// <summary>
		/// Shows the manufacturer article numbers for the current technical-data selection, joined
		/// with ";"; a data set must have been chosen through the tree first.
		/// </summary>
		private void ETURun()
		{
			if (techdataview.VDI_Ds == null)
			{
				MessageBox.Show("Bitte zuerst einen Heizkörpertypen auswählen.", "Fehler");
				return;
			}

			string[] artnrs = techdataview.VDI_Ds.GetArtikelNummern(techdataview.GetTGA(), NumberKind.Manufacturer);
			MessageBox.Show(string.Format("Artikelnummer = {0}", string.Join(";", artnrs)), "Artikelnummer");
		}

		/// <summary>
		/// Runs on every idle pass rather than on each change, so the button states never lag
		/// behind the selection or the worker.
		/// </summary>
		private void Application_Idle(Object sender, EventArgs e)
		{
			ToolsCollection tools = ultraToolbarsManager.Tools;

			bool flag = false;
			if (uTree.ActiveNode != null)
				flag = GetSAFromNodeKey(uTree.ActiveNode.Key) == "SA010";
			// Delete is enabled only for a manufacturer node, matching the check in the
			// mnuDeleteVDI case.
			tools["mnuDeleteVDI"].SharedProps.Enabled =flag;
			// Import and options stay disabled while a worker runs, since both replace objects the
			// worker uses.
			tools["mnuImportVDI"].SharedProps.Enabled = !worker.IsBusy;
			tools["mnuOptions"].SharedProps.Enabled = !worker.IsBusy;
		}

		/// <summary>
		/// Works out the chosen node's ancestors by its kind, picks which view to show, and passes
		/// the matching rows to the technical-data view.
		/// </summary>
		private void uTree_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			UltraTreeNode node_sel = uTree.ActiveNode;
			if (node_sel == null)
				return;

			UltraTreeNode node_hst = null, node_sa100 = null, node_sa110 = null, node_sa700 = null;
			DS_Main.SA010Row sa010 = null;
			DS_Main.SA100Row sa100 = null;
			DS_Main.SA110Row sa110 = null;
			DS_Main.SA700Row sa700 = null;

			int artIndex = -1;

			// The kind comes from the key, and each deeper level walks up through Parent; this
			// relies on the fixed nesting SA010 > SA100 > SA110 > SA700 built by Init_Hzk_SA010.
			switch (GetSAFromNodeKey(node_sel.Key))
			{
				case "SA010":
					node_sa110 = null;
					node_sa100 = null;
					node_hst = node_sel;
					artIndex = (int)ArtikelIndex.ArticleRelated;
					break;

				case "SA100":
					node_sa110 = null;
					node_sa100 = node_sel;
					node_hst = node_sa100.Parent;
					artIndex = (int)ArtikelIndex.ArticleRelated;
					break;

				case "SA110":
					node_sa110 = node_sel;
					node_sa100 = node_sa110.Parent;
					node_hst = node_sa100.Parent;
					artIndex = (int)ArtikelIndex.ArticleRelated;
					break;

				// Only an SA700 node sets node_sa700, and only it uses ArtikelIndex.Default; the
				// other kinds use ArticleRelated.
				case "SA700":
					node_sa700 = node_sel;
					node_sa110 = node_sa700.Parent;
					node_sa100 = node_sa110.Parent;
					node_hst = node_sa100.Parent;
					artIndex = (int)ArtikelIndex.Default;
					break;

				default:
					break;
			}

			bool show_productview = false;
			// Fixed nodes such as the root leave artIndex at -1, which hides both views and ends
			// the method.
			bool show_techdataview = (artIndex == (int)ArtikelIndex.Default || artIndex == (int)ArtikelIndex.ArticleRelated);

			productview.Visible = show_productview;
			techdataview.Visible = show_techdataview;

			if (!(show_productview || show_techdataview))
				return;

			// An index past the end of VDI_Items leaves vdi_ds null, and the view then receives no
			// data set.
			int vdi_index = GetNodeHstID(node_hst);
			VDI_DS vdi_ds = null;
			if (vdi_index < hzk_base.VDI_Items.Count)
				vdi_ds = (VDI_DS)hzk_base.VDI_Items.GetByIndex(vdi_index);
			techdataview.VDI_Ds = vdi_ds;
			// Actualize takes -1 for each level below the deepest one chosen; for an SA010 node it
			// is not called at all, so only VDI_Ds changes.
			if (node_sa100 != null)
			{
				sa100 = (DS_Main.SA100Row)vdi_ds.GetDA100ByInd(GetNodeID(node_sa100)).Row;
				if (node_sa110 != null)
				{
					DataRowView rv = vdi_ds.GetDA110ByInd(GetNodeID(node_sa100), GetNodeID(node_sa110));
					sa110 = (DS_Main.SA110Row)(rv).Row;
					if (node_sa700 != null)
					{
						sa700 = (DS_Main.SA700Row)vdi_ds.GetDA700ByInd(rv, GetNodeID(node_sa700)).Row;
						if (vdi_ds != null)
							sa010 = (DS_Main.SA010Row)vdi_ds.rv010.Row;
						techdataview.Actualize(sa100.Index_, sa110.Index_, sa700.Ind);
					}
					else
					{
						techdataview.Actualize(sa100.Index_, sa110.Index_, -1);
					}
				}
				else
				{
					techdataview.Actualize(sa100.Index_, -1, -1);
				}
			}
			if (show_productview)
			{
				if (vdi_ds != null)
					sa010 = (DS_Main.SA010Row)vdi_ds.rv010.Row;
				productview.Actualize(sa010, sa100, sa110);
			}

		}

		/// <summary>
		/// Appends a line to the message log and gives the log focus.
		/// </summary>
		public void NewMessage(string Msg)
		{
			rtbMessage.AppendText(Msg + "\r\n");
			rtbMessage.Select();
		}

		/// <summary>
		/// Returns the first key segment as an int, the VDI_Items position; it throws for keys
		/// without a numeric first part.
		/// </summary>
		private int GetNodeHstID(UltraTreeNode node)
		{
			return int.Parse(node.Key.Split(".".ToCharArray())[0]);
		}

		/// <summary>
		/// Returns the third key segment, the row Ind; it throws for keys with fewer than three
		/// segments.
		/// </summary>
		private int GetNodeID(UltraTreeNode node)
		{
			return int.Parse(node.Key.Split(".".ToCharArray())[2]);
		}

		/// <summary>
		/// Loads one data set completely and builds its product nodes under node_sa010, three
		/// levels deep, each level's rows sorted by Sort and then name or type.
		/// </summary>
		private void Init_Hzk_SA010(int vdi_index, UltraTreeNode node_sa010)
		{
			VDI_DS vdi_ds = (VDI_DS)hzk_base.VDI_Items.GetByIndex(vdi_index);

			// The progress panel is shared with the import worker, so it is taken over only while
			// no import runs.
			if (!worker.IsBusy)
			{
				ultraStatusBar.Panels["Status"].Text = Localization.Main_LoadDatabase;
				ultraStatusBar.Panels["Progress"].Visible = true;
				ultraStatusBar.Panels["Progress"].ProgressBarInfo.Value = 0;
				ultraStatusBar.Refresh();
			}
			try
			{
				vdi_ds.LoadComplete(ultraStatusBar, false);
				// Every SA010 row of the loaded data set is walked, and all matching SA100 rows
				// are hung under the one node passed in.
				for (int i = 0; i < vdi_ds.Db.dS_Main.SA010.Count; i++)
				{
					DS_Main.SA010Row rowSA010 = (DS_Main.SA010Row)((DataTable)vdi_ds.Db.dS_Main.SA010).Rows[i];
					// The filter strings insert the parent Ind, for example "Ind010 = 3" picks the
					// SA100 rows of SA010 row 3.
					foreach (DataRow rowView in ((DataTable)vdi_ds.Db.dS_Main.SA100).Select(string.Format("Ind010 = {0}", rowSA010.Ind), "Sort, Produktbezeichnung"))
					{
						DS_Main.SA100Row rowSA100 = (DS_Main.SA100Row)rowView;
						UltraTreeNode node_sa100 = node_sa010.Nodes.Add(rowSA100.Produktbezeichnung);
						node_sa100.Override.NodeAppearance = uTree.Appearances["Hzk100_Node"];
						// Child keys reuse vdi_index as their first segment, so any node can find
						// its data set without walking up the tree.
						node_sa100.Key = string.Format("{0}.SA100.{1}", vdi_index, rowSA100.Ind);
						foreach (DataRow rowView1 in ((DataTable)vdi_ds.Db.dS_Main.SA110).Select(string.Format("Ind100 = {0}", rowSA100.Ind), "Sort, Produktbezeichnung"))
						{
							DS_Main.SA110Row rowSA110 = (DS_Main.SA110Row)rowView1;
							UltraTreeNode node_sa110 = node_sa100.Nodes.Add(rowSA110.Produktbezeichnung);
							node_sa110.Override.NodeAppearance = uTree.Appearances["Hzk110_Node"];
							node_sa110.Key = string.Format("{0}.SA110.{1}", vdi_index, rowSA110.Ind);
							foreach (DataRow rowView2 in ((DataTable)vdi_ds.Db.dS_Main.SA700).Select(string.Format("Ind110 = {0}", rowSA110.Ind), "Sort, Typ"))
							{
								DS_Main.SA700Row rowSA700 = (DS_Main.SA700Row)rowView2;
								UltraTreeNode node_sa700 = node_sa110.Nodes.Add(rowSA700.Typ);
								node_sa700.Key = string.Format("{0}.SA700.{1}", vdi_index, rowSA700.Ind);
							}
						}
					}
				}
			}
			finally
			{
				if (!worker.IsBusy)
				{
					ultraStatusBar.Panels["Status"].Text = Localization.Main_Ready;
					ultraStatusBar.Panels["Progress"].Visible = false;
				}
			}
		}

		/// <summary>
		/// Fills tree levels lazily; Tag on "Blatt6_Node" records whether FillTree has run, and
		/// each VDI_DS's Loaded flag records whether its products are present.
		/// </summary>
		private void uTree_BeforeExpand(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e)
		{
			if (e.TreeNode.Key == "Blatt6_Node")
			{
				if (e.TreeNode.Tag == null || (bool)e.TreeNode.Tag == false)
				{
					FillTree();
					e.TreeNode.Tag = true;
				}
			}

			// A data set is loaded only the first time its manufacturer node is expanded.
			if (GetSAFromNodeKey(e.TreeNode.Key) == "SA010")
			{
				int vdi_index = GetNodeHstID(e.TreeNode);
				if (!((VDI_DS)hzk_base.VDI_Items.GetByIndex(vdi_index)).Loaded)
				{
					Init_Hzk_SA010(vdi_index, e.TreeNode);
				}
			}
		}

		/// <summary>
		/// Runs after FormClosing has stored the window layout, so the save includes it.
		/// </summary>
		private void FormMain_FormClosed(Object sender, FormClosedEventArgs e)
		{
			VDIConfig.GetInstance().Save();
		}

		private void FormMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Closing during an import is refused, because the worker and the completion handler
			// still use form controls and the target file.
			if (worker.IsBusy)
			{
				MessageBox.Show(
					Localization.Main_CloseNotPossible,
					Localization.Main_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				e.Cancel = true;
				return;
			}

			VDIConfig cfg = VDIConfig.GetInstance();
			cfg.MainWndStatus.Bounds = Bounds;
			cfg.MainWndStatus.WndState = WindowState;
			cfg.MainWndStatus.TreeWidth = uTree.Width;
			cfg.MainWndStatus.MsgHeight = rtbMessage.Height;
		}

		/// <summary>
		/// Restores the layout stored by FormMain_FormClosing; empty bounds or zero sizes mean
		/// nothing was stored yet.
		/// </summary>
		private void FormMain_Shown(Object sender, EventArgs e)
		{
			VDIConfig cfg = VDIConfig.GetInstance();
			if (!cfg.MainWndStatus.Bounds.IsEmpty)
			{
				Bounds = cfg.MainWndStatus.Bounds;
				// A window closed while minimised reopens maximised instead.
				if (cfg.MainWndStatus.WndState != FormWindowState.Minimized)
					WindowState = cfg.MainWndStatus.WndState;
				else
					WindowState = FormWindowState.Maximized;
			}
			if (cfg.MainWndStatus.TreeWidth != 0)
			{
				uTree.Width = cfg.MainWndStatus.TreeWidth;
			}
			if (cfg.MainWndStatus.MsgHeight != 0)
			{
				rtbMessage.Height = cfg.MainWndStatus.MsgHeight;
			}
		}

		/// <summary>
		/// Shows a tooltip with type, height, length range and depth when the pointer enters the
		/// text of a type node; on other elements the tooltip is hidden.
		/// </summary>
		private void uTree_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
		{
			if (e.Element is NodeTextUIElement)
			{
				Point p = new Point(e.Element.Rect.X, e.Element.Rect.Y);
				UltraTreeNode node_sel = uTree.GetNodeFromPoint(p);
				// Level 5 is the SA700 type level: root 0, "Blatt6_Node" 1, manufacturer 2, SA100
				// 3, SA110 4.
				if (node_sel != null && node_sel.Level == 5)
				{
                    DS_Main.SA700Row sa700 = null;
					UltraTreeNode node_sa110 = node_sel.Parent;
					UltraTreeNode node_sa100 = node_sa110.Parent;
					UltraTreeNode node_hst = node_sa100.Parent;
					int vdi_index = GetNodeHstID(node_hst);
					VDI_DS vdi_ds = null;
					if (vdi_index < hzk_base.VDI_Items.Count)
						vdi_ds = (VDI_DS)hzk_base.VDI_Items.GetByIndex(vdi_index);
					if (node_sa100 != null)
					{
						DS_Main.SA100Row sa100 = (DS_Main.SA100Row)vdi_ds.GetDA100ByInd(GetNodeID(node_sa100)).Row;
						if (node_sa110 != null)
						{
							DataRowView rv = vdi_ds.GetDA110ByInd(GetNodeID(node_sa100), GetNodeID(node_sa110));
							DS_Main.SA110Row sa110 = (DS_Main.SA110Row)(rv).Row;
							if (node_sel != null)
							{
								sa700 = (DS_Main.SA700Row)vdi_ds.GetDA700ByInd(rv, GetNodeID(node_sel)).Row;
							}
						}
					}
					((DataTable)vdi_ds.Db.dS_Main.Abfrage_TD_01).DefaultView.RowFilter = string.Format("SA700.Ind = {0:d} AND Bauhöhe = {1:f0} AND Bautiefe = {2:f0}", sa700.Ind, sa700.Bauhöhe, sa700.Bautiefe);
					// The filter selects the rows of this type with its height and depth; their
					// count decides which length text the tooltip shows.
					string message = "";
					string s1 = Localization.Main_Type;
					string s2 = Localization.Main_Bauhöhe;
					string s3 = Localization.Main_NoBLsFound;
					string s4 = Localization.Main_Baulänge;
					string s5 = Localization.Main_Baulängen;
					string s6 = Localization.Main_Bautiefe;
					// Every label except the "none found" text is padded to the longest label plus
					// one; if the longest has 9 characters, all become 10 wide.
					int maxLength = Math.Max(s1.Length, Math.Max(s2.Length, Math.Max(s4.Length, Math.Max(s5.Length, s6.Length)))) + 1;
					s1 = s1.PadRight(maxLength);
					s2 = s2.PadRight(maxLength);
					s4 = s4.PadRight(maxLength);
					s5 = s5.PadRight(maxLength);
					s6 = s6.PadRight(maxLength);
					// Zero rows show the "no lengths" text, one row shows its Gesamtbaulänge, and
					// more rows show a range.
					switch (((DataTable)vdi_ds.Db.dS_Main.Abfrage_TD_01).DefaultView.Count)
					{
						case 0:
							message = string.Format(s1 + "{0}\r\n" + s2 + "{1:f0}\r\n" + s3 + "\r\n" + s6 + "{3:f0}",
								sa700.Typ, sa700.Bauhöhe, 0.0, sa700.Bautiefe);
							break;
						case 1:
							DS_Main.Abfrage_TD_01Row row = (DS_Main.Abfrage_TD_01Row)((DataTable)vdi_ds.Db.dS_Main.Abfrage_TD_01).DefaultView[0].Row;
							message = string.Format(s1 + "{0}\r\n" + s2 + "{1:f0}\r\n" + s4 + "{2:f0}\r\n" + s6 + "{3:f0}",
								sa700.Typ, sa700.Bauhöhe, row.Gesamtbaulänge, sa700.Bautiefe);
							break;
						// The first and last rows of the filtered view give the range, for example
						// 400...3000.
						default:
							row = (DS_Main.Abfrage_TD_01Row)((DataTable)vdi_ds.Db.dS_Main.Abfrage_TD_01).DefaultView[0].Row;
							double minGBL = row.Gesamtbaulänge;
							row = (DS_Main.Abfrage_TD_01Row)((DataTable)vdi_ds.Db.dS_Main.Abfrage_TD_01).DefaultView[((DataTable)vdi_ds.Db.dS_Main.Abfrage_TD_01).DefaultView.Count - 1].Row;
							double maxGBL = row.Gesamtbaulänge;
							message = string.Format(s1 + "{0}\r\n" + s2 + "{1:f0}\r\n" + s5 + "{2:f0}...{4:f0}\r\n" + s6 + "{3:f0}",
								sa700.Typ, sa700.Bauhöhe, minGBL, sa700.Bautiefe, maxGBL);
							break;
					}
					// The tooltip is attached to the whole tree and shown at once, replacing the
					// text of the previous node.
					UltraToolTipInfo info = new UltraToolTipInfo(message, ToolTipImage.None, "", DefaultableBoolean.True);
					ultraToolTipManager.SetUltraToolTip(uTree, info);
					ultraToolTipManager.ShowToolTip(uTree);

				}
			}
			else
			{
				ultraToolTipManager.HideToolTip();
			}
		}
		/// <summary>
		/// Raised on the UI thread, so it may set the progress bar directly.
		/// </summary>
		private void worker_ProgressChanged(Object sender, ProgressChangedEventArgs e)
		{
			ultraStatusBar.Panels["Progress"].ProgressBarInfo.Value = e.ProgressPercentage;
		}
		/// <summary>
		/// Runs on a worker thread: it imports first and, only if that succeeds, updates the
		/// database; cancel reports a cancellation request back to e.Cancel.
		/// </summary>
		private void worker_DoWork(Object sender, DoWorkEventArgs e)
		{
			bool cancel = false;
			ImportResult result = vdi_Import.Import(worker, vdiconfig.Manufacturers, ref cancel);
			e.Cancel = cancel;
			if (result.Ok)
			{
				// Invoke is needed because status bar controls may be changed only on the UI
				// thread.
				Invoke(new ViewStatusbarTextDelegate(ViewStatusbarText), Localization.Main_ActualizeDatabase);
				vdi_Import.Update(worker, ref cancel);
				e.Cancel = cancel;
			}
			e.Result = result;
		}
		/// <summary>
		/// Runs on the UI thread after each file; it closes the import, reports the outcome,
		/// deletes the partial .mdb on cancel or failure, and moves on to the next file.
		/// </summary>
		private void worker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
		{
			vdi_Import.Close();
			ultraStatusBar.Panels[2].Visible = false;
			ultraStatusBar.Panels[1].Visible = false;
			// When the worker was cancelled or failed, reading e.Result throws, so the result is
			// only read in the last branch.
			if (e.Cancelled)
			{
				NewMessage(string.Format(Localization.Main_ImportCancelled, vdi_Import.Hersteller, vdi_Import.RevDate));
				if (File.Exists(vdi_Import.Filename_mdb))
					File.Delete(vdi_Import.Filename_mdb);
			}
			else if (e.Error != null)
			{
				NewMessage(string.Format(Localization.Main_VDIImportFailedMsg, vdi_Import.Hersteller, vdi_Import.RevDate));
				NewMessage(e.Error.Message);
				if (File.Exists(vdi_Import.Filename_mdb))
					File.Delete(vdi_Import.Filename_mdb);
			}
			else
			{
				// The import can finish without an exception and still report failure through
				// result.Ok.
				ImportResult result = e.Result as ImportResult;

				if (result.Ok)
				{
					NewMessage(string.Format(Localization.Main_VDIImportOkMsg, vdi_Import.Hersteller, vdi_Import.RevDate));
				}
				else
				{
					NewMessage(string.Format(Localization.Main_VDIImportFailedMsg, vdi_Import.Hersteller, vdi_Import.RevDate));
					NewMessage(result.Message);
					if (File.Exists(vdi_Import.Filename_mdb))
						File.Delete(vdi_Import.Filename_mdb);
				}
			}
			// The next file is started from here; the batch ends when ImportNextInFileList returns
			// false.
			importListIndex++;
			// The data list, the tree and the config are refreshed once per batch, not after each
			// file.
			if (!ImportNextInFileList())
			{
				Cursor.Current = Cursors.Default;
				ultraStatusBar.Panels[2].Visible = false;
				ultraStatusBar.Panels[0].Text = Localization.Main_Ready;
				hzk_base.Init();
				FillTree();
				vdiconfig.Save();
			}
		}
		/// <summary>
		/// Handles the Cancel button in status panel 2 while an import runs.
		/// </summary>
		private void ultraStatusBar_ButtonClick(Object sender, PanelEventArgs e)
		{
			worker.CancelAsync();
			// CancelAsync only sets a request flag; the button is disabled so the request is not
			// repeated, and the import stops only if the running work observes the request.
			ultraStatusBar.Panels[2].Enabled = false;
			ultraStatusBar.Panels[2].Text = Localization.Main_Cancelling;
		}
		/// <summary>
		/// Delegate type for Invoke calls from worker_DoWork to ViewStatusbarText.
		/// </summary>
		private delegate void ViewStatusbarTextDelegate(string s);

		private void ViewStatusbarText(string s)
		{
			ultraStatusBar.Panels[0].Text = s;
		}
	}
}
