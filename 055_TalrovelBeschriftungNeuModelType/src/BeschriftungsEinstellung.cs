using Talrovel.Core.EntityModel.Beschriftung;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Talrovel.Beschriftung.Neu.Model.Types
{


    /// <summary>
    /// Die BeschriftungsEinstellung enthält die Informationen, um eine bestimmten 
    /// Variante eines Beschriftungsobjekts zu erzeugen, also 
    /// - welche Property auf dem Bemassungsobjekt interessiert.
    /// Ist die Einstellung angelegt ohne BeschriftungsAngaben, 
    /// haengt die erzeugte Beschriftung nicht vom Bemassungsobjekt ab.
    /// - ob diese Einstellung und die dazugehörige Beschriftung für mehere
    /// Beschriftungsobjekte (Strecke, Wege) genutzt werden kann ==> Typ List&lt;Type&gt;
    /// </summary>
    [Serializable]
    public abstract class BeschriftungsEinstellung
    {
        /// <summary>
        /// Eine BeschriftungsEinstellung hat mit dem gleichen
        /// key in allen drei Dictionaries ==> Es brauch daher das BeschriftungsId Attribute.
        /// </summary>
        [Key]
        public int Id { get; set; }
        
        public string BeschriftungId { get; set; }

        /// <summary>
        /// Nullable, da nur bei TextBeschriftungen benötigt.
        /// </summary>
        public bool? UseLayerColor { get; set; }
        /// <summary>
        /// Nullable settings are copied as they are, so null on the source also clears the value on
        /// the target.
        /// </summary>
        public BeschriftungsPosition? Positionierung { get; set; }

        public TextOrientation? TextOrientation { get; set; }

        public string TextStyle { get; set; }
        public string MerkmalFormat { get; set; }

        public bool? IstAktiviert { get; set; }

        public bool? ShowLeader { get; set; }

        
        /// <summary>
        /// Assigning null here makes CopyPropertiesTo throw when it enumerates the list.
        /// </summary>
        public virtual List<BeschriftungsAngabe> BeschriftungsAngaben { get; set; }

        /// <summary>
        /// Starts with an empty list so CopyPropertiesTo and callers can enumerate
        /// BeschriftungsAngaben without a null check; a setting with no entries does not depend on
        /// the object.
        /// </summary>
        protected BeschriftungsEinstellung()
        {
            BeschriftungsAngaben = new List<BeschriftungsAngabe>();
        }


        /// <summary>
        /// Ergebnis: TargetEinstellung hat die Parameter dieser Einstellung.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="targetBeschriftungsId"></param>
        public virtual void CopyPropertiesTo(BeschriftungsEinstellung target, string targetBeschriftungsId)
        {
            // The id is set first because the cloned entries below read target.BeschriftungId.
            target.BeschriftungId = targetBeschriftungsId;
            target.Positionierung = Positionierung;
            target.TextOrientation = TextOrientation;
            target.TextStyle = TextStyle;
            target.MerkmalFormat = MerkmalFormat;
            target.IstAktiviert = IstAktiviert;
            target.ShowLeader = ShowLeader;
            target.UseLayerColor = UseLayerColor;
            // Each entry is cloned with the new label id instead of sharing the source list, so
            // later edits to the target never touch the source entries.
            target.BeschriftungsAngaben = BeschriftungsAngaben.Select(a => a.Clone(target.BeschriftungId)).ToList();
        }
    }
}
