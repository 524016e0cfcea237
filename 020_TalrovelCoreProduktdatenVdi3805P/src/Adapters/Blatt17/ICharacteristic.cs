using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Physics.Kennlinien;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17
{
    /// <summary>
    /// The curve of a thermostatic valve, compiled at run time from the extension data.
    /// </summary>
    public interface ICharacteristic
    {
        DatenReihe CreateDatenReihe(double adjustment);
    }

    /// <summary>
    /// Design range of a thermostatic valve.
    /// </summary>
    public interface IAuslegungsBereich
    {
        string ArtikelNummer { get; }
        KvWert? KvWertMin { get; }
        KvWert? KvWertMax { get; }
        double DefaultAdjustment { get; }
        string Function { get; }
    }

    public class AuslegungsBereich : IAuslegungsBereich
    {
        public string ArtikelNummer { get; set; }
        public KvWert? KvWertMin { get; set; }
        public KvWert? KvWertMax { get; set; }
        public double DefaultAdjustment { get; set; }
        public string Function { get; set; }
    }
}
