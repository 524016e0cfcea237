/*
 * Holds the list of available gewerke and which one is active, and announces each change of the
 * active one. The constructor sorts the gewerke by Priority and selects the first. Each later
 * assignment of a different instance raises PropertyChanged and then publishes two events on the
 * global event aggregator.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Talrovel.Common.Patterns.MVVM;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Engine.Events;

namespace Talrovel.Studio.Hydraulic.Shared.Gewerke
{
	public class GewerkController : IGewerkController, INotifyPropertyChanged
	{
		private readonly IGlobalEventAggregator _globalEventAggregator;

		/// <summary>
		/// Contains active gewerk
		/// </summary>
		private IGewerk _aktivesGewerk;

		public GewerkController(IGewerk[] verfügbareGewerke, IGlobalEventAggregator globalEventAggregator)
		{
			this._globalEventAggregator = globalEventAggregator;
			// OrderBy is deferred, so the sort runs again over the passed array on every
			// enumeration. An empty array makes First throw in the next line.
			this.VerfügbareGewerke = verfügbareGewerke.OrderBy(g => g.Priority);
			// Runs through the property setter, so the initial selection is already published on
			// the aggregator during construction.
			this.AktivesGewerk = this.VerfügbareGewerke.First();
		}

		public IGewerk AktivesGewerk
		{
			get { return this._aktivesGewerk; }
			set
			{
				// The comparison is by reference, so reassigning the same instance publishes
				// nothing. The value must not be null, because OldId is read when publishing.
				if (!ReferenceEquals(value, this._aktivesGewerk))
				{
					this._aktivesGewerk = value;
					this.OnPropertyChanged("AktivesGewerk");
					this.OnAktivesGewerkChanged();
				}
			}
		}

		public System.Collections.Generic.IEnumerable<IGewerk> VerfügbareGewerke { get; set; }

		/// <summary>
		/// Publishes the change of the active gewerk
		/// </summary>
		protected virtual void OnAktivesGewerkChanged()
		{
			this._globalEventAggregator.Publish(new AktivesGewerkChangedEvent {AktivesGewerk = this.AktivesGewerk});

			this._globalEventAggregator.Publish(new PropertyChangedEvent {PropertyName = "AktivesGewerk", PropertyValue = this.AktivesGewerk.OldId});
		}

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Property changed event
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Property changed method
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
