using Talrovel.Core.EntityModel.Enities;

namespace Talrovel.Beschriftung.Shared.Model
{
    /// <summary>
    /// Unterklasse von <see cref="CadEntity" />, die zur Kategorisierung von Legenden-Block-Referenzen in den Zeichnungen dient
    /// </summary>
    [CadEntityRegistration("Legende", "Zeichnungslegende")]
    public class LegendeEntity : LegendeBaseEntity
    {
    }
}
