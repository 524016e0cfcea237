// Stands in for Infragistics UltraWinStatusBar: a status bar with text, progress bar and button panels, built on the WinForms StatusStrip.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
	public enum PanelStyle { Text, AutoStatusText, ProgressBar, Button, EmbeddableButton }

	public partial class PanelEventArgs : EventArgs
	{
		public PanelEventArgs(UltraStatusPanel panel) { Panel = panel; }
		public UltraStatusPanel Panel { get; }
	}

	public delegate void PanelEventHandler(object sender, PanelEventArgs e);

	public partial class ProgressBarInfo
	{
		internal UltraStatusPanel Owner;
		private int value;
		/// <summary>
		/// Label, PercentFormat and ShowLabel are stored but never drawn in this stub, while
		/// Infragistics can draw the label over the bar.
		/// </summary>
		public string Label { get; set; }
		public string PercentFormat { get; set; }
		public bool ShowLabel { get; set; }
		public int Value
		{
			get { return value; }
			set
			{
				this.value = Math.Max(0, Math.Min(100, value));
				Owner?.Update();
			}
		}
	}

	public partial class UltraStatusPanel
	{
		private string text = "";
		private bool visible = true;
		private bool enabled = true;
		private int width;
		internal ToolStripItem Item;

		public UltraStatusPanel() { ProgressBarInfo = new ProgressBarInfo { Owner = this }; }

		public string Key { get; set; }
		public int MinWidth { get; set; }
		public PanelStyle Style { get; set; }
		public ProgressBarInfo ProgressBarInfo { get; }
		public int Width { get { return width; } set { width = value; Update(); } }
		public string Text { get { return text; } set { text = value ?? ""; Update(); } }
		public bool Visible { get { return visible; } set { visible = value; Update(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; Update(); } }

		internal void Update()
		{
			if (Item == null) return;
			Item.Visible = visible;
			Item.Enabled = enabled;
			Item.AutoSize = false;
			Item.Width = Math.Max(width, MinWidth);
			if (Item is ToolStripProgressBar)
				((ToolStripProgressBar)Item).Value = ProgressBarInfo.Value;
			else
				Item.Text = text;
		}
	}

	public partial class UltraStatusPanelsCollection
	{
		private readonly UltraStatusBar bar;
		private readonly List<UltraStatusPanel> panels = new List<UltraStatusPanel>();
		internal UltraStatusPanelsCollection(UltraStatusBar bar) { this.bar = bar; }

		public UltraStatusPanel this[int index] { get { return panels[index]; } }
		public UltraStatusPanel this[string key] { get { return panels.Find(p => p.Key == key); } }
		public int Count { get { return panels.Count; } }

		public void AddRange(UltraStatusPanel[] items)
		{
			foreach (UltraStatusPanel p in items)
			{
				panels.Add(p);
				bar.AddItem(p);
			}
		}
	}

	/// <summary>Each panel is one StatusStrip item; a button panel raises ButtonClick.</summary>
	public partial class UltraStatusBar : StatusStrip
	{
		public UltraStatusBar()
		{
			Panels = new UltraStatusPanelsCollection(this);
			Dock = DockStyle.Bottom;
		}

		public new UltraStatusPanelsCollection Panels { get; }

		public event PanelEventHandler ButtonClick;

		internal void AddItem(UltraStatusPanel p)
		{
			ToolStripItem item;
			// The item kind is chosen once, when the panel is added, so a Style set later changes
			// nothing here, unlike Infragistics.
			switch (p.Style)
			{
				case PanelStyle.ProgressBar:
					item = new ToolStripProgressBar { Minimum = 0, Maximum = 100 };
					break;
				case PanelStyle.Button:
				case PanelStyle.EmbeddableButton:
					item = new ToolStripButton();
					item.Click += (s, e) => ButtonClick?.Invoke(this, new PanelEventArgs(p));
					break;
				default:
					// AutoStatusText gets a plain label whose text changes only when Text is set;
					// Infragistics fills such a panel by itself.
					item = new ToolStripStatusLabel { TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
					break;
			}
			p.Item = item;
			Items.Add(item);
			p.Update();
		}
	}
}
