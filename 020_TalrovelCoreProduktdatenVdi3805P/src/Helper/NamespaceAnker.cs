namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Helper
{
    // The fitting adapter imports this namespace; none of its helpers is needed by the code here.
    internal static class NamespaceAnker
    {
    }
}
