// Stand-in for the kernel's property-grid view models of the fluid trades (Talrovel.Core.Hydraulic.UI.Fluid): the base the
// valve label model (003) builds on.
namespace Talrovel.Core.Hydraulic.UI.Fluid.ViewModels.PropertyGrid.Bauteile
{
	public partial class BauteilMitZetaWertEditorViewModel
	{
		public Talrovel.Core.PipeNetwork.Model.Bauteile.IRohrnetzBauteil Model { get; set; }

		/// <summary>The section the built-in part lies on (the kernel looks it up in the last result).</summary>
		protected Talrovel.Core.Hydraulic.Teilstrecken.Teilstrecke TryGetTeilstreckeVonEinbauteil(Talrovel.Core.PipeNetwork.Model.Bauteile.IRohrnetzBauteil einbauteil) => null;
	}
}
