/*
 * Locks the current dimensioning of the design result by fixing each section's nominal size to the
 * size of its current pipe. The command is enabled only while the result is up to date.
 */
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Views.Commands.Adapter;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
	[CommandRegistration("LockDimensions", CommandAdapterType = typeof(IsErgebnisAktuellAdapter))]
	public class LockDimensionsCommand : AuslegungsErgebnisCommand
	{
		public override void ExecuteNonInteractive()
		{
			foreach (Teilstrecke teilstrecke in base.AuslegungsErgebnis.Teilstrecken)
			{
				// Sections inside a component are skipped and keep their fixed size.
				if (!teilstrecke.IstBauteilInterneTeilstrecke)
				{
					teilstrecke.Merkmale.FestgelegteNennweite = teilstrecke.Rohr.Nennweite;
				}
			}
		}
	}
}
