// Stands in for the VectorDraw.Professional dialogs (VectorDraw.Professional.Dialogs) that vdFormsRes localises:
// plain WinForms dialogs holding the protected controls the derived forms set texts, layouts and tool tips on.
using System.Windows.Forms;

namespace VectorDraw.Professional.Dialogs
{
	/// <summary>Puts a dialog's own controls into a flowing panel so they show.</summary>
	internal static class DialogLayout
	{
		/// <summary>
		/// Controls that already have a parent are skipped, and so are tab pages. In
		/// frmGetHatchDialog this means tabPage1 and tabPage2, added to tabControl1 first, stay
		/// inside that tab control rather than being moved into the panel. The panel fills the form
		/// and scrolls when the controls overflow it. Called with no controls, as in
		/// frmPickColorDialog, it still adds an empty panel.
		/// </summary>
		internal static void Arrange(Form form, params Control[] controls)
		{
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
			foreach (Control c in controls)
				if (c.Parent == null && !(c is TabPage))
					panel.Controls.Add(c);
			form.Controls.Add(panel);
		}
	}

	public partial class EditAttribDialog : Form
	{
		protected Button bCancel = new Button();
		protected Button bOK = new Button();
		protected Button bReset = new Button();
		protected ToolTip formToolTip = new ToolTip();
		protected GroupBox groupBox1 = new GroupBox();
		protected Label label1 = new Label();
		protected Label lblBlockName = new Label();

		public EditAttribDialog()
		{
			DialogLayout.Arrange(this, bCancel, bOK, bReset, groupBox1, label1, lblBlockName);
		}
	}

	public partial class FrmImageDefs : Form
	{
		protected Button butEdit = new Button();
		protected Button buttonAttach = new Button();
		protected Button buttonBrowse = new Button();
		protected Button buttonCancel = new Button();
		protected Button buttonColor = new Button();
		protected Button buttonDetach = new Button();
		// The subclass gives it a tool tip only: its caption is the base dialog's (the name the code handles it by).
		protected Button buttonOK = new Button { Text = "buttonOK" };
		protected CheckBox checkBind = new CheckBox();
		protected ComboBox comboIterpolMd = new ComboBox();
		protected ToolTip formToolTip = new ToolTip();
		protected GroupBox groupBox1 = new GroupBox();
		protected Label label1 = new Label();
		protected Label label2 = new Label();
		protected Label label3 = new Label();
		protected Label lblCurrentPage = new Label();
		protected NumericUpDown numericUpDownActivePage = new NumericUpDown();
		protected Panel panelColor = new Panel();
		protected TextBox textBoxPath = new TextBox();

		public FrmImageDefs()
		{
			DialogLayout.Arrange(this, butEdit, buttonAttach, buttonBrowse, buttonCancel, buttonColor, buttonDetach, buttonOK, checkBind, comboIterpolMd, groupBox1, label1, label2, label3, lblCurrentPage, numericUpDownActivePage, panelColor, textBoxPath);
		}
	}

	public partial class GetHatchPatternsDialog : Form
	{
		protected Button Cancel = new Button();
		protected ToolTip formToolTip = new ToolTip();
		protected UserControl htchPttrns = new UserControl();
		protected Button Ok = new Button();

		public GetHatchPatternsDialog()
		{
			DialogLayout.Arrange(this, Cancel, htchPttrns, Ok);
		}
	}

	public partial class GetLineTypeDialog : Form
	{
		// The subclass gives these two tool tips only: their captions are the base dialog's (the names the code handles them by).
		protected Button bCancel = new Button { Text = "bCancel" };
		protected Button bOK = new Button { Text = "bOK" };
		protected ToolTip formToolTip = new ToolTip();
		protected UserControl lnTps = new UserControl();

		public GetLineTypeDialog()
		{
			DialogLayout.Arrange(this, bCancel, bOK, lnTps);
		}
	}

	public partial class GetLineWeightDialog : Form
	{
		protected Button bCancel = new Button();
		protected Button bOK = new Button();
		protected ToolTip formToolTip = new ToolTip();
		protected Label label1 = new Label();
		protected Label label2 = new Label();
		protected UserControl lnWght = new UserControl();
		protected ListView lvLineWeights = new ListView();

		public GetLineWeightDialog()
		{
			DialogLayout.Arrange(this, bCancel, bOK, label1, label2, lnWght, lvLineWeights);
		}
	}

	public partial class frmAddAttribute : Form
	{
		protected Button butCancel = new Button();
		protected Button butOk = new Button();
		protected Button butPick = new Button();
		protected CheckBox checkInv = new CheckBox();
		protected CheckBox checkLockedPosition = new CheckBox();
		protected ComboBox comboHor = new ComboBox();
		protected ComboBox comboStyle = new ComboBox();
		protected ComboBox comboVer = new ComboBox();
		protected ToolTip formToolTip = new ToolTip();
		protected GroupBox groupBox1 = new GroupBox();
		protected GroupBox groupBox2 = new GroupBox();
		protected Label label1 = new Label();
		protected Label label10 = new Label();
		protected Label label11 = new Label();
		protected Label label2 = new Label();
		protected Label label3 = new Label();
		protected Label label4 = new Label();
		protected Label label5 = new Label();
		protected Label label6 = new Label();
		protected Label label7 = new Label();
		protected Label label8 = new Label();
		protected Label label9 = new Label();
		protected TextBox textHeight = new TextBox();
		protected TextBox textRotation = new TextBox();
		protected TextBox textTag = new TextBox();
		protected TextBox textValue = new TextBox();
		protected TextBox textX = new TextBox();
		protected TextBox textY = new TextBox();
		protected TextBox textZ = new TextBox();

		public frmAddAttribute()
		{
			DialogLayout.Arrange(this, butCancel, butOk, butPick, checkInv, checkLockedPosition, comboHor, comboStyle, comboVer, groupBox1, groupBox2, label1, label10, label11, label2, label3, label4, label5, label6, label7, label8, label9, textHeight, textRotation, textTag, textValue, textX, textY, textZ);
		}
	}

	public partial class frmDimStyle : Form
	{
		protected Button buttonCancel = new Button();
		protected Button buttonDelete = new Button();
		protected Button buttonNew = new Button();
		protected Button buttonOK = new Button();
		protected Button buttonRename = new Button();
		protected ComboBox comboStyles = new ComboBox();
		protected ToolTip formToolTip = new ToolTip();
		protected ImageList imageList1 = new ImageList();
		protected Label label1 = new Label();
		protected Label label2 = new Label();
		protected PictureBox picturePreview = new PictureBox();
		protected PropertyGrid propertyStyle = new PropertyGrid();
		protected SplitContainer splitContainer1 = new SplitContainer();

		public frmDimStyle()
		{
			DialogLayout.Arrange(this, buttonCancel, buttonDelete, buttonNew, buttonOK, buttonRename, comboStyles, label1, label2, picturePreview, propertyStyle, splitContainer1);
		}
	}

	public partial class frmEditPointsDialog : Form
	{
		protected Button btnCancelAll = new Button();
		protected Button butBulgeView = new Button();
		protected Button butCancel = new Button();
		protected Button ButLeft = new Button();
		protected Button butRemoveVertex = new Button();
		protected Button butReset = new Button();
		protected Button ButRight = new Button();
		protected Button buttonAddVertex = new Button();
		protected Button buttonTable = new Button();
		protected Button butY = new Button();
		protected Panel DataGridPanel = new Panel();
		protected ToolTip formToolTip = new ToolTip();
		protected Label labBulge = new Label();
		protected Label label1 = new Label();
		protected Label label2 = new Label();
		protected Label label3 = new Label();
		protected Label label4 = new Label();
		protected Label label5 = new Label();
		protected Label labEndWidth = new Label();
		protected Label labStartWidth = new Label();
		protected Panel textBoxPanel = new Panel();
		protected TextBox textbulge = new TextBox();
		protected TextBox textEndWidth = new TextBox();
		protected TextBox textNumPoints = new TextBox();
		protected TextBox textStartWidth = new TextBox();
		protected TextBox textX = new TextBox();
		protected TextBox textY = new TextBox();
		protected TextBox textZ = new TextBox();

		public frmEditPointsDialog()
		{
			DialogLayout.Arrange(this, btnCancelAll, butBulgeView, butCancel, ButLeft, butRemoveVertex, butReset, ButRight, buttonAddVertex, buttonTable, butY, DataGridPanel, labBulge, label1, label2, label3, label4, label5, labEndWidth, labStartWidth, textBoxPanel, textbulge, textEndWidth, textNumPoints, textStartWidth, textX, textY, textZ);
		}
	}

	public partial class frmEditXproperty : Form
	{
		protected Button butCancel = new Button();
		protected Button butOk = new Button();
		protected ComboBox comboBox1 = new ComboBox();
		protected ToolTip formToolTip = new ToolTip();
		protected GroupBox groupBox1 = new GroupBox();
		protected Label label1 = new Label();
		protected Label label2 = new Label();
		protected Label labX = new Label();
		protected Label labY = new Label();
		protected Label labZ = new Label();
		protected TextBox textName = new TextBox();
		protected TextBox textstrValue = new TextBox();
		protected TextBox textX = new TextBox();
		protected TextBox textY = new TextBox();
		protected TextBox textZ = new TextBox();

		public frmEditXproperty()
		{
			DialogLayout.Arrange(this, butCancel, butOk, comboBox1, groupBox1, label1, label2, labX, labY, labZ, textName, textstrValue, textX, textY, textZ);
		}
	}

	public partial class frmGetHatchDialog : Form
	{
		protected Button butpatterns = new Button();
		protected Button butPreview = new Button();
		protected Button butSelectEntities = new Button();
		protected Button butSelectPoint = new Button();
		protected Button Cancel = new Button();
		protected ComboBox combBlock = new ComboBox();
		protected ComboBox combGradientAngle = new ComboBox();
		protected ComboBox combGradientInverted = new ComboBox();
		protected ComboBox combGradientType = new ComboBox();
		protected ComboBox combHatchStyle = new ComboBox();
		protected ComboBox combImage = new ComboBox();
		protected ComboBox combpatterns = new ComboBox();
		protected ToolTip formToolTip = new ToolTip();
		protected GroupBox groupBox1 = new GroupBox();
		protected GroupBox groupBox2 = new GroupBox();
		protected GroupBox groupBox3 = new GroupBox();
		protected GroupBox groupColors = new GroupBox();
		protected GroupBox grouphatchblock = new GroupBox();
		protected GroupBox grouphatchpattern = new GroupBox();
		protected GroupBox groupImage = new GroupBox();
		protected GroupBox groupprops = new GroupBox();
		protected GroupBox groupselectentities = new GroupBox();
		protected PictureBox imgBKcolor = new PictureBox();
		protected PictureBox imgblock = new PictureBox();
		protected PictureBox imgcolor = new PictureBox();
		protected PictureBox imgHatchImage = new PictureBox();
		protected Label labangle = new Label();
		protected Label labBKColor = new Label();
		protected Label label1 = new Label();
		protected Label label2 = new Label();
		protected Label label3 = new Label();
		protected Label label4 = new Label();
		protected Label labfillcolor = new Label();
		protected Label labfirstcolor = new Label();
		protected Label labscale = new Label();
		protected Label labSelectedcurves = new Label();
		protected Label labselectedentities = new Label();
		protected Label labStyle = new Label();
		protected Label labtransparency = new Label();
		protected Button OK = new Button();
		protected PictureBox pictureBox1 = new PictureBox();
		protected PictureBox pictureBox2 = new PictureBox();
		protected PictureBox pictureFirstColor = new PictureBox();
		protected PictureBox pictureSecondColor = new PictureBox();
		protected TabControl tabControl1 = new TabControl();
		protected TabPage tabPage1 = new TabPage();
		protected TabPage tabPage2 = new TabPage();
		protected TextBox textAngle = new TextBox();
		protected TextBox textScale = new TextBox();
		protected TextBox textTrasparency = new TextBox();

		public frmGetHatchDialog()
		{
			tabControl1.TabPages.AddRange(new TabPage[] { tabPage1, tabPage2 });
			DialogLayout.Arrange(this, butpatterns, butPreview, butSelectEntities, butSelectPoint, Cancel, combBlock, combGradientAngle, combGradientInverted, combGradientType, combHatchStyle, combImage, combpatterns, groupBox1, groupBox2, groupBox3, groupColors, grouphatchblock, grouphatchpattern, groupImage, groupprops, groupselectentities, imgBKcolor, imgblock, imgcolor, imgHatchImage, labangle, labBKColor, label1, label2, label3, label4, labfillcolor, labfirstcolor, labscale, labSelectedcurves, labselectedentities, labStyle, labtransparency, OK, pictureBox1, pictureBox2, pictureFirstColor, pictureSecondColor, tabControl1, tabPage1, tabPage2, textAngle, textScale, textTrasparency);
		}
	}

	public partial class frmGroups : Form
	{
		protected Button butAdd = new Button();
		protected Button butClose = new Button();
		protected Button butCreate = new Button();
		protected Button butDelete = new Button();
		protected Button butEdit = new Button();
		protected CheckBox checkSelectable = new CheckBox();
		protected ToolTip formToolTip = new ToolTip();
		protected GroupBox groupCreate = new GroupBox();
		protected CheckBox IgnoreCheck = new CheckBox();
		protected Label labDescription = new Label();
		protected Label labName = new Label();
		protected ListBox listGroups = new ListBox();
		protected TextBox textDescription = new TextBox();
		protected TextBox textName = new TextBox();

		public frmGroups()
		{
			DialogLayout.Arrange(this, butAdd, butClose, butCreate, butDelete, butEdit, checkSelectable, groupCreate, IgnoreCheck, labDescription, labName, listGroups, textDescription, textName);
		}
	}

	public partial class frmPickColorDialog : Form
	{

		public frmPickColorDialog()
		{
			DialogLayout.Arrange(this);
		}
	}

	public partial class frmPointStyleDialog : Form
	{
		protected RadioButton absolute = new RadioButton();
		protected Button Cancel = new Button();
		protected CheckBox checkBox1 = new CheckBox();
		protected CheckBox checkBox2 = new CheckBox();
		protected ToolTip formToolTip = new ToolTip();
		protected GroupBox groupBox1 = new GroupBox();
		protected Label label1 = new Label();
		protected Label label2 = new Label();
		protected Button Ok = new Button();
		protected Panel panel1 = new Panel();
		protected PictureBox pictureBox1 = new PictureBox();
		protected RadioButton radioButton1 = new RadioButton();
		protected RadioButton radioButton2 = new RadioButton();
		protected RadioButton radioButton3 = new RadioButton();
		protected RadioButton radioButton4 = new RadioButton();
		protected RadioButton radioButton5 = new RadioButton();
		protected RadioButton relative = new RadioButton();
		protected TextBox textBox1 = new TextBox();

		public frmPointStyleDialog()
		{
			DialogLayout.Arrange(this, absolute, Cancel, checkBox1, checkBox2, groupBox1, label1, label2, Ok, panel1, pictureBox1, radioButton1, radioButton2, radioButton3, radioButton4, radioButton5, relative, textBox1);
		}
	}

	public partial class frmPrintManager : Form
	{
		protected Button butExit = new Button();
		protected Button butPen = new Button();
		protected Button butPick = new Button();
		protected Button butPrint = new Button();
		protected Button butSelPrinter = new Button();
		protected Button button1 = new Button();
		protected Button butUpdate = new Button();
		protected Button butUpsideDown = new Button();
		protected CheckBox checkAsBitmap = new CheckBox();
		protected CheckBox checkBnW = new CheckBox();
		protected CheckBox checkCustom = new CheckBox();
		protected CheckBox checkFit = new CheckBox();
		protected CheckBox checkGrayScale = new CheckBox();
		protected CheckBox checkSaveToFile = new CheckBox();
		protected CheckBox chkIgnoreGradientBG = new CheckBox();
		protected ComboBox comboPapers = new ComboBox();
		protected ComboBox comboSaveToFile = new ComboBox();
		protected ToolTip formToolTip = new ToolTip();
		protected GroupBox groupBox1 = new GroupBox();
		protected GroupBox groupBox2 = new GroupBox();
		protected GroupBox groupBox3 = new GroupBox();
		protected GroupBox groupBox4 = new GroupBox();
		protected GroupBox groupBox5 = new GroupBox();
		protected GroupBox groupBox6 = new GroupBox();
		protected GroupBox groupPrintArea = new GroupBox();
		protected GroupBox groupScale = new GroupBox();
		protected Label label1 = new Label();
		protected Label label2 = new Label();
		protected Label label3 = new Label();
		protected Label label4 = new Label();
		protected Label label5 = new Label();
		protected Label label6 = new Label();
		protected Label label7 = new Label();
		protected Label labelCopies = new Label();
		protected Label labelPapers = new Label();
		protected Label labelPaperW = new Label();
		protected Label labScale = new Label();
		protected PictureBox picPreview = new PictureBox();
		protected RadioButton radioExtends = new RadioButton();
		protected RadioButton radioinches = new RadioButton();
		protected RadioButton radioLand = new RadioButton();
		protected RadioButton radiomm = new RadioButton();
		protected RadioButton radioPortrait = new RadioButton();
		protected RadioButton radioPreview = new RadioButton();
		protected RadioButton radioPreview1 = new RadioButton();
		protected RadioButton radioWindow = new RadioButton();
		protected TextBox textBoxPaperH = new TextBox();
		protected NumericUpDown textCopies = new NumericUpDown();
		protected TextBox textDunits = new TextBox();
		protected TextBox textMarBottom = new TextBox();
		protected TextBox textMarLeft = new TextBox();
		protected TextBox textMarRight = new TextBox();
		protected TextBox textMarTop = new TextBox();
		protected TextBox textPaperW = new TextBox();
		protected TextBox textPunits = new TextBox();

		public frmPrintManager()
		{
			DialogLayout.Arrange(this, butExit, butPen, butPick, butPrint, butSelPrinter, button1, butUpdate, butUpsideDown, checkAsBitmap, checkBnW, checkCustom, checkFit, checkGrayScale, checkSaveToFile, chkIgnoreGradientBG, comboPapers, comboSaveToFile, groupBox1, groupBox2, groupBox3, groupBox4, groupBox5, groupBox6, groupPrintArea, groupScale, label1, label2, label3, label4, label5, label6, label7, labelCopies, labelPapers, labelPaperW, labScale, picPreview, radioExtends, radioinches, radioLand, radiomm, radioPortrait, radioPreview, radioPreview1, radioWindow, textBoxPaperH, textCopies, textDunits, textMarBottom, textMarLeft, textMarRight, textMarTop, textPaperW, textPunits);
		}
	}

	public partial class frmSearchText : Form
	{
		protected Button btnALLobjects = new Button();
		protected Button btnDefault = new Button();
		protected Button btnDone = new Button();
		protected Button btnNoObjects = new Button();
		protected Button btnOpAll = new Button();
		protected Button btnOpClear = new Button();
		protected Button btnOpDefault = new Button();
		protected Button btnReplace = new Button();
		protected Button btnReplaceAll = new Button();
		protected Button btnSearch = new Button();
		protected Button btnSelect = new Button();
		protected CheckBox chkIgnoreCase = new CheckBox();
		protected CheckBox chkIgnoreFrozen = new CheckBox();
		protected CheckBox chkInserts = new CheckBox();
		protected CheckBox chkInsideXRefs = new CheckBox();
		protected CheckBox chkLabels = new CheckBox();
		protected CheckBox chkTooltips = new CheckBox();
		protected CheckBox chkURLs = new CheckBox();
		protected CheckBox chkvdAttribs = new CheckBox();
		protected CheckBox chkvdDims = new CheckBox();
		protected CheckBox chkvdMtexts = new CheckBox();
		protected CheckBox chkvdTexts = new CheckBox();
		protected CheckBox chkWholeText = new CheckBox();
		protected ComboBox cmbSearchIn = new ComboBox();
		protected ToolTip formToolTip = new ToolTip();
		protected GroupBox groupRslts = new GroupBox();
		protected GroupBox grpObjectsProps = new GroupBox();
		protected GroupBox grpOptions = new GroupBox();
		protected Label lblFindString = new Label();
		protected Label lblFindWhere = new Label();
		protected Label lblReplace = new Label();
		protected Label lblSelectedCount = new Label();
		protected Label lblSelectedObjects = new Label();
		protected ListBox lstResults = new ListBox();
		protected TextBox txtReplace = new TextBox();
		protected TextBox txtSearch = new TextBox();

		public frmSearchText()
		{
			DialogLayout.Arrange(this, btnALLobjects, btnDefault, btnDone, btnNoObjects, btnOpAll, btnOpClear, btnOpDefault, btnReplace, btnReplaceAll, btnSearch, btnSelect, chkIgnoreCase, chkIgnoreFrozen, chkInserts, chkInsideXRefs, chkLabels, chkTooltips, chkURLs, chkvdAttribs, chkvdDims, chkvdMtexts, chkvdTexts, chkWholeText, cmbSearchIn, groupRslts, grpObjectsProps, grpOptions, lblFindString, lblFindWhere, lblReplace, lblSelectedCount, lblSelectedObjects, lstResults, txtReplace, txtSearch);
		}
	}

	public partial class frmShowXProperties : Form
	{
		protected Button butAdd = new Button();
		protected Button butCancel = new Button();
		protected Button butEdit = new Button();
		protected Button butOK = new Button();
		protected Button butRemove = new Button();
		protected ToolTip formToolTip = new ToolTip();
		protected ListBox listXprops = new ListBox();

		public frmShowXProperties()
		{
			DialogLayout.Arrange(this, butAdd, butCancel, butEdit, butOK, butRemove, listXprops);
		}
	}

	public partial class frmStringArrayEditor : Form
	{
		protected Button butAdd = new Button();
		protected Button butCancel = new Button();
		protected Button butOk = new Button();
		protected Button butRemove = new Button();
		protected ComboBox comboLayers = new ComboBox();
		protected ToolTip formToolTip = new ToolTip();
		protected ListBox listBox1 = new ListBox();

		public frmStringArrayEditor()
		{
			DialogLayout.Arrange(this, butAdd, butCancel, butOk, butRemove, comboLayers, listBox1);
		}
	}

	public partial class frmTextStyle : Form
	{
		protected Button buttonCancel = new Button();
		protected Button buttonDelete = new Button();
		protected Button buttonMore = new Button();
		protected Button buttonNew = new Button();
		protected Button buttonOK = new Button();
		protected Button buttonPreview = new Button();
		protected Button buttonRename = new Button();
		protected CheckBox checkBold = new CheckBox();
		protected CheckBox checkItalic = new CheckBox();
		protected CheckBox checkOverLine = new CheckBox();
		protected CheckBox checkSHX = new CheckBox();
		protected CheckBox checkStrikeOut = new CheckBox();
		protected CheckBox checkUnderline = new CheckBox();
		protected ComboBox comboBF = new ComboBox();
		protected ComboBox comboStyles = new ComboBox();
		protected ComboBox comboTTF = new ComboBox();
		protected ToolTip formToolTip = new ToolTip();
		protected GroupBox groupBox1 = new GroupBox();
		protected GroupBox groupBox2 = new GroupBox();
		protected GroupBox groupBox3 = new GroupBox();
		protected GroupBox groupBox4 = new GroupBox();
		protected ImageList imageList1 = new ImageList();
		protected Label label1 = new Label();
		protected Label label2 = new Label();
		protected PictureBox picturePreview = new PictureBox();
		protected PropertyGrid propertyStyle = new PropertyGrid();
		protected TextBox textHeight = new TextBox();
		protected TextBox textPreview = new TextBox();

		public frmTextStyle()
		{
			DialogLayout.Arrange(this, buttonCancel, buttonDelete, buttonMore, buttonNew, buttonOK, buttonPreview, buttonRename, checkBold, checkItalic, checkOverLine, checkSHX, checkStrikeOut, checkUnderline, comboBF, comboStyles, comboTTF, groupBox1, groupBox2, groupBox3, groupBox4, label1, label2, picturePreview, propertyStyle, textHeight, textPreview);
		}
	}

	public partial class frmVPortsLayoutSplit : Form
	{
		protected Button butCancel = new Button();
		protected Button butOK = new Button();
		protected CheckBox checkCreateNew = new CheckBox();
		protected CheckBox checkPerspective = new CheckBox();
		protected ComboBox combDisplayStyle = new ComboBox();
		protected ComboBox combViews = new ComboBox();
		protected ToolTip formToolTip = new ToolTip();
		protected GroupBox groupPreview = new GroupBox();
		protected Label label1 = new Label();
		protected Label label2 = new Label();
		protected Label label3 = new Label();
		protected Label label4 = new Label();
		protected ListBox listSplitStyle = new ListBox();
		protected PictureBox picPreview = new PictureBox();
		protected TextBox textName = new TextBox();

		public frmVPortsLayoutSplit()
		{
			DialogLayout.Arrange(this, butCancel, butOK, checkCreateNew, checkPerspective, combDisplayStyle, combViews, groupPreview, label1, label2, label3, label4, listSplitStyle, picPreview, textName);
		}
	}

	public partial class frmViews : Form
	{
		protected Button butDelete = new Button();
		protected Button butNew = new Button();
		protected Button butPick = new Button();
		protected Button butSelect = new Button();
		protected ComboBox comLayers = new ComboBox();
		protected ToolTip formToolTip = new ToolTip();
		protected Label label1 = new Label();
		protected Button mexit = new Button();
		protected GroupBox mGroupProperties = new GroupBox();
		protected Label mItemCount = new Label();
		protected ListBox mViewList = new ListBox();
		protected PropertyGrid vdPropertyGrid1 = new PropertyGrid();

		public frmViews()
		{
			DialogLayout.Arrange(this, butDelete, butNew, butPick, butSelect, comLayers, label1, mexit, mGroupProperties, mItemCount, mViewList, vdPropertyGrid1);
		}
	}

	public partial class frmXrefManager : Form
	{
		protected Button butAttach = new Button();
		protected Button butBind = new Button();
		protected Button butDetach = new Button();
		protected Button butOK = new Button();
		protected Button butReload = new Button();
		protected Button butUnload = new Button();
		protected ToolTip formToolTip = new ToolTip();
		protected GroupBox groupBox1 = new GroupBox();
		protected ListBox listxrefs = new ListBox();

		public frmXrefManager()
		{
			DialogLayout.Arrange(this, butAttach, butBind, butDetach, butOK, butReload, butUnload, groupBox1, listxrefs);
		}
	}

}
