/*
 * Holds one accessory item exposed to COM clients through IIF_Zubehoer. Init copies the article
 * numbers, description and packaging data from a 900 row, and the quantity and assignment from a
 * Verweis. Until Init runs, the string properties are empty strings, the two numbers are 0 and
 * Zuordnung is 'A'.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrovel.VDI_Blatt6
{
    [ComVisible(true), Guid("31C8CFE4-8B9F-45C3-B41B-EC2324E7AEFA")]
    [ClassInterface(ClassInterfaceType.None)]
    public class IF_Zubehoer:IIF_Zubehoer
    {

        string hersteller_Bestellnummer="";
        public string Hersteller_Bestellnummer
        {
            get { return hersteller_Bestellnummer; }
            set { hersteller_Bestellnummer = value; }
        }

        string dATANORM_Nummer="";
        public string DATANORM_Nummer
        {
            get { return dATANORM_Nummer; }
            set { dATANORM_Nummer = value; }
        }

        string sTLB_Nummer="";
        public string STLB_Nummer
        {
            get { return sTLB_Nummer; }
            set { sTLB_Nummer = value; }
        }

        string eAN_Nummer="";
        public string EAN_Nummer
        {
            get { return eAN_Nummer; }
            set { eAN_Nummer = value; }
        }
        string beschreibung = "";

        public string Beschreibung
        {
            get { return beschreibung; }
            set { beschreibung = value; }
        }
        string mengeneinheit = "";

        public string Mengeneinheit
        {
            get { return mengeneinheit; }
            set { mengeneinheit = value; }
        }
        double menge;

        public double Menge
        {
            get { return menge; }
            set { menge = value; }
        }
        /// <summary>
        /// Taken from Verweis, so after Init it is either 'A' or 'P'.
        /// </summary>
        char zuordnung = 'A';

        public char Zuordnung
        {
            get { return zuordnung; }
            set { zuordnung = value; }
        }
        double menge_pro_Verpackungseinheit;

        public double Menge_pro_Verpackungseinheit
        {
            get { return menge_pro_Verpackungseinheit; }
            set { menge_pro_Verpackungseinheit = value; }
        }
        string name_der_Verpackungseinheit = "";

        public string Name_der_Verpackungseinheit
        {
            get { return name_der_Verpackungseinheit; }
            set { name_der_Verpackungseinheit = value; }
        }

        /// <summary>
        /// Always returns true; the Verweis supplies only Menge and Zuordnung, everything else
        /// comes from the row.
        /// </summary>
        internal bool Init(DS_Main.SA900Row r900,Verweis verweis)
        {
            hersteller_Bestellnummer = r900.Hersteller_Bestellnummer;
            dATANORM_Nummer = r900.DATANORM_Nummer;
            sTLB_Nummer = r900.STLB_Nummer;
            eAN_Nummer = r900.EAN_Nummer;
            beschreibung = r900.Zubehörbeschreibung;
            mengeneinheit = r900.Mengeneinheit;
            menge_pro_Verpackungseinheit = r900.Menge_pro_Verpackungseinheit;
            name_der_Verpackungseinheit = r900.Name_der_Verpackungseinheit;
            menge = verweis.menge;
            zuordnung = verweis.zuordnung;
            return true;
        }

    }

}
