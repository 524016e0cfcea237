/*
 * Runs a console tool that maps one command-line switch to an operation on the shared LicenseFile
 * singleton. Main lowercases the first argument and loads the license file before dispatching, so
 * every command, including unknown ones that fall through to Help, works on freshly loaded state.
 * Wrong argument counts, unrecognized switches and an empty command line all print the usage text.
 * LogState and ShowXml only read the loaded data. The other commands call into the licensing
 * library, and the /manager command hands a window owner to LicenseManager.Execute, which is a
 * Windows Forms type.
 */
using System;
using Talrovel.Licensing;

namespace dlitool
{
    class Program
    {
        /// <summary>
        /// Prints the usage text. It lists the documented switches only: /xml and /systemid are
        /// handled in Main but do not appear here.
        /// </summary>
        static void Help()
        {
            Console.WriteLine("Talrovel Lizenzierung.");
            Console.WriteLine("");
            Console.WriteLine("dlitool /[command] [options]");
            Console.WriteLine("");
            Console.WriteLine("     /state                             Listet alle Lizenzen mit Ihren Optionen auf.");
            Console.WriteLine("     /readlicensefile [filename]        Liest eine Lizenzdatei ein.");
            Console.WriteLine("     /activateall [Company] [Name]      Aktiviert alle noch nicht aktivierten Lizenzen.");
            Console.WriteLine("     /deactivateall                     Deaktiviert alle Lizenzen.");
            Console.WriteLine("     /code                              Öffnet das Dialogfled zur Eingabe eines neuen Lizenzschlüssels.");
            Console.WriteLine("     /manager                           Öffnet den Lizenzmanager.");
            Console.WriteLine("     /unlock                            Öffnet das Dialogfeld zum entsperren der Lizenzdatei.");
            Console.WriteLine("     /h und /?                          Zeigt diese Hilfe an.");
        }

        /// <summary>
        /// Prints a header for the whole file and then one block per license with its modules. It
        /// assumes Main has already called Load on the singleton.
        /// </summary>
        static void LogState()
        {
            Console.WriteLine("");
            Console.WriteLine("");
            Console.WriteLine("===============================================================================");
            Console.WriteLine("Lizenzstatus");
            Console.WriteLine("===============================================================================");
            Console.WriteLine("Lizenzdatei:                 {0}", LicenseFile.Instance.Filename);
            Console.WriteLine("letzter Zugriff:             {0:dd.MM.yyyy}", LicenseFile.Instance.LastAccess);
            // The first value is computed by the static GetSystemID, while the next line shows the
            // ID stored in the file, so the two can be compared side by side.
            Console.WriteLine("System ID:                   {0}", LicenseFile.GetSystemID());
            Console.WriteLine("File   ID:                   {0}", LicenseFile.Instance.SystemID);
            Console.WriteLine("Lizenzdatei gesperrt:        {0}", LicenseFile.Instance.Locked ? "Ja" : "Nein");

            // Enumerating the singleton itself yields its License entries.
            foreach (License license in LicenseFile.Instance)
            {
                Console.WriteLine("");
                Console.WriteLine("-------------------------------------------------------------------------------");
                Console.WriteLine("Lizenz");
                Console.WriteLine("-------------------------------------------------------------------------------");
                Console.WriteLine("Lizenz gültig:               {0}", license.IsValid ? "Ja" : "Nein");
                Console.WriteLine("Herstellerkürzel:            {0}", license.Manufacturer);
                Console.WriteLine("Version:                     {0}", license.Version);
                Console.WriteLine("Firma:                       {0}", license.Company);
                Console.WriteLine("Name:                        {0}", license.Name);
                Console.WriteLine("Kundennummer:                {0}", license.CustomerID);
                Console.WriteLine("Installationsdatum:          {0:dd.MM.yyyy}", license.InstallationDate);
                Console.WriteLine("Ablaufdatum:                 {0:dd.MM.yyyy}", license.ExpirationDate);
                Console.WriteLine("Status:                      {0}", license.State);
                Console.WriteLine("Anzahl der Arbeitsplätze:    {0}", license.UserCount);

                Console.WriteLine("");
                Console.WriteLine("Module");
                Console.WriteLine("------");

                foreach (LicenseModul modul in license.Modules)
                {
                    // The format "00" pads the module ID to two digits, so module 3 prints as
                    // "Modul Nr. 03".
                    Console.WriteLine("Modul Nr. {0:00} - {1}", modul.ID, modul.LicenseType);
                }
            }
        }

        /// <summary>
        /// Windows Forms components such as the license manager window need a single-threaded
        /// apartment on the main thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();

            if (args.Length > 0)
            {
                // Only the switch is lowercased, so "/STATE" matches "/state", while later
                // arguments such as file names, company and name pass through unchanged.
                string command = args[0].ToLower();
                // Loading happens before the switch, so every branch sees the current file
                // contents.
                LicenseFile.Instance.Load();

                switch (command)
                {
                    case "/state":
                        LogState();
                        break;
                    case "/xml":
                        ShowXml();
                        break;
                    case "/readlicensefile":
                        // Exactly one extra argument, the file name, is required; any other count
                        // shows the help instead.
                        if (args.Length == 2)
                            LicenseFile.Instance.ImportLicenseFile(args[1]);
                        else
                            Help();
                        break;
                    case "/code":
                        LicenseFile.Instance.NewLicenseCode();
                        break;
                    case "/manager":
                        // A null owner is passed because a console process has no parent form.
                        LicenseManager.Execute((System.Windows.Forms.IWin32Window)null);
                        break;
                    case "/systemid":
                        Console.WriteLine(LicenseFile.GetSystemID());
                        break;
                    case "/unlock":
                        LicenseFile.Instance.Unlock();
                        break;
                    case "/activateall":
                        // Three arguments select the overload that takes company and name, and a
                        // lone switch selects the parameterless one. Any other count shows help,
                        // e.g. "/activateall Firma" has a length of 2.
                        if (args.Length == 3)
                            LicenseFile.Instance.ActivateAllLicenses(args[1], args[2]);
                        else if (args.Length == 1)
                            LicenseFile.Instance.ActivateAllLicenses();
                        else
                            Help();
                        break;
                    case "/deactivateall":
                        LicenseFile.Instance.UnregisterAllLicenses();
                        break;
                    default:
                        Help();
                        break;
                }
            }
            else
                Help();
        }

        /// <summary>
        /// Writes the file's XML property to the console, and Main calls it for the /xml switch.
        /// </summary>
        private static void ShowXml()
        {
            Console.WriteLine(LicenseFile.Instance.XML);
        }
    }
}
