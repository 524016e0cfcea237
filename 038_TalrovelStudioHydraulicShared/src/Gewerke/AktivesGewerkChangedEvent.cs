/*
 * Global event that carries the Gewerk that has become the active one.
 */
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Engine.Events;

namespace Talrovel.Studio.Hydraulic.Shared.Gewerke
{
	public class AktivesGewerkChangedEvent : GlobalEvent
	{
		public IGewerk AktivesGewerk { get; set; }
	}
}
