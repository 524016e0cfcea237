/*
 * Contract for the service that records component and section characteristics of pipe-network
 * entities in CAD data and reads them back. Callers of TryGetEntityDataMerkmale pass a CAD graphic
 * object, its symbol id and the BauteilMerkmale type.
 */
using System;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale
{
    public interface ICadEntityDataMerkmaleController
    {
        void InitialisiereErfassungVonCadMerkmalen();

        void ErfasseBauteilUndTeilstreckenMerkmale(
            RohrnetzBaseEntity entity,
            IRohrnetzBauteil bauteil,
            bool istErstmaligeErfassung);
        
        IDisposable CreateCadMerkmaleUpdateDisabledBlock();

        void ClearCadMerkmale();
        /// <summary>
        /// The highlight command in this document treats a null result as meaning that the entity
        /// has no stored characteristics.
        /// </summary>
        CadEntityMerkmale TryGetEntityDataMerkmale(
            CadGraphicObject cadGraphicObject,
            CadSymbolId cadSymbolId,
            Type bauteilMerkmaleType);

        void ÜbernehmeErfassteTeilstreckenMerkmale(Teilstrecke teilstrecke);
        void SpeichereTeilstreckenMerkmaleInCadDokument(Teilstrecke teilstrecke);

        void UpdateBauteilMerkmaleFromCadEntityData(IRohrnetzBauteil bauteil, CadGraphicObject cadGraphicObject);
    }
}
