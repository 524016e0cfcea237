/*
 * Replaces groups of parts-list pieces that together form a configured product set by one new set
 * piece. Execute applies each set in turn to the same list, changed in place, and publishes
 * progress after every set, so earlier sets consume pieces first. For one set, matching pieces are
 * grouped by document, building section and the set's condition texts, and each group is consumed
 * one piece per component until a component runs out.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Partslist.Model;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Partslist.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Core.Partslist.Services.Optimierung;

public class ProduktSetOptimierungsService
{
    private readonly IEnumerable<ProduktSet> _produktSets;
    private readonly ProgressManager _progressManager;

    public ProduktSetOptimierungsService(IEnumerable<ProduktSet> produktSets, ProgressManager progressManager)
    {
        _produktSets = produktSets;
        _progressManager = progressManager;
    }

    public void Execute(Stückliste stückliste)
    {
        var progressEvent = new ProgressEvent("Ermittle Produktsets", _produktSets.Count());
        _progressManager.PublishProgress(progressEvent);
        foreach (var produktSet in _produktSets)
        {
            ErsetzeProduktSet(stückliste, produktSet);
            progressEvent.ProgressValue++;
            _progressManager.PublishProgress(progressEvent);
        }
    }

    internal void ErsetzeProduktSet(Stückliste stückliste, ProduktSet produktSet)
    {
        // Only pieces whose link matches a component count; a null condition text gives a null
        // key, and that group is dropped.
        var groupedStücke = stückliste.Where(st => produktSet.ProduktSetBestandteile.Any(b => b.DatanormLink.Equals(st.DatanormLink)))
            .GroupBy(st => TryCreateGroupkey(st, produktSet))
            .Where(gr => gr.Key != null);
        foreach (var gr in groupedStücke)
        {
            ErsetzeProduktSetInGruppe(stückliste, produktSet, gr);
        }
    }

    private string TryCreateGroupkey(Stück stück, ProduktSet produktSet)
    {
        var tryCreateConditionsGroupText = produktSet.CreateConditionsGroupText(stück);
        if (tryCreateConditionsGroupText == null)
        {
            return null;
        }

        // Example: document A, section 3 and conditions text 'Dn=50' give
        // 'DocumentName=A;BauabschnittId =3;Dn=50', so pieces from different documents or sections
        // never share a set.
        return string.Join(";", new[]
        {
            $"DocumentName={stück.DocumentName}",
            $"BauabschnittId ={stück.BauabschnittId}",
            tryCreateConditionsGroupText
        });
    }

    private void ErsetzeProduktSetInGruppe(Stückliste stückliste, ProduktSet produktSet, IGrouping<string, Stück> gruppe)
    {
        bool ersetzt;
        var possibleSetBestandteile = gruppe.ToList();
        // Each pass takes, per component, the first remaining piece with its link and removes it
        // from the local list. Example: components A and B, group A, A, B: pass one replaces A and
        // B, pass two finds no B and stops, leaving one A.
        do
        {
            ersetzt = true;
            var treffer = new List<Stück>();
            foreach (var produktSetBestandteil in produktSet.ProduktSetBestandteile)
            {
                var stück = possibleSetBestandteile.FirstOrDefault(bt => produktSetBestandteil.DatanormLink.Equals(bt.DatanormLink));
                if (stück != null)
                {
                    treffer.Add(stück);
                    possibleSetBestandteile.Remove(stück);
                }
                else
                {
                    ersetzt = false;
                    break;
                }
            }

            if (ersetzt)
            {
                ErsetzeStückeDurchProduktSet(stückliste, produktSet, treffer.ToArray(), gruppe.Key);
            }
        } while (ersetzt);
    }

    /// <summary>
    /// Document and display name are kept only when all parts share one document, otherwise null;
    /// Gewerk and BauabschnittId come from the first part and the CAD handles are the distinct
    /// union of all parts.
    /// </summary>
    private void ErsetzeStückeDurchProduktSet(Stückliste stückliste, ProduktSet produktSet, Stück[] setBestandteile, string teilstreckenId)
    {
        var groupedByDocument = setBestandteile.GroupBy(p => p.DocumentName).ToArray();
        var produktSetStück = new Stück
        {
            DocumentName = groupedByDocument.Length == 1 ? groupedByDocument.First().Key : null,
            DocumentDisplayName = groupedByDocument.Length == 1 ? groupedByDocument.First().FirstOrDefault()?.DocumentDisplayName : null,
            DatanormLink = produktSet.DatanormLink ?? DatanormLink.Empty,
            ArtikelBezeichnung = produktSet.Name,
            Menge = 1,
            MengenEinheit = "Stück",
            CadHandles = setBestandteile.SelectMany(b => b.CadHandles).Distinct().ToList(),
            Medium = String.IsNullOrEmpty(teilstreckenId) ? null : setBestandteile.First().Medium,
            Gewerk = setBestandteile.First().Gewerk,
            BauabschnittId = setBestandteile.First().BauabschnittId
        };
        stückliste.Replace(setBestandteile, produktSetStück);
    }
}

public class ProduktSet
{
    public string Name { get; set; }

    public DatanormLink DatanormLink { get; set; }
    public ProduktSetBestandteil[] ProduktSetBestandteile { get; set; }
    public EqualityProduktSetCondition[] ProduktSetConditions { get; set; }

    public override string ToString() => Name;

    /// <summary>
    /// Returns an empty string when no conditions are configured, so pieces group by document and
    /// section alone, and null as soon as any condition yields no text for the piece.
    /// </summary>
    public string CreateConditionsGroupText(Stück stück)
    {
        if (ProduktSetConditions == null)
        {
            return string.Empty;
        }

        var gruppenTexte = ProduktSetConditions.Select(c => c.TryGetGroupText(stück)).ToArray();
        if (gruppenTexte.Any(gt => gt == null))
        {
            return null;
        }
        return string.Join(";", gruppenTexte);
    }
}

public class EqualityProduktSetCondition
{
    public string Field { get; set; }

    /// <summary>
    /// A value from TryGetProperty is returned as 'Field=value'; otherwise a string property or
    /// field of Stück named Field is read by a compiled expression and returned as is, and a name
    /// matching no member gives null.
    /// </summary>
    public string TryGetGroupText(Stück stück)
    {
        if (stück.TryGetProperty(Field) != null)
        {
            return string.Format("{0}={1}", Field, stück.TryGetProperty(Field) ?? string.Empty);
        }
        System.Linq.Expressions.MemberExpression memberExpression;
        try
        {
            memberExpression = System.Linq.Expressions.Expression.PropertyOrField(System.Linq.Expressions.Expression.Constant(stück), Field);
        }
        catch (ArgumentException)
        {
            return null;
        }
        var memberValueExpression = System.Linq.Expressions.Expression.Lambda<Func<string>>(memberExpression);
        return memberValueExpression.Compile().Invoke();
    }
}

public class ProduktSetBestandteil
{
    public string Name { get; set; }

    public DatanormLink DatanormLink { get; set; }
    public override string ToString() => Name;
}
