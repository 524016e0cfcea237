// Stand-in for the maker's Talrovel.Core.Partslist.UI (small working replacement): one row of the project's whole
// parts list with its article data, grouping levels and position number.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Talrovel.Common.Partslist.Model;

namespace Talrovel.Core.Partslist.UI.ViewModels
{
    /// <summary>
    /// Eine Zeile der Gesamtstückliste: das (kumulierte) Stück mit seinen Artikeldaten, seinen Gliederungsebenen
    /// und seiner Positionsnummer.
    /// </summary>
    public class StückViewModel : IGroupAble, INotifyPropertyChanged
    {
        public Stück Stück { get; set; }

        public GliederungsEbene[] GliederungsEbenen { get; set; } = new GliederungsEbene[0];

        public int HerstellerPriorität { get; set; }

        public int HauptWarengruppenRowId { get; set; }

        public string HauptWarengruppenBezeichnung { get; set; }

        public int WarengruppenRowId { get; set; }

        public string WarengruppenBezeichnung { get; set; }

        public int DatanormRowId { get; set; }

        public int SortId { get; set; }

        public string HerstellerName { get; set; }

        public string ArtikelNummer => Stück?.DatanormLink?.ArtikelId;

        public string ArtikelBezeichnung { get; set; }

        public string MengenEinheit { get; set; }

        public double AnzahlGesamt { get; set; }

        public virtual double Menge => Stück?.Menge ?? 0;

        public decimal Einzelpreis { get; set; }

        public decimal EditableMaterialKosten { get; set; }

        public decimal Gesamtpreis => Einzelpreis * (decimal)Menge;

        public string Position { get; set; }

        public string Ebene1 => Ebene(0);

        public string Ebene2 => Ebene(1);

        public string Ebene3 => Ebene(2);

        public string Ebene4 => Ebene(3);

        public string Ebene5 => Ebene(4);

        public event PropertyChangedEventHandler PropertyChanged;

        private string Ebene(int index) =>
            GliederungsEbenen != null && GliederungsEbenen.Length > index ? GliederungsEbenen[index]?.DisplayName ?? GliederungsEbenen[index]?.Id : null;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
