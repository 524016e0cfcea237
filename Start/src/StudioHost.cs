using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Unity;
using Talrovel.Common.Services;
using Talrovel.Common.Services.Contracts;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Common.Services.Persistence;
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Beschriftung.Alt.Contracts.Entities;
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Core.EntityModel.Pipework.RohrnetzOptimierung;
using Talrovel.Core.Manufacturer.HerstellerAuswahl;
using Talrovel.Core.Material.Contracts;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Services.Exceptions;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Infos;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Engine.Services.Licensing;
using Talrovel.Studio.Hydraulic.Cad.SymbolLibrary;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Talrovel.Studio.Services;
using Talrovel.Studio.UI.WPF.Services.Docking;

namespace Talrovel.Studio
{
	/// <summary>
	/// The application host: the Unity container with the host services, the plug-ins loaded from a folder, the
	/// open drawing and the command interpreter. Everything it reports goes to the given writer.
	/// </summary>
	public class StudioHost
	{
		private readonly TextWriter _output;
		private bool _reading;

		public StudioHost(TextWriter output)
		{
			_output = output;
			UnityContainer = new UnityContainer();
			ServiceLocator.GlobalUnityContainer = UnityContainer;
			ServiceLocator.SetUnityContainer(null);
			ActiveDocumentEventAggregator.ActiveDocument = null;

			UnityContainer.RegisterType<IGlobalEventAggregator, GlobalEventAggregator>(new ContainerControlledLifetimeManager());
			UnityContainer.RegisterType<IActiveDocumentEventAggregator, ActiveDocumentEventAggregator>(new ContainerControlledLifetimeManager());
			UnityContainer.RegisterType<IPluginService, PluginService>(new ContainerControlledLifetimeManager());
			// The quick fixes (057) take the interpreter by its class: the same one.
			UnityContainer.RegisterType<CommandInterpreter>(new ContainerControlledLifetimeManager());
			UnityContainer.RegisterType<ICommandInterpreter, CommandInterpreter>(new ContainerControlledLifetimeManager());
			UnityContainer.RegisterType<IProjectServices, ProjectServices>(new ContainerControlledLifetimeManager());
			UnityContainer.RegisterType<IPerspectiveController, PerspectiveController>(new ContainerControlledLifetimeManager());
			UnityContainer.RegisterType<IApplicationController, ApplicationController>(new ContainerControlledLifetimeManager());
			UnityContainer.RegisterType<IApplicationInfo, ApplicationInfo>(new ContainerControlledLifetimeManager());
			UnityContainer.RegisterType<ILicenseService, LicenseService>(new ContainerControlledLifetimeManager());
			UnityContainer.RegisterInstance<IApplicationFolders>(new ApplicationFolders());
			UnityContainer.RegisterInstance<IMessageBox>(new ConsoleMessageBox());
			UnityContainer.RegisterInstance<IProgressIndicator>(new ConsoleProgressIndicator());
			UnityContainer.RegisterInstance<IConfigurationDataRepository>(new ConfigurationDataRepository(UnityContainer.Resolve<IApplicationFolders>().UserConfigDirectory));
			UnityContainer.RegisterType<IDockingManager, DockingManager>(new ContainerControlledLifetimeManager());
			UnityContainer.RegisterType(typeof(IFactory<>), typeof(Factory<>));
			// Each document container gets its own message list.
			UnityContainer.RegisterType<IMessageCollection, DocumentMessageCollection>(new HierarchicalLifetimeManager());
			UnityContainer.RegisterType<IExceptionHandler, DefaultExceptionHandler>();
			UnityContainer.RegisterType<ITalrovelFileDialog, ConsoleFileDialog>();
			UnityContainer.RegisterType<Talrovel.Common.UiServices.StandardDialogs.ISelectionDialog, ConsoleSelectionDialog>();
			UnityContainer.RegisterType<Talrovel.Common.UiServices.StandardDialogs.IInputBoxDialog, ConsoleInputBox>();
			// The application's data (the labels' options), the values kept with the project.
			UnityContainer.RegisterInstance<IApplicationDataRepository>(new ApplicationDataRepository());
			UnityContainer.RegisterType(typeof(Talrovel.Studio.Engine.Properties.IProjectProperty<>), typeof(Talrovel.Studio.Engine.Properties.ProjectProperty<>), new ContainerControlledLifetimeManager());
			// What the application's own parts not in the repo register: the symbol library, the optimisation and
			// check of the drawn network, the installed variant, the manufacturer choice and the choice lists of the options
			// (from ProgramData), the article repository.
			UnityContainer.RegisterInstance<IBauteilLibrary>(BauteilLibrary.Instance);
			UnityContainer.RegisterType<IGezeichnetesRohrnetzOptimierungsService, GezeichnetesRohrnetzOptimierungsService>();
			UnityContainer.RegisterType<Talrovel.Studio.Hydraulic.Cad.Services.DrawingValidation.IZeichnungsValidierungsService, Talrovel.Studio.Hydraulic.Cad.Services.DrawingValidation.ZeichnungsValidierungsService>();
			var programData = UnityContainer.Resolve<IApplicationFolders>().ProgramData;
			UnityContainer.RegisterInstance(UnityContainer.Resolve<IApplicationInfo>().InstallationInfo.GetDerivat());
			UnityContainer.RegisterInstance<IHerstellerAuswahlDatenCollection>(new HerstellerAuswahlDatenCollection(Path.Combine(programData, "HerstellerAuswahl.herstellerfilter_x")));
			UnityContainer.RegisterType<IPickerDataRepository>(new ContainerControlledLifetimeManager(),
				new InjectionFactory(c => new XmlPickerDataRepository(Path.Combine(programData, "Database", "Pickerdata.xml"))));
			UnityContainer.RegisterType<IMaterialRepository, MaterialRepository>(new ContainerControlledLifetimeManager());
			// The variables report headers and footers name, the user's data the print options keep.
			UnityContainer.RegisterType<Talrovel.Common.Printing.Contracts.Variables.IVariableEnvironmentProvider, VariableEnvironmentProvider>();
			UnityContainer.RegisterType<IUserDataRepository, UserDataRepository>(new ContainerControlledLifetimeManager());
			// The display formats of the value types the labelling offers.
			UnityContainer.RegisterInstance<Talrovel.Common.Domaintypes.Contracts.IFormatableTypesRepository>(Talrovel.Common.Domaintypes.FormatableTypesRepository.Instance);
			// The host's UI services, the highlighting of drawing objects (one per drawing).
			UnityContainer.RegisterType<Talrovel.Common.WPF.Services.IUiServices, Talrovel.Common.WPF.Services.UiServices>(new ContainerControlledLifetimeManager());
			UnityContainer.RegisterType<Talrovel.Studio.CadApi.Services.ICadAccentuationService, Talrovel.Studio.CadApi.Services.CadAccentuationService>(new HierarchicalLifetimeManager());
			// The reports' layout manager, message groups and image highlighting; the catalogue's manufacturers.
			UnityContainer.RegisterType<Talrovel.Common.Printing.UI.IPrintServiceUI, Talrovel.Core.Produktdaten.Reporting.Services.PrintServiceUI>(new ContainerControlledLifetimeManager());
			UnityContainer.RegisterType<Talrovel.Common.UiServices.Messages.IMessageGroupProvider, Talrovel.Common.UiServices.Messages.MessageGroupProvider>();
			UnityContainer.RegisterType<Talrovel.Core.CadApi.ImageHighlighting.ICadImageHighlightService, Talrovel.Core.CadApi.ImageHighlighting.CadImageHighlightService>();
			UnityContainer.RegisterInstance<Talrovel.Material.Articles.Contract.Repositories.IManufacturerRepository>(
				new Talrovel.Material.Articles.Contract.Repositories.ManufacturerRepository(new Talrovel.Core.HerstellerLibrary.Model.HerstellerRepository(programData)));

			Talrovel.Studio.Hydraulic.Cad.Entities.HydraulicCadEntities.Register();

			CommandInterpreter = UnityContainer.Resolve<ICommandInterpreter>();
			CommandInterpreter.Report += (s, e) => _output.WriteLine(e.Message);
			((CommandInterpreter)CommandInterpreter).AwaitCommand = task => (System.Threading.SynchronizationContext.Current as CommandSynchronizationContext)?.Wait(task);
			CadCommandLine.Executor = line => CommandInterpreter.ExecuteCommand(line);
			PluginService = UnityContainer.Resolve<IPluginService>();
			PluginService.PluginLoaded += OnPluginLoaded;
			ProjectServices = UnityContainer.Resolve<IProjectServices>();
		}

		public IUnityContainer UnityContainer { get; }
		public ICommandInterpreter CommandInterpreter { get; }
		public IPluginService PluginService { get; }
		public IProjectServices ProjectServices { get; }

		/// <summary>Loads every plug-in assembly of the folder (default: the folder of the start).</summary>
		public void LoadPlugins(string directory = null)
		{
			PluginService.LoadPlugins(directory ?? Path.GetDirectoryName(typeof(StudioHost).Assembly.Location));
		}

		private void OnPluginLoaded(object sender, PluginLoadedEventArgs e)
		{
			if (e.Error == null)
			{
				_output.WriteLine($"Plug-in geladen: {e.Plugin.Id} ({e.AssemblyName})");
			}
			else
			{
				_output.WriteLine($"Plug-in nicht geladen: {e.AssemblyName}: {Describe(e.Error)}");
			}
		}

		/// <summary>Opens the drawing file; reports and returns null when it cannot be opened.</summary>
		public IDocument OpenDrawing(string fileName)
		{
			try
			{
				var document = ProjectServices.OpenDocument(fileName);
				_output.WriteLine($"Zeichnung geöffnet: {document.FileNameWithoutPath}");
				return document;
			}
			catch (Exception e)
			{
				_output.WriteLine($"Zeichnung nicht geöffnet: {fileName}: {Describe(e)}");
				return null;
			}
		}

		/// <summary>
		/// Runs one typed command line through the interpreter (which reports). Outside Run no input follows: a file
		/// dialog the command opens gets none (it is cancelled).
		/// </summary>
		public bool RunCommand(string commandLine)
		{
			var previousContext = System.Threading.SynchronizationContext.Current;
			System.Threading.SynchronizationContext.SetSynchronizationContext(new CommandSynchronizationContext());
			var previous = Console.In;
			if (!_reading)
			{
				Console.SetIn(TextReader.Null);
			}
			try
			{
				return CommandInterpreter.ExecuteCommand(commandLine);
			}
			finally
			{
				Console.SetIn(previous);
				System.Threading.SynchronizationContext.SetSynchronizationContext(previousContext);
				WriteNewMessages();
			}
		}

		/// <summary>
		/// Reads command lines until "quit" or the end of the input. The file dialogs of the commands (which read the
		/// standard input) take their file names from the next lines of the same input.
		/// </summary>
		public void Run(TextReader input)
		{
			var previous = Console.In;
			Console.SetIn(input);
			_reading = true;
			try
			{
				string line;
				while ((line = ReadLineWhenEnabled(input)) != null)
				{
					line = line.Trim();
					if (line.Length == 0) continue;
					if (line.Equals("quit", StringComparison.OrdinalIgnoreCase)) break;
					// While it runs the line the host holds the interpreter: a plug-in's background work that takes a
					// command starts after it (ResolveCommand), with what the line's handlers have left.
					lock (CommandInterpreter)
					{
						if (!RunToolbarLine(line) && !RunBeschriftenLine(line))
						{
							RunCommand(line);
						}
					}
				}
			}
			finally
			{
				_reading = false;
				Console.SetIn(previous);
			}
		}

		/// <summary>
		/// The next line, read once no application-window-disabled block is open: the window takes no input while a
		/// plug-in's background work (the labels' refresh after a calculation) holds it disabled.
		/// </summary>
		private string ReadLineWhenEnabled(TextReader input)
		{
			var anwendung = (ApplicationController)UnityContainer.Resolve<IApplicationController>();
			while (anwendung.ApplicationWindowDisabled > 0)
			{
				System.Threading.Thread.Sleep(10);
			}
			return input.ReadLine();
		}

		/// <summary>
		/// The labelling tool panel of the labelling perspective (after "Panel Beschriften"), as its clicks:
		/// "Beschriften" labels the objects of a pick (their handles on the next line) through the selected trade's
		/// labelling service with the template of its template selector; "Beschriften anpassen" also adapts their
		/// labels to the template. False when the line is no such line or another perspective is active.
		/// </summary>
		private bool RunBeschriftenLine(string line)
		{
			var parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			var document = ActiveDocumentEventAggregator.ActiveDocument as IDwgDocument;
			if (!parts[0].Equals("Beschriften", StringComparison.OrdinalIgnoreCase) || parts.Length > 2
				|| (parts.Length == 2 && !parts[1].Equals("anpassen", StringComparison.OrdinalIgnoreCase)) || document == null
				|| UnityContainer.Resolve<IPerspectiveController>().ActivePerspective?.Id != Talrovel.Beschriftung.Models.Perspectives.BeschriftenNeuPerspective.Id)
			{
				return false;
			}
			try
			{
				var gewerk = document.GetGewerkContainer(document.UnityContainer.Resolve<HaustechnikToolBarViewModel2>().SelectedGewerk);
				var handles = document.CadDocument.UserActions.StartMultipleSelection("Zu beschriftende Objekte wählen");
				if (handles == null)
				{
					_output.WriteLine("Beschriften abgebrochen.");
				}
				else
				{
					var repository = document.CadDocument.GetEntityRepository();
					var objekte = handles.Select(repository.TryGetEntity).OfType<IBeschriftbareEntity>().ToArray();
					var service = gewerk.Resolve<IBeschriftungsService>();
					// An object the trade labels anew loses its old label (one of another trade, or one kept where it is,
					// JaAberNichtNeuPositionieren, is not labelled anew).
					var provider = gewerk.Resolve<IBeschriftungsDatenProviderAlt>();
					var neu = new HashSet<string>(objekte.Where(o => o.Beschriftung.Beschriften != Beschriften.JaAberNichtNeuPositionieren && provider.TryGetBeschriftungsObjectTyp((CadEntity)o) != null).Select(o => ((CadEntity)o).Handle.ToString()));
					service.LöscheBeschriftungsFelder(document.CadDocument, repository.GetEntities<BeschriftungsEntity>().Where(b => neu.Contains(b.BeschrifteteEntityHandle)).ToArray());
					service.ErstelleBeschriftung(document.CadDocument, objekte, parts.Length == 2);
					var beschriftet = new HashSet<string>(objekte.Select(o => ((CadEntity)o).Handle.ToString()));
					foreach (var beschriftung in repository.GetEntities<BeschriftungsEntity>().Where(b => beschriftet.Contains(b.BeschrifteteEntityHandle)))
					{
						_output.WriteLine($"Beschriftung {beschriftung.BeschrifteteEntityHandle}: {beschriftung.BeschriftungsText}");
					}
				}
			}
			catch (Exception e)
			{
				_output.WriteLine($"Beschriften: {Describe(e)}");
			}
			WriteNewMessages();
			return true;
		}

		/// <summary>
		/// A line of the trade toolbar (040's view model of the open drawing), as its clicks: "Gewerk name" chooses the
		/// trade, "Panel name" the selected trade's panel (and with it the perspective), "Regel name" the rule of its
		/// analysis panel. False when the line is no such line.
		/// </summary>
		private bool RunToolbarLine(string line)
		{
			var parts = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			var was = new[] { "Gewerk", "Panel", "Regel" }.FirstOrDefault(w => w.Equals(parts[0], StringComparison.OrdinalIgnoreCase));
			if (was == null)
			{
				return false;
			}
			var toolbar = ActiveDocumentEventAggregator.ActiveDocument?.UnityContainer.Resolve<HaustechnikToolBarViewModel2>();
			var name = parts.Length > 1 ? parts[1].Trim() : string.Empty;
			if (toolbar == null)
			{
				_output.WriteLine("Keine Zeichnung geöffnet.");
			}
			else if (was == "Gewerk")
			{
				Choose(was, toolbar.AvailableGewerkeViewModels.Select(g => g.Gewerk), g => g.Id, name, g => toolbar.SelectedGewerk = g);
			}
			else if (was == "Panel")
			{
				Choose(was, toolbar.SelectedGewerkViewModel.Panels, p => p.Name, name, p => toolbar.SelectedGewerkViewModel.ActivePanel = p);
			}
			else
			{
				var analyse = toolbar.SelectedGewerkViewModel.Panels.OfType<AnalysePanelViewModel>().FirstOrDefault()?.AnalyseViewModel;
				Choose(was, analyse?.Rules ?? Enumerable.Empty<Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse.IAnalyseRule>(), r => r.Name, name, r => analyse.SelectedRule = r);
			}
			WriteNewMessages();
			return true;
		}

		private void Choose<T>(string was, IEnumerable<T> items, Func<T, string> nameOf, string name, Action<T> select)
		{
			var item = items.FirstOrDefault(i => nameOf(i).Equals(name, StringComparison.OrdinalIgnoreCase));
			if (item == null)
			{
				_output.WriteLine($"{was} \"{name}\" gibt es nicht; es gibt: {string.Join(", ", items.Select(nameOf))}");
				return;
			}
			// As a command: what the click starts (the perspective's calculation) ends before the next line; an error is reported.
			var previousContext = System.Threading.SynchronizationContext.Current;
			var context = new CommandSynchronizationContext();
			System.Threading.SynchronizationContext.SetSynchronizationContext(context);
			try
			{
				select(item);
				var error = context.Wait(null);
				_output.WriteLine(error == null ? $"{was}: {nameOf(item)}" : $"{was} {nameOf(item)}: {Describe(error)}");
			}
			catch (Exception e)
			{
				_output.WriteLine($"{was} {nameOf(item)}: {Describe(e)}");
			}
			finally
			{
				System.Threading.SynchronizationContext.SetSynchronizationContext(previousContext);
			}
		}

		/// <summary>Writes the messages added to the host's message list, the open drawing's and its trades' since the last call.</summary>
		private void WriteNewMessages()
		{
			var container = ActiveDocumentEventAggregator.ActiveDocument?.UnityContainer;
			// The trades' containers are registered in the drawing's by the trade's id.
			var containers = container == null ? new[] { UnityContainer } : new[] { UnityContainer, container }.Concat(container.ResolveAll<IUnityContainer>());
			foreach (var messages in containers.Select(c => c.Resolve<IMessageCollection>()).Distinct())
			{
				foreach (var message in messages.Messages.Where(_written.Add))
				{
					var error = (message as Message)?.Exception;
					var inner = error is FatalServiceException fatal ? fatal.InnerExceptions
						: error is NonFatalServiceException nonFatal ? nonFatal.InnerExceptions
						: new[] { error?.InnerException }.Where(e => e != null).ToArray();
					_output.WriteLine($"Meldung {message.Level}: {message.Text}{(inner.Length == 0 ? "" : " (" + string.Join("; ", inner.Select(e => e.Message)) + ")")}");
				}
			}
		}

		private readonly HashSet<IMessage> _written = new HashSet<IMessage>();

		private static string Describe(Exception e)
		{
			while ((e is TargetInvocationException || e is ResolutionFailedException || e is TypeInitializationException) && e.InnerException != null)
			{
				e = e.InnerException;
			}
			if (e is ReflectionTypeLoadException typeLoad && typeLoad.LoaderExceptions.Any(x => x != null))
			{
				e = typeLoad.LoaderExceptions.First(x => x != null);
			}
			return $"{e.GetType().Name}: {e.Message.Split('\n')[0].Trim()}";
		}
	}
}
