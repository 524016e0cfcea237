/*
 * Holds the main window's saved layout: its bounds, window state and two splitter sizes, kept in
 * the settings file through VDIConfig.MainWndStatus.
 */
namespace Talrovel.VDIManager {
	using System.Drawing;
	using System.Windows.Forms;

	public class WindowStatus {
		#region Properties
		Rectangle bounds;
		public Rectangle Bounds {
			get {
				return this.bounds;
			}

			set {
				this.bounds = value;
			}
		}

		/// <summary>
		/// A window with no saved state opens maximized.
		/// </summary>
		FormWindowState wndState = FormWindowState.Maximized;
		public FormWindowState WndState {
			get {
				return this.wndState;
			}

			set {
				this.wndState = value;
			}
		}

		int treeWidth;
		public int TreeWidth {
			get {
				return this.treeWidth;
			}

			set {
				this.treeWidth = value;
			}
		}

		int msgHeight;
		public int MsgHeight {
			get {
				return this.msgHeight;
			}

			set {
				this.msgHeight = value;
			}
		}
		#endregion

		/// <summary>
		/// Zeroes the bounds and sizes but leaves WndState unchanged.
		/// </summary>
		public void SetDefault() {
			// Writes to the field directly because Rectangle is a struct, and the Bounds getter
			// returns a copy.
			bounds.X = 0;
			bounds.Y = 0;
			bounds.Height = 0;
			bounds.Width = 0;
			this.TreeWidth = 0;
			this.MsgHeight = 0;
		}
	}
}
