// Stand-in for the maker's Talrovel.Common (Optional): a value that may be missing.
namespace Talrovel.Common
{
	public partial struct Optional<T>
	{
		private Optional(T value)
		{
			Value = value;
			IsSome = true;
		}

		public bool IsSome { get; }

		public bool IsNone => !IsSome;

		public T Value { get; }

		public static Optional<T> None() => new Optional<T>();

		public static Optional<T> Some(T value) => new Optional<T>(value);
	}
}
