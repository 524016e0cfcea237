/*
 * Extends IViewModelFactory with convention-based property editor creation. It maps an object type
 * to a view model type, creates a view model for an object, and creates the dependencies that
 * creation takes.
 */
using System;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Studio.Engine.Resolver;

namespace Talrovel.Studio.Hydraulic.ViewModels.Services
{
    public interface IPropertyEditorViewModelFactory : IViewModelFactory
    {
        object CreateViewModelByConvention(object objekt,
            IBauteilEditorViewModelDependencies dependencies);

        Type GetViewModelTypeByConvention(Type objectType);

        IBauteilEditorViewModelDependencies CreateDependencies();
    }
}
