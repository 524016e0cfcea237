/*
 * Supplies the IRegel rules that apply to one given Stück item.
 */
using System.Collections.Generic;
using Talrovel.Common.Partslist.Model;
using Talrovel.Common.Partslist.Services;

namespace Talrovel.Core.Partslist.Services.Zubehör
{
    public interface IRegelRepository
    {
        IEnumerable<IRegel> GetRules(Stück stück);
    }
}
