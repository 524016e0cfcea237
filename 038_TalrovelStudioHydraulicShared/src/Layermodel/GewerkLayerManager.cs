/*
 * Tracks the selected logical CAD layer for the active gewerk through one lazily created instance.
 * It subscribes to AktivesGewerkChangedEvent, and on a change it picks a layer of the new gewerk
 * and makes that layer's CAD layer active in the open drawing. Layer lists are not cached: each
 * read asks LogicalLayers for the layers of the gewerk the resolved IGewerkController reports as
 * active at that moment. Helper methods map an IGewerk to a GewerkId by name and pick the default
 * component layer for each gewerk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Talrovel.Common.Patterns.MVVM;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Services;

namespace Talrovel.Studio.Hydraulic.Shared.Layermodel
{
	public class GewerkLayerManager : INotifyPropertyChanged
	{
		#region members

		private static GewerkLayerManager _instace;

		/// <summary>
		/// The selected layer.
		/// </summary>
		private LogicalLayer _selectedLayer;

		/// <summary>
		/// Re-entry guard for OnAktivesGewerkChangedEvent; it is true only while that handler is
		/// selecting a layer.
		/// </summary>
		private bool running = false;

		#endregion

		#region ctor

		private GewerkLayerManager()
		{
			this.CommandSelectLayer = new DelegateCommand<LogicalLayer>(this.SelectLayer);
	        // The subscription happens once, when Instance first creates the object, and is never
	        // removed.
	        ServiceLocator.Resolve<IGlobalEventAggregator>().Subscribe<AktivesGewerkChangedEvent>(this.OnAktivesGewerkChangedEvent);
		}

		private void OnAktivesGewerkChangedEvent(AktivesGewerkChangedEvent eventArgs)
	    {
	        // A change that arrives while an earlier one is still being handled is ignored.
	        if(!running)
	        {
	            try
	            {
	                running = true;
                    // Sorting by IsPipeLayer descending puts pipe layers first, so a pipe layer of
                    // the gewerk wins over its other layers. Layers is filtered by the gewerk the
                    // controller reports now, while the match uses the gewerk from the event.
                    // First throws if no layer has that id, and finally still clears the flag.
                    this.SelectedLayer = this.Layers.OrderByDescending(l=>l.IsPipeLayer).First(l=>l.GewerkId == this.GetGewerId(eventArgs.AktivesGewerk));
                    // An empty property name tells WPF bindings that every property of this object
                    // may have changed.
                    this.OnPropertyChanged(String.Empty);
	            }
	            finally
	            {
	                running = false;
	            }
	            
	        }
	    }

		#endregion

		public static GewerkLayerManager Instance
		{
			// Created on first access; every later call returns the same object.
			get { return _instace ?? (_instace = new GewerkLayerManager()); }
		}

		/// <summary>
		/// Gets the command select layer.
		/// </summary>
		/// <returns></returns>
		public ICommand CommandSelectLayer { get; private set; }

		/// <summary>
		/// Gets the layers.
		/// </summary>
		/// <value>
		/// The layers.
		/// </value>
		public virtual IEnumerable<LogicalLayer> Layers
		{
			get
			{
				return LogicalLayers.Instance.GetGewerkSpecificLayers(this.GetGewerId(), false);
			}
		}

		/// <summary>
		/// Gets or sets the selected layer.
		/// </summary>
		/// <value>
		/// The selected layer.
		/// </value>
		public LogicalLayer SelectedLayer
		{
			get
			{
				return this._selectedLayer;
			}
			set
			{
				if (!ReferenceEquals(value, this._selectedLayer))
				{
					this._selectedLayer = value;
					// A null selection clears the field and raises PropertyChanged, but leaves the
					// CAD active layer untouched and does not raise SelectedLayerChanged.
					if (this._selectedLayer != null)
					{
						// Only a DWG document of the active project is updated. With no project,
						// no document or another document type, the CAD step and
						// SelectedLayerChanged are skipped.
						var doc = ServiceLocator.Resolve<IProjectServices>().ActiveProject?.ActiveDocument as IDwgDocument;
						if (doc != null)
						{
							// Looks up the CAD layer by the logical layer's CadLayerID and makes
							// it the drawing's current layer.
							doc.CadDocument.Layers.ActiveLayer = doc.CadDocument.Layers[this._selectedLayer.CadLayerID];

							// Every layer of the current gewerk refreshes its bindings, not only
							// the newly selected one.
							foreach (var layer in Layers)
							{
								layer.UpdateBindings();
							}
							this.SelectedLayerChanged?.Invoke(this, EventArgs.Empty);
						}
					}
					this.OnPropertyChanged("SelectedLayer");
				}
			}
		}

		/// <summary>
		/// Returns all visible layers
		/// </summary>
		/// <value>
		/// The visible layers.
		/// </value>
		public IEnumerable<LogicalLayer> VisibleLayers
		{
			get
			{
				return LogicalLayers.Instance.GetGewerkSpecificLayers(this.GetGewerId(), false)
					.Where(logicalLayer => logicalLayer.Visible);
			}
		}

		/// <summary>
        /// Selects the layer.
        /// </summary>
        /// <param name="layer">The layer.</param>
		public virtual void SelectLayer(LogicalLayer layer)
		{
			this.SelectedLayer = layer;
		}

		/// <summary>
		/// Occurs when [property changed].
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		public event EventHandler SelectedLayerChanged;

		/// <summary>
		/// Called when [property changed].
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

	    
	    #region Zuordnung Bauteil - Gewerk

	    /// <summary>
	    /// Returns gewerk for aktivesGewerk
	    /// </summary>
	    public GewerkId GetGewerId()
	    {
	        var gewerkController = ServiceLocator.Resolve<IGewerkController>();
	        return this.GetGewerId(gewerkController.AktivesGewerk);
	    }
        
		/// <summary>
		/// Converts given gewerk to a gewerkId
		/// </summary>
		public GewerkId GetGewerId(IGewerk gewerk)
        {
            // Parses OldId as a GewerkId member name, ignoring case, so "luft" gives
            // GewerkId.Luft. An OldId with no matching member makes Enum.Parse throw.
            return (GewerkId)Enum.Parse(typeof(GewerkId), gewerk.OldId, true);
        }

        /// <summary>
        /// Überprüft ob das Gewerk zum Rohrnetz gehört
        /// </summary>
        public bool IstRohrnetzGewerk()
        {
            return this.IstRohrnetzGewerk(this.GetGewerId());
        }

        /// <summary>
        /// Überprüft ob das Gewerk zum Rohrnetz gehört
        /// </summary>
        public bool IstRohrnetzGewerk(GewerkId gewerkId)
        {
            // Gas is not counted as a Rohrnetz gewerk here, although it has a default layer below.
            return gewerkId == GewerkId.FrischWasser
                || gewerkId == GewerkId.EntWaesserung
                || gewerkId == GewerkId.Luft
                || gewerkId == GewerkId.EWasser;
        }

        /// <summary>
        /// Returns the default layer for a aktivesGewerk
        /// </summary>
        public LogicalLayer GetDefaultBauteilLayer()
        {
            var gewerkController = ServiceLocator.Resolve<IGewerkController>();
            return this.GetDefaultBauteilLayer(this.GetGewerId(gewerkController.AktivesGewerk));
        }

        /// <summary>
        /// Returns the default layer for a gewerk
        /// </summary>
        public LogicalLayer GetDefaultBauteilLayer(GewerkId gewerkId)
        {
            // Each case needs exactly one registered layer with the matching TalrovelID, because
            // Single throws on none or several. EWasser, which counts as Rohrnetz above, and any
            // other id go to the default branch and throw.
            switch (gewerkId)
            {
                case GewerkId.FrischWasser:
                    return LogicalLayers.Instance.RegisteredLayers.Single(l => l.TalrovelID == Layermodel.Data.TalrovelLayerId.Ebn2ZaFrischWasserToolElements);
                case GewerkId.EntWaesserung:
                    return LogicalLayers.Instance.RegisteredLayers.Single(l => l.TalrovelID == Layermodel.Data.TalrovelLayerId.Ebn2ZaEntwaesserungToolElements);
                case GewerkId.Luft:
                    return LogicalLayers.Instance.RegisteredLayers.Single(l => l.TalrovelID == Layermodel.Data.TalrovelLayerId.Ebn2ZaLuftToolElements);
                case GewerkId.Gas:
                    return LogicalLayers.Instance.RegisteredLayers.Single(l => l.TalrovelID == Layermodel.Data.TalrovelLayerId.Ebn2ZaGasToolElements);
                default:
                    throw new Exception(String.Format("Kein Default Bauteillayer für Gewerk '{0}' definiert.", gewerkId));
            }
        }
	    
	    #endregion
	}
}
