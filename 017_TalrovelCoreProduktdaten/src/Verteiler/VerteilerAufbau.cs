namespace Talrovel.Core.Produktdaten.Verteiler
{
    /// <summary>
    /// Die unterschiedlichen Ausgestaltungen eines Verteilers. 
    /// </summary>
    public enum VerteilerAufbau
    {
        /// <summary>
        /// Ein Verteiler.
        /// </summary>
        Verteiler = 1,
        /// <summary>
        /// Ein Sammler.
        /// </summary>
        Sammler = 2,
        /// <summary>
        /// Ein kombinierter Verteiler, mit einem Verteiler und einem Sammler.
        /// </summary>
        Kombination = 3
    }
}
