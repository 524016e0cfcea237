/*
 * Registers record type B for Datanorm version 5 with a processor that accepts such records but
 * collects nothing from them.
 */
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Datanorm.Services.Import.Datanorm5
{
    public class SatzartBProzessorVersion5 : SatzartProzessor
    {
        public SatzartBProzessorVersion5() : base("B", DatanormFileVersion.Version5)
        {
        }

        public override void ImportRecord(string record, Hersteller hersteller, object context)
        {

        }
    }
}
