/*
 * Adapts a pressure reducer to IDruckminderer. The outlet pressure curve is built lazily from all
 * type-E subrecords, each wrapped as a KennlinienPunkt and interpreted in bar. The mass flow is
 * read from the base data's Durchfluss.
 */
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Blatt17.Records;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Common.Exceptions;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17
{
    public class DruckmindererAdapter : ArmaturAdapter, IDruckminderer
    {
        private IKennlinieFürEinstellbaresVentil<Druck> _ausgangsseitigerDruck;

        public DruckmindererAdapter(DatanormLink datanormLink, VentilGrunddaten bauteildaten, string hersteller)
            : base(datanormLink, bauteildaten, hersteller)
        {
        }

        public IKennlinieFürEinstellbaresVentil<Druck> AusgangsseitigerDruck
        {
            get
            {
                // Built on first access and never reset afterwards.
                if (_ausgangsseitigerDruck == null)
                    CreateKennlinien();

                return _ausgangsseitigerDruck;
            }
        }

        private void CreateKennlinien()
        {
            // Values are converted to Druck with FromBar and back with InBar, so the point data
            // are treated as bar.
            _ausgangsseitigerDruck = new KennlinieFürEinstellbareVentile<Druck>(GetDruckVerlustKennlinienPunkte(),
                                                                      Druck.FromBar, d => d.InBar, Produktname);
        }

        private KennlinienPunkt[] GetDruckVerlustKennlinienPunkte()
        {
            // The points keep the order of the subrecords, and the array is empty when there are
            // no E records.
            return
                Bauteildaten.SubRecords.OfType<TypspezifischeDatenE>()
                    .ToArray()
                    .Select(td => new TypSpezifischeDatenEAufKennlinienPunktAdapter(td))
                    .Cast<KennlinienPunkt>().ToArray();
        }

        public Massenstrom Massenstrom
        {
            get
            {
                // A missing Durchfluss throws MissingDataException; a present value is taken as
                // kg/h.
                if (!Bauteildaten.Durchfluss.HasValue)
                {
                    throw new MissingDataException(Beschreibung, "Massenstrom");
                }

                return Massenstrom.FromKgProH(Bauteildaten.Durchfluss.Value);
            }
        }
    }

}
