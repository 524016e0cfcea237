/*
 * Gives the base property-editor factory the assemblies that hold the common, fluid and heating
 * editor view models. Editor dependencies are built from an injected factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.Hydraulic.UI.Fluid.ViewModels.TeilstreckenBauteile;
using Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.PropertyGrid.Teilstrecken;
using Talrovel.Studio.Hydraulic.ViewModels.Services;

using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Heizung.ViewModels
{
    public class HeizungsViewModelFactory : PropertyEditorViewModelFactory
    {
        private readonly Func<IBauteilEditorViewModelDependencies> _dependenciesFactory;

        public HeizungsViewModelFactory(IUnityContainer unityContainer, Func<IBauteilEditorViewModelDependencies> dependenciesFactory) : base(unityContainer)
        {
            _dependenciesFactory = dependenciesFactory;
        }

        protected override IEnumerable<Assembly> GetViewModelAssemblies()
        {
            // Distinct drops repeats, so if two of the marker types share an assembly it is listed
            // only once.
            return new[]
                {
                    typeof(BasisPropertyEditorViewModel).Assembly,
                    typeof(FluidTeilstreckenBauteilViewModel).Assembly,
                    typeof(HeizungsTeilstreckeEditorViewModel).Assembly
                }
               .Distinct();
        }

        public override IBauteilEditorViewModelDependencies CreateDependencies()
        {
            // Invokes the factory on every call, so each caller gets what the factory yields at
            // that time rather than a cached instance.
            return _dependenciesFactory.Invoke();
        }
    }
}
