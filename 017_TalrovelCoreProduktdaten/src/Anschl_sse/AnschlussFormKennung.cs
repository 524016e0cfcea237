namespace Talrovel.Core.Produktdaten.Anschlüsse
{
    /// <summary>
    /// Form of a connection (VDI 3805 letters, and socket/spigot).
    /// </summary>
    public enum AnschlussFormKennung
    {
        A,
        B,
        C,
        D,
        E,
        F,
        Muffe,
        Nippel
    }

    /// <summary>
    /// Function of a connection within its product.
    /// </summary>
    public enum AnschlussFunktion
    {
        Eingang,
        Ausgang,
        Allround
    }
}
