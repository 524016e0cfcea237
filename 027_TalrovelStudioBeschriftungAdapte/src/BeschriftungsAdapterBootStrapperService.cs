/*
 * Registers the labeling services in Unity containers at two levels: once in the global container,
 * and once in each Gewerk container of a document. For a Gewerk, it scans chosen assemblies for
 * concrete IBeschriftungsModel types that carry BeschriftungsModelAttribute and turns each
 * attribute into a pair of model type and Bauteil type. It then registers each pair as a named
 * IBeschriftungsModel mapping. The Gewerk decides which old-interface data provider adapter is
 * registered, while the new data provider and the repository are registered the same way for every
 * Gewerk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Talrovel.Beschriftung.Alt.Contracts.Entities;
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Beschriftung.Models;
using Talrovel.Beschriftung.Models.Abwasser;
using Talrovel.Beschriftung.Models.Fluid;
using Talrovel.Beschriftung.Models.Heizung;
using Talrovel.Beschriftung.Models.Trinkwasser;
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Beschriftung.Shared.Services;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Studio.Beschriftung.Adapter.Services;
using Talrovel.Studio.EntityModel.Editors;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Beschriftung.Adapter
{
    public static class BeschriftungsAdapterBootStrapperService
    {
        public static void RegisterGlobalServices(IUnityContainer globalUnityContainer)
        {
            // BeschriftungsKategorienProvider
            globalUnityContainer.RegisterType<IBeschriftungsKategorienProvider, BeschriftungsKategorienProvider>();
            
            // BeschriftungsSteuerungsParameterProvider
            globalUnityContainer.RegisterType<IBeschriftungsSteuerungsParameterProvider, BeschriftungsSteuerungsParameterProvider>(new ContainerControlledLifetimeManager());
            
            // EntityModel-Editor registrieren:
            globalUnityContainer.RegisterType<ICadEntityEditor, BeschriftungsEntityEditor>(typeof(BeschriftungsEntity).FullName);
        }
        
        public static void RegisterGewerkServices(IUnityContainer gewerkUnityContainer, IGewerk gewerk)
        {

            // A Gewerk that matches none of the three branches leaves this list empty, so no
            // models and no IBeschriftungsDatenProviderAlt are registered for it, but the common
            // services below still are.
            var beschriftungsModelle = new List<BeschriftungsModelInfo>();

            // IGewerk is an interface, so == compares references against the static Gewerk
            // instances.
            if (gewerk == TrinkwasserGewerk.Gewerk)
            {
                // The assembly of TeilstreckenBeschriftung is scanned for every Gewerk, and then
                // the Gewerk-specific assemblies are scanned.
                beschriftungsModelle.AddRange(GetBeschriftungsModelle(
                    typeof(TeilstreckenBeschriftung).Assembly));
                
                beschriftungsModelle.AddRange(GetBeschriftungsModelle(
                    typeof(TrinkwasserTeilstreckenBeschriftung).Assembly));
                
                beschriftungsModelle.AddRange(GetBeschriftungsModelle(
                    typeof(VentilMitBerechnetemZetaWertBeschriftung).Assembly));
                
                gewerkUnityContainer.RegisterType<IBeschriftungsDatenProviderAlt, TrinkwasserBeschriftungsDatenProviderAdapter>();
            }
            else if (gewerk == HeizungsGewerk.Gewerk)
            {
                beschriftungsModelle.AddRange(GetBeschriftungsModelle(
                    typeof(TeilstreckenBeschriftung).Assembly));
                
                beschriftungsModelle.AddRange(GetBeschriftungsModelle(
                    typeof(HeizungsTeilstreckenBeschriftung).Assembly));
                
                beschriftungsModelle.AddRange(GetBeschriftungsModelle(
                    typeof(VentilMitBerechnetemZetaWertBeschriftung).Assembly));
                
                gewerkUnityContainer.RegisterType<IBeschriftungsDatenProviderAlt, HeizungsBeschriftungsDatenProviderAdapter>();
            }
            else if (gewerk == AbwasserGewerk.Gewerk)
            {
                // Abwasser scans only two assemblies and leaves out the assembly of
                // VentilMitBerechnetemZetaWertBeschriftung.
                beschriftungsModelle.AddRange(GetBeschriftungsModelle(
                    typeof(TeilstreckenBeschriftung).Assembly));
                
                beschriftungsModelle.AddRange(GetBeschriftungsModelle(
                    typeof(AbwasserTeilstreckenBeschriftung).Assembly));
                
                gewerkUnityContainer.RegisterType<IBeschriftungsDatenProviderAlt, AbwasserBeschriftungsDatenProviderAdapter>();
            }
            
            gewerkUnityContainer.RegisterType<IBeschriftungsDatenProvider, BeschriftungsDatenProvider>();
            
            // The repository is a singleton within each Gewerk container, so every service
            // resolved from that container, including the adapter, receives the same instance.
            gewerkUnityContainer.RegisterType<IBeschriftbareObjekteRepository, BeschriftbareObjekteRepository>(new ContainerControlledLifetimeManager());
            
            //Beschriftungsmodelle registrieren
            RegistriereBeschriftungsModelle(gewerkUnityContainer, beschriftungsModelle);
        }

        /// <summary>
        /// Assembly.GetTypes throws ReflectionTypeLoadException if any type in an assembly cannot
        /// be loaded, and that exception stops the whole registration.
        /// </summary>
        private static IEnumerable<BeschriftungsModelInfo> GetBeschriftungsModelle(params Assembly[] searchedAssemblies)
        {
            // Interfaces count as abstract and are filtered out. The SelectMany with a result
            // selector yields one info per attribute, so a type with two attributes gives two
            // pairs and a type with none gives nothing. ToArray runs the reflection once, at this
            // call.
            return searchedAssemblies
                .SelectMany(assembly => assembly.GetTypes())
                .Where(type => typeof(IBeschriftungsModel).IsAssignableFrom(type) && !type.IsAbstract)
                .SelectMany(type => type.GetCustomAttributes<BeschriftungsModelAttribute>(), (type, attribute) => new BeschriftungsModelInfo(type, attribute.BauteilType))
                .ToArray();
        }
        private static void RegistriereBeschriftungsModelle(IUnityContainer gewerkUnityContainer,
            IEnumerable<BeschriftungsModelInfo> beschriftungsModelle)
        {
            foreach (var beschriftungsModel in beschriftungsModelle)
            {
                // Each model is registered under the simple name of its Bauteil type, so a model
                // attributed with a Bauteil type named Rohr is resolved with the name "Rohr". Two
                // Bauteil types with the same simple name share one registration name, and Unity
                // keeps the last one registered.
                gewerkUnityContainer.RegisterType(typeof(IBeschriftungsModel),
                    beschriftungsModel.BeschriftungsType,
                    beschriftungsModel.BauteilType.Name);
            }
        }

        /// <summary>
        /// Holds one model type together with the Bauteil type taken from one of its attributes.
        /// </summary>
        private class BeschriftungsModelInfo
        {
            public Type BeschriftungsType { get; }
            public Type BauteilType { get; }

            public BeschriftungsModelInfo(Type beschriftungsType, Type bauteilType)
            {
                BeschriftungsType = beschriftungsType;
                BauteilType = bauteilType;
            }
        }
    }
}
