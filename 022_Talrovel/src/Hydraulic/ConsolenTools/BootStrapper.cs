/*
 * Fills a Unity container with what the hydraulic calculation kernel needs when it runs without
 * the studio UI. Core services are registered as container singletons. UI and installation
 * services are stubs or fakes: they ignore calls, return fixed values or throw. Repositories load
 * data from files under the found ProgramData folder and the application directory. The folder
 * object is created before those repositories because it supplies their paths. The plugin service
 * is resolved only after its registration. Last comes a stubbed IDocument whose UnityContainer
 * returns this same container.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Contracts;
using Talrovel.Common.Installation;
using Talrovel.Common.Services;
using Talrovel.Common.Services.Contracts;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Common.Services.Persistence;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.UiServices.Fakes;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.BauteilLibrary.Repositories;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.ConsolenTools.Services;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Verbraucher.Heizflächen;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Produktdaten.Services;
using Talrovel.Core.Produktdaten.Services.NormVolumenströme;
using Talrovel.Core.Products;
using Talrovel.Studio.Engine;
using Talrovel.Core.Produktdaten.Services.Contracts;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Infos;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Engine.Resolver;
using Microsoft.Practices.Unity;
using Rhino.Mocks;
using Talrovel.Core.Manufacturer.HerstellerAuswahl;
using Talrovel.Core.Hydraulic.RohrConfiguration.Repositories;

namespace Talrovel.Hydraulic.ConsolenTools
{
  public class BootStrapper
  {
    /// <summary>
    /// Die minimal für den Rechenkern benötigten Plugins.
    /// </summary>
    public static readonly string[] MinimumRequiredPlugins =
    {
      "Talrovel.Studio.Hydraulic.Bootstrapper.Plugin.dll",
      "Talrovel.Studio.Hydraulic.Persistence.Plugin.dll"
    };

    /// <summary>
    /// Static, so all BootStrapper instances share it, and each constructor run replaces it.
    /// </summary>
    private static ConfigurationDataRepository Configuration { get; set; }

    public BootStrapper(IUnityContainer unityContainer)
    {

      /* Aufgrund einer unbekannten Ursache sind einige Type Constructoren nicht ausgeführt,
       * so dass später zum Beispiel die wichtigen Helper-Constructoren nicht aufgerufen worden sind.
       * Als Workaround wird hier bewusst explizit ein Objekt erzeugt, damit der Type Konstructor
       * aufgerufen wird.
       * */
      new HeizKörper();
      new EntwässerungsObjekt();
      new MischVerbraucher();

      // Open generic mapping: IFactory<T> resolves to Factory<T> for any T, with one instance per
      // closed type in this container.
      unityContainer.RegisterType(typeof(IFactory<>), typeof(Factory<>), new ContainerControlledLifetimeManager());
      unityContainer.RegisterType<IPluginService, PluginService>(new ContainerControlledLifetimeManager());

      unityContainer.RegisterType<IGlobalEventAggregator, GlobalEventAggregator>(new ContainerControlledLifetimeManager());

      // Its constructor throws DirectoryNotFoundException if no ProgramData folder exists above
      // the application directory, so bootstrapping stops here.
      IApplicationFolders apFo = new ConsolenApplicationFolders();
      unityContainer.RegisterInstance(apFo);

      // The IApplicationInfo stub returns stub2 from InstallationInfo. License and Installation
      // are assigned on stub2 before it is registered.
      var stub1 = MockRepository.GenerateStub<IApplicationInfo>();
      var stub2 = MockRepository.GenerateStub<InstallationInfo>();
      stub2.License = new License();
      stub2.Installation = new Installation { Derivat = "DE-K" };
      stub1.Stub(ai => ai.InstallationInfo).Return(stub2);

      unityContainer.RegisterInstance(stub1);

      // Registered under the compile-time type returned by GetDerivat, computed from the
      // Installation set just above.
      unityContainer.RegisterInstance(stub2.GetDerivat());
      unityContainer.RegisterInstance<IGlobalEventAggregator>(new GlobalEventAggregator());
      // No lifetime manager is given, so each resolution creates a new DefaultExceptionHandler.
      unityContainer.RegisterType<IExceptionHandler, DefaultExceptionHandler>();
      unityContainer.RegisterInstance<IProgressIndicator>(new FakeProgressIndicator());
      unityContainer.RegisterInstance<IVerfügbarerDruckÜberprüfungsRegel>(new FakeVerfügbarerDruckÜberprüfungsRegel());
      // Code that tries to show a message box gets an exception carrying the message text instead
      // of a dialog.
      unityContainer.RegisterInstance<IMessageBox>(new FakeMessageBox());
      unityContainer.RegisterInstance<IMessageCollection>(new FakeMessageCollection());
      unityContainer.RegisterInstance<ISuccessMessageFactory>(new FakeSuccessMessageFactory());
      unityContainer.RegisterInstance<IMaterialRepository>(new FakeMaterialRepository());

      // For example, a ProgramData of C:\a\ProgramData gives
      // C:\a\ProgramData\Database\Pickerdata.xml.
      var pickerDataRepository = new XmlPickerDataRepository(Path.Combine(apFo.ProgramData, "Database", "Pickerdata.xml"));
      unityContainer.RegisterInstance<IPickerDataRepository>(pickerDataRepository);

      unityContainer.RegisterInstance<IFormatableTypesRepository>(FormatableTypesRepository.Instance);
      // Rooted at the application directory rather than ProgramData. It is kept in the static
      // property and also registered.
      Configuration = new ConfigurationDataRepository(apFo.ApplicationDirectory);
      unityContainer.RegisterInstance<IConfigurationDataRepository>(Configuration);

      var normVolumenstromRepository = new NormVolumenstromRepository(Path.Combine(apFo.ProgramData, "NormVolumenströme.xml"));
      unityContainer.RegisterInstance<INormVolumenstromRepository>(normVolumenstromRepository);

      PluginService = unityContainer.Resolve<IPluginService>();

      // The filter file sits directly in ProgramData, not in its Database subfolder.
      var filterDatenCollectionPfad = Path.Combine(apFo.ProgramData, @"HerstellerAuswahl.herstellerfilter_x");
      unityContainer.RegisterInstance<IHerstellerAuswahlDatenCollection>(new HerstellerAuswahlDatenCollection(filterDatenCollectionPfad));
      unityContainer.RegisterType<IDataBlockTypeMapping, DataBlockTypeMapping>();

      unityContainer.RegisterInstance<IComponentRepository>(ComponentRepository.DefaultInstance);

      // Code that reaches the container through an IDocument gets this container, so it sees every
      // registration made above.
      var docMock = MockRepository.GenerateStub<IDocument>();
      docMock.Stub(d => d.UnityContainer).Return(unityContainer);

      unityContainer.RegisterInstance(docMock);
    }

    public IPluginService PluginService { get; private set; }

    private class FakeVerfügbarerDruckÜberprüfungsRegel : IVerfügbarerDruckÜberprüfungsRegel
    {
      /// <summary>
      /// Does nothing, so no available-pressure check is applied to any design result.
      /// </summary>
      public void PrüfeVerfügbarenDruck(IAuslegungsErgebnis auslegungsErgebnis)
      {
      }
    }

    private class FakeMessageBox : IMessageBox
    {

      /// <summary>
      /// Ignores caption, buttons and icon, and always throws, so no result value is ever returned.
      /// </summary>
      public StudioMessageBoxResult Show(string messageBoxText, string caption = "Hinweis", StudioMessageBoxButton button = StudioMessageBoxButton.OK, StudioMessageBoxImage icon = StudioMessageBoxImage.Information, StudioMessageBoxResult defaultResult = StudioMessageBoxResult.Cancel)
      {
        throw new Exception($"Es wurde versucht folgende Nachricht auszugeben: {messageBoxText}");
      }
    }

    private class FakeSuccessMessageFactory : ISuccessMessageFactory
    {
      /// <summary>
      /// Both overloads leave the message list unchanged, so no success message is added.
      /// </summary>
      public void TryAddSuccessMessage(System.Collections.Generic.List<IMessage> messages, string negativeMessageId)
      {
      }

      public void TryAddSuccessMessage(System.Collections.Generic.List<IMessage> messagesList, Talrovel.Common.Exceptions.DitaText ditaText, string negativeMessageId)
      {
      }
    }
  }


  /// <summary>
  /// Material source with a fixed "DE" assortment id. Lookups ignore their arguments.
  /// </summary>
  public class FakeMaterialRepository : IMaterialRepository
  {
    public string CurrrentAssortmentId { get { return "DE"; } }

    public IEnumerable<Material.Articles.Contract.IArticle> GetArticles()
    {
      // Returns null, not an empty sequence, so callers must check before enumerating.
      return null;
    }

    public Material.Articles.Contract.IArticle TryGetArticle(Material.Articles.Contract.Model.ArticleLink articleLink)
    {
      // Always returns a new article whose link has two empty parts, whatever link is requested.
      return new Material.Articles.Model.Article(new Material.Articles.Contract.Model.ArticleLink("", ""));
    }

    public System.Windows.Media.Imaging.BitmapImage TryGetImage(Material.Articles.Contract.Model.ArticleLink articleLink)
    {
      return null;
    }

    public System.Drawing.Bitmap TryGetBitmap(Material.Articles.Contract.Model.ArticleLink articleLink)
    {
      return null;
    }
  }
}
