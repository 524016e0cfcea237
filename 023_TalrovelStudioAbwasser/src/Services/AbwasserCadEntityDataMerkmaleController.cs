/*
 * Adapts the generic CAD entity attribute controller to wastewater sections by creating
 * wastewater-specific section attributes and carrying over the "laid in ground" flag of pipe
 * segments. CreateTeilstreckenMerkmale supplies the attribute object that
 * TryÜbernehmeTeilstreckenDaten later fills, so the two overrides depend on each other's type. All
 * other work is passed to the base controller.
 */
using System;
using System.Collections.Generic;
using Talrovel.Common.Services.Contracts.Annotations;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.Hydraulic;
using Talrovel.Studio.CadApi.DocumentHandling;

namespace Talrovel.Studio.Abwasser.Services
{
    public class AbwasserCadEntityDataMerkmaleController : CadEntityDataMerkmaleController
    {
        public AbwasserCadEntityDataMerkmaleController(
            IMessageCollection messageCollection,
            ICadDocument cadDocument,
            Func<ICollection<Bauabschnitt>> bauabschnittFactory,
            IGlobalEventAggregator globalEventAggregator,
            IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator,
            IGewerk gewerk,
            IronPersistenceMerkmaleController ironPersistenceMerkmaleController,
            Func<IComponentRepository> productDataFunc)
            : base(
                messageCollection,
                cadDocument,
                bauabschnittFactory,
                globalEventAggregator,
                gewerkAndDocumentEventAggregator,
                gewerk,
                ironPersistenceMerkmaleController,
                productDataFunc)
        {
        }

        /// <summary>
        /// Returns a new AbwasserTeilstreckenMerkmale on every call, which is the type
        /// TryÜbernehmeTeilstreckenDaten casts to.
        /// </summary>
        public override TeilstreckenMerkmale CreateTeilstreckenMerkmale()
        {
            return new AbwasserTeilstreckenMerkmale();
        }


        /// <summary>
        /// Returns true when anything was taken over. Example: a buried pipe segment whose section
        /// info has the take-over flag off returns true without calling the base; an unburied
        /// entity with the flag on returns whatever the base returns.
        /// </summary>
        protected override bool TryÜbernehmeTeilstreckenDaten(
            RohrnetzBaseEntity rohrnetzBaseEntity,
            TeilstreckenMerkmale teilstreckenMerkmale)
        {
            TeilstreckenInfo teilstreckenInfo = rohrnetzBaseEntity.Teilstreckendaten;

            var istErdverlegt = false;

            // Only pipe segments carry the buried flag, and the cast below needs
            // teilstreckenMerkmale to be an AbwasserTeilstreckenMerkmale, as created by
            // CreateTeilstreckenMerkmale.
            if (rohrnetzBaseEntity is RohrsegmentEntity rohrsegment && rohrsegment.IstErdVerlegt)
            {
                ((AbwasserTeilstreckenMerkmale)teilstreckenMerkmale).IstErdverlegt = rohrsegment.IstErdVerlegt;
                istErdverlegt = true;
            }

            // When section data is not to be taken over, only the buried flag counts as a result.
            if (!teilstreckenInfo.UebernehmeTeilstreckenDaten)
            {
                return istErdverlegt;
            }

            // The non-short-circuit | makes sure the base take-over always runs, even when
            // istErdverlegt is already true.
            return base.TryÜbernehmeTeilstreckenDaten(rohrnetzBaseEntity, teilstreckenMerkmale) | istErdverlegt;
        }
    }
}
