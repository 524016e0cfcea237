// Stands in for Infragistics UltraWinToolbars: a toolbars manager whose menu bar, toolbars and tools are shown as a
// WinForms MenuStrip/ToolStrip in the top dock area; tools of the same key share their properties, clicks and
// shortcuts raise ToolClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum DockedPosition { Left, Right, Top, Bottom, Floating }

	public partial class AppearanceHolder
	{
		public Appearance Appearance { get; set; }
	}

	public partial class SharedProps
	{
		private string caption = "";
		private bool enabled = true;
		private bool visible = true;
		internal event EventHandler Changed;

		public string Caption { get { return caption; } set { caption = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); } }
		public bool Enabled { get { return enabled; } set { if (enabled != value) { enabled = value; Changed?.Invoke(this, EventArgs.Empty); } } }
		public bool Visible { get { return visible; } set { if (visible != value) { visible = value; Changed?.Invoke(this, EventArgs.Empty); } } }
		public string ForceApplyResources { get; set; }
		public Shortcut Shortcut { get; set; }
		public AppearanceHolder AppearancesSmall { get; } = new AppearanceHolder();
		public AppearanceHolder AppearancesLarge { get; } = new AppearanceHolder();
	}

	public partial class InstanceProps
	{
		public bool IsFirstInGroup { get; set; }
	}

	public abstract partial class ToolBase
	{
		protected ToolBase(string key) { Key = key; }
		public string Key { get; }
		public SharedProps SharedProps { get; internal set; } = new SharedProps();
		public SharedProps SharedPropsInternal { get { return SharedProps; } }
		public InstanceProps InstanceProps { get; } = new InstanceProps();
	}

	public partial class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key) { }
	}

	public partial class PopupMenuTool : ToolBase
	{
		public PopupMenuTool(string key) : base(key) { }
		public ToolsCollection Tools { get; } = new ToolsCollection();
	}

	public partial class ToolsCollection : IEnumerable
	{
		private readonly List<ToolBase> tools = new List<ToolBase>();
		public void AddRange(ToolBase[] items) { tools.AddRange(items); }
		public ToolBase this[string key] { get { return tools.Find(t => t.Key == key); } }
		public ToolBase this[int index] { get { return tools[index]; } }
		public int Count { get { return tools.Count; } }
		public IEnumerator GetEnumerator() { return tools.GetEnumerator(); }
	}

	public partial class UltraToolbar
	{
		public UltraToolbar(string key) { Key = key; }
		public string Key { get; }
		public int DockedColumn { get; set; }
		public int DockedRow { get; set; }
		public bool IsMainMenuBar { get; set; }
		public ToolsCollection NonInheritedTools { get; } = new ToolsCollection();
	}

	public partial class UltraToolbarsCollection : IEnumerable
	{
		private readonly List<UltraToolbar> items = new List<UltraToolbar>();
		public void AddRange(UltraToolbar[] toolbars) { items.AddRange(toolbars); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		internal List<UltraToolbar> List { get { return items; } }
	}

	public partial class ToolClickEventArgs : EventArgs
	{
		public ToolClickEventArgs(ToolBase tool) { Tool = tool; }
		public ToolBase Tool { get; }
	}

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public partial class UltraToolbarsDockArea : Panel
	{
		private DockedPosition dockedPosition;
		private UltraToolbarsManager manager;

		public UltraToolbarsDockArea() { Size = Size.Empty; }

		public DockedPosition DockedPosition
		{
			get { return dockedPosition; }
			set
			{
				dockedPosition = value;
				Dock = value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right
					: value == DockedPosition.Bottom ? DockStyle.Bottom : DockStyle.Top;
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return manager; }
			set { manager = value; manager?.DockAreas.Add(this); }
		}
	}

	public partial class UltraToolbarsManager : Component, ISupportInitialize
	{
		internal readonly List<UltraToolbarsDockArea> DockAreas = new List<UltraToolbarsDockArea>();

		public UltraToolbarsManager() { }
		public UltraToolbarsManager(IContainer container) { container?.Add(this); }

		public int DesignerFlags { get; set; }
		public ContainerControl DockWithinContainer { get; set; }
		public Type DockWithinContainerBaseType { get; set; }
		public int ShowFullMenusDelay { get; set; }
		public UltraToolbarsCollection Toolbars { get; } = new UltraToolbarsCollection();
		public ToolsCollection Tools { get; } = new ToolsCollection();

		public event ToolClickEventHandler ToolClick;

		/// <summary>
		/// BeginInit does nothing and EndInit builds every bar once, so toolbars or tools added
		/// after EndInit never appear in this stub, whereas Infragistics shows them.
		/// </summary>
		public void BeginInit() { }

		/// <summary>Links every tool instance to the manager's tool of its key and builds the bars.</summary>
		public void EndInit()
		{
			foreach (UltraToolbar bar in Toolbars.List)
				Share(bar.NonInheritedTools);
			foreach (ToolBase tool in Tools)
				if (tool is PopupMenuTool)
					Share(((PopupMenuTool)tool).Tools);

			// Only the top dock area is used, and every toolbar goes there; when there is neither
			// a top area nor a DockWithinContainer, nothing is shown at all.
			UltraToolbarsDockArea top = DockAreas.Find(a => a.DockedPosition == DockedPosition.Top);
			Control host = (Control)top ?? DockWithinContainer;
			if (host == null) return;
			List<UltraToolbar> bars = new List<UltraToolbar>(Toolbars.List);
			bars.Sort((a, b) => b.DockedRow.CompareTo(a.DockedRow));
			int height = 0;
			foreach (UltraToolbar bar in bars)
			{
				// Each toolbar becomes its own full-width strip and DockedColumn is ignored, so
				// bars that Infragistics puts side by side in one row stack here instead.
				ToolStrip strip = bar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
				strip.Dock = DockStyle.Top;
				AddItems(strip.Items, bar.NonInheritedTools, bar.IsMainMenuBar);
				host.Controls.Add(strip);
				height += strip.PreferredSize.Height;
			}
			if (top != null) top.Height = height;

			// Shortcuts work only when DockWithinContainer is a Form. They go through its KeyDown
			// with KeyPreview, and only the manager's own tools are matched, by exact key
			// combination.
			Form form = DockWithinContainer as Form;
			if (form != null)
			{
				form.KeyPreview = true;
				form.KeyDown += Form_KeyDown;
			}
		}

		private void Share(ToolsCollection tools)
		{
			foreach (ToolBase tool in tools)
			{
				ToolBase root = Tools[tool.Key];
				if (root != null && root != tool)
					tool.SharedProps = root.SharedProps;
			}
		}

		private void AddItems(ToolStripItemCollection items, ToolsCollection tools, bool menu)
		{
			foreach (ToolBase instance in tools)
			{
				ToolBase tool = Tools[instance.Key] ?? instance;
				if (instance.InstanceProps.IsFirstInGroup && items.Count > 0)
					items.Add(new ToolStripSeparator());
				ToolStripItem item;
				if (tool is PopupMenuTool)
				{
					ToolStripMenuItem popup = new ToolStripMenuItem();
					AddItems(popup.DropDownItems, ((PopupMenuTool)tool).Tools, true);
					item = popup;
				}
				else
				{
					item = menu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
					item.Click += (s, e) => OnToolClick(tool);
				}
				item.Name = tool.Key;
				SharedProps sp = tool.SharedProps;
				EventHandler update = (s, e) =>
				{
					item.Text = sp.Caption;
					item.Enabled = sp.Enabled;
					item.Available = sp.Visible;
					Image image = (sp.AppearancesSmall.Appearance?.Image ?? sp.AppearancesLarge.Appearance?.Image) as Image;
					item.Image = image;
					if (!menu && image != null)
						item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				};
				sp.Changed += update;
				update(null, null);
				items.Add(item);
			}
		}

		private void OnToolClick(ToolBase tool)
		{
			ToolClick?.Invoke(this, new ToolClickEventArgs(tool));
		}

		private void Form_KeyDown(object sender, KeyEventArgs e)
		{
			foreach (ToolBase tool in Tools)
			{
				if (tool.SharedProps.Shortcut != Shortcut.None && (Keys)tool.SharedProps.Shortcut == e.KeyData && tool.SharedProps.Enabled)
				{
					e.Handled = true;
					OnToolClick(tool);
					return;
				}
			}
		}
	}
}
