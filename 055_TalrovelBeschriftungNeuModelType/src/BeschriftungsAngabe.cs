using System;

namespace Talrovel.Beschriftung.Neu.Model.Types
{
    /// <summary>
    /// Eine BeschriftungsAngabe verknuepft eine BeschriftungsEinstellung einer bestimmten
    /// Beschriftung mit einer Property des zu Beschriftenden Bemassungsobjekts.
    /// BeschriftungsAngaben sind im Beschriftungskatalog des jeweiligen Projektes hinterlegt und können
    /// durch den Benutzer geändert werden.
    /// </summary>
    [Serializable]
    public class BeschriftungsAngabe
    {

        public int Id { get; set; }


        public string BeschriftungId { get; set; }


        /// <summary>
        /// Wird innerhalb der BeschriftungsAngabe der BeschriftungsType gelagert,
        /// wird die Angabe beim Serialisierungsprozess auf allen Objekten Verdoppelt.
        /// </summary>
        public string PropertyName { get; set; }

        public bool MitEinheitBeschriften { get; set; }

        public virtual BeschriftungsEinstellung BeschriftungsEinstellung { get; set; }





        /// <summary>
        /// Erzeugt eine Kopie mit der angegebenen Beschriftungsid.
        /// </summary>
        /// <param name="beschriftungsId"></param>
        /// <returns></returns>
        public BeschriftungsAngabe Clone(string beschriftungsId)
        {
            // The copy keeps Id at 0 and leaves BeschriftungsEinstellung null, so it is a new
            // unattached entry; only the label id, property name and unit flag carry over.
            return
                new BeschriftungsAngabe()
                {
                    BeschriftungId = beschriftungsId,
                    PropertyName = PropertyName,
                    MitEinheitBeschriften = MitEinheitBeschriften
                };

        }

        /// <summary>
        /// Vergleicht nicht die Beschriftungsid sondern die Propertyname und das Einehitflag
        /// bei den BeschriftungsAngaben.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            //ist denn der obj überhaupt nen BeschriftungsAngabe?
            BeschriftungsAngabe other = obj as BeschriftungsAngabe;
            if (other == null)
                return false;

            // Equality ignores Id and BeschriftungId, so the same property shown on two different
            // labels compares equal.
            return PropertyName == other.PropertyName &&
            MitEinheitBeschriften == other.MitEinheitBeschriften;
        }



        public override int GetHashCode()
        {
            // Hashes only PropertyName, which stays consistent with Equals because equal entries
            // always share it; a null name hashes to 0.
            return PropertyName?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            // Yields "-Name" when BeschriftungId is null.
            return BeschriftungId + "-" + PropertyName;
        }
    }
}
