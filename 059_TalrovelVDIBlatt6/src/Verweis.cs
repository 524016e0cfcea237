/*
 * Carries the quantity and the 'A' or 'P' assignment that IF_Zubehoer.Init copies into an
 * accessory.
 */
using System;

namespace Talrovel.VDI_Blatt6
{
    internal class Verweis
    {
        internal double menge;
        internal char zuordnung = 'A';
        internal Verweis(double menge, string zuordnung)
        {
            this.menge = menge;
            this.zuordnung = 'A';
            // Case-insensitive: "p" or "P" gives 'P'; null, empty or any other text gives 'A'.
            if (!string.IsNullOrEmpty(zuordnung) && zuordnung.ToUpper() == "P")
            {
                this.zuordnung = 'P';
            }
        }
    }
}
