/*
 * Defines the three Unterkennzeichen values F, T and E.
 */
namespace Talrovel.Core.Datanorm.Model
{
    public enum Unterkennzeichen
    {
        F,
        T,
        E,
    }
}
