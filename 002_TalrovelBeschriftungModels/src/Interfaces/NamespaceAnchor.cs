namespace Talrovel.Beschriftung.Models.Interfaces
{
    /// <summary>
    /// The label models of the trades import this namespace; it holds no types of its own.
    /// </summary>
    internal static class NamespaceAnchor
    {
    }
}
