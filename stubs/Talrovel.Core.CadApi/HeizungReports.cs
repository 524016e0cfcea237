// Stand-in for the CAD part Talrovel.Core.CadApi: the highlighting of drawing objects in report images, as the heating
// reports (030) hand it on.
namespace Talrovel.Core.CadApi.ImageHighlighting
{
	public partial interface ICadImageHighlightService
	{
	}
}

namespace Talrovel.Core.CadApi.ImageHighlighting
{
	/// <summary>The host's highlighting of drawing objects in report images (no images here).</summary>
	public partial class CadImageHighlightService : ICadImageHighlightService
	{
	}
}
