// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (calculation kernels, as the console calculation
// tools (022) call them): the part the three trade kernels share. The section model of a loaded network holds one
// section per component, with the attributes imported for the component's id; the design result holds those sections with
// what they carry and each consumer's flow path (the kernel's sizing is not here: nothing is calculated). Also the data block type mapping, the pipe-sequence finder,
// the option-change handlers of a document and the component classes whose type constructors the tools run.
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.Model
{
	/// <summary>
	/// Builds the section model of a network: one section per component (as the trade's kernel makes it, by default with
	/// the medium of its first connection), numbered in order with the numbers no other section has (unless the user fixed its number), with the
	/// attributes imported for its id and the length given, else that of the drawn pipe, else the distance between a pipe's outer nodes (a
	/// component that is no pipe has no length).
	/// </summary>
	public static partial class TeilstreckenModellErmittlung
	{
		/// <summary>The plain section of a component: the medium of its first connection, the component as its part.</summary>
		internal static Teilstrecke NeueTeilstrecke(RohrnetzBauteil bauteil) => new Teilstrecke
		{
			Medium = bauteil.Anschlüsse.FirstOrDefault()?.Medium ?? Medium.Undefined,
			Einbauteile = { new Einbauteil { HauptBauteil = bauteil, ObjectId = bauteil.ObjectId, Name = bauteil.Name } },
		};

		public static TeilstreckenModell Ermittle(IPipeNetwork network, IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale, System.Func<RohrnetzBauteil, Teilstrecke> neueTeilstrecke = null)
		{
			var modell = new TeilstreckenModell();
			var vergebeneNummern = new HashSet<int>(network.Bauteile.Select(b => importierteTeilstreckenMerkmale.TryGetValue(b.ObjectId, out var m) && m.IstFestgelegteTeilstreckenNummer ? m.TeilstreckenNummer : 0));
			foreach (var bauteil in network.Bauteile)
			{
				var teilstrecke = neueTeilstrecke?.Invoke(bauteil) ?? NeueTeilstrecke(bauteil);
				teilstrecke.TeilstreckenId = bauteil.ObjectId;
				if (importierteTeilstreckenMerkmale.TryGetValue(bauteil.ObjectId, out var merkmale))
				{
					teilstrecke.SetMerkmale(merkmale);
				}
				teilstrecke.Merkmale.TeilstreckenId = teilstrecke.TeilstreckenId;
				if (!teilstrecke.Merkmale.IstFestgelegteTeilstreckenNummer)
				{
					var nummer = modell.AlleTeilstrecken.Count + 1;
					while (!vergebeneNummern.Add(nummer))
					{
						nummer++;
					}
					teilstrecke.Merkmale.TeilstreckenNummer = nummer;
				}
				teilstrecke.Name = teilstrecke.Merkmale.TeilstreckenNummer.ToString();
				teilstrecke.Länge = teilstrecke.Merkmale.FestgelegteLänge ?? GetLänge(bauteil);
				modell.AlleTeilstrecken.Add(teilstrecke);
			}
			return modell;
		}

		private static Länge GetLänge(IRohrnetzBauteil bauteil)
		{
			if (bauteil is PipeSegment rohr && rohr.Länge.InMeter > 0)
			{
				return rohr.Länge;
			}
			// A pipe of the drawing, or of a network file (its pipe symbol or none).
			if (!(bauteil is PipeSegment) && bauteil.BauteilSymbolId != null && bauteil.BauteilSymbolId != nameof(PipeSegment))
			{
				return Länge.Zero;
			}
			var punkte = bauteil.Anschlüsse.Where(a => a.Node != null).Select(a => a.Node.Position).ToArray();
			if (punkte.Length < 2)
			{
				return Länge.Zero;
			}
			var (a, b) = (punkte[0], punkte[punkte.Length - 1]);
			return new Länge(System.Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y) + (b.Z - a.Z) * (b.Z - a.Z)));
		}
	}

	/// <summary>The design result of a network: its sections and the components they run through.</summary>
	[System.Serializable]
	public abstract partial class KernelAuslegungsErgebnis : AuslegungsErgebnis, IAuslegungsErgebnis
	{
		protected KernelAuslegungsErgebnis(TeilstreckenModell teilstreckenModell)
		{
			Teilstrecken = teilstreckenModell.AlleTeilstrecken.ToArray();
		}

		public IEnumerable<Teilstrecke> Teilstrecken { get; }

		public IEnumerable<IRohrnetzBauteil> Bauteile => Teilstrecken.SelectMany(t => t.Bauteile).Distinct().ToArray();

		private IEnumerable<ITeilstreckenFolge> _teilstreckenFolgen;

		/// <summary>For each consumer its sections from the network's start.</summary>
		public IEnumerable<ITeilstreckenFolge> TeilstreckenFolgen => _teilstreckenFolgen ??= FließwegErmittlung.GetTeilstreckenFolgen(Teilstrecken);
	}
}

namespace Talrovel.Core.Hydraulic.Persistence
{
	/// <summary>Maps the attribute types of components to the data block types they are stored under.</summary>
	public partial interface IDataBlockTypeMapping
	{
	}

	public partial class DataBlockTypeMapping : IDataBlockTypeMapping
	{
	}
}

namespace Talrovel.Core.Hydraulic.Contracts.RohrFolgen
{
	/// <summary>Finds the pipe sequence of a section.</summary>
	public partial interface IRohrfolgeErmittler
	{
	}
}

namespace Talrovel.Core.Hydraulic.Services.RohrFolgen
{
	public partial class RohrfolgeErmittler : Talrovel.Core.Hydraulic.Contracts.RohrFolgen.IRohrfolgeErmittler
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.Optionen
{
	using Talrovel.Core.Hydraulic.Services.Events;

	public delegate void BauteilOderTeilstreckenPropertyChangedHandler(BauteilOderTeilstreckenPropertyChangedEvent args);

	public delegate void ErfassungsOptionenChangedHandler(ErfassungsOptionenChangedEvent args);

	public delegate void HydraulikOptionenChangedHandler(HydraulikOptionenChangedEvent args);

	/// <summary>What a document does when its options or a component or section change.</summary>
	public partial interface IOptionsChangedHandler
	{
		BauteilOderTeilstreckenPropertyChangedHandler BauteilOderTeilstreckenPropertyChangedHandler { get; }
		ErfassungsOptionenChangedHandler ErfassungsOptionenChangedHandler { get; }
		HydraulikOptionenChangedHandler HydraulikOptionenChangedHandler { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Services.Events
{
	/// <summary>The capture options of a trade's document changed.</summary>
	public partial class ErfassungsOptionenChangedEvent : GewerkModel.GewerkAndDocumentEvent
	{
	}

	/// <summary>The calculation options of a trade's document changed.</summary>
	public partial class HydraulikOptionenChangedEvent : GewerkModel.GewerkAndDocumentEvent
	{
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile
{
	public partial class MischVerbraucher : RohrnetzBauteil
	{
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Bauteile.Einbauteile
{
	public partial class EntwässerungsObjekt : RohrnetzBauteil
	{
	}
}
