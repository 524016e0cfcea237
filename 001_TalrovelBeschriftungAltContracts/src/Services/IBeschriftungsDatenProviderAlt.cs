/*
 * Contract for supplying label data for CAD entities: finding an entity's label object type,
 * building label text from the given variable names and a format string, listing available
 * attributes and object types, checking automatic labelling, checking type validity per Gewerk and
 * listing storage options per type.
 */
using System.Collections.Generic;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Beschriftung.Alt.Contracts.Model;
using Talrovel.Beschriftung.Shared.Model;

namespace Talrovel.Beschriftung.Alt.Contracts.Services
{
    public interface IBeschriftungsDatenProviderAlt
    {
        string TryGetBeschriftungsObjectTyp(CadEntity entity);
        string GetBeschriftungsText(CadEntity entity, string csvVariablenNamen, string formatString);
        IEnumerable<BeschriftungsVariableAlt> GetAvailableBeschriftungsMerkmale(CadEntity entity);
        bool HatAutoBeschriftung(CadEntity zubeschriftendeEntity);
        IEnumerable<string> GetAvailableBeschriftungsObjectTypes();
        bool IstBeschriftungsTypIdGültigInGewerk(string beschriftungsTypId, string gewerkId = null);
        IEnumerable<BeschriftungsSettingSpeicherOption> GetBeschriftungsTypSpeicherOptionen(string beschriftungsTypId);
    }
}
