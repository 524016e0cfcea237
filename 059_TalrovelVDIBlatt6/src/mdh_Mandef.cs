/*
 * Models manufacturers and their product lists. Manufacturers.Get finds or creates a manufacturer
 * for a given name. It first looks for a keyword match, then an exact name match, and otherwise
 * appends a new entry. As a result, repeated lookups of the same name return the same object.
 */
using System;
using System.Collections;
using System.CodeDom.Compiler;


namespace Talrovel.VDI_Blatt6
{
    ///<summary>
    ///Hersteller eines Gerätes
    ///</summary>
    public class Manufacturer
    {
        #region ClassVariables
        private String name = "";
        private String stichwort = "";
        private String kuerzel = "";
        private Products products = new Products();
        #endregion

        #region Constructor
        public Manufacturer()
            : base()
        {
        }
        #endregion

        #region Methods
        ///<summary>
        ///gets the manufacturer's name
        ///</summary>
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        ///<summary>
        ///part of the name or a short form of the name
        ///</summary>
        public String Stichwort
        {
            get { return this.stichwort; }
            set { this.stichwort = value; }
        }

        public String Kuerzel
        {
            get { return this.kuerzel; }
            set { this.kuerzel = value; }
        }

        ///<summary>
        ///the available products from this manufacturer
        ///</summary>
        public Products Products
        {
            get { return this.products; }
            set { this.products = value; }
        }

        /// <summary>
        /// Returns the first product whose name equals the argument under a case-sensitive
        /// comparison, or null when none matches.
        /// </summary>
        internal Product GetByName(String name)
        {
            //Produkte durchlaufen
            foreach (Product currentProduct in this.products)
            {
                if (string.Compare(currentProduct.Name, name) == 0)
                {
                    return currentProduct;
                }
            }
            return null;
        }
        #endregion
    }

    public class Manufacturers : CollectionBase
    {
        #region Constructor
        public Manufacturers()
            : base()
        {
        }
        #endregion

        #region Methods
        ///<summary>
        ///collection of manufacturers
        ///</summary>
        public Manufacturer this[int index]
        {
            // Out-of-range indexes return null instead of throwing; the setter ignores them
            // silently.
            get
            {
                if (index > -1 && index < this.InnerList.Count)
                {
                    return (Manufacturer)this.InnerList[index];
                }
                return null;
            }
            set
            {
                if (index > -1 && index < this.InnerList.Count)
                {
                    this.InnerList[index] = value;
                }
            }
        }

        ///<summary>
        /// Manufacturer wird an die Collection gehangen
        ///</summary>
        public void Add(Manufacturer manufacturer)
        {
            this.InnerList.Add(manufacturer);
        }


        ///<summary>
        ///findet den Hersteller, dessen Stichwort im Namen enthalten ist
        ///</summary>
        private Manufacturer GetUngefaer(string name)
        {
            // Example: a manufacturer with Stichwort "xy" matches the name "ab Xy cd", because
            // both sides are upper-cased before the Contains test; entries with an empty Stichwort
            // are skipped.
            name = name.ToUpper();
            foreach (Manufacturer currManufacturer in this)
            {
                if (currManufacturer.Stichwort != "")
                {
                    if (name.Contains(currManufacturer.Stichwort.ToUpper()))
                        return currManufacturer;
                }
            }
            return null;
        }

        private Manufacturer GetGenau(string name)
        {
            foreach (Manufacturer currManu in this)
            {
                // Comparison ignores case, so "ABC" and "abc" find the same manufacturer.
                if (string.Compare(currManu.Name, name, true) == 0)
                {
                    return currManu;
                }
            }
            return null;
        }
        ///<summary>
        ///Hersteller mit angegebenem Namen zurückgeben. Falls nicht vorhanden, neu anlegen
        ///</summary>
        internal Manufacturer Get(string name)
        {
            // The keyword search runs first, so a manufacturer whose Stichwort occurs in the name
            // wins over another whose Name matches exactly; among keyword matches, list order
            // decides.
            Manufacturer currManu = GetUngefaer(name);
            if (currManu == null)
                currManu = GetGenau(name);
            // A new manufacturer gets only Name; its Stichwort stays empty, so later lookups find
            // it only by exact name.
            if (currManu == null)
            {
                currManu = new Manufacturer();
                currManu.Name = name;
                this.Add(currManu);
            }
            return currManu;
        }
        #endregion
    }
}
