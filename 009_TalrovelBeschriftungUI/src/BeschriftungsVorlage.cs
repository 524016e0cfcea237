/*
 * Wraps a label template stored as an XML file of a typed DataSet: setting FileName derives a
 * display name and a bare file name, the DataSet is loaded from disk on first access, and the save
 * methods write it back. Both reading and writing resolve the path through GetFileName, which
 * falls back to a file in the active project's configuration directory when FileName is empty or
 * no such file exists. CreateBeschriftungsvorlage picks a file name in that directory that is not
 * taken yet, and CreateCopy copies the current file there. Settings are stored as rows keyed by
 * label type.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Talrovel.Beschriftung.UI.Daten;
using Talrovel.Common.Exceptions;
using Talrovel.Common.IO;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Studio;
using BeschriftungsSetting = Talrovel.Core.EntityModel.Beschriftung.BeschriftungsSetting;

namespace Talrovel.Beschriftung.UI
{
    public class BeschriftungsVorlage
    {
        /// <summary>
        /// Cached DataSet; stays null until the DataSet property is first read.
        /// </summary>
        private Daten.BeschriftungsVorlageDataSet _dataSet;

        public const string FileExtension = ".beschriftungsvorlage";

        public const string NeuerVorlageName = "Eigene Vorlage";

        private string _fileName;
        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                var displayName = FileName;
                // Example: "C:\p\A.beschriftungsvorlage" gives DisplayName "A" and
                // FileNameWithoutPath "A.beschriftungsvorlage".
                if (FileName.Contains(FileExtension))
                {
                    // Cuts at the first occurrence of the extension, dropping everything after it.
                    displayName = FileName.Substring(0, FileName.IndexOf(FileExtension));
                }

                // With no backslash, LastIndexOf returns -1, so the start index is 0 and the whole
                // string is kept.
                DisplayName = displayName.Substring(displayName.LastIndexOf('\\') + 1);
                FileNameWithoutPath = FileName.Substring(FileName.LastIndexOf('\\') + 1);
            }
        }

        public string FileNameWithoutPath { get; set; }

        public string DisplayName { get; private set; }

        public Daten.BeschriftungsVorlageDataSet DataSet
        {
            // The first read triggers GetDataSet, so any access to DataSet can read the file and
            // throw InvalidUserOperationException.
            get { return _dataSet ?? (_dataSet = GetDataSet()); }
            private set { _dataSet = value; }
        }

        public BeschriftungsVorlage()
        {
        }

        public BeschriftungsVorlage(string fullFileName)
        {
            FileName = fullFileName;
        }

        public string GetFileName()
        {
            if (!string.IsNullOrEmpty(FileName) && File.Exists(FileName))
            {
                return FileName;
            }

            return Path.Combine(StudioEngine.Projects.ActiveProject.ProjectConfiguration.ProjectConfigurationDirectory, DisplayName + FileExtension);
        }

        public void Delete()
        {
            File.Delete(FileName);
        }

        public BeschriftungsVorlage CreateCopy(string neuerVorlagenName)
        {
            CreateBeschriftungsvorlage(neuerVorlagenName);

            var neueVorlage = CreateBeschriftungsvorlage(neuerVorlagenName);
            var fileInfo = new FileInfo(neueVorlage.FileName);
            neueVorlage.DisplayName = neuerVorlagenName;
            var zielPfad = Path.Combine(fileInfo.Directory.FullName, fileInfo.Name);
            // File.Copy without overwrite throws if the target exists; the name was checked to be
            // free by CreateBeschriftungsvorlage just before.
            File.Copy(FileName, zielPfad);
            // The returned object points at the copied file, and its DisplayName is derived again
            // from that path.
            return new BeschriftungsVorlage {FileName = zielPfad};
        }

        /// <summary>
        ///     Erstellt eine neue Beschriftungsvorlage
        /// </summary>
        public static BeschriftungsVorlage CreateBeschriftungsvorlage(string displayName)
        {
            var projectPath = StudioEngine.Projects.ActiveProject.ProjectConfiguration.ProjectConfigurationDirectory;

            var neueVorlage = Path.Combine(projectPath, displayName + FileExtension);
            var possibleName = neueVorlage;
            if (File.Exists(neueVorlage))
            {
                // The helper's result is treated as a bare name: the directory and extension are
                // added here.
                possibleName = FileIOHelper.IncrementFileName(neueVorlage, projectPath, FileExtension);
                possibleName = Path.Combine(projectPath, possibleName + FileExtension);
            }

            return new BeschriftungsVorlage(possibleName);
        }

        /// <summary>
        ///     Liefert die Beschriftungseinstellungen zum übergebenen Objekt
        /// </summary>
        public BeschriftungsSetting GetBeschriftungsSetting(IBeschriftbareEntity zuBeschriftendeEntity, string beschriftungsTyp)
        {
            // Returns null when no row exists for this label type; the entity argument plays no
            // part in the lookup.
            var beschriftungsSettingsRow = DataSet.BeschriftungsSettings.FindByObjectTypeId(beschriftungsTyp);

            return beschriftungsSettingsRow?.AsBeschriftungsSetting();
        }

        private BeschriftungsVorlageDataSet GetDataSet()
        {
            try
            {
                BeschriftungsVorlageDataSet beschriftungsVorlageDataSet = new BeschriftungsVorlageDataSet();
                beschriftungsVorlageDataSet.ReadXml(GetFileName());
                return beschriftungsVorlageDataSet;
            }
            catch (Exception ex)
            {
                // Any failure while reading, including a missing file, is reported with the
                // resolved path and the original message.
                throw new InvalidUserOperationException(
                    $"Die Beschriftungsvorlage '{GetFileName()}' konnte nicht geladen werden. Bitte erstellen Sie eine neue Beschriftungsvorlage oder setzen sie die Beschriftung auf Standardeinstellungen zurück. (Fehlerursache: {ex.Message})",
                    false);
            }
        }

        public void SaveBeschriftungsSetting(string beschriftungsTyp, BeschriftungsSetting setting)
        {
            bool isNeu = false;
            BeschriftungsVorlageDataSet.BeschriftungsSettingsRow beschriftungSettingsRow = DataSet.BeschriftungsSettings.FindByObjectTypeId(beschriftungsTyp);
            if (beschriftungSettingsRow == null)
            {
                beschriftungSettingsRow = DataSet.BeschriftungsSettings.NewBeschriftungsSettingsRow();
                beschriftungSettingsRow.ObjectTypeId = beschriftungsTyp;
                // The enabled flag is set only for new rows, so existing rows keep their stored
                // Beschriften value.
                beschriftungSettingsRow.Beschriften = setting.IsByDefaultEnabled;
                isNeu = true;
            }
            beschriftungSettingsRow.Merkmale = setting.Merkmale;
            beschriftungSettingsRow.MerkmalFormat = setting.MerkmalFormat;
            beschriftungSettingsRow.Positionierung = (short)setting.Positionierung;
            beschriftungSettingsRow.TextStyleId = setting.TextStyle;
            beschriftungSettingsRow.TextOrientation = (short)setting.TextOrientation;
            beschriftungSettingsRow.UseLayerColor = setting.UseLayerColor;
            if (isNeu)
            {
                // New rows must be added to the table, otherwise they are not saved.
                DataSet.BeschriftungsSettings.Rows.Add(beschriftungSettingsRow);
            }
            else
            {
                beschriftungSettingsRow.AcceptChanges();
            }

            // Commits pending changes, then writes the whole DataSet to the path from GetFileName,
            // which may be the fallback project path.
            DataSet.BeschriftungsSettings.AcceptChanges();
            DataSet.WriteXml(GetFileName());
        }

        public void Save()
        {
            // Accessing DataSet here loads the file first if it has not been loaded yet.
            DataSet.AcceptChanges();
            DataSet.WriteXml(GetFileName());
        }
    }
}
