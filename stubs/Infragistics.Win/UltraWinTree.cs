// Stands in for Infragistics UltraWinTree: a tree built on the WinForms TreeView that shows its nodes, with keyed
// nodes, per-level sorting and "expand on demand" levels (BeforeExpand fills a node the first time it is opened).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	public enum SortType { Default, None, Ascending, Descending }

	public enum ShowExpansionIndicator { Default, Always, Never, CheckOnExpand, CheckOnDisplay }

	public partial class NodeTextUIElement : UIElement
	{
	}

	public partial class SelectEventArgs : EventArgs
	{
	}

	public partial class CancelableNodeEventArgs : CancelEventArgs
	{
		public CancelableNodeEventArgs(UltraTreeNode node) { TreeNode = node; }
		public UltraTreeNode TreeNode { get; }
	}

	public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
	public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);

	public partial class Override
	{
		internal UltraTreeNode Node;
		private Appearance nodeAppearance;

		public IComparer SortComparer { get; set; }
		public SortType Sort { get; set; }
		public ShowExpansionIndicator ShowExpansionIndicator { get; set; }

		public Appearance NodeAppearance
		{
			get { return nodeAppearance; }
			set
			{
				nodeAppearance = value;
				// Only an int image index is applied, and only through a node's own Override. A
				// level override has no Node, so its NodeAppearance is ignored here, while
				// Infragistics applies it to every node of that level.
				if (Node != null && value != null && value.Image is int)
					Node.ImageIndex = Node.SelectedImageIndex = (int)value.Image;
			}
		}
	}

	public partial class AppearancesCollection
	{
		private readonly Dictionary<string, Appearance> items = new Dictionary<string, Appearance>();

		public Appearance Add(string key)
		{
			Appearance a = new Appearance();
			items[key] = a;
			return a;
		}

		public Appearance this[string key] { get { Appearance a; items.TryGetValue(key, out a); return a; } }
	}

	public partial class NodeLevelOverridesCollection
	{
		private readonly Dictionary<int, Override> items = new Dictionary<int, Override>();

		public Override this[int level]
		{
			get
			{
				Override o;
				if (!items.TryGetValue(level, out o))
					items[level] = o = new Override();
				return o;
			}
		}

		internal Override Find(int level) { Override o; items.TryGetValue(level, out o); return o; }
	}

	/// <summary>The nodes below a node (or the tree's root nodes); hides the placeholder child that keeps an
	/// "expand on demand" node expandable.</summary>
	public partial class TreeNodesCollection : IEnumerable
	{
		private readonly TreeNodeCollection inner;
		private readonly UltraTreeNode owner;
		private readonly UltraTree tree;

		internal TreeNodesCollection(TreeNodeCollection inner, UltraTreeNode owner, UltraTree tree)
		{
			this.inner = inner;
			this.owner = owner;
			this.tree = tree;
		}

		private List<UltraTreeNode> List()
		{
			List<UltraTreeNode> l = new List<UltraTreeNode>();
			foreach (TreeNode n in inner)
				if (n is UltraTreeNode) l.Add((UltraTreeNode)n);
			return l;
		}

		public int Count { get { return List().Count; } }
		public UltraTreeNode this[int index] { get { return List()[index]; } }
		public UltraTreeNode this[string key] { get { return List().Find(n => n.Key == key); } }
		public IEnumerator GetEnumerator() { return List().GetEnumerator(); }

		public UltraTreeNode Add(string text) { return Add(null, text); }

		public UltraTreeNode Add(string key, string text) { return Add(new UltraTreeNode(key, text)); }

		public UltraTreeNode Add(UltraTreeNode node)
		{
			UltraTree t = tree ?? owner?.TreeView as UltraTree;
			int level = owner == null ? 0 : owner.Level + 1;
			owner?.RemovePlaceholder();
			Override o = t?.NodeLevelOverrides.Find(level);
			int index = inner.Count;
			// Only Ascending is applied, and only when a node is inserted; Descending, Default and
			// None all append, and nodes already present are not re-sorted, unlike Infragistics.
			if (o != null && o.Sort == SortType.Ascending)
			{
				List<UltraTreeNode> l = List();
				index = 0;
				while (index < l.Count && (o.SortComparer != null ? o.SortComparer.Compare(l[index], node) : string.Compare(l[index].Text, node.Text)) <= 0)
					index++;
			}
			inner.Insert(index, node);
			// Only CheckOnExpand adds a placeholder; Always, CheckOnDisplay and Never have no
			// effect in this stub.
			if (o != null && o.ShowExpansionIndicator == ShowExpansionIndicator.CheckOnExpand)
				node.AddPlaceholder();
			return node;
		}

		public void Clear() { inner.Clear(); }
	}

	public partial class UltraTreeNode : TreeNode
	{
		private const string PlaceholderName = "\u0001placeholder";

		public UltraTreeNode() : this(null, "") { }

		public UltraTreeNode(string key, string text) : base(text)
		{
			Name = key;
			Override = new Override { Node = this };
		}

		public string Key { get { return Name; } set { Name = value; } }
		public Override Override { get; }
		public new TreeNodesCollection Nodes { get { return new TreeNodesCollection(base.Nodes, this, null); } }
		public new UltraTreeNode Parent { get { return base.Parent as UltraTreeNode; } }

		public bool Selected
		{
			get { return TreeView != null && TreeView.SelectedNode == this; }
			// Setting false does nothing here, whereas Infragistics removes the node from the
			// selection.
			set { if (value && TreeView != null) TreeView.SelectedNode = this; }
		}

		public void CollapseAll() { Collapse(false); }

		internal void AddPlaceholder()
		{
			if (base.Nodes.Count == 0)
				base.Nodes.Add(new TreeNode { Name = PlaceholderName });
		}

		/// <summary>Removes the placeholder; returns true when there was one.</summary>
		internal bool RemovePlaceholder()
		{
			TreeNode[] p = base.Nodes.Find(PlaceholderName, false);
			foreach (TreeNode n in p)
				base.Nodes.Remove(n);
			return p.Length > 0;
		}
	}

	public partial class UltraTree : TreeView, ISupportInitialize
	{
		private UltraTreeNode lastHover;

		public UltraTree()
		{
			Appearances = new AppearancesCollection();
			NodeLevelOverrides = new NodeLevelOverridesCollection();
		}

		public AppearancesCollection Appearances { get; }
		public NodeLevelOverridesCollection NodeLevelOverrides { get; }
		public new TreeNodesCollection Nodes { get { return new TreeNodesCollection(base.Nodes, null, this); } }

		public UltraTreeNode ActiveNode
		{
			get { return SelectedNode as UltraTreeNode; }
			set { SelectedNode = value; }
		}

		public new event AfterNodeSelectEventHandler AfterSelect;
		public new event BeforeNodeChangedEventHandler BeforeExpand;
		public event UIElementEventHandler MouseEnterElement;

		public UltraTreeNode GetNodeFromPoint(Point p) { return GetNodeAt(p) as UltraTreeNode; }

		public void BeginInit() { }
		public void EndInit() { }

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			base.OnBeforeExpand(e);
			UltraTreeNode node = e.Node as UltraTreeNode;
			if (node == null) return;
			CancelableNodeEventArgs args = new CancelableNodeEventArgs(node);
			BeforeExpand?.Invoke(this, args);
			// The placeholder goes once the handler has had its chance to fill the node.
			node.RemovePlaceholder();
			e.Cancel = args.Cancel;
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			// SelectEventArgs carries no data here, while Infragistics passes the new selection.
			AfterSelect?.Invoke(this, new SelectEventArgs());
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			TreeNode hit = GetNodeAt(e.Location);
			UltraTreeNode node = hit != null && hit.Bounds.Contains(e.Location) ? hit as UltraTreeNode : null;
			if (node == lastHover) return;
			lastHover = node;
			// This is raised only when the hovered node changes, with a bare UIElement on leaving
			// a node; Infragistics reports each element the mouse enters.
			UIElement element = node != null ? new NodeTextUIElement { Rect = node.Bounds } : new UIElement();
			MouseEnterElement?.Invoke(this, new UIElementEventArgs(element));
		}
	}
}
