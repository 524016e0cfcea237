// Stand-in for the application engine (Talrovel.Studio.Engine): namespaces the labelling UI (009) imports.
namespace Talrovel.Studio.Engine.Services.Document { internal static class BeschriftungUINamespaceAnchor { } }

namespace Talrovel.Studio.Engine.CommandModel
{
	public abstract partial class StudioCommand
	{
		/// <summary>The n-th argument typed after the command name (from 1), null when not given.</summary>
		protected string GetCommandArgs(int index) => index >= 1 && index <= Arguments.Length ? Arguments[index - 1] : null;
	}
}
