/*
 * Applies accessory rules to a parts list. For each piece, every rule the repository returns
 * creates accessory pieces that take over the piece's CAD handles, document, trade, medium,
 * section and saved properties. Rules marked SuppressOriginal mark the piece for removal. Execute
 * gathers the result for the whole list first and only then adds and removes, so the loop never
 * runs over a list it is changing, and new accessories are not checked again in the same pass.
 * Progress is published per piece when a manager is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Partslist.Model;
using Talrovel.Common.Partslist.Services;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Partslist.Extensions;

namespace Talrovel.Core.Partslist.Services.Zubehör
{
    public class ZubehörErmittlungsService
    {
        private readonly ProgressManager _progressManager;

        public ZubehörErmittlungsService(ProgressManager progressManager)
        {
            _progressManager = progressManager;
        }

        public void Execute(Stückliste stückliste, IRegelRepository regelRepository)
        {
            var ergebnis = GetZubehör(stückliste, regelRepository);

            // Additions come before removals; only original pieces are removed, never the
            // accessories just added.
            stückliste.Add(ergebnis.HinzuZuFügendeStücke);
            stückliste.Remove(ergebnis.ZuEntfernendeStücke);
        }

        public ZubehörErmittlungsErgebnis GetZubehör(Stückliste stückliste, IRegelRepository regelRepository)
        {
            var retValue = new ZubehörErmittlungsErgebnis(Enumerable.Empty<Stück>(), Enumerable.Empty<Stück>());
            // The maximum is the piece count, so the value reaches the maximum after the last
            // piece.
            var progress = new ProgressEvent("Ermittle Zubehör...", stückliste.Count);
            _progressManager?.PublishProgress(progress);

            foreach (var stück in stückliste)
            {
                if (_progressManager != null)
                {
                    progress.ProgressValue++;
                    _progressManager.PublishProgress(progress);
                }

                var zubehör = GetZubehör(stück, regelRepository);

                retValue = ZubehörErmittlungsErgebnis.Concat(retValue, zubehör);
            }
            return retValue;
        }

        public ZubehörErmittlungsErgebnis GetZubehör(Stück stück, IRegelRepository regelRepository)
        {
            var zubehörStücke = new List<Stück>();
            var zuEntfernendeStücke = new List<Stück>();

            foreach (var regel in regelRepository.GetRules(stück))
            {
                // For ProStück rules the quantity is the piece's Menge, so 12.5 gives 12.5m; any
                // other kind always gives 1.
                var zubehör = regel.CreateZubehörStücke(regel.MengenAngabeArt == MengenAngabe.ProStück ? (decimal)stück.Menge : 1.0m);

                foreach (var zubehörStück in zubehör)
                {
                    InheritValues(stück, zubehörStück);
                }

                zubehörStücke.AddRange(zubehör);

                // The piece is added once per suppressing rule; the result's Distinct removes the
                // repeats.
                if (regel.SuppressOriginal)
                {
                    zuEntfernendeStücke.Add(stück);
                }
            }
            return new ZubehörErmittlungsErgebnis(zubehörStücke, zuEntfernendeStücke);
        }

        private static void InheritValues(Stück stück, Stück zubehörStück)
        {
            // A new list, so the accessory does not share its handle list with the original piece.
            zubehörStück.CadHandles = new List<string>(stück.CadHandles);
            zubehörStück.DocumentName = stück.DocumentName;
            zubehörStück.DocumentDisplayName = stück.DocumentDisplayName;
            zubehörStück.Gewerk = stück.Gewerk;
            zubehörStück.Medium = stück.Medium;
            zubehörStück.BauabschnittId = stück.BauabschnittId;
            
            // Saved properties are copied last, so they overwrite values of the same name that the
            // rule set.
            foreach (var property in stück.PropertiesToSave)
            {
                zubehörStück.SetProperty(property, stück.GetProperty(property));
            }
        }
    }
}
