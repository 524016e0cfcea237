// Stand-in for the maker's installation information Talrovel.Common.Installation: the installation of the program
// (the product-data report commands of 041 name it): one default instance, no installation record.
namespace Talrovel.Common.Installation
{
	public partial class Installation
	{
		public string DisplayName { get; set; }
	}

	public partial class InstallationInfo
	{
		private static InstallationInfo _defaultInstance;

		public static InstallationInfo GetDefaultInstance(bool reload = false)
		{
			if (_defaultInstance == null || reload)
			{
				_defaultInstance = new InstallationInfo();
			}
			return _defaultInstance;
		}
	}
}
