// Stand-in for the maker's licensing library Talrovel.Licensing, the client of a licence server that cannot
// be had here. It holds no licence: every import, activation, unlock and new licence code is refused with a
// message, and nothing makes a licence valid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Talrovel.Licensing
{
	public enum LicenseType
	{
		Test,
		Demo,
		Licensed,
		Expired
	}

	public class LicenseModul
	{
		public int ID { get; set; }

		public LicenseType LicenseType { get; set; }
	}

	public class License
	{
		public bool IsValid => false;
		public string Manufacturer { get; set; }
		public string Version { get; set; }
		public string Company { get; set; }
		public string Name { get; set; }
		public string CustomerID { get; set; }
		public DateTime InstallationDate { get; set; }
		public DateTime ExpirationDate { get; set; }
		public LicenseType State { get; set; }
		public int UserCount { get; set; }
		public List<LicenseModul> Modules { get; } = new List<LicenseModul>();
	}

	public class LicenseFile : IEnumerable<License>
	{
		internal const string Refused = "Der Lizenzserver ist nicht erreichbar: {0} wurde abgelehnt.";

		private readonly List<License> _licenses = new List<License>();

		public static LicenseFile Instance { get; } = new LicenseFile();

		public static string GetSystemID() =>
			(Environment.MachineName.Aggregate(17L, (hash, c) => (hash * 31 + c) % 99999999)).ToString("00000000");

		public string Filename { get; } =
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Talrovel", "Talrovel.lic");

		public DateTime LastAccess { get; private set; }

		public string SystemID { get; private set; } = string.Empty;

		public bool Locked => false;

		public string XML => $"<LicenseFile SystemID=\"{SystemID}\" Licenses=\"{_licenses.Count}\" />";

		/// <summary>The stand-in reads no licence: the file stays without licences.</summary>
		public void Load()
		{
			LastAccess = File.Exists(Filename) ? File.GetLastWriteTime(Filename) : DateTime.Now;
		}

		public void ImportLicenseFile(string fileName) => Refuse("Das Einlesen von " + fileName);

		public void ActivateAllLicenses(string company, string name) => Refuse("Die Aktivierung für " + company + ", " + name);

		public void ActivateAllLicenses() => Refuse("Die Aktivierung");

		public void UnregisterAllLicenses() => Refuse("Die Deaktivierung");

		public void NewLicenseCode()
		{
			if (LicenseDialog.Show("Neuer Lizenzschlüssel", "Lizenzschlüssel:", true, null))
				Refuse("Der Lizenzschlüssel");
		}

		public void Unlock()
		{
			if (LicenseDialog.Show("Lizenzdatei entsperren", "Freischaltcode:", true, null))
				Refuse("Das Entsperren");
		}

		internal static void Refuse(string what) => Console.WriteLine(Refused, what);

		public IEnumerator<License> GetEnumerator() => _licenses.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public static class LicenseManager
	{
		public static void Execute(IWin32Window owner) =>
			LicenseDialog.Show("Lizenzmanager", $"Lizenzen: {LicenseFile.Instance.Count()}  System ID: {LicenseFile.GetSystemID()}", false, owner);
	}

	/// <summary>The plain window the stand-in opens for a code, an unlock or the manager.</summary>
	internal static class LicenseDialog
	{
		internal static bool Show(string title, string text, bool withInput, IWin32Window owner)
		{
			using (var form = new Form { Text = title, Width = 420, Height = 150 })
			{
				var panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
				panel.Controls.Add(new Label { Text = text, AutoSize = true });
				if (withInput)
					panel.Controls.Add(new TextBox { Width = 380 });
				var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
				panel.Controls.Add(ok);
				form.Controls.Add(panel);
				form.AcceptButton = ok;
				return form.ShowDialog(owner) == DialogResult.OK;
			}
		}
	}
}
