/*
 * Resolves a product group id from a manufacturer, a top-level short name and an optional subgroup
 * short name.
 */
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Datanorm.Extensions;

public static class WarengruppeExtensions
{
	public static long? GetWarengruppenId(this IEnumerable<Warengruppe> thisWarengruppen, string herstellerId, string hauptWarengruppe, string? warengruppe)
	{
		// Top-level groups have no parent, and the first match wins if several share a short name.
		var hauptwarengruppe = thisWarengruppen.FirstOrDefault(w => w.HerstellerId == herstellerId && w.ParentWarengruppeId == null && w.KurzBezeichnung == hauptWarengruppe);
		if (hauptwarengruppe is null)
        {
            return null;
		}

		if (string.IsNullOrEmpty(warengruppe))
		{
			return hauptwarengruppe.WarengruppeId;
		}

        // Children are matched by parent id alone; SingleOrDefault throws if two share a short
        // name.
        var untergruppe = thisWarengruppen.SingleOrDefault(w => w.ParentWarengruppeId == hauptwarengruppe.WarengruppeId && w.KurzBezeichnung == warengruppe);

		return untergruppe?.WarengruppeId;
    }
}
