/*
 * Bridges the old IBeschriftungsDatenProviderAlt interface to the new labeling data provider.
 * Calls that take a CadEntity first look up the labelable object in the repository, using the
 * entity handle as a string, and then pass that object to the new provider. The new provider's
 * results are converted to the old types where needed. When no object is found, the call returns
 * an empty string, an empty sequence, null or false instead of calling the provider. Subclasses
 * supply only the Gewerk.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Beschriftung.Alt.Contracts.Model;
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Beschriftung.Neu.Model.Types;
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Beschriftung.Shared.Model;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.Hydraulic.Services.GewerkModel;

namespace Talrovel.Studio.Beschriftung.Adapter.Services
{
    /// <summary>
    /// Concrete subclasses are chosen per Gewerk and registered in the Gewerk container by the
    /// bootstrapper.
    /// </summary>
    internal abstract class BeschriftungsDatenProviderAdapter : IBeschriftungsDatenProviderAlt
    {
        private readonly IBeschriftbareObjekteRepository _beschriftbareObjekteRepository;
        private readonly IBeschriftungsDatenProvider _beschriftungsDatenProviderNeu;

        public abstract IGewerk Gewerk { get; }

        public override string ToString()
        {
            // If Gewerk is null, the null-conditional yields null, and the concatenation gives
            // just "-BeschriftungsDatenProviderAdapter".
            return Gewerk?.ToString() + "-BeschriftungsDatenProviderAdapter";
        }

        protected BeschriftungsDatenProviderAdapter(IBeschriftungsDatenProvider beschriftungsDatenProviderNeu, IBeschriftbareObjekteRepository beschriftbareObjekteRepository)
        {
            _beschriftungsDatenProviderNeu = beschriftungsDatenProviderNeu;
            _beschriftbareObjekteRepository = beschriftbareObjekteRepository;
        }

        public IEnumerable<string> GetAvailableBeschriftungsObjectTypes()
        {
            return _beschriftungsDatenProviderNeu.GetAvailableBeschriftungsObjectTypes();
        }

        public bool IstBeschriftungsTypIdGültigInGewerk(string beschriftungsTypId, string gewerkId = null)
        {
            // Without an explicit gewerkId, the check runs against this adapter's own Gewerk.
            if (gewerkId == null)
            {
                gewerkId = Gewerk.Id;
            }
            return _beschriftungsDatenProviderNeu.IstBeschriftungsTypIdGültigInGewerk(beschriftungsTypId, gewerkId);
        }
        
        public string TryGetBeschriftungsObjectTyp(CadEntity entity)
        {
            var beschriftbaresObjekt = _beschriftbareObjekteRepository.TryGetBeschriftbaresObjekt(entity.Handle.ToString(), false);

            // The result is null when the repository holds no object for this handle.
            return beschriftbaresObjekt?.GetBeschriftungsTyp();
        }

        public string GetBeschriftungsText(CadEntity entity, string csvVariablenNamen, string formatString)
        {
            // Null or empty variable names return early, before the repository lookup.
            if (string.IsNullOrEmpty(csvVariablenNamen))
            {
                return string.Empty;
            }

            // For example, "DN;Laenge" becomes two entries, each with both its id and its property
            // name set to that token. Split keeps empty segments, so "DN;" also yields an entry
            // with an empty name. The projection runs lazily, when the new provider enumerates it.
            IEnumerable<BeschriftungsAngabe> beschriftungsAngaben = csvVariablenNamen.Split(';').Select(m => new BeschriftungsAngabe() { BeschriftungId = m, PropertyName = m });

            var beschriftbaresObjekt = _beschriftbareObjekteRepository.TryGetBeschriftbaresObjekt(entity.Handle.ToString(), false);

            if (beschriftbaresObjekt == null)
            {
                return string.Empty;
            }
            
            // The repository's IstErgebnisVerfügbar is passed along with the object, the entries
            // and the format string.
            return _beschriftungsDatenProviderNeu.GetBeschriftungsText(beschriftbaresObjekt, beschriftungsAngaben, formatString, _beschriftbareObjekteRepository.IstErgebnisVerfügbar);
        }
        
        public IEnumerable<BeschriftungsVariableAlt> GetAvailableBeschriftungsMerkmale(CadEntity entity)
        {
            var beschriftbaresObjekt = _beschriftbareObjekteRepository.TryGetBeschriftbaresObjekt(entity.Handle.ToString(), false);

            if (beschriftbaresObjekt == null)
            {
                return Enumerable.Empty<BeschriftungsVariableAlt>();
            }
            
            // Each new Merkmal becomes an old variable named after its property name and carrying
            // its description, and both format strings are copied across. The projection is lazy,
            // so it runs again on each enumeration.
            return _beschriftungsDatenProviderNeu
                .GetAvailableBeschriftungsMerkmale(beschriftbaresObjekt.GetType(), beschriftbaresObjekt.GetBeschriftungsTyp())
                .Select(m => new BeschriftungsVariableAlt(m.BeschriftungsAngabe.PropertyName, m.Description)
                {
                    FormatStringOhneEinheit = m.FormatStringOhneEinheit,
                    FormatStringMitEinheit = m.FormatStringMitEinheit
                });
        }

        public bool HatAutoBeschriftung(CadEntity zubeschriftendeEntity)
        {
            // This is the same lookup as above, but the second argument is true, and the result is
            // true only when an object is found.
            return _beschriftbareObjekteRepository.TryGetBeschriftbaresObjekt(zubeschriftendeEntity.Handle.ToString(), true) != null;
        }

        public IEnumerable<BeschriftungsSettingSpeicherOption> GetBeschriftungsTypSpeicherOptionen(string beschriftungsTypId)
        {
            return _beschriftungsDatenProviderNeu.GetBeschriftungsTypSpeicherOptionen(beschriftungsTypId);
        }
    }
}
