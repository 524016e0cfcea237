// Stand-in for the maker's Talrovel.Core.Partslist.Generator (outside code): the parts-list generators the trade
// plug-ins (029, 045, 024) register in their trade containers, and what their completion services are built with.
// A generator lists the captured network of its calculated trade: a row per component and pipe (symbol, the product's Datanorm
// link where one is assigned, count or length); the list is saved as the drawing's list of the trade.
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Partslist.Model;
using Talrovel.Common.Partslist.Persistence;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.Products;

namespace Talrovel.Core.Partslist.Generator
{
	public partial interface IGewerkStücklistenGenerator
	{
		/// <summary>The items this generator lists for the captured network of the trade.</summary>
		IEnumerable<Stück> ErzeugeStücke(IEnumerable<RohrnetzBauteil> bauteile, string gewerkId);
	}

	/// <summary>The generator of a trade's parts list from its calculated network.</summary>
	public partial class GewerkStücklistenGenerator : IGewerkStücklistenGenerator
	{
		public const string SymbolProperty = "Symbol";

		/// <summary>Saves the list of the trade's generators as the drawing's list of the trade ("&lt;drawing&gt;.&lt;trade&gt;.stl").</summary>
		public static void SpeichereStückliste(IEnumerable<IGewerkStücklistenGenerator> generatoren, IEnumerable<RohrnetzBauteil> bauteile, string gewerkId, string documentFileName)
		{
			var netzwerk = bauteile.ToArray();
			StücklistenPersistor.Save(new Stückliste(generatoren.SelectMany(g => g.ErzeugeStücke(netzwerk, gewerkId))),
				StücklistenPersistor.BerechneStücklistenDateiName(documentFileName, gewerkId, true));
		}

		/// <summary>A row per component (count 1) and per pipe (its length in metres); the parts of a component are listed with it.</summary>
		public virtual IEnumerable<Stück> ErzeugeStücke(IEnumerable<RohrnetzBauteil> bauteile, string gewerkId)
		{
			foreach (var bauteil in bauteile.Where(b => ((IRohrnetzBauteil)b).HauptBauteil == b))
			{
				var rohr = bauteil as PipeSegment;
				var stück = new Stück
				{
					DatanormLink = bauteil.Merkmale?.FestgelegterDatanormLink ?? bauteil.AusgelegterArtikel,
					Menge = rohr != null ? rohr.Länge.InMeter : 1,
					MengenEinheit = rohr != null ? "Meter" : "Stück",
					Gewerk = gewerkId,
					CadHandles = { bauteil.ObjectId },
				};
				stück.SetProperty(SymbolProperty, bauteil.BauteilSymbolId ?? "PipeSegment");
				yield return stück;
			}
		}
	}

	/// <summary>Completes a trade's parts list (e.g. with the sanitary fittings of the other trade).</summary>
	public abstract partial class GewerkStücklistenCompletionService : IGewerkStücklistenGenerator
	{
		protected GewerkStücklistenCompletionService(System.Func<PartslistCompletionDependencies> getDependencies)
		{
			GetDependencies = getDependencies;
		}

		/// <summary>Called when the list is completed: the product data and options read from the drawing then.</summary>
		public System.Func<PartslistCompletionDependencies> GetDependencies { get; }

		/// <summary>What the completion adds (the sanitary fittings of the other trade's product data): nothing is read here.</summary>
		public IEnumerable<Stück> ErzeugeStücke(IEnumerable<RohrnetzBauteil> bauteile, string gewerkId) => Enumerable.Empty<Stück>();
	}

	public partial class PartslistCompletionDependencies
	{
		public PartslistCompletionDependencies(IProductData materialProductData, IProductData haustechnikProductData, bool massenermittlung)
		{
			MaterialProductData = materialProductData;
			HaustechnikProductData = haustechnikProductData;
			Massenermittlung = massenermittlung;
		}

		public IProductData MaterialProductData { get; }

		public IProductData HaustechnikProductData { get; }

		public bool Massenermittlung { get; }
	}
}
