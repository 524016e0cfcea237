namespace Talrovel.Beschriftung.Shared.Model
{
    /// <summary>
    /// Kennzeichnet <see cref="LegendeItem"/>s, die neben dem Text ein Symbol zeichnen
    /// </summary>
    public interface ILegendeMitSymbolItem
    {
    }
}
