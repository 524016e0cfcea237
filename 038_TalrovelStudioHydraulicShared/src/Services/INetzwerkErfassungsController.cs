using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PipeNetwork.Model;

namespace Talrovel.Studio.Hydraulic.Shared.Services
{
	/// <summary>
	/// Holds one trade's pipe network captured from the drawing and its capture status.
	/// </summary>
	public interface INetzwerkErfassungsController
	{
		IGewerk Gewerk { get; }

		IMutablePipeNetwork Netzwerk { get; set; }

		NetzwerkErfassungsStatus NetzwerkErfassungsStatus { get; set; }

		void ClearNetwork();

		void AnfordernZeichnungsErfassung(string oldGewerkId = null);

		IMutablePipeNetwork GetNetzwerkMitErfasstenBauteilen();

		IMutablePipeNetwork TryGetZuletztErfasstesNetzwerk();

		IMutablePipeNetwork GetNetzwerkOhneErfassung();

		void UpdateNetzwerk(IMutablePipeNetwork geladenesNetzwerk);
	}
}
