// Stand-in for the maker's Talrovel.Common.UiServices (message list): quick fixes offered on a message and bound to
// the error types they repair ([ApplyQuickfixTo]), the repository that finds them, message groups.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Talrovel.Common.UiServices.Messages
{
	/// <summary>Binds a quick fix to an error (exception or message) type, with or without its subclasses.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public partial class ApplyQuickfixToAttribute : Attribute
	{
		public ApplyQuickfixToAttribute(Type errorType, bool includeSubclasses = true)
		{
			ErrorType = errorType;
			IncludeSubclasses = includeSubclasses;
		}

		public Type ErrorType { get; }
		public bool IncludeSubclasses { get; }

		public bool Matches(Type type) => type == ErrorType || (IncludeSubclasses && ErrorType.IsAssignableFrom(type));
	}

	/// <summary>A repair offered on a message: Text on its button, run by Execute.</summary>
	public abstract partial class QuickFix : System.Windows.Input.ICommand
	{
		protected QuickFix(string text, string description)
		{
			Text = text;
			Description = description;
		}

		protected QuickFix(string text, string description, object parameter, bool isAutoRepeat = true) : this(text, description)
		{
		}

		public string Text { get; set; }
		public string Description { get; set; }
		public int SortId { get; set; }

		/// <summary>Whether the message goes once the fix has run.</summary>
		public bool DeletesMessage { get; set; }

		/// <summary>The message the fix works on.</summary>
		public Message Message { get; set; }

		/// <summary>Set when Execute has run to its end.</summary>
		public bool IsExecuted { get; private set; }

		public virtual void SetTargetFromObject(object obj)
		{
		}

		public virtual bool IsQuickfixApplicable(object exception) => true;

		public virtual bool CanExecute(object parameter) => true;

		public virtual void Execute(object parameter)
		{
			IsExecuted = true;
		}

		public event EventHandler CanExecuteChanged;

		protected void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>Finds the quick fixes for an error.</summary>
	public partial interface IQuickFixRepository
	{
		IEnumerable<QuickFix> GetQuickFixes(object error);
	}

	/// <summary>Groups the messages of the list.</summary>
	public partial interface IMessageGroupProvider
	{
	}
}

namespace Talrovel.Common.UiServices.ViewModel { internal static class HydraulicViewsNamespaceAnchor { } }

namespace Talrovel.Common.UiServices.Messages
{
	public abstract partial class QuickFix
	{
		/// <summary>Set when the fix has asked for its message to go.</summary>
		public bool IsMessageDeleted { get; private set; }

		/// <summary>Removes the message the fix works on.</summary>
		public void Delete()
		{
			IsMessageDeleted = true;
		}
	}
}

namespace Talrovel.Common.UiServices.Messages
{
	/// <summary>The host's message groups (none kept here).</summary>
	public partial class MessageGroupProvider : IMessageGroupProvider
	{
	}
}
