/*
 * Exposes the data of one radiator to COM clients through a read-only interface, while code in the
 * same assembly fills the internal fields directly. The four difference values, reachable through
 * the indexer, decide the sort order. CompareTo checks them one after another, so a list of
 * radiators sorts by the first value and uses the later ones only on ties. The TGA text is not
 * stored here but is read through attrzubhchoise.GetTGA() on each access.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrovel.VDI_Blatt6
{
    #region HzkDim-Interface
    /// <summary>
    /// The fixed GUID is the interface's COM identity; changing it breaks existing COM callers.
    /// </summary>
    [ComVisible(true), Guid("7D70CC9B-EEDC-45a8-AE90-1D83E273AD7C")]
    public interface IIF_HzkDim
    {
        string TGA { get; }
        string Typ { get; }
        double BH { get; }
        double BT { get; }
        double BL { get; }
        int Sektionen { get; }
        double Q_Norm { get; }
        double Expo { get; }
        double Q { get; }
        double DTH { get; }
        double Ausl { get; }
        double MinMSt { get; }
        double Wasserinhalt { get; }
        double AnstrichFlaeche { get; }
        double Zeta { get; }
        /// <summary>
        /// Valid indexes are 0 to 3; any other index throws IndexOutOfRangeException.
        /// </summary>
        double this[int index] { get; }
        int TalrovelHzkType { get; }
    }
    #endregion

    #region Radiator Class
    /// <summary>
    /// ClassInterfaceType.None means COM clients see only IIF_HzkDim, not an automatically
    /// generated class interface.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("B900F233-D34C-4ACB-9751-5254BAB80A77")]
    public class IF_HzkDim : System.IComparable, IIF_HzkDim
    {
        internal double bh;
        internal double bt;
        internal double bl;
        internal int sektionen;
        internal double q_norm;
        internal double expo;
        internal double q;
        internal double dth;
        internal double ausl;
        internal double minmst;
        internal double wasserinhalt;
        internal double anstrichFlaeche;
        internal double zeta;

        internal string typ = "";
        /// <summary>
        /// Four entries, compared in index order by CompareTo and returned by the indexer.
        /// </summary>
        internal double[] difference = new double[4];
        /// <summary>
        /// Each radiator starts with its own AttrZubhChoise instance, which the TGA property reads.
        /// </summary>
        internal AttrZubhChoise attrzubhchoise = new AttrZubhChoise();
        /// <summary>
        /// Stays -1 until a value is set through the property.
        /// </summary>
        private int talrovelHzkType = -1;

        public string TGA
        {
            get
            {
                return this.attrzubhchoise.GetTGA();
            }
        }

        public string Typ
        {
            get
            {
                return this.typ;
            }
        }

        public double BH
        {
            get
            {
                return this.bh;
            }
        }

        public double BT
        {
            get
            {
                return this.bt;
            }
        }

        public double BL
        {
            get
            {
                return this.bl;
            }
        }

        public int Sektionen
        {
            get
            {
                return this.sektionen;
            }
        }

        public double Q_Norm
        {
            get
            {
                return this.q_norm;
            }
        }

        public double Expo
        {
            get
            {
                return this.expo;
            }
        }

        public double Q
        {
            get
            {
                return this.q;
            }
        }

        public double DTH
        {
            get
            {
                return this.dth;
            }
        }

        public double Ausl
        {
            get
            {
                return this.ausl;
            }
        }

        public double MinMSt
        {
            get
            {
                return this.minmst;
            }
        }

        public double Wasserinhalt
        {
            get
            {
                return this.wasserinhalt;
            }
        }

        public double AnstrichFlaeche
        {
            get
            {
                return this.anstrichFlaeche;
            }
        }

        public double Zeta
        {
            get
            {
                return this.zeta;
            }
        }

        public double this[int index]
        {
            get
            {
                return difference[index];
            }
        }

        public int TalrovelHzkType
        {
            get
            {
                return talrovelHzkType;
            }
            set
            {
                talrovelHzkType = value;
            }
        }

        /// <summary>
        /// Throws ArgumentException for null or any other type. Example: differences (1, 5, 0, 0)
        /// sort before (2, 0, 0, 0) because the first values differ; the second value is compared
        /// only when the first values are equal. double.CompareTo places NaN before every number.
        /// </summary>
        public int CompareTo(object o)
        {
            if (!(o is IF_HzkDim))
                throw new ArgumentException("Das übergebene Objekt muss vom Typ IF_HzkDim sein");

            int i = difference[0].CompareTo(((IF_HzkDim)o).difference[0]);
            if (i == 0)
            {
                i = difference[1].CompareTo(((IF_HzkDim)o).difference[1]);
                if (i == 0)
                {
                    i = difference[2].CompareTo(((IF_HzkDim)o).difference[2]);
                    if (i == 0)
                        i = difference[3].CompareTo(((IF_HzkDim)o).difference[3]);
                }
            }
            return i;
        }
    }
    #endregion
}
