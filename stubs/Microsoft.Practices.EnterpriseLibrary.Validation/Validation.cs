// Stand-in for Microsoft Enterprise Library's Validation block (not served here): a validator built from a type's
// validation attributes. No validation attributes are known here, so a validator finds nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
	public partial class ValidationResult
	{
		public ValidationResult(string message, string key)
		{
			Message = message;
			Key = key;
		}

		public string Message { get; }

		public string Key { get; }
	}

	public partial class ValidationResults : IEnumerable<ValidationResult>
	{
		private readonly List<ValidationResult> _results = new List<ValidationResult>();

		public bool IsValid => _results.Count == 0;

		public IEnumerator<ValidationResult> GetEnumerator() => _results.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public partial class Validator
	{
		public ValidationResults Validate(object target) => new ValidationResults();
	}

	public static partial class ValidationFactory
	{
		public static Validator CreateValidatorFromAttributes(Type targetType, string ruleset) => new Validator();
	}
}
