// Stand-in for the entity model Talrovel.Core.EntityModel: what the hydraulic shared part (038) calls on the
// program layers.
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.CadApi.CadFormat;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;

namespace Talrovel.Core.EntityModel.Pipework.Layermodel
{
	public partial class LogicalLayer
	{
		public CadColor CadColor { get; set; }

		public CadLineWeight CadLineWeight { get; set; } = CadLineWeight.Default;

		/// <summary>Tells bound views that the layer's state may have changed.</summary>
		public void UpdateBindings()
		{
		}
	}

	public partial class LogicalLayers
	{
		/// <summary>The layers of a trade; includeHidden false leaves out the layers that are not visible.</summary>
		public IEnumerable<LogicalLayer> GetGewerkSpecificLayers(GewerkId gewerkId, bool includeHidden)
			=> GetGewerkSpecificLayers(gewerkId).Where(l => includeHidden || l.Visible);
	}
}
