/*
 * Finds the parts-list files stored next to project documents. For each document path, it matches
 * every file in the same folder whose name starts with the document's full file name and ends in
 * the persistor's extension. DocumentStücklistenFile pairs the document path with one such file,
 * so one document can yield several pairs, or none. GetStücklistenFiles gets the documents of a
 * project directory from a caller-supplied delegate and returns only the parts-list paths.
 */
using System.Collections.Generic;
using Talrovel.Common.Partslist.Persistence;
using System.IO;
using System.Linq;
using Talrovel.Common;

namespace Talrovel.Core.Partslist.Services
{
    public class DocumentStücklistenFile
    {
        public string DocumentName { get; }
        public string StücklisteName { get; }

        public DocumentStücklistenFile(string documentName, string stücklisteName)
        {
            this.DocumentName = documentName;
            this.StücklisteName = stücklisteName;
        }
    }

    public static class MaterialFilesGetter
    {
        public const string ProjectStücklisteFilename = "Projektstückliste";
        public const string ManuelleStücklisteFilename = "ManuelleStückliste";

        public static IEnumerable<DocumentStücklistenFile> GetDocumentStücklistenFiles(IEnumerable<string> projektDokumente)
        {
            // ToArray runs every directory scan now, once, so later enumerations of the result do
            // not hit the disk again.
            return
                projektDokumente.SelectMany(doc => GetDocumentStücklistenFiles(doc), (doc, file) => file)
                                .ToArray();
        }

        private static IEnumerable<DocumentStücklistenFile> GetDocumentStücklistenFiles(string dwgFile)
        {
            // For example, "C:\P\plan.dwg" searches "C:\P" for "plan.dwg" + "*" + the extension;
            // each hit keeps the full document path next to its own file path.
            return Directory.GetFiles(Path.GetDirectoryName(dwgFile), Path.GetFileName(dwgFile) + "*" + StücklistenPersistor.FileExtension)
                            .Select(f => new DocumentStücklistenFile(dwgFile, f));
        }

        public static IEnumerable<string> GetStücklistenFiles(string projectDirectory, GetStücklistenSourceDocuments getStücklistenSourceDocuments)
        {
            return GetDocumentStücklistenFiles(getStücklistenSourceDocuments(projectDirectory)).Select(sf => sf.StücklisteName);
        }
    }
}
