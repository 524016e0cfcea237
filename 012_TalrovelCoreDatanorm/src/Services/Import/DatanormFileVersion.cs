/*
 * Distinguishes Datanorm file format versions 4 and 5 for import.
 */
namespace Talrovel.Core.Datanorm.Services.Import
{
    public enum DatanormFileVersion
    {
        Version4,
        Version5,
    }
}
