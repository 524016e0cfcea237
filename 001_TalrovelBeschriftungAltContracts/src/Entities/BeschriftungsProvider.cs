/*
 * Carries one entity's label state: whether it is labeled, optional settings, and the label's
 * offset from the entity. The Vector3d offset is excluded from XML and serialized through its
 * array form instead. The back-reference to the labeled entity is not serialized at all.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Core.EntityModel.Enities;
using Teigha.Geometry;

namespace Talrovel.Beschriftung.Alt.Contracts.Entities
{
    [Serializable]
    public class BeschriftungsProvider
    {
        public BeschriftungsProvider()
        {
            // A new provider starts unlabeled, with null settings and a zero offset, the same
            // state ResetToDefault restores later.
            ResetToDefault();
        }

        public void ResetToDefault()
        {
            Beschriften = Beschriften.NichtBeschriften;
            Settings = null;
            RelativePosition = default(Vector3d);
        }

        [ReadOnly(true)]
        [Description("Gibt an, ob dieses Bauteil beschriftet werden soll. ")]
        public Beschriften Beschriften { get; set; }

        [XmlIgnore]
        [Browsable(false)]
        public CadEntity BeschrifteteEntity { get; set; }

        [ReadOnly(true)]
        [XmlIgnore]
        public Vector3d RelativePosition { get; set; }

        /// <summary>
        /// Round-trips the offset for XML: the getter returns the vector's components, and the
        /// setter builds a new Vector3d from the array.
        /// </summary>
        [Browsable(false)]
        public double[] RelativePositionAsArray
        {
            get { return RelativePosition.ToArray(); }
            set { RelativePosition = new Vector3d(value); }
        }

        [ReadOnly(true)]
        [DisplayName("Einstellungen")]
        [TypeConverter(typeof (ExpandableObjectConverter))]
        public BeschriftungsSetting Settings { get; set; }

        public override string ToString()
        {
            return Beschriften.ToString();
        }
    }
}
