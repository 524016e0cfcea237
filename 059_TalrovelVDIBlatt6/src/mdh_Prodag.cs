/*
 * Defines a product, with its name and TalrovelHzkType, and the Products collection that
 * Manufacturer holds. Products is filled with Add and read through an indexer that returns null
 * for positions outside the list.
 */
using System;
using System.Collections;

namespace Talrovel.VDI_Blatt6
{
    public class Product
    {
        private String name = "";
        private TalrovelHzkType talrovelhzktype;

        public Product()
            : base()
        {
        }

        ///<summary>
        ///Der Gerätename auf deutsch
        ///</summary>
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public TalrovelHzkType Talrovelhzktype
        {
            get
            {
                return talrovelhzktype;
            }
            set
            {
                talrovelhzktype = value;
            }
        }
    }

    public class Products : CollectionBase
    {
        #region Constructor
        ///<summary>
        ///Called by Manufacturer.Products
        ///</summary>
        public Products()
        {
        }
        #endregion

        #region Methods
        public Product this[int index]
        {
            get
            {
                // Out-of-range indexes return null instead of throwing; the setter ignores them
                // silently.
                if (index > -1 && index < this.InnerList.Count)
                {
                    return (Product)this.InnerList[index];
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
        ///Product wird an die Collection angehängt
        ///</summary>
        public void Add(Product product)
        {
            // Appends without checking for duplicates, so the same name can appear twice;
            // Manufacturer.GetByName then returns the first.
            this.InnerList.Add(product);
        }
        #endregion
    }
}
