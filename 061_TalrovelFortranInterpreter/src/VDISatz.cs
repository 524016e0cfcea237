/*
 * Pairs a Satzart string with an Index number; both fields stay public and writable after
 * construction.
 */
namespace Talrovel.FortranInterpreter
{
    public class VDISatz
    {
        public string Satzart;
        public int Index;
        public VDISatz(string satzart, int index)
        {
            Satzart = satzart;
            Index = index;
        }
    }
}
