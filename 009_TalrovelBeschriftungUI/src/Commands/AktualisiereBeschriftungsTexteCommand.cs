using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Alt.Contracts.Entities;
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.UI.ViewModels;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.Hydraulic.Shared.Extensions;

namespace Talrovel.Beschriftung.UI.Commands
{
    /// <summary>
    /// Writes the current texts into the drawing's labels: each label gets the text the data provider of the
    /// Gewerk that labels its object gives, with the object's own settings or else those of the selected
    /// template. With Handles set, only the labels of those objects are refreshed.
    /// </summary>
    public class AktualisiereBeschriftungsTexteCommand : CadEntityCommand
    {
        public string[] Handles { get; set; }

        /// <summary>
        /// Restricted labelling is active when a Gewerk of the document reports it.
        /// </summary>
        public bool IstEingeschränkteBeschriftungAktiv =>
            GewerkContainers().Any(c => c.Resolve<IBeschriftungsRefreshController>().IstEingeschränkteBeschriftungAktiv);

        public override void ExecuteNonInteractive()
        {
            var beschriftungen = EntityRepository.GetEntities<BeschriftungsEntity>()
                .Where(b => Handles == null || Handles.Contains(b.BeschrifteteEntityHandle))
                .ToArray();

            foreach (var beschriftung in beschriftungen)
            {
                var zielEntity = EntityRepository.GetEntity(beschriftung.BeschrifteteEntityHandle);
                if (!(zielEntity is IBeschriftbareEntity beschrifteteEntity))
                {
                    continue;
                }

                foreach (var gewerkContainer in GewerkContainers())
                {
                    var datenProvider = gewerkContainer.Resolve<IBeschriftungsDatenProviderAlt>();
                    var beschriftungsTyp = datenProvider.TryGetBeschriftungsObjectTyp(zielEntity);
                    if (beschriftungsTyp == null)
                    {
                        continue;
                    }

                    // As ErstelleBeschriftung: an object without settings takes a copy of the template's row first (the
                    // rebuilt label is drawn from the object's settings).
                    if (beschrifteteEntity.Beschriftung.Settings == null
                        && gewerkContainer.Resolve<IBeschriftungsVorlagenSelectorViewModel>().SelectedVorlage?.GetBeschriftungsSetting(beschrifteteEntity, beschriftungsTyp) is BeschriftungsSetting vorlagenSetting)
                    {
                        beschrifteteEntity.Beschriftung.Settings = vorlagenSetting;
                        beschrifteteEntity.Beschriftung.Settings.IsIndividualLabel = false;
                        beschrifteteEntity.Beschriftung.Beschriften = Beschriften.Ja;
                    }

                    var setting = beschrifteteEntity.Beschriftung.Settings;
                    if (setting != null)
                    {
                        var text = datenProvider.GetBeschriftungsText(zielEntity, setting.Merkmale, setting.MerkmalFormat);
                        beschriftung.UpdateFromTargetEntity(text);
                    }
                    break;
                }
            }

            CadDocument.RequestRedraw();
        }

        private IEnumerable<IUnityContainer> GewerkContainers() =>
            Gewerk.Gewerke.Select(gewerk => Document.TryGetGewerkContainer(gewerk)).Where(c => c != null).ToArray();
    }
}
