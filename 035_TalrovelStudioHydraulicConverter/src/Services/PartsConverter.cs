/*
 * Removes the old parts sidecar file that sits next to a drinking-water drawing.
 */
using System.IO;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Studio.CadApi.DocumentHandling;

namespace Talrovel.Studio.Hydraulic.Converter.Services
{
    internal class PartsConverter : IHydraulicConverter
    {
        /// <summary>
        /// Applies only to the trade with id "Trinkwasser" and only while the sidecar file exists,
        /// so once Execute has deleted the file the converter no longer matches.
        /// </summary>
        public bool CanConvert(IDwgDocument dwgDocument, IGewerk gewerk)
        {
            return gewerk.Id == "Trinkwasser" && File.Exists(GetPartsXmlFilenameOfVersion20(dwgDocument));
        }

        public void Execute(IDwgDocument dwgDocument, IGewerk gewerk)
        {
            File.Delete(GetPartsXmlFilenameOfVersion20(dwgDocument));
        }

        private string GetPartsXmlFilenameOfVersion20(IDwgDocument dwgDocument)
        {
            // Appends ".partsXml" to the full drawing file name in the same folder, e.g. plan.dwg
            // becomes plan.dwg.partsXml.
            return Path.Combine(Path.GetDirectoryName(dwgDocument.FileName), Path.GetFileName(dwgDocument.FileName) + ".partsXml");
        }
    }
}
