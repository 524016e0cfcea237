// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (drinking-water kernel, as the drinking-water views
// (047) call it): the kernel's events and settings the bootstrapper wires (log folder, messages, progress, message boxes,
// backtracking visualizer), the component mapper of the persistence, the flow paths and circulation systems the views
// show, the heat-loss and ejection-time services they hand on. Plain: nothing is calculated here.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.IronPersistence.Mapper
{
	/// <summary>Maps the components of a trade to their stored form.</summary>
	public partial interface IIronMapper
	{
	}

	public partial class BauteilMapper : IIronMapper
	{
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Persistence
{
	public partial class TrinkwasserBauteilMapper : Talrovel.Core.IronPersistence.Mapper.BauteilMapper
	{
	}
}

namespace Talrovel.Core.Hydraulic.Shared.Events
{
	using Talrovel.Common.UiServices.MessageBox;

	/// <summary>The kernel asks the user a question; the handler writes the answer back.</summary>
	public partial class MessageBoxEvent : EventArgs
	{
		public string Message { get; set; }

		public string Title { get; set; }

		public StudioMessageBoxButton Buttons { get; set; }

		public StudioMessageBoxResult MessageBoxResult { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Kernel
{
	using Talrovel.Common.UiServices.Progress;
	using Talrovel.Core.Hydraulic.Shared.Events;

	/// <summary>Shows the kernel's search for a balancing of circulation circuits.</summary>
	public partial interface IBacktrackingVisualizer
	{
	}

	public partial class TrinkwasserRechenkern
	{
		private Func<IBacktrackingVisualizer> _backtrackingVisualizerFactory;

		/// <summary>Folder the kernel writes its log files to.</summary>
		public string LoggingFolderPath { get; set; }

		public event EventHandler<ProgressEvent> Progress;

		public event EventHandler<MessageEvent> PublishMessage;

		public event EventHandler<CreateTeilstreckeEvent> CreateTeilstrecke;

		public event EventHandler<MessageBoxEvent> MessageBox;

		public void RegisterBacktrackingVisualizerFactory(Func<IBacktrackingVisualizer> backtrackingVisualizerFactory)
		{
			_backtrackingVisualizerFactory = backtrackingVisualizerFactory;
		}
	}

	/// <summary>Registers the kernel's services of the drinking-water trade in a trade container.</summary>
	public static partial class TrinkwasserCoreBootStrapperService
	{
		public static void RegisterGewerkServices(global::Unity.IUnityContainer gewerkContainer, Func<string> loggingFolderPathFactory)
		{
			global::Unity.UnityContainerExtensions.RegisterType<Services.Auslegung.Thermisch.IAusstoßzeitErmittlungsService, Services.Auslegung.Thermisch.AusstoßzeitErmittlungsService>(gewerkContainer);
		}
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Teilstrecken
{
	/// <summary>A section of a drinking-water network.</summary>
	[Serializable]
	public partial class TrinkwasserTeilstrecke : Teilstrecke
	{
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	public partial class TeilstreckenDaten
	{
		/// <summary>The results of the given kind that the calculation attached to the section.</summary>
		public List<object> Ergebnisse { get; } = new List<object>();

		public bool TryGetErgebnis<TErgebnis>(out TErgebnis ergebnis)
		{
			ergebnis = Ergebnisse.OfType<TErgebnis>().FirstOrDefault();
			return ergebnis != null;
		}
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken.Annotations
{
	/// <summary>Marks the method that raises PropertyChanged (code-analysis annotation).</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed partial class NotifyPropertyChangedInvocatorAttribute : Attribute
	{
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Volumenstromberechnung.Din1988.Model
{
	/// <summary>The flow rate of a section after DIN 1988.</summary>
	public partial interface ITeilstreckenVolumenstromNachDin1988
	{
		IRohrnetzBauteil GrößterVerbraucher { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Fluid.Contracts
{
	/// <summary>A flow path from the house connection to a draw-off point.</summary>
	public partial interface IEntnahmeFließweg : IAusgelegterFließweg
	{
		IEnumerable<Teilstrecke> Teilstrecken { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse
{
	using Talrovel.Core.Hydraulic.Fluid.Contracts;

	public static partial class TrinkwasserAuslegungsErgebnisExtensions
	{
		/// <summary>The flow paths of the result that end at the component (the kernel's flow paths are not here: none).</summary>
		public static IEnumerable<IEntnahmeFließweg> GetFließwege(this IAuslegungsErgebnis auslegungsErgebnis, IRohrnetzBauteil endbauteil) => new IEntnahmeFließweg[0];
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Contracts
{
	/// <summary>A drinking-water heater's settings of a circulation system.</summary>
	public partial class WärmeErzeugerMerkmale
	{
		public TemperaturDifferenz? TemperaturSpreizung { get; set; }

		public Temperatur? VorlaufTemperatur { get; set; }
	}

	public partial class WärmeErzeuger
	{
		public WärmeErzeugerMerkmale Merkmale { get; set; } = new WärmeErzeugerMerkmale();
	}

	/// <summary>Computes the temperature along inliner (pipe-in-pipe) sections.</summary>
	public partial interface IInlinerTemperaturverlaufBerechnungRegel
	{
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Services
{
	using Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Contracts;

	public partial class ZirkulationsAnlage
	{
		public BetriebsFall ZirkulationsBetriebsFall { get; set; }

		public WärmeErzeuger WärmeErzeuger { get; set; } = new WärmeErzeuger();
	}

	public partial class ZirkulationsKreis
	{
		public IEnumerable<Teilstrecke> Vorlauf { get; set; } = new Teilstrecke[0];

		public IEnumerable<Teilstrecke> Rücklauf { get; set; } = new Teilstrecke[0];
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung.Thermisch
{
	/// <summary>Finds the ejection times of draw-off points.</summary>
	public partial class AusstoßzeitErmittlungsService : IAusstoßzeitErmittlungsService
	{
	}
}

namespace Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels
{
	using Talrovel.Core.Hydraulic.Services.Events;

	public partial interface ITrinkwasserAuslegungsOptionenController
	{
		TrinkwasserOptionen TrinkwasserOptionen { get; }
	}

	public partial class TrinkwasserAuslegungsOptionenController
	{
		public TrinkwasserOptionen TrinkwasserOptionen => BerechnungOptions;

		/// <summary>The options changed: the controller's pages read them anew (none are kept here).</summary>
		protected void OnHydraulikOptionenChanged(HydraulikOptionenChangedEvent hydraulikOptionenChangedEvent)
		{
		}
	}

	public partial class TrinkwasserOptionen
	{
		public MindestdruckOptionen MindestdruckOptionen { get; set; } = new MindestdruckOptionen();
	}

	public partial class MindestdruckOptionen
	{
		public Druck MaximalerRuheDruck { get; set; }
	}

	public partial class TrinkwasserDimensionierungsOptionen
	{
		public ZirkulationsDimensionierungsOptionen PwhZirkulationsDimensionierungsOptionen { get; set; } = new ZirkulationsDimensionierungsOptionen();

		public ZirkulationsDimensionierungsOptionen PwcZirkulationsDimensionierungsOptionen { get; set; } = new ZirkulationsDimensionierungsOptionen();
	}

	public partial class ZirkulationsDimensionierungsOptionen
	{
		public TemperaturDifferenz MaximalZulässigeSpreizung { get; set; }

		public Temperatur DefaultVorlaufTemperatur { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Ventile
{
	using Talrovel.Common.Domaintypes;
	using Talrovel.Common.Domaintypes.Hydraulik;
	using Talrovel.Core.Produktdaten.Repositories;
	using Talrovel.Core.Products;

	/// <summary>Attributes of a regulating valve as the balancing set them.</summary>
	[Serializable]
	public partial class RegulierVentilMerkmale : BauteilMerkmale
	{
		public DruckVerlust? Differenzdruck { get; set; }

		public KvWert? KvWert { get; set; }
	}

	public partial class RegulierVentil
	{
		public new RegulierVentilMerkmale Merkmale { get; } = new RegulierVentilMerkmale();

		/// <summary>The articles of the valve's fixed product sequence (the active ones).</summary>
		public IEnumerable<DatanormLink> TryGetProduktfolge(IProduktfolgeProvider produktfolgeProvider)
			=> produktfolgeProvider.GetProduktfolge(Merkmale.FestgelegteProduktfolgeId)?.Produkte.Where(p => p.IsEnabled).Select(p => p.DatanormLink) ?? new DatanormLink[0];

		public T GetProdukt<T>(ITechnischeDatenRepository technischeDatenRepository, DatanormLink datanormLink)
			=> (T)technischeDatenRepository.GetProdukt(datanormLink, typeof(T));
	}

	/// <summary>A static (hand-set) regulating valve.</summary>
	public partial class StatischesRegulierVentil : RegulierVentil
	{
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.Erkennung.Druckstufen
{
	using Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Services;

	public partial class Druckstufe
	{
		public IEnumerable<ZirkulationsAnlage> ZirkulationsAnlagen { get; set; } = new ZirkulationsAnlage[0];
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Services
{
	public partial class ZirkulationsAnlage
	{
		public IEnumerable<ZirkulationsKreis> ZirkulationsKreise { get; set; } = new ZirkulationsKreis[0];
	}

	public partial class ZirkulationsKreis
	{
		public Teilstrecke ErsteRücklaufTeilstrecke => Rücklauf.First();

		public IEnumerable<Teilstrecke> Teilstrecken => Vorlauf.Concat(Rücklauf).ToArray();
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse
{
	using Talrovel.Core.Hydraulic.Trinkwasser.Services.Erkennung.Druckstufen;

	public partial interface ITrinkwasserAuslegungsErgebnis
	{
		/// <summary>The pressure zones of the network with their circulation systems.</summary>
		IEnumerable<Druckstufe> Druckstufen { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung
{
	using Talrovel.Core.Hydraulic.Trinkwasser.Services.Erkennung.Druckstufen;

	public partial class TrinkwasserAuslegungsErgebnis
	{
		/// <summary>The pressure zones the calculation found (the kernel's zone detection is not here: none).</summary>
		public IEnumerable<Druckstufe> Druckstufen { get; set; } = new Druckstufe[0];
	}
}
