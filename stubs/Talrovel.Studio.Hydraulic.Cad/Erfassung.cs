// Stand-in for the maker's Talrovel.Studio.Hydraulic.Cad (drawing optimisation rules): what the capture rule of 036
// (GezeichnetesRohrnetzOptimierungsRegel) holds. The rules change nothing in the drawing here.
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Core.EntityModel.Pipework.RohrnetzOptimierung;
using Talrovel.Core.EntityModel.Pipework.RohrnetzOptimierung.Rules;
using Talrovel.Studio.CadApi.DocumentHandling;

namespace Talrovel.Studio.Hydraulic.Cad.Services.RohrnetzOptimierung.Rules
{
	/// <summary>Splits crossing lines where they are joined.</summary>
	public partial class KreuzungsOptimierungsRegel : IRohrnetzOptimierungsRegel
	{
		public void Execute(GewerkId gewerkId)
		{
		}
	}

	/// <summary>Upgrades drawings of older versions.</summary>
	public partial class UpgradeToStudio20Regel : IRohrnetzOptimierungsRegel
	{
		public void Execute(GewerkId gewerkId)
		{
		}
	}

	/// <summary>Joins component connections that lie on a line but are not connected.</summary>
	public partial class FindeFehlendeAnbindepunkteRegel : IRohrnetzOptimierungsRegel
	{
		private readonly ICadDocument _cadDocument;
		private readonly IComponentRepository _bauteilRepository;
		private readonly LayerVerbinderSweepLineAlgorithmus _layerVerbinder;

		public FindeFehlendeAnbindepunkteRegel(ICadDocument cadDocument, IComponentRepository bauteilRepository, LayerVerbinderSweepLineAlgorithmus layerVerbinder)
		{
			_cadDocument = cadDocument;
			_bauteilRepository = bauteilRepository;
			_layerVerbinder = layerVerbinder;
		}

		public void Execute(GewerkId gewerkId)
		{
		}
	}
}

namespace Talrovel.Studio.Hydraulic.Cad.SymbolLibrary
{
	using System.Collections.Generic;
	using Talrovel.Core.BauteilLibrary.Contracts;

	/// <summary>The symbols of the drawing library.</summary>
	public partial interface IBauteilLibrary
	{
		IEnumerable<IComponent> Bauteile { get; }
	}
}
