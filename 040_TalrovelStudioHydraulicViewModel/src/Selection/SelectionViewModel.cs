using System;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.ViewModels.Services;

namespace Talrovel.Studio.Hydraulic.ViewModels.Selection
{
    /// <summary>
    /// Base of the section and result selection view models: runs selection updates with the property grid's
    /// caching switched on and bundles the highlighting of the selection in the drawing.
    /// </summary>
    public abstract class SelectionViewModel
    {
        private readonly IProgressIndicator _progressIndicator;
        private readonly IApplicationController _applicationController;
        private int _accentuationBlockCounter;
        private bool _isAccentuationRequested;

        protected SelectionViewModel(
            IPropertyGridUpdateController propertyGridUpdateController,
            IProgressIndicator progressIndicator,
            IApplicationController applicationController)
        {
            PropertyGridUpdateController = propertyGridUpdateController;
            _progressIndicator = progressIndicator;
            _applicationController = applicationController;
        }

        public IPropertyGridUpdateController PropertyGridUpdateController { get; }

        /// <summary>
        /// Runs the update; with optimizeReadonlyProperties the property grid caches its lookups meanwhile, with
        /// cacheExpensiveProperties (large selections) the application window is disabled and the progress shown.
        /// </summary>
        public void InvokeWithCachedPropertyGridUpdateAsync(Action action, bool optimizeReadonlyProperties, bool cacheExpensiveProperties)
        {
            if (optimizeReadonlyProperties)
            {
                PropertyGridUpdateController.IncrementCachingCounter();
            }
            try
            {
                if (cacheExpensiveProperties)
                {
                    using (_applicationController.CreateApplicationWindowDisabledBlock())
                    using (_progressIndicator.Show("Auswahl wird aktualisiert..."))
                    {
                        action();
                    }
                }
                else
                {
                    action();
                }
            }
            finally
            {
                if (optimizeReadonlyProperties)
                {
                    PropertyGridUpdateController.DecrementCachingCounter();
                }
            }
        }

        /// <summary>
        /// While the block is open, requested highlights wait; the last block to close draws them once.
        /// </summary>
        protected IDisposable CreateBlockToDisableAccentuationOfSelectionInCadDocument()
        {
            _accentuationBlockCounter++;
            return new AccentuationBlock(this);
        }

        protected void RequestAccentuationOfSelectionInCadDocument()
        {
            if (_accentuationBlockCounter > 0)
            {
                _isAccentuationRequested = true;
                return;
            }
            _isAccentuationRequested = false;
            AccentuateSelectionInCadDocument();
        }

        protected abstract void AccentuateSelectionInCadDocument();

        public virtual void OnActivateGewerkViewModel()
        {
        }

        public virtual void OnDeactivateGewerkViewModel()
        {
        }

        private sealed class AccentuationBlock : IDisposable
        {
            private SelectionViewModel _owner;

            public AccentuationBlock(SelectionViewModel owner)
            {
                _owner = owner;
            }

            public void Dispose()
            {
                if (_owner == null)
                {
                    return;
                }
                var owner = _owner;
                _owner = null;
                if (--owner._accentuationBlockCounter == 0 && owner._isAccentuationRequested)
                {
                    owner.RequestAccentuationOfSelectionInCadDocument();
                }
            }
        }
    }
}
