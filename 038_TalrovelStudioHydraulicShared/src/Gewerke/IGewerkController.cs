using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Services.GewerkModel;

namespace Talrovel.Studio.Hydraulic.Shared.Gewerke
{
	/// <summary>
	/// Holds the active trade of the application and the trades it can switch to.
	/// </summary>
	public interface IGewerkController
	{
		IGewerk AktivesGewerk { get; set; }

		IEnumerable<IGewerk> VerfügbareGewerke { get; set; }
	}
}
