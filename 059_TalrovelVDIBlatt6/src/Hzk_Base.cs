/*
 * Locates the folder of radiator databases through the registry, offers to create it, and loads
 * the records of every database found there into one sorted list. The constructor fixes the record
 * path, taking the user's saved value or deriving one from the machine-wide path and saving it for
 * the user; VDIPath writes any new value back. Init must run before VDI_Items is used, since only
 * Init creates the list. Each record is keyed by manufacturer name and revision date, and the
 * first of any duplicates is kept. The two date helpers convert between "YYYYMMDD" text and the
 * current culture's short date.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Talrovel.VDI_Blatt6
{
    public class Hzk_Base
    {
        /// <summary>
        /// Pfad der Datensätze, in der Registry festgelegt
        /// </summary>
        private string vdipath = "";

        /// <summary>
        /// Sind doppelte Datensätze geladen worden
        /// </summary>
        public bool Doppelt_DS = false;

        public SortedList VDI_Items;

        public Hzk_Base()
        {
            // The user's saved Recordpath comes first; a missing key or value leaves vdipath
            // empty.
            RegistryKey hive = Registry.CurrentUser.OpenSubKey(Properties.Localization.VDIManager);
            if(hive != null)
            {
                vdipath = (string)hive.GetValue("Recordpath", "");
                hive.Close();
            }

            // As a fallback, "records" is added under the machine-wide Path value. If that key is
            // absent the path stays empty, and if Path is empty the result is the relative path
            // "records". The result is saved as the user's Recordpath, so later starts read a
            // non-empty value from there.
            if(String.IsNullOrEmpty(vdipath))
            {
                // Wenn Recordpath nicht angegeben, dann von Path ableiten
                hive = Registry.LocalMachine.OpenSubKey(Properties.Localization.VDIManager);
                if(hive != null)
                {
                    vdipath = Path.Combine((string)hive.GetValue("Path", ""), "records");
                    hive.Close();
                }
                // CreateSubKey opens the key, creating it when it does not exist.
                hive = Registry.CurrentUser.CreateSubKey(Properties.Localization.VDIManager);
                if (hive != null)
                {
                    hive.SetValue("Recordpath", vdipath);
                    hive.Close();
                }
            }
        }

       /// <summary>
        /// Pfad der Datensätze; beim Setzen wird er in der Registry gespeichert.
        /// </summary>
        public string VDIPath
        {
            get
            {
                return this.vdipath;
            }
            set
            {
                // HzkPath uses the new path at once, and storing it as Recordpath lets the
                // constructor pick it up on the next start.
                vdipath = value;
                RegistryKey hive = Registry.CurrentUser.CreateSubKey(Properties.Localization.VDIManager);
                if (hive != null)
                {
                    hive.SetValue("Recordpath", vdipath);
                    hive.Close();
                }
            }
        }

        /// <summary>
        /// Die Datenbanken liegen in einem Unterordner 'radiators'.
        /// </summary>
        public string HzkPath
        {
            get
            {
                // With an empty record path this is the relative folder "radiators".
                return Path.Combine(vdipath, "radiators");
            }
        }

        #region ConfirmForGeneratingHzkPath
        /// <summary>
        /// Fragt den Benutzer ob der dynamische Pfad erzeugt werden soll
        /// </summary>
        /// <returns></returns>
        public bool ConfirmForGeneratingHzkPath(out string message)
        {
            // With OK/Cancel buttons, closing the box also returns Cancel, which leads to the
            // abort message and false.
            message = null;
            if (MessageBox.Show(
                String.Format(Properties.Localization.HzkPath_CreateDirectory, HzkPath),
                Properties.Localization.HzkPath_Created,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                message = Properties.Localization.HzkPath_Abort;
                return false;
            }

            // CreateDirectory also succeeds when the folder already exists; any error is shown in
            // a message box and returned in message.
            try
            {
                Directory.CreateDirectory(HzkPath);
            }
            catch (Exception)
            {
                message = String.Format(Properties.Localization.HzkPath_ErrorCreatingPath, HzkPath);
                MessageBox.Show(message, Properties.Localization.HzkPath_Error, 
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            message = String.Format(Properties.Localization.HzkPath_PathCreated, HzkPath);
            return true;
        }

        /// <summary>
        /// For callers that do not need the message text.
        /// </summary>
        public bool ConfirmForGeneratingHzkPath()
        {
            string message;
            return ConfirmForGeneratingHzkPath(out message);
        }
        #endregion

        #region Init
        /// <summary>
        /// Lädt alle Heizkörperdatensätze aus den Datenbanken im HzkPath
        /// </summary>
        public void Init()
        {
            // Both are reset, so each call rebuilds the list from scratch and Doppelt_DS reports
            // only the duplicates found in this run.
            Doppelt_DS = false;
            VDI_Items = new SortedList();

            try
            {
                DirectoryInfo di = new DirectoryInfo(HzkPath);
                // Only *.mdb files directly in HzkPath are read. A missing folder throws, and the
                // catch below turns that into a message box and an empty list.
                foreach (FileInfo fi in di.GetFiles("*.mdb"))
                {
                    VDI_DS vdi_ds = new VDI_DS(fi.Name, this);
                    // One VDI_DS is made per row of the file's SA010 view. All of them share the
                    // file's Db and oleDbCon, so the entries differ only in rv010.
                    for(int i = 0; i < vdi_ds.Db.dS_Main.SA010.DefaultView.Count; i++)
                    {
                        VDI_DS hd = new VDI_DS();
                        hd.filename = vdi_ds.filename;
                        hd.hzk_base = vdi_ds.hzk_base;
                        hd.Db = vdi_ds.Db;
                        hd.oleDbCon = vdi_ds.oleDbCon;
                        hd.rv010 = vdi_ds.Db.dS_Main.SA010.DefaultView[i];
                        // The key is "Herstellername;Revisionsdatum", and SortedList keeps the
                        // items in the order of this key text.
                        String s = ((DS_Main.SA010Row)hd.rv010.Row).Herstellername + ";" +
                            ((DS_Main.SA010Row)hd.rv010.Row).Revisionsdatum;
                        if (!VDI_Items.ContainsKey(s))
                        {
                            VDI_Items.Add(s, hd);
                        }
                        else
                        {
                            // A later row with the same key, from the same file or another, is
                            // dropped and only flagged.
                            Doppelt_DS = true;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Records loaded before the failure stay in VDI_Items.
                MessageBox.Show(ex.Message, Properties.Localization.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region ConvertVDIDateToDate
        /// <summary>
        /// Konvertiert den VDI-Manager internen Datumsstring in ein kurzes Datum
        /// Beispiel "YYYYMMDD"
        /// </summary>
        /// <param name="Datum">"YYYYMMDD</param>
        /// <returns>String im ShortDate-Format</returns>
        internal string ConvertVDIDateToShortDate(string Datum)
        {
            // Characters 0 to 3 are the year, 4 to 5 the month and 6 to 7 the day. Text shorter
            // than eight characters, null, non-numeric parts or an impossible date all give "".
            // The result follows the current culture's short date pattern.
            try
            {
                DateTime dt = new DateTime(int.Parse(Datum.Substring(0, 4)),
                    int.Parse(Datum.Substring(4, 2)), int.Parse(Datum.Substring(6, 2)));
                return dt.ToShortDateString();
            }
            catch (Exception)
            {
                return "";
            }
        }
        #endregion

        #region ConvertDateToVDIDate
        /// <summary>
        /// Konvertiert einen Datumsstring in einen VDIDatumsstring
        /// </summary>
        /// <param name="Datum">Datum im ShortDate-Format</param>
        /// <returns>String im Format "YYYYMMDD"</returns>
        internal string ConvertShortDateToVDIDate(string Datum)
        {
            try
            {
                // Parsed with the current culture, so the input must match its date format;
                // otherwise, or for null, "" is returned.
                DateTime dt = DateTime.Parse(Datum);
                // Zero-padded to four, two and two digits, the reverse of
                // ConvertVDIDateToShortDate.
                return String.Format("{0:d4}{1:d2}{2:d2}", dt.Year, dt.Month, dt.Day);
            }
            catch (Exception)
            {
                return "";
            }
        }


        #endregion
    }

    /// <summary>
    /// Pairs a table with one of its rows; the constructor does not check that row belongs to
    /// table.
    /// </summary>
    internal class DataTableWithActiveRow
    {
        internal DataTable table;
        internal DataRow row;
        internal DataTableWithActiveRow(DataTable table, System.Data.DataRow row)
        {
            this.table = table;
            this.row = row;
        }
    }

}
