// Stand-in for the maker's Talrovel.Common: the logging namespace the schema generator plug-in (043) imports.
namespace Talrovel.Common.Log
{
	internal static class SchemageneratorNamespaceAnchor
	{
	}
}
