// Stand-in for the hydraulic kernel Talrovel.Core.Hydraulic: a section is a labellable object of the network.
namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	public partial class Teilstrecke : Talrovel.Core.PipeNetwork.Model.Bauteile.IBeschriftbar
	{
	}
}
