namespace Talrovel.VDIManager.Properties {
	using System;

	/// <summary>
	/// Strongly typed access to the strings of Localization.resx.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Localization {

		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Localization() {
		}

		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					resourceMan = new global::System.Resources.ResourceManager("Talrovel.VDIManager.Properties.Localization", typeof(Localization).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}


		internal static string Config_Error {
			get {
				return ResourceManager.GetString("Config_Error", resourceCulture);
			}
		}

		internal static string Config_LoadCFG_Err {
			get {
				return ResourceManager.GetString("Config_LoadCFG_Err", resourceCulture);
			}
		}

		internal static string Config_SaveCFG_Err {
			get {
				return ResourceManager.GetString("Config_SaveCFG_Err", resourceCulture);
			}
		}

		internal static string Main_ActualizeDatabase {
			get {
				return ResourceManager.GetString("Main_ActualizeDatabase", resourceCulture);
			}
		}

		internal static string Main_Bauhöhe {
			get {
				return ResourceManager.GetString("Main_Bauhöhe", resourceCulture);
			}
		}

		internal static string Main_Baulänge {
			get {
				return ResourceManager.GetString("Main_Baulänge", resourceCulture);
			}
		}

		internal static string Main_Baulängen {
			get {
				return ResourceManager.GetString("Main_Baulängen", resourceCulture);
			}
		}

		internal static string Main_Bautiefe {
			get {
				return ResourceManager.GetString("Main_Bautiefe", resourceCulture);
			}
		}

		internal static string Main_Cancel {
			get {
				return ResourceManager.GetString("Main_Cancel", resourceCulture);
			}
		}

		internal static string Main_Cancelling {
			get {
				return ResourceManager.GetString("Main_Cancelling", resourceCulture);
			}
		}

		internal static string Main_CloseNotPossible {
			get {
				return ResourceManager.GetString("Main_CloseNotPossible", resourceCulture);
			}
		}

		internal static string Main_DatafileNotFound {
			get {
				return ResourceManager.GetString("Main_DatafileNotFound", resourceCulture);
			}
		}

		internal static string Main_DelVDIDS1 {
			get {
				return ResourceManager.GetString("Main_DelVDIDS1", resourceCulture);
			}
		}

		internal static string Main_DelVDIDS2 {
			get {
				return ResourceManager.GetString("Main_DelVDIDS2", resourceCulture);
			}
		}

		internal static string Main_Error {
			get {
				return ResourceManager.GetString("Main_Error", resourceCulture);
			}
		}

		internal static string Main_ExistingVDIFileDeleted {
			get {
				return ResourceManager.GetString("Main_ExistingVDIFileDeleted", resourceCulture);
			}
		}

		internal static string Main_Heizkörper {
			get {
				return ResourceManager.GetString("Main_Heizkörper", resourceCulture);
			}
		}

		internal static string Main_ImportCancelled {
			get {
				return ResourceManager.GetString("Main_ImportCancelled", resourceCulture);
			}
		}

		internal static string Main_ImportVDI {
			get {
				return ResourceManager.GetString("Main_ImportVDI", resourceCulture);
			}
		}

		internal static string Main_ImportVDICanceled {
			get {
				return ResourceManager.GetString("Main_ImportVDICanceled", resourceCulture);
			}
		}

		internal static string Main_ImportVDICanceled2 {
			get {
				return ResourceManager.GetString("Main_ImportVDICanceled2", resourceCulture);
			}
		}

		internal static string Main_ImportVDIExistsMsg {
			get {
				return ResourceManager.GetString("Main_ImportVDIExistsMsg", resourceCulture);
			}
		}

		internal static string Main_ImportVDI_Status {
			get {
				return ResourceManager.GetString("Main_ImportVDI_Status", resourceCulture);
			}
		}

		internal static string Main_LoadDatabase {
			get {
				return ResourceManager.GetString("Main_LoadDatabase", resourceCulture);
			}
		}

		internal static string Main_NoBLsFound {
			get {
				return ResourceManager.GetString("Main_NoBLsFound", resourceCulture);
			}
		}

		internal static string Main_Question {
			get {
				return ResourceManager.GetString("Main_Question", resourceCulture);
			}
		}

		internal static string Main_Ready {
			get {
				return ResourceManager.GetString("Main_Ready", resourceCulture);
			}
		}

		internal static string Main_Stamm {
			get {
				return ResourceManager.GetString("Main_Stamm", resourceCulture);
			}
		}

		internal static string Main_Type {
			get {
				return ResourceManager.GetString("Main_Type", resourceCulture);
			}
		}

		internal static string Main_VDIImportFailedMsg {
			get {
				return ResourceManager.GetString("Main_VDIImportFailedMsg", resourceCulture);
			}
		}

		internal static string Main_VDIImportMsg {
			get {
				return ResourceManager.GetString("Main_VDIImportMsg", resourceCulture);
			}
		}

		internal static string Main_VDIImportOkMsg {
			get {
				return ResourceManager.GetString("Main_VDIImportOkMsg", resourceCulture);
			}
		}

		internal static string Options_Recordpath {
			get {
				return ResourceManager.GetString("Options_Recordpath", resourceCulture);
			}
		}

		internal static string Options_Title {
			get {
				return ResourceManager.GetString("Options_Title", resourceCulture);
			}
		}
	}
}
