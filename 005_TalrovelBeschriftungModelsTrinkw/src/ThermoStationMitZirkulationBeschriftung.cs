/*
 * Provides label data for drinking-water heaters and a thermo station, plus one shared valve label
 * type. Each label class is registered for one component type. Assigning the component through
 * ZuBeschriftendesBauteil also hands it to the inherited editor view model as Model. Each class
 * resolves the pipe sections (Teilstrecke) attached to the component's connection parts once,
 * lazily, and its pressure-loss properties recompute on every read from those sections using the
 * water fluid. Because the lazy lookups read the component, ZuBeschriftendesBauteil must be set
 * before any section or pressure-loss property is read.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Talrovel.Beschriftung.Models.Fluid;
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Physics.Fluids;
using Talrovel.Core.Hydraulic.Fluid.Bedingungen;
using Talrovel.Core.Hydraulic.Fluid.Extensions;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Fluid;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Ventile;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Fluid;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh.ThermoStation;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.PipeNetwork.Model.DomainTypes;

namespace Talrovel.Beschriftung.Models.Trinkwasser
{
	/// <summary>
	/// The attribute ties this label model to ThermoStationMitZirkulation, so
	/// ZuBeschriftendesBauteil is expected to hold that type; any other object makes the
	/// ThermoStation cast throw.
	/// </summary>
	[BeschriftungsModel(typeof(ThermoStationMitZirkulation))]
	class ThermoStationMitZirkulationBeschriftung : ThermoStationMitZirkulationEditorViewModel,
		IBeschriftungsModel
	{
		/// <summary>
		/// A plain cast on every read, so it yields null until ZuBeschriftendesBauteil is set.
		/// </summary>
		public ThermoStationMitZirkulation ThermoStation => (ThermoStationMitZirkulation)ZuBeschriftendesBauteil;

		/// <summary>
		/// Each Lazy runs its lookup only on first access and keeps that result for the object's
		/// lifetime. Assigning a different component later does not re-resolve the sections. With
		/// the default Lazy mode, an exception thrown by the first lookup is cached and rethrown on
		/// every later access.
		/// </summary>
		private readonly Lazy<Teilstrecke> _teilstreckePwcAusgang;
		private readonly Lazy<Teilstrecke> _teilstreckePwhIntern;
		private readonly Lazy<Teilstrecke> _teilstreckePwhcEingang;

		public Teilstrecke TeilstreckePwcAusgang => _teilstreckePwcAusgang.Value;
		public Teilstrecke TeilstreckePwhIntern => _teilstreckePwhIntern.Value;
		public Teilstrecke TeilstreckePwhcEingang => _teilstreckePwhcEingang.Value;

		/// <summary>
		/// The PWC and PWH losses use the section's design case (AuslegungsFall), each computed for
		/// the single connection part the section was looked up from.
		/// </summary>
		[Display(Name = "Druckverlust PWC", GroupName = "Hydraulische Daten")]
		[IstErgebnisProperty]
		public DruckVerlust DruckverlustPwc =>
			TeilstreckePwcAusgang.AuslegungsFall.BerechneDruckverlust(Wasser.Fluid, ThermoStation.PwcAusgang);

		[Display(Name = "Druckverlust PWH", GroupName = "Hydraulische Daten")]
		[IstErgebnisProperty]
		public DruckVerlust DruckverlustPwh =>
			TeilstreckePwhIntern.AuslegungsFall.BerechneDruckverlust(Wasser.Fluid, ThermoStation.InternesPwhSegment);

		/// <summary>
		/// Unlike the other two losses, the circulation inlet is evaluated with the section data of
		/// operating case EIS rather than the design case.
		/// </summary>
		[Display(Name = "Druckverlust PWH-C", GroupName = "Hydraulische Daten")]
		[IstErgebnisProperty]
		public DruckVerlust DruckverlustPwhc =>
			TeilstreckePwhcEingang.GetTeilstreckenDatenDesBetriebsFalls(BetriebsFall.EIS).BerechneDruckverlust(
				Wasser.Fluid, ThermoStation.PwhcEinbauteil);

		/// <summary>
		/// The constructor only stores the lookup delegates and does not touch ThermoStation, which
		/// is still null here because ZuBeschriftendesBauteil has not yet been assigned.
		/// </summary>
		public ThermoStationMitZirkulationBeschriftung()
		{
			_teilstreckePwcAusgang = new Lazy<Teilstrecke>(() => TryGetTeilstreckeVonEinbauteil(ThermoStation.PwcAusgang));
			_teilstreckePwhIntern = new Lazy<Teilstrecke>(() =>
				TryGetTeilstreckeVonEinbauteil(ThermoStation.InternesPwhSegment));
			_teilstreckePwhcEingang = new Lazy<Teilstrecke>(() =>
				TryGetTeilstreckeVonEinbauteil(ThermoStation.PwhcEinbauteil));
		}

		#region IBeschriftungsModel Members

		private object _zuBeschriftendesBauteil = null;

		public object ZuBeschriftendesBauteil
		{
			get => _zuBeschriftendesBauteil;
			// Keeps the raw object for the typed accessors and also sets Model on the editor view
			// model base, so both views refer to the same component. A value that is not an
			// IRohrnetzBauteil throws InvalidCastException before Model changes, but after the
			// field has already been overwritten.
			set
			{
				_zuBeschriftendesBauteil = value;
				this.Model = (IRohrnetzBauteil)value;
			}
		}

		#endregion IBeschriftungsModel Members

	}

	/// <summary>
	/// Registered for DurchlaufTrinkwasserErwärmerMitSchaltDruck. TrinkwasserErwärmer comes from
	/// the inherited editor view model, and both section lookups read it lazily.
	/// </summary>
	[BeschriftungsModel(typeof(DurchlaufTrinkwasserErwärmerMitSchaltDruck))]
	class DurchlaufTrinkwasserErwärmerMitSchaltDruckBeschriftung :
		DurchlaufTrinkwasserErwärmerMitSchaltDruckEditorViewModel,
		IBeschriftungsModel
	{

		private readonly Lazy<Teilstrecke> _teilstreckePwc;
		private readonly Lazy<Teilstrecke> _teilstreckePwh;

		public Teilstrecke TeilstreckePwc => _teilstreckePwc.Value;
		public Teilstrecke TeilstreckePwh => _teilstreckePwh.Value;

		/// <summary>
		/// Total loss is the sum of the PWC inlet part and the PWH outlet part, both taken from the
		/// design case. For example, losses of 120 and 80 in the same unit give 200 through
		/// DruckVerlust's addition operator.
		/// </summary>
		[Display(Name = "Druckverlust", GroupName = "Hydraulische Daten")]
		[IstErgebnisProperty]
		public DruckVerlust Druckverlust =>
			TeilstreckePwc.AuslegungsFall.BerechneDruckverlust(Wasser.Fluid, TrinkwasserErwärmer.PwcEingangsBauteil)
			+ TeilstreckePwh.AuslegungsFall.BerechneDruckverlust(Wasser.Fluid, TrinkwasserErwärmer.PwhAusgangsBauteil);

		/// <summary>
		/// Only the two Lazy delegates are created here, so the PWC and PWH sections are first
		/// resolved when Druckverlust or a Teilstrecke property is read.
		/// </summary>
		public DurchlaufTrinkwasserErwärmerMitSchaltDruckBeschriftung()
		{
			_teilstreckePwc =
				new Lazy<Teilstrecke>(() => TryGetTeilstreckeVonEinbauteil(TrinkwasserErwärmer.PwcEingangsBauteil));
			_teilstreckePwh =
				new Lazy<Teilstrecke>(() => TryGetTeilstreckeVonEinbauteil(TrinkwasserErwärmer.PwhAusgangsBauteil));
		}

		#region IBeschriftungsModel Members

		private object _zuBeschriftendesBauteil = null;

		public object ZuBeschriftendesBauteil
		{
			get => _zuBeschriftendesBauteil;
			set
			{
				_zuBeschriftendesBauteil = value;
				this.Model = (IRohrnetzBauteil)value;
			}
		}

		#endregion IBeschriftungsModel Members
	}

	/// <summary>
	/// Like the Schaltdruck variant, this class adds a third section for the circulation inlet
	/// (PwhcEingangsBauteil).
	/// </summary>
	[BeschriftungsModel(typeof(DurchlaufTrinkwasserErwärmerMitKvsWert))]
	class DurchlaufTrinkwasserErwärmerMitKvsWertBeschriftung :
		DurchlaufTrinkwasserErwärmerMitKvsWertEditorViewModel,
		IBeschriftungsModel
	{

		private readonly Lazy<Teilstrecke> _teilstreckePwc;
		private readonly Lazy<Teilstrecke> _teilstreckePwh;
		private readonly Lazy<Teilstrecke> _teilstreckePwhc;

		public Teilstrecke TeilstreckePwc => _teilstreckePwc.Value;
		public Teilstrecke TeilstreckePwh => _teilstreckePwh.Value;
		public Teilstrecke TeilstreckePwhc => _teilstreckePwhc.Value;

		[Display(Name = "Druckverlust Entnahme", GroupName = "Hydraulische Daten")]
		[IstErgebnisProperty]
		public DruckVerlust Druckverlust =>
			TeilstreckePwc.AuslegungsFall.BerechneDruckverlust(Wasser.Fluid, TrinkwasserErwärmer.PwcEingangsBauteil)
			+ TeilstreckePwh.AuslegungsFall.BerechneDruckverlust(Wasser.Fluid, TrinkwasserErwärmer.PwhAusgangsBauteil);

		/// <summary>
		/// The circulation loss reuses the PWH outlet section but switches to operating case EIS.
		/// It adds that to the PWHC inlet loss under the same case, so both terms describe one
		/// operating state.
		/// </summary>
		[Display(Name = "Druckverlust Zirkulation", GroupName = "Hydraulische Daten")]
		[IstErgebnisProperty]
		public DruckVerlust DruckverlustPwhc =>
			TeilstreckePwh.GetTeilstreckenDatenDesBetriebsFalls(BetriebsFall.EIS)
				.BerechneDruckverlust(Wasser.Fluid, TrinkwasserErwärmer.PwhAusgangsBauteil)
			+ TeilstreckePwhc.GetTeilstreckenDatenDesBetriebsFalls(BetriebsFall.EIS)
				.BerechneDruckverlust(Wasser.Fluid, TrinkwasserErwärmer.PwhcEingangsBauteil);

		/// <summary>
		/// All three lookups stay deferred until first use, so reading DruckverlustPwhc resolves
		/// both the PWH and PWHC sections.
		/// </summary>
		public DurchlaufTrinkwasserErwärmerMitKvsWertBeschriftung()
		{
			_teilstreckePwc =
				new Lazy<Teilstrecke>(() => TryGetTeilstreckeVonEinbauteil(TrinkwasserErwärmer.PwcEingangsBauteil));
			_teilstreckePwh =
				new Lazy<Teilstrecke>(() => TryGetTeilstreckeVonEinbauteil(TrinkwasserErwärmer.PwhAusgangsBauteil));
			_teilstreckePwhc =
				new Lazy<Teilstrecke>(() => TryGetTeilstreckeVonEinbauteil(TrinkwasserErwärmer.PwhcEingangsBauteil));
		}

		#region IBeschriftungsModel Members

		private object _zuBeschriftendesBauteil = null;

		public object ZuBeschriftendesBauteil
		{
			get => _zuBeschriftendesBauteil;
			set
			{
				_zuBeschriftendesBauteil = value;
				this.Model = (IRohrnetzBauteil)value;
			}
		}

		#endregion IBeschriftungsModel Members
	}

	/// <summary>
	/// Registered for SpeicherTrinkwasserErwärmer. The loss pattern matches the Schaltdruck class,
	/// but the heater accessor is declared here as a cast of the assigned component.
	/// </summary>
	[BeschriftungsModel(typeof(SpeicherTrinkwasserErwärmer))]
	class SpeicherTrinkwasserErwärmerBeschriftung :
		SpeicherTrinkwasserErwärmerEditorViewModel,
		IBeschriftungsModel
	{

		private readonly Lazy<Teilstrecke> _teilstreckePwc;
		private readonly Lazy<Teilstrecke> _teilstreckePwh;

		/// <summary>
		/// Declared here rather than inherited, so the lazy lookups in this class read the
		/// component through this cast; it is null until ZuBeschriftendesBauteil is set.
		/// </summary>
		public SpeicherTrinkwasserErwärmer TrinkwasserErwärmer => (SpeicherTrinkwasserErwärmer)ZuBeschriftendesBauteil;

		public Teilstrecke TeilstreckePwc => _teilstreckePwc.Value;
		public Teilstrecke TeilstreckePwh => _teilstreckePwh.Value;

		/// <summary>
		/// Same summation as the other heaters: design-case PWC inlet loss plus design-case PWH
		/// outlet loss.
		/// </summary>
		[Display(Name = "Druckverlust", GroupName = "Hydraulische Daten")]
		[IstErgebnisProperty]
		public DruckVerlust Druckverlust =>
			TeilstreckePwc.AuslegungsFall.BerechneDruckverlust(Wasser.Fluid, TrinkwasserErwärmer.PwcEingangsBauteil)
			+ TeilstreckePwh.AuslegungsFall.BerechneDruckverlust(Wasser.Fluid, TrinkwasserErwärmer.PwhAusgangsBauteil);

		public SpeicherTrinkwasserErwärmerBeschriftung()
		{
			_teilstreckePwc =
				new Lazy<Teilstrecke>(() => TryGetTeilstreckeVonEinbauteil(TrinkwasserErwärmer.PwcEingangsBauteil));
			_teilstreckePwh =
				new Lazy<Teilstrecke>(() => TryGetTeilstreckeVonEinbauteil(TrinkwasserErwärmer.PwhAusgangsBauteil));
		}

		#region IBeschriftungsModel Members

		/// <summary>
		/// Starts as null, so every typed accessor and lazy lookup depends on a prior assignment.
		/// </summary>
		private object _zuBeschriftendesBauteil = null;

		public object ZuBeschriftendesBauteil
		{
			get => _zuBeschriftendesBauteil;
			set
			{
				_zuBeschriftendesBauteil = value;
				this.Model = (IRohrnetzBauteil)value;
			}
		}

		#endregion IBeschriftungsModel Members
	}

	/// <summary>
	/// Combines the storage heater's own typed accessor with the three-section circulation layout
	/// used by the Kvs variant.
	/// </summary>
	[BeschriftungsModel(typeof(SpeicherTrinkwasserErwärmerMitZirkulation))]
	class SpeicherTrinkwasserErwärmerMitZirkulationBeschriftung :
		SpeicherTrinkwasserErwärmerMitZirkulationEditorViewModel,
		IBeschriftungsModel
	{

		private readonly Lazy<Teilstrecke> _teilstreckePwc;
		private readonly Lazy<Teilstrecke> _teilstreckePwh;
		private readonly Lazy<Teilstrecke> _teilstreckePwhc;

		public SpeicherTrinkwasserErwärmerMitZirkulation TrinkwasserErwärmer =>
			(SpeicherTrinkwasserErwärmerMitZirkulation)ZuBeschriftendesBauteil;

		public Teilstrecke TeilstreckePwc => _teilstreckePwc.Value;
		public Teilstrecke TeilstreckePwh => _teilstreckePwh.Value;
		public Teilstrecke TeilstreckePwhc => _teilstreckePwhc.Value;

		[Display(Name = "Druckverlust Entnahme", GroupName = "Hydraulische Daten")]
		[IstErgebnisProperty]
		public DruckVerlust Druckverlust =>
			TeilstreckePwc.AuslegungsFall.BerechneDruckverlust(Wasser.Fluid, TrinkwasserErwärmer.PwcEingangsBauteil)
			+ TeilstreckePwh.AuslegungsFall.BerechneDruckverlust(Wasser.Fluid, TrinkwasserErwärmer.PwhAusgangsBauteil);

		/// <summary>
		/// The PWH outlet loss under EIS plus the PWHC inlet loss under EIS. This is separate from
		/// the design-case Druckverlust above, even though both include the PWH outlet part.
		/// </summary>
		[Display(Name = "Druckverlust Zirkulation", GroupName = "Hydraulische Daten")]
		[IstErgebnisProperty]
		public DruckVerlust DruckverlustPwhc =>
			TeilstreckePwh.GetTeilstreckenDatenDesBetriebsFalls(BetriebsFall.EIS)
				.BerechneDruckverlust(Wasser.Fluid, TrinkwasserErwärmer.PwhAusgangsBauteil)
			+ TeilstreckePwhc.GetTeilstreckenDatenDesBetriebsFalls(BetriebsFall.EIS)
				.BerechneDruckverlust(Wasser.Fluid, TrinkwasserErwärmer.PwhcEingangsBauteil);

		public SpeicherTrinkwasserErwärmerMitZirkulationBeschriftung()
		{
			_teilstreckePwc =
				new Lazy<Teilstrecke>(() => TryGetTeilstreckeVonEinbauteil(TrinkwasserErwärmer.PwcEingangsBauteil));
			_teilstreckePwh =
				new Lazy<Teilstrecke>(() => TryGetTeilstreckeVonEinbauteil(TrinkwasserErwärmer.PwhAusgangsBauteil));
			_teilstreckePwhc =
				new Lazy<Teilstrecke>(() => TryGetTeilstreckeVonEinbauteil(TrinkwasserErwärmer.PwhcEingangsBauteil));
		}

		#region IBeschriftungsModel Members

		private object _zuBeschriftendesBauteil = null;

		/// <summary>
		/// The same assignment rule applies as in the other classes: the field is set first, then
		/// the cast to IRohrnetzBauteil feeds the base Model.
		/// </summary>
		public object ZuBeschriftendesBauteil
		{
			get => _zuBeschriftendesBauteil;
			set
			{
				_zuBeschriftendesBauteil = value;
				this.Model = (IRohrnetzBauteil)value;
			}
		}

		#endregion IBeschriftungsModel Members
	}

	/// <summary>
	/// Three attributes register one label type for the expansion vessel and two valve kinds. All
	/// of them get the behaviour of VentilMitBerechnetemZetaWertBeschriftung unchanged.
	/// </summary>
	[BeschriftungsModel(typeof(TrinkwasserMembranAusdehnungsGefäß))]
	[BeschriftungsModel(typeof(AbsperrVentil))]
	[BeschriftungsModel(typeof(ProbeentnahmeVentil))]
	public class TrinkwasserVentilBeschriftung : VentilMitBerechnetemZetaWertBeschriftung
	{
		/// <summary>
		/// Adds nothing beyond calling the base constructor.
		/// </summary>
		public TrinkwasserVentilBeschriftung() : base()
		{ }
	}
}
