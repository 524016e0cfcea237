/*
 * Registers the converters that upgrade old Studio drawings and queues a ConvertDrawing command
 * whenever a DWG document is opened. The PartsConverter, DrawingInfoConverter,
 * SymbolConnectionUpdateConverter and HeizflächenAnschlussUpdater are registered once in the
 * global container. The Trinkwasser converter is registered per document, only in that document's
 * Trinkwasser gewerk container. The event subscription is made in RegisterGlobalServices, so
 * OnDocumentOpened runs for each opened document.
 */
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Converter.Commands;
using Talrovel.Studio.Hydraulic.Converter.Services;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Microsoft.Practices.Unity;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.CadApi.DocumentHandling;

namespace Talrovel.Studio.Hydraulic.Converter
{
    public class Plugin: TalrovelPlugin
    {
        public Plugin() : base("Talrovel.Studio.Hydraulic.Converter", "Konverter zum laden alter Studio Zeichnungen", null) 
        {
            SetImage("Images/plugin_32.png");
        }

        public override void RegisterGlobalServices(IUnityContainer unityContainer)
        {
            var globalEventAggregator = unityContainer.Resolve<IGlobalEventAggregator>();
            globalEventAggregator.Subscribe<DocumentOpenedEvent>(OnDocumentOpened);

            // Each converter gets a registration name because Unity keeps only one unnamed mapping
            // per interface, so several implementations of IHydraulicConverter need distinct names
            // to coexist.
            unityContainer.RegisterType<IHydraulicConverter, PartsConverter>("PartsConverter_20_21");
            unityContainer.RegisterType<IHydraulicConverter, DrawingInfoConverter>("DrawingInfoConverter");
            unityContainer.RegisterType<IHydraulicDocumentConverter, SymbolConnectionUpdateConverter>("SymbolConnectionConverter");

            unityContainer.RegisterType<IHydraulicConverter, HeizflächenAnschlussUpdater>("HeizflächenAnschlussUpdater");
        }

        private void OnDocumentOpened(DocumentOpenedEvent e)
        {
            // Documents that are not IDwgDocument are ignored and no conversion is queued.
            if (!(e.Sender is IDwgDocument))
            {
                return;
            }

            var commandInterpreter = ServiceLocator.Resolve<ICommandInterpreter>();
            var convertCommand = ServiceLocator.Resolve<ConvertDrawing>();

            // The conversion is added to the command interpreter's queue instead of being executed
            // inside the event handler.
            commandInterpreter.AddToCommandQueue(convertCommand);
        }

        public override void RegisterDocumentServices(object documentObject, IUnityContainer unityContainer, string documentExtension)
        {
            base.RegisterDocumentServices(documentObject, unityContainer, documentExtension);

            // The cast requires documentObject to implement IDocument; any other object makes it
            // throw InvalidCastException.
            var container = ((IDocument) documentObject).TryGetGewerkContainer(TrinkwasserGewerk.Gewerk);

            // A document without a Trinkwasser gewerk gets no Trinkwasser converter.
            if (container == null)
            {
                return;
            }

            // This goes into the gewerk container rather than the unityContainer passed in, so the
            // registration is scoped to this document's Trinkwasser gewerk.
            container.RegisterType<IHydraulicConverter, TrinkwasserHydraulicConverter>("TrinkwasserConverter_20_21");
        }
    }
}
