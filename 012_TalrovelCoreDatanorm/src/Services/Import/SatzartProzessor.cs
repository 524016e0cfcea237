using System;
using System.Collections.Generic;
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Datanorm.Services.Import
{
    public abstract class SatzartProzessor : IDisposable
    {
        public abstract void ImportRecord(string record, Hersteller hersteller, object context);
        public List<object> DatenSätze { get; set; }
        /// <summary>
        /// Left null by the constructor until assigned.
        /// </summary>
        public Dictionary<string, SatzartProzessor> Satzarten { get; set; }
        protected SatzartProzessor(string satzart, DatanormFileVersion version)
        {
            Version = version;
            SatzArt = satzart;
            DatenSätze = new List<object>();
        }

        public string SatzArt { get; protected set; }
        public DatanormFileVersion Version { get; protected set; }

        // Implementiert IDisposable.
        // Nicht virtuell – Sie dürfen diese Methode von abgeleiteten Klassen nicht überschreiben.
        // Verwenden Sie stattdessen die Methode für freigegebene Bereinigungsvorgänge Dispose (Boolean).
        public void Dispose()
        {
            Dispose(true);
            // Cleanup is done, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Runs only when Dispose was never called; with false, overrides must not touch managed
        /// objects.
        /// </summary>
        ~SatzartProzessor()
        {
            Dispose(false);
        }
    }
}
