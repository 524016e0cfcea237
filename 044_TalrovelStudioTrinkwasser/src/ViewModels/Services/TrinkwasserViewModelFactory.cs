/*
 * Property-editor view model factory for drinking water: it names the assemblies the base factory
 * uses for view model types and produces editor dependencies through an injected factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;
using Talrovel.Core.Hydraulic.UI.Fluid.ViewModels.TeilstreckenBauteile;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.PropertyGrid.Teilstrecken;
using Talrovel.Studio.Hydraulic.ViewModels.Services;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Services
{
    public class TrinkwasserViewModelFactory: PropertyEditorViewModelFactory
    {
        private readonly Func<IBauteilEditorViewModelDependencies> _dependenciesFactory;

        public TrinkwasserViewModelFactory(IUnityContainer unityContainer, Func<IBauteilEditorViewModelDependencies> dependenciesFactory) : base(unityContainer)
        {
            _dependenciesFactory = dependenciesFactory;
        }

        protected override IEnumerable<Assembly> GetViewModelAssemblies()
        {
            // Each type stands for its assembly; Distinct drops duplicates when two of these types
            // live in the same assembly.
            return new[] {typeof(BasisPropertyEditorViewModel).Assembly,
                typeof(FluidTeilstreckenBauteilViewModel).Assembly,
                typeof(TrinkwasserTeilstreckeEditorViewModel).Assembly,
            }.Distinct();
        }

        /// <summary>
        /// Invokes the injected factory on every call instead of caching one result.
        /// </summary>
        public override IBauteilEditorViewModelDependencies CreateDependencies() 
            => _dependenciesFactory();
    }
}
