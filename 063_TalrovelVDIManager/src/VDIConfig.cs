/*
 * Holds the application's saved settings (main window layout, manufacturers, the folder for VDI
 * record files) as one shared object stored as XML in the user's local application data folder.
 * GetInstance creates that object on its first call: it deserializes the XML file if present,
 * shows an error and falls back to defaults if that fails, and otherwise starts from defaults.
 * Save writes the current object back to the same file, creating the folder if needed.
 */
namespace Talrovel.VDIManager {
	using System;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using System.IO;
	using System.Reflection;
	using Talrovel.VDI_Blatt6;
	using Talrovel.VDIManager.Properties;

	[XmlRoot("VDIConfig", Namespace="http://www.vdimanager.example")]
	public class VDIConfig {
		#region Singleton-Part
		/// <summary>
		/// Shared object handed out by GetInstance; null until its first call.
		/// </summary>
		private static VDIConfig instance;
		#endregion

		#region Helper Methods
		private static string GetConfigFilename() {
			return (GetConfigFilePath() + @"\VDIConfig.xml");
		}

		/// <summary>
		/// The folder carries the assembly's major and minor version, e.g. version 2.3 gives
		/// "...\Talrovel\VDIManager\2.3", so each version keeps its own settings.
		/// </summary>
		private static string GetConfigFilePath() {
			return Path.Combine(
							Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
							String.Format(@"Talrovel\VDIManager\{0}.{1}", 
							Assembly.GetAssembly(typeof(VDIConfig)).GetName().Version.Major,
							Assembly.GetAssembly(typeof(VDIConfig)).GetName().Version.Minor));
		}
		#endregion

		#region Properties
		WindowStatus mainWndStatus = new WindowStatus();
		public WindowStatus MainWndStatus {
			get {
				return this.mainWndStatus;
			}
			set {
				this.mainWndStatus = value;
			}
		}

		Manufacturers manufacturers = new Manufacturers();
		public Manufacturers Manufacturers {
			get {
				return this.manufacturers;
			}
			
			set {
				this.manufacturers = value;
			}
		}


		/// <summary>
		/// An empty value means "use the default", which the getter computes and stores on first
		/// read, so Save then writes that default path too.
		/// </summary>
		private string vdiRecordPath = "";
		public string VDIRecordPath {
			get {
				if (string.IsNullOrEmpty (vdiRecordPath)) {
					// For example, a program in C:\Apps gives C:\Apps\VDIFiles\, with a trailing
					// backslash.
					vdiRecordPath = Path.GetDirectoryName (Application.ExecutablePath) + @"\VDIFiles\" ;
				}
				return vdiRecordPath;
			}

			set {
				vdiRecordPath = value;
			}
		}

		/// <summary>
		/// Static, so XmlSerializer leaves it out of the saved file.
		/// </summary>
		public static string HelpNameSpace {
			get {
				return Path.GetDirectoryName(Application.ExecutablePath) + @"\VDIManager.chm";
			}
		}
		#endregion

		#region Global Methods
		/// <summary>
		/// Returns null on any failure, such as a missing, locked or malformed file, since every
		/// exception is swallowed; GetInstance treats null as a load error.
		/// </summary>
		private static VDIConfig Load() {
			VDIConfig _ret = null;
			XmlSerializer ser = new XmlSerializer(typeof(VDIConfig));
			try {
				using (FileStream _fs = new FileStream(GetConfigFilename(), FileMode.Open)) {
					_ret = (VDIConfig)ser.Deserialize(_fs);
				}
			}
			catch (Exception  ) {
			}
			return _ret;
		}

		public void Save() {
			try {
				string _dir = GetConfigFilePath();
				if (!Directory.Exists(_dir)) {
					Directory.CreateDirectory(_dir);
				}

				XmlSerializer _ser = new XmlSerializer(typeof(VDIConfig));
				// FileMode.Create truncates an existing file, so the whole settings file is
				// replaced.
				using (FileStream _fs = new FileStream(GetConfigFilename(), FileMode.Create)) {
					_ser.Serialize(_fs, this);
				}
			}
			catch (Exception  ) {
				// Failures are reported to the user instead of being thrown to the caller.
				MessageBox.Show(Localization.Config_SaveCFG_Err, Localization.Config_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public static VDIConfig GetInstance() {
			if (instance == null) {
				if (File.Exists(GetConfigFilename()))  {
					// The file may exist yet fail to deserialize, hence the null check below.
					instance = VDIConfig.Load();
					if (instance == null) {
						MessageBox.Show(Localization.Config_LoadCFG_Err, Localization.Config_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
						instance = new VDIConfig();
					}
				}	else {
					instance = new VDIConfig();
				}
				return instance;
			}
			return instance;
		}
		#endregion
	}
}
