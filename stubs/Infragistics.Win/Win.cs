// Stands in for the Infragistics WinForms base library (Infragistics.Win): appearances, UI elements, tool tips.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }

	public enum ToolTipImage { Default, None, Error, Info, Warning }

	public partial class FontData
	{
	}

	public partial class Appearance
	{
		public object Image { get; set; }
		public FontData FontData { get; } = new FontData();
		public string ForceApplyResources { get; set; }
	}

	public partial class UIElement
	{
		public Rectangle Rect { get; set; }
	}

	public partial class UIElementEventArgs : EventArgs
	{
		public UIElementEventArgs(UIElement element) { Element = element; }
		public UIElement Element { get; }
	}

	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);
}

namespace Infragistics.Win.UltraWinToolTip
{
	public partial class UltraToolTipInfo
	{
		/// <summary>
		/// The toolTipImage argument is dropped in this stub, so no icon shows with the tip,
		/// whereas the Infragistics class keeps it as the tool tip's image.
		/// </summary>
		public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
		{
			ToolTipText = toolTipText;
			ToolTipTitle = toolTipTitle;
			Enabled = enabled;
		}
		public string ToolTipText { get; set; }
		public string ToolTipTitle { get; set; }
		public DefaultableBoolean Enabled { get; set; }
	}

	/// <summary>Shows the tool tip set for a control through a WinForms ToolTip.</summary>
	public partial class UltraToolTipManager : Component
	{
		private readonly ToolTip toolTip = new ToolTip();
		private readonly System.Collections.Generic.Dictionary<Control, UltraToolTipInfo> infos = new System.Collections.Generic.Dictionary<Control, UltraToolTipInfo>();
		private Control shownOn;

		public UltraToolTipManager() { }
		public UltraToolTipManager(IContainer container) { container?.Add(this); }

		public Appearance Appearance { get; set; }
		public Control ContainingControl { get; set; }

		public void SetUltraToolTip(Control control, UltraToolTipInfo info) { infos[control] = info; }

		public void ShowToolTip(Control control)
		{
			UltraToolTipInfo info;
			if (!infos.TryGetValue(control, out info) || info.Enabled == DefaultableBoolean.False)
				return;
			toolTip.ToolTipTitle = info.ToolTipTitle ?? "";
			Point p = control.PointToClient(Control.MousePosition);
			// Shown for the tool tip's delay, then hidden, so it covers the control only for that long.
			toolTip.Show(info.ToolTipText, control, p.X + 16, p.Y + 16, toolTip.AutoPopDelay);
			shownOn = control;
		}

		public void HideToolTip()
		{
			if (shownOn != null)
				toolTip.Hide(shownOn);
			shownOn = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>Progress bar on the WinForms ProgressBar (0..100).</summary>
	public partial class UltraProgressBar : ProgressBar
	{
		/// <summary>
		/// TextVisible is only stored here and nothing draws text on the bar, whereas the
		/// Infragistics progress bar shows its percentage text when this is true.
		/// </summary>
		public bool TextVisible { get; set; }
	}
}
