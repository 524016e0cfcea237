/*
 * Binds record type B and version 5 to the base processor unchanged.
 */
namespace Talrovel.Core.Datanorm.Services.Import.Datanorm5;

public class SatzartBProzessorVersion5 : SatzartProzessor
{
	public SatzartBProzessorVersion5() : base("B", DatanormFileVersion.Version5)
	{
	}
}
