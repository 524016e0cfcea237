// Stand-in for the maker's installation information Talrovel.Common.Installation as the console calculation tools
// (022) set it: the licence record of an installation (it holds nothing; licence checks live in Talrovel.Licensing).
namespace Talrovel.Common.Installation
{
	public partial class License
	{
	}

	public partial class InstallationInfo
	{
		public virtual License License { get; set; }
	}
}
