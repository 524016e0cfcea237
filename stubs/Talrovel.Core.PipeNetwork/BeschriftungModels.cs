// Stand-in for the maker's pipe-network model (Talrovel.Core.PipeNetwork): the namespace the drinking-water label models (005) import.
namespace Talrovel.Core.PipeNetwork.Model.DomainTypes { internal static class BeschriftungNamespaceAnchor { } }
