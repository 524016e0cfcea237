/*
 * Moves the drawing settings from the old project archive into their own DrawingSettings.xml in
 * the document archive, then loads that file into the document's DrawingInfo. CanConvert reports
 * true only when the new file is missing and the old archive contains the entry. Execute then
 * extracts the entry and loads it. Both methods go through GetDrawingSettings, which passes the
 * zip entry to a callback while the archive is still open.
 */
using System.IO;
using System.IO.Compression;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.CadApi.DocumentHandling;

namespace Talrovel.Studio.Hydraulic.Converter.Services
{
    /// <summary>
    /// Alte Dateien haben die <see cref="DrawingInfo"/> noch im Projektarchiv (Project.dpa) gespeichert. 
    /// </summary>
    internal class DrawingInfoConverter : IHydraulicConverter
    {
        private const string DrawingSettingsFileName = "DrawingSettings.xml";

        public bool CanConvert(IDwgDocument dwgDocument, IGewerk gewerk)
        {
            // Neues Format
            if (File.Exists(dwgDocument.Archive.ProvidePath(DrawingSettingsFileName)))
            {
                // If the settings file already exists, the document is in the new format and needs
                // no conversion.
                return false;
            }

            var entryExists = false;

            // The callback runs only for a non-null entry, so entryExists stays false when the
            // archive file or the entry is missing.
            GetDrawingSettings(dwgDocument, e => entryExists = e != null);

            return entryExists;
        }

        public void Execute(IDwgDocument dwgDocument, IGewerk gewerk)
        {
            var drawingSettingsFilename = dwgDocument.Archive.ProvidePath(DrawingSettingsFileName);

            // ExtractToFile without overwrite throws if the target exists, so this relies on
            // CanConvert having found no DrawingSettings.xml first.
            GetDrawingSettings(dwgDocument, e => e.ExtractToFile(drawingSettingsFilename));

            (dwgDocument.DrawingInfo as DrawingInfo)?.LoadFromFile(drawingSettingsFilename);
        }

        private void GetDrawingSettings(IDwgDocument dwgDocument, System.Action<ZipArchiveEntry> processEntry)
        {
            var projectFile = dwgDocument.Archive.ProvidePath(@"DPNI\Project.dpa");

            if (File.Exists(projectFile))
            {
                // The entry is only usable while the archive is open, so processEntry must finish
                // inside this using block.
                using (var archive = ZipFile.OpenRead(projectFile))
                {
                    var entry = archive.GetEntry(DrawingSettingsFileName);

                    if (entry != null)
                    {
                        processEntry(entry);
                    }
                }
            }
        }
    }
}
