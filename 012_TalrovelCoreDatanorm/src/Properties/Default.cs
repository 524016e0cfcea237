using System.Configuration;

namespace Talrovel.Core.Datanorm
{
    /// <summary>
    /// Settings of this assembly. ImageSourceUrl is the address the article image cache downloads from; it is
    /// read from the application's configuration (appSettings key "ImageSourceUrl") and points at this machine
    /// unless set.
    /// </summary>
    internal static class Default
    {
        public static string ImageSourceUrl => ConfigurationManager.AppSettings["ImageSourceUrl"] ?? "http://127.0.0.1/";
    }
}
