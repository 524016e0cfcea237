/*
 * Keeps the calculation state of one trade: the section attributes entered by the user, the
 * section model derived from the captured network, and the last design result with the model it
 * was computed from. The section model is built lazily and cached until a new capture or a cleared
 * network drops it. GetAuslegungsErgebnisAsync checks the licensed flow-path count, calculates,
 * and publishes ErgebnisChangedEvent. Network, component, section and option events only mark the
 * result outdated, while a change of capturing options forces a new capture. None of this reacts
 * to events until InitEventListening has been called. Status changes raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.Auslegung;
using Talrovel.Core.Hydraulic.Services.Events;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.Optionen;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.Contracts;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Events;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Hydraulic.Shared.Services
{
	/// <summary>
	/// Calculation controller of one trade in one drawing: finds the sections of the captured network with the
	/// trade's kernel, calculates them and keeps the last result until the network, a component, a section or the
	/// options change.
	/// </summary>
	public abstract class BerechnungsController<TCapturingOptions, TBerechnungsOptions> : IBerechnungsControllerExtensions, INotifyPropertyChanged
	{
		private readonly IGewerk _gewerk;
		private readonly INetzwerkErfassungsController _netzwerkErfassungsController;
		private readonly Func<IAuslegungsService<TCapturingOptions, TBerechnungsOptions>> _auslegungsServiceFactory;
		private readonly IGewerkAndDocumentEventAggregator _gewerkAndDocumentEventAggregator;
		private readonly IMessageCollection _messageCollection;
		private readonly IProgressIndicator _progressIndicator;
		private readonly Func<IFehlendeOptionenDialog> _fehlendeHydraulikOptionenDialogFactory;
		private readonly IAuslegungsOptionenController<TCapturingOptions, TBerechnungsOptions> _auslegungsOptionenController;
		private readonly IMessageBox _messageBox;
		private readonly Func<IOptionenStatusProvider> _optionenStatusProviderFactory;

		/// <summary>
		/// Section attributes keyed by section id. The field is never null, and it seeds the next
		/// section model so that user input survives a new capture.
		/// </summary>
		private IDictionary<string, TeilstreckenMerkmale> _eingabenModell = new Dictionary<string, TeilstreckenMerkmale>();
		private TeilstreckenModell _teilstreckenModell;
		/// <summary>
		/// The model the last result was computed from. It is kept when _teilstreckenModell is
		/// dropped, so an outdated result still has its own sections.
		/// </summary>
		private TeilstreckenModell _ergebnisTeilstreckenModell;
		/// <summary>
		/// SetzeErgebnisZurück does not clear this field; it only changes the status, so the last
		/// result stays readable.
		/// </summary>
		private IAuslegungsErgebnis _auslegungsErgebnis;

		protected BerechnungsController(IGewerk gewerk, INetzwerkErfassungsController netzwerkErfassungsController,
			Func<IAuslegungsService<TCapturingOptions, TBerechnungsOptions>> auslegungsServiceFactory,
			IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator, IMessageCollection messageCollection,
			IProgressIndicator progressIndicator, Func<IFehlendeOptionenDialog> fehlendeHydraulikOptionenDialogFactory,
			IAuslegungsOptionenController<TCapturingOptions, TBerechnungsOptions> auslegungsOptionenController,
			IMessageBox messageBox, Func<IOptionenStatusProvider> optionenStatusProviderFactory)
		{
			_gewerk = gewerk;
			_netzwerkErfassungsController = netzwerkErfassungsController;
			_auslegungsServiceFactory = auslegungsServiceFactory;
			_gewerkAndDocumentEventAggregator = gewerkAndDocumentEventAggregator;
			_messageCollection = messageCollection;
			_progressIndicator = progressIndicator;
			_fehlendeHydraulikOptionenDialogFactory = fehlendeHydraulikOptionenDialogFactory;
			_auslegungsOptionenController = auslegungsOptionenController;
			_messageBox = messageBox;
			_optionenStatusProviderFactory = optionenStatusProviderFactory;
		}

		private AuslegungsStatus _auslegungsStatus;
		private TeilstreckenErfassungsStatus _teilstreckenErfassungsStatus;

		/// <summary>The selection view models listen to the statuses (PropertyChanged).</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		public AuslegungsStatus AuslegungsStatus
		{
			get => _auslegungsStatus;
			protected set => SetzeStatus(ref _auslegungsStatus, value);
		}

		public TeilstreckenErfassungsStatus TeilstreckenErfassungsStatus
		{
			get => _teilstreckenErfassungsStatus;
			private set => SetzeStatus(ref _teilstreckenErfassungsStatus, value);
		}

		/// <summary>
		/// Raises PropertyChanged only on a real change. CallerMemberName supplies the calling
		/// property's name, for example "AuslegungsStatus".
		/// </summary>
		private void SetzeStatus<T>(ref T status, T value, [CallerMemberName] string propertyName = null)
		{
			if (!Equals(status, value))
			{
				status = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Null when the calculation options do not implement IImmutableOptions.
		/// </summary>
		public IImmutableOptions Options => _auslegungsOptionenController.BerechnungOptions as IImmutableOptions;

		/// <summary>
		/// Starts at 0. Until SetMaxFlowpathCount is called, any network with at least one end
		/// component fails PrüfeFließwegAnzahl.
		/// </summary>
		public int MaxFlowpathCount { get; private set; }

		public void InitEventListening()
		{
			// Network, component, section and calculation-option changes only invalidate the
			// result. Capturing-option changes instead discard the captured sections through a new
			// capture.
			_gewerkAndDocumentEventAggregator.Subscribe<RohrnetzChangedEvent>(e => SetzeErgebnisZurück());
			_gewerkAndDocumentEventAggregator.Subscribe<BauteilOderTeilstreckenPropertyChangedEvent>(e => SetzeErgebnisZurück());
			_gewerkAndDocumentEventAggregator.Subscribe<HydraulikOptionenChangedEvent>(e => SetzeErgebnisZurück());
			_gewerkAndDocumentEventAggregator.Subscribe<ErfassungsOptionenChangedEvent>(e => AnfordernZeichnungsErfassung());
		}

		public void SetMaxFlowpathCount(int maxFlowpathCount)
		{
			MaxFlowpathCount = maxFlowpathCount;
		}

		/// <summary>
		/// Restores a stored state. Both models are set to the same instance and the statuses
		/// follow from null or non-null, without publishing ErgebnisChangedEvent.
		/// </summary>
		public void SetErgebnisModell(TeilstreckenModell teilstreckenModell, IAuslegungsErgebnis auslegungsErgebnis)
		{
			_teilstreckenModell = teilstreckenModell;
			_ergebnisTeilstreckenModell = teilstreckenModell;
			_auslegungsErgebnis = auslegungsErgebnis;
			TeilstreckenErfassungsStatus = teilstreckenModell == null ? TeilstreckenErfassungsStatus.NichtErfasst : TeilstreckenErfassungsStatus.Vollständig;
			AuslegungsStatus = auslegungsErgebnis == null ? AuslegungsStatus.UnBerechnet : AuslegungsStatus.Berechnet;
		}

		public void SetEingabenModell(IDictionary<string, TeilstreckenMerkmale> teilstreckenMerkmale)
		{
			// Null becomes an empty dictionary, so later copies never see null. The attributes
			// take effect the next time the section model is built.
			_eingabenModell = teilstreckenMerkmale ?? new Dictionary<string, TeilstreckenMerkmale>();
		}

		public void AnfordernZeichnungsErfassung(string oldGewerkId = null)
		{
			_netzwerkErfassungsController.AnfordernZeichnungsErfassung(oldGewerkId);
			// The merged attributes must be read before _teilstreckenModell is set to null.
			// GetZuletztGeltendeTeilstreckenMerkmale takes edits from the captured sections, and
			// in the reverse order those edits would be lost.
			_eingabenModell = GetZuletztGeltendeTeilstreckenMerkmale();
			_teilstreckenModell = null;
			TeilstreckenErfassungsStatus = TeilstreckenErfassungsStatus.NichtErfasst;
			SetzeErgebnisZurück();
		}

		public void ClearNetwork()
		{
			_netzwerkErfassungsController.ClearNetwork();
			// Unlike a new capture, a cleared network discards the stored attributes as well.
			_eingabenModell = new Dictionary<string, TeilstreckenMerkmale>();
			_teilstreckenModell = null;
			TeilstreckenErfassungsStatus = TeilstreckenErfassungsStatus.NichtErfasst;
			SetzeErgebnisZurück();
		}

		public IEnumerable<Teilstrecke> GetZuletztErfassteTeilstrecken()
		{
			// Never triggers a capture; returns an empty sequence when nothing has been captured.
			return _teilstreckenModell?.AlleTeilstrecken ?? Enumerable.Empty<Teilstrecke>();
		}

		public IEnumerable<Teilstrecke> GetTeilstrecken()
		{
			// Captures and builds the section model first if none is cached.
			return ErmittleTeilstreckenModell().AlleTeilstrecken;
		}

		public Task<IEnumerable<Teilstrecke>> GetTeilstreckenAsync()
		{
			// Runs synchronously and returns a task that has already completed.
			return Task.FromResult(GetTeilstrecken());
		}

		public Task<IAuslegungsErgebnis> GetAuslegungsErgebnisAsync()
		{
			// The model is built before the count check. If the check throws
			// AuslegungAbgebrochenException, the previous result, its model and the status stay
			// unchanged.
			var teilstreckenModell = ErmittleTeilstreckenModell();
			PrüfeFließwegAnzahl();
			_auslegungsErgebnis = _auslegungsServiceFactory().BerechneAuslegungsErgebnis(teilstreckenModell, _auslegungsOptionenController.BerechnungOptions);
			// The model is stored alongside the result, so
			// TryGetZuletztBerechnetesTeilstreckenModell returns the sections this result belongs
			// to.
			_ergebnisTeilstreckenModell = teilstreckenModell;
			AuslegungsStatus = AuslegungsStatus.Berechnet;
			_gewerkAndDocumentEventAggregator.Publish(new ErgebnisChangedEvent { AuslegungsErgebnis = _auslegungsErgebnis });
			return Task.FromResult(_auslegungsErgebnis);
		}

		public IMutablePipeNetwork GetNetzwerk()
		{
			return _netzwerkErfassungsController.GetNetzwerkMitErfasstenBauteilen();
		}

		public IAuslegungsErgebnis TryGetZuletztBerechnetesAuslegungsErgebnis()
		{
			return _auslegungsErgebnis;
		}

		public TeilstreckenModell TryGetZuletztBerechnetesTeilstreckenModell(bool nurWennGültig)
		{
			// When nurWennGültig is true and the status is UnBerechnet, returns null. Otherwise
			// returns the last model, even if it is outdated.
			return nurWennGültig && AuslegungsStatus != AuslegungsStatus.Berechnet ? null : _ergebnisTeilstreckenModell;
		}

		/// <summary>The stored section attributes, overwritten by those of the sections captured last.</summary>
		public IDictionary<string, TeilstreckenMerkmale> GetZuletztGeltendeTeilstreckenMerkmale()
		{
			// Works on a copy, so _eingabenModell itself is left unchanged. Example: stored {A:
			// m1, B: m2} and captured section A carrying m3 give {A: m3, B: m2}.
			var merkmale = new Dictionary<string, TeilstreckenMerkmale>(_eingabenModell);
			foreach (var teilstrecke in GetZuletztErfassteTeilstrecken())
			{
				merkmale[teilstrecke.TeilstreckenId] = teilstrecke.Merkmale;
			}

			return merkmale;
		}

		private TeilstreckenModell ErmittleTeilstreckenModell()
		{
			// Only a freshly built model sets the capture status to Vollständig.
			if (_teilstreckenModell == null)
			{
				var netzwerk = _netzwerkErfassungsController.GetNetzwerkMitErfasstenBauteilen();
				_teilstreckenModell = _auslegungsServiceFactory().BerechneTeilstreckenModell(netzwerk, _eingabenModell, _auslegungsOptionenController.CapturingOptions);
				TeilstreckenErfassungsStatus = TeilstreckenErfassungsStatus.Vollständig;
			}

			return _teilstreckenModell;
		}

		/// <summary>The licence allows MaxFlowpathCount flow paths (one per consumer of the network): a larger network is not calculated.</summary>
		private void PrüfeFließwegAnzahl()
		{
			// One flow path is counted per end component of the network with its captured
			// components. With MaxFlowpathCount 10 and 12 end components, an error is added to the
			// message list and the calculation is aborted.
			var anzahl = FließwegErmittlung.GetEndBauteile(GetNetzwerk()).Count();
			if (anzahl > MaxFlowpathCount)
			{
				var text = new DitaText("FließwegAnzahlÜberschreitetLizenz", anzahl, MaxFlowpathCount);
				_messageCollection.Add(text, MessageLevel.Error);
				throw new AuslegungAbgebrochenException(text.ToString());
			}
		}

		private void SetzeErgebnisZurück()
		{
			// When the result is already outdated, no event is sent, so a burst of changes
			// publishes only once. The event that is sent carries no result.
			if (AuslegungsStatus == AuslegungsStatus.UnBerechnet)
			{
				return;
			}

			AuslegungsStatus = AuslegungsStatus.UnBerechnet;
			_gewerkAndDocumentEventAggregator.Publish(new ErgebnisChangedEvent());
		}
	}
}
