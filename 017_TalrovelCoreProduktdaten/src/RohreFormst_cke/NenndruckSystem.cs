/*
 * Names three nominal-pressure systems; the members have the implicit values 0, 1 and 2.
 */
namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public enum NenndruckSystem
    {
        IsoPn,
        Class,
        Pn
    }
}
