// Stand-in for WPF's PresentationCore under Mono: the visibility the waste-water result view models (023) set.
namespace System.Windows
{
	public enum Visibility : byte
	{
		Visible,
		Hidden,
		Collapsed
	}
}
