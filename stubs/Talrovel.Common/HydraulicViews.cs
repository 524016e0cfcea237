// Stand-in for the maker's Talrovel.Common: what the hydraulic view models (040, 041) build on: view-model bases with
// property-change notification, the activation handler of tool views, the
// cache under the namespace 040 imports, the title of a user-operation exception.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Talrovel.Common.ViewModels
{
	public abstract partial class ViewModelBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	/// <summary>A view model over a model object.</summary>
	public abstract partial class ViewModelWithModel : ViewModelBase
	{
		private object _model;

		public virtual object Model
		{
			get => _model;
			set
			{
				_model = value;
				OnPropertyChanged(nameof(Model));
			}
		}
	}

	/// <summary>Told when the view showing the view model becomes active or inactive.</summary>
	public partial interface IViewModelActivationHandler
	{
		void OnActivateViewModel();
		void OnDeactivateViewModel();
	}
}

namespace Talrovel.Common.Utilities.Collections
{
	public partial class Cache<TKey, TValue> : Talrovel.Common.Collections.Cache<TKey, TValue>
	{
	}
}

namespace Talrovel.Common.Exceptions
{
	public partial class InvalidUserOperationException
	{
		public string Title { get; set; }
	}
}
