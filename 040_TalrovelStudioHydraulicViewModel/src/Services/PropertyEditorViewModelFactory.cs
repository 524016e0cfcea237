/*
 * Maps a model object to its property-editor view model by naming convention. For each class in
 * the object's inheritance chain, starting with the object's own class, it looks for a type named
 * class name plus "EditorViewModel". The candidates are the non-abstract
 * BasisPropertyEditorViewModel types from the assemblies that subclasses supply. A found type is
 * resolved from the container, given the dependencies and then the model. Otherwise an
 * IRohrnetzBauteil falls back to its Merkmale, and any other object is returned as it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Talrovel.Common.ViewModels;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Engine.Resolver;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.ViewModels.Services
{
	public abstract class PropertyEditorViewModelFactory : ViewModelFactory, IPropertyEditorViewModelFactory
	{
		private const string EditorViewModelExtension = "EditorViewModel";
		private Type[] _viewModelTypes;

		protected PropertyEditorViewModelFactory(IUnityContainer unityContainer)
			: base(unityContainer)
		{
		}

		private Type[] ViewModelTypes
		{
			// Computed on first access and reused, so the assemblies are scanned once per factory
			// instance.
			get { return _viewModelTypes ?? (_viewModelTypes = ComputeViewModelTypes()); }
		}

		private Type[] ComputeViewModelTypes()
		{
			return GetViewModelAssemblies()
				.ToArray()
				.SelectMany(assembly => assembly.GetTypes())
				.Where(type => typeof(BasisPropertyEditorViewModel).IsAssignableFrom(type) && !type.IsAbstract)
				.ToArray();
		}

		protected abstract IEnumerable<Assembly> GetViewModelAssemblies();

		public virtual object CreateViewModelByConvention(object objekt, IBauteilEditorViewModelDependencies dependencies)
		{
			// Objects with a matching view model get it; the fallbacks below apply only when the
			// whole base chain has no match.
			var viewModelType = TryFindViewModelType(objekt.GetType());
			if (viewModelType != null)
			{
				return CreateViewModelByType(viewModelType, objekt, dependencies);
			}

			var rohrnetzBauteil = objekt as IRohrnetzBauteil;
			if (rohrnetzBauteil == null)
			{
				return objekt;
			}

			return rohrnetzBauteil.Merkmale;
		}

		protected object CreateViewModelByType(Type viewModelType, object objekt, IBauteilEditorViewModelDependencies dependencies)
		{
			// The cast requires every found view model type to derive from ViewModelWithModel.
			var viewModel = (ViewModelWithModel)Container.Resolve(viewModelType);
			// Dependencies are copied before Model is set.
			PropertyGridDependenciesMapper.CopyPropertyGridDependencyProperties(dependencies, viewModel);
			viewModel.Model = objekt;
			return viewModel;
		}

		public abstract IBauteilEditorViewModelDependencies CreateDependencies();

		/// <summary>
		/// Type-level counterpart of CreateViewModelByConvention: returns the type the editor would
		/// show for objects of objectType.
		/// </summary>
		public Type GetViewModelTypeByConvention(Type objectType)
		{
			var viewModelType = TryFindViewModelType(objectType);
			if (viewModelType != null)
			{
				return viewModelType;
			}

			if (typeof(IRohrnetzBauteil).IsAssignableFrom(objectType))
			{
				// Declared properties are checked first so that a Merkmale declared on the type
				// itself wins over an inherited one; only then are inherited public properties
				// searched.
				var merkmaleProperty = objectType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).SingleOrDefault(property => property.Name == "Merkmale");
				if (merkmaleProperty == null)
				{
					merkmaleProperty = objectType.GetProperties(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(property => property.Name == "Merkmale");
				}
				
				return merkmaleProperty.PropertyType;
			}

			return objectType;
		}

		private Type TryFindViewModelType(Type bauteilOderTeilstreckenKlassenTyp)
		{
			var klassenTyp = bauteilOderTeilstreckenKlassenTyp;
			var vmTypes = ViewModelTypes;
			
			while(true) // Schleife durch alle Basisklassen von Klassentyp
			{
				// Example: for a class A deriving from B, this looks for AEditorViewModel, then
				// BEditorViewModel, then ObjectEditorViewModel.
				string viewModelNameByConvention = klassenTyp.Name + EditorViewModelExtension;

				// Only the simple name is compared, so namespaces are ignored and the first match
				// in scan order wins.
				var viewModelType = vmTypes.FirstOrDefault(t => t.Name == viewModelNameByConvention);
				if (viewModelType != null) return viewModelType;

				klassenTyp = klassenTyp.BaseType;
				// The loop ends after System.Object, whose BaseType is null.
				if (klassenTyp == null) break;
			}
			
			return null;
		}
	}
}
