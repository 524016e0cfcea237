/*
 * Command that marks pipe-network entities carrying section data. An entity with
 * EinbauteilTeilstreckenMerkmale in its stored CAD characteristics gets an orange bounding-line
 * marker. An entity that only has UebernehmeTeilstreckenDaten set gets a yellow one. The command
 * can run only while GewerkLayerManager reports IstRohrnetzGewerk, and each run asks the injected
 * factory for a controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.CadApi.CadFormat;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.Hydraulic.Erfassung.Model;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Enities.MarkerEntities;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Studio.Hydraulic.Shared.Layermodel;

namespace Talrovel.Studio.Hydraulic.Erfassung.Commands
{
    [CommandRegistration("HighlightObjectsWithSectionData")]
    class ShowEntitiesWithTeilstreckendatenCommand : CadEntityCommand
    {
        private readonly Func<ICadEntityDataMerkmaleController> _cadEntityDataMerkmaleController;

        public ShowEntitiesWithTeilstreckendatenCommand(Func<ICadEntityDataMerkmaleController> cadEntityDataMerkmaleController)
        {
            _cadEntityDataMerkmaleController = cadEntityDataMerkmaleController;
        }

        public override bool CanExecute(object parameter)
        {
            return GewerkLayerManager.Instance.IstRohrnetzGewerk();
        }

        public override void ExecuteNonInteractive()
        {
            var cadEntityDataMerkmaleController = _cadEntityDataMerkmaleController();
            var rohrnetzEntities = EntityRepository.GetEntities().OfType<RohrnetzBaseEntity>().ToArray();

            // The orange set is a HashSet so the yellow query can exclude its members quickly; an
            // entity that passes both tests gets only the orange marker.
            var yDataEntities = new HashSet<RohrnetzBaseEntity>(rohrnetzEntities.Where(entity => HatYDatenTeilstreckenMerkmale(entity, cadEntityDataMerkmaleController)));
            var xDataEntities = rohrnetzEntities.Where(e => e.Teilstreckendaten.UebernehmeTeilstreckenDaten && !yDataEntities.Contains(e)).ToArray();

            foreach (var yDataEntity in yDataEntities) AddMarkerTo(yDataEntity, CadColors.Orange);
            foreach (var entity in xDataEntities) AddMarkerTo(entity, CadColors.Yellow);
        }

        private bool HatYDatenTeilstreckenMerkmale(RohrnetzBaseEntity rohrnetzBaseEntity, ICadEntityDataMerkmaleController cadEntityDataMerkmaleController)
        {
            // Reads the characteristics stored on the entity's CAD object for its symbol, typed as
            // BauteilMerkmale; a null result, a null EinbauteilTeilstreckenMerkmale or an empty
            // one all give false.
            var merkmale = cadEntityDataMerkmaleController.TryGetEntityDataMerkmale(rohrnetzBaseEntity.GetCadObject(), new CadSymbolId(rohrnetzBaseEntity.SymbolId), typeof(BauteilMerkmale));
            return merkmale?.EinbauteilTeilstreckenMerkmale != null && merkmale.EinbauteilTeilstreckenMerkmale.Any();
        }

        private void AddMarkerTo(CadEntity entity, CadColor cadColor)
        {
            entity.AddMarkerEntity(new BoundingLine2dMarkerEntity(cadColor));
        }
    }
}
