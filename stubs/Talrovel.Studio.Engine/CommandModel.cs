// Stand-in for the application engine Talrovel.Studio.Engine (command model): commands registered by name with
// [CommandRegistration], the command base class and its run order (GetUserInput, ExecuteNonInteractive,
// ShowResults), command adapters that enable a command, and the interpreter that resolves a command by name from
// the active document's container (or the child container CommandResolver names), runs it and reports.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Practices.Unity;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Resolver;

namespace Talrovel.Studio.Engine.CommandModel
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public partial class CommandRegistrationAttribute : Attribute
	{
		public CommandRegistrationAttribute(string name)
		{
			Name = name;
		}

		public CommandRegistrationAttribute(string name, Type[] parameterTypes) : this(name)
		{
			ParameterTypes = parameterTypes;
		}

		public CommandRegistrationAttribute(string name, Type commandAdapterType) : this(name)
		{
			CommandAdapterType = commandAdapterType;
		}

		public string Name { get; }
		public Type[] ParameterTypes { get; }
		public bool Hidden { get; set; }
		public string Category { get; set; }
		public Type CommandAdapterType { get; set; }
	}

	/// <summary>Base of every command.</summary>
	public abstract partial class StudioCommand : System.Windows.Input.ICommand
	{
		/// <summary>The name the command is registered under.</summary>
		public string Name { get => _name ?? GetType().GetCustomAttribute<CommandRegistrationAttribute>()?.Name ?? GetType().Name; set => _name = value; }

		private string _name;

		/// <summary>Set by the interpreter before the command runs.</summary>
		public ICommandInterpreter CommandInterpreter { get; set; }

		/// <summary>The document the command runs on (the active document), set by the interpreter.</summary>
		public IDocument Document { get => _document ?? ActiveDocumentEventAggregator.ActiveDocument; set => _document = value; }

		private IDocument _document;

		/// <summary>The arguments typed after the command name.</summary>
		public string[] Arguments { get; set; } = new string[0];

		public bool IsAutoRepeatCommand { get; set; }

		public virtual bool IsExecutedAsync { get; set; }

		public virtual bool CanExecute(object parameter) => true;

		public virtual bool GetUserInput() => true;

		public virtual void ExecuteNonInteractive()
		{
		}

		public virtual void ShowResults()
		{
		}

		/// <summary>Whether the user refused the input of the last run (GetUserInput returned false).</summary>
		public bool InputCancelled { get; private set; }

		/// <summary>Asks for the input, runs the command and shows its results; a refused input ends the command.</summary>
		public virtual void Execute()
		{
			InputCancelled = !GetUserInput();
			if (InputCancelled)
			{
				return;
			}
			ExecuteNonInteractive();
			ShowResults();
		}

		void System.Windows.Input.ICommand.Execute(object parameter) => Execute(parameter);

		public event EventHandler CanExecuteChanged;

		protected void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>Decides whether a command can run now (named by CommandRegistration.CommandAdapterType).</summary>
	public partial class CommandAdapter
	{
		public CommandAdapter(string commandString)
		{
			CommandString = commandString;
		}

		public string CommandString { get; }

		public virtual bool CanExecute(object parameter) => true;
	}

	/// <summary>What the interpreter reports.</summary>
	public partial class CommandReportEventArgs : EventArgs
	{
		public CommandReportEventArgs(string message)
		{
			Message = message;
		}

		public string Message { get; }
	}

	public partial interface ICommandInterpreter
	{
		/// <summary>The task of the async command now running.</summary>
		Task ActiveTask { get; set; }

		/// <summary>Runs a typed command line ("Name arg1 arg2"); false when it could not run.</summary>
		bool ExecuteCommand(string commandLine);

		void ExecuteCommand(StudioCommand command);

		void ExecuteCommand<TCommand>() where TCommand : StudioCommand;

		StudioCommand ResolveCommand(string name);

		TCommand ResolveCommand<TCommand>() where TCommand : StudioCommand;

		/// <summary>Queues a command to run after the current one (or the current event) is done.</summary>
		void AddToCommandQueue(StudioCommand command);

		/// <summary>Runs the queued commands.</summary>
		void ProcessCommandQueue();

		IEnumerable<string> CommandNames { get; }

		/// <summary>Raised with each message the interpreter reports.</summary>
		event EventHandler<CommandReportEventArgs> Report;
	}

	public partial class CommandInterpreter : ICommandInterpreter
	{
		private readonly IUnityContainer _unityContainer;
		private readonly Dictionary<string, Type> _commands = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
		private readonly Queue<StudioCommand> _queue = new Queue<StudioCommand>();
		private bool _running;

		public CommandInterpreter(IUnityContainer unityContainer)
		{
			_unityContainer = unityContainer;
		}

		public Task ActiveTask { get; set; }

		/// <summary>
		/// Set by the host: waits until what a command left running (its async methods, the active task) has ended and
		/// returns what it threw.
		/// </summary>
		public Func<Task, Exception> AwaitCommand { get; set; }

		public event EventHandler<CommandReportEventArgs> Report;

		public IEnumerable<string> CommandNames => _commands.Keys;

		/// <summary>Registers every command class of the assembly under its registration name.</summary>
		public void RegisterCommands(Assembly assembly)
		{
			foreach (var type in UnityResolverExtensions.LoadableTypes(assembly).Where(t => UnityResolverExtensions.IsConcreteAssignable(typeof(StudioCommand), t)))
			{
				var registration = type.GetCustomAttribute<CommandRegistrationAttribute>();
				if (registration != null)
				{
					_commands[registration.Name] = type;
				}
			}
		}

		public bool ExecuteCommand(string commandLine)
		{
			var parts = (commandLine ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
			{
				return false;
			}
			if (!_commands.TryGetValue(parts[0], out var type))
			{
				OnReport($"Unbekannter Befehl: \"{parts[0]}\"");
				return false;
			}
			StudioCommand command;
			try
			{
				command = (StudioCommand)CurrentContainer().Resolve(type);
			}
			catch (Exception e)
			{
				OnReport($"Befehl {parts[0]} konnte nicht erstellt werden: {Innermost(e).Message}");
				return false;
			}
			command.Arguments = parts.Skip(1).ToArray();
			return Run(command);
		}

		public void ExecuteCommand(StudioCommand command) => Run(command);

		public void ExecuteCommand<TCommand>() where TCommand : StudioCommand => Run(ResolveCommand<TCommand>());

		/// <summary>The command of a typed command line ("Name arg1 arg2"), with its arguments; null when unknown.</summary>
		public StudioCommand ResolveCommand(string name)
		{
			var parts = (name ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0 || !_commands.TryGetValue(parts[0], out var type))
			{
				return null;
			}
			var command = (StudioCommand)CurrentContainer().Resolve(type);
			command.Arguments = parts.Skip(1).ToArray();
			return command;
		}

		/// <summary>
		/// The command of the type. The application runs one thing at a time: on another thread (a plug-in's background
		/// work) the command is had once the host, which holds the interpreter while it runs a typed line, is done.
		/// </summary>
		public TCommand ResolveCommand<TCommand>() where TCommand : StudioCommand
		{
			lock (this)
			{
				return CurrentContainer().Resolve<TCommand>();
			}
		}

		public void AddToCommandQueue(StudioCommand command)
		{
			_queue.Enqueue(command);
			if (!_running)
			{
				ProcessCommandQueue();
			}
		}

		public void ProcessCommandQueue()
		{
			while (_queue.Count > 0)
			{
				Run(_queue.Dequeue());
			}
		}

		/// <summary>Checks the adapter and CanExecute, runs the command and reports how it ended.</summary>
		private bool Run(StudioCommand command)
		{
			var name = command.Name;
			command.CommandInterpreter = this;
			command.Document = command.Document ?? ActiveDocumentEventAggregator.ActiveDocument;
			var registration = command.GetType().GetCustomAttribute<CommandRegistrationAttribute>();
			var wasRunning = _running;
			_running = true;
			try
			{
				if (registration?.CommandAdapterType != null)
				{
					var adapter = (CommandAdapter)Activator.CreateInstance(registration.CommandAdapterType, name);
					if (!adapter.CanExecute(command.Arguments))
					{
						OnReport($"Befehl {name} ist zur Zeit nicht verfügbar.");
						return false;
					}
				}
				if (!command.CanExecute(command.Arguments))
				{
					OnReport($"Befehl {name} ist zur Zeit nicht verfügbar.");
					return false;
				}
				command.OnStartingCommand();
				command.Execute(command.Arguments);
				var error = wasRunning ? null : AwaitCommand?.Invoke(ActiveTask);
				if (error != null)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
				}
				ActiveTask?.Wait();
				if (command.InputCancelled)
				{
					OnReport($"Befehl {name} abgebrochen.");
					return false;
				}
				OnReport($"Befehl {name} ausgeführt.");
				return true;
			}
			catch (Exception e)
			{
				OnReport($"Befehl {name} abgebrochen: {Innermost(e).GetType().Name}: {Innermost(e).Message}");
				return false;
			}
			finally
			{
				ActiveTask = null;
				_running = wasRunning;
				if (!_running)
				{
					ProcessCommandQueue();
				}
			}
		}

		/// <summary>The container commands are resolved from: the active document's (or the child container the resolver hook names), else the global one.</summary>
		private IUnityContainer CurrentContainer()
		{
			var documentContainer = ActiveDocumentEventAggregator.ActiveDocument?.UnityContainer;
			if (documentContainer == null)
			{
				return _unityContainer;
			}
			return CommandResolver.TryGetChildContainer?.Invoke(documentContainer) ?? documentContainer;
		}

		protected void OnReport(string message) => Report?.Invoke(this, new CommandReportEventArgs(message));

		private static Exception Innermost(Exception e)
		{
			while ((e is TargetInvocationException || e is AggregateException || e is ResolutionFailedException) && e.InnerException != null)
			{
				e = e.InnerException;
			}
			return e;
		}
	}
}

namespace Talrovel.Studio.Engine.CommandModel.Adapter
{
	/// <summary>Enables a command only while a document is open.</summary>
	public partial class DocumentIsOpenAdapter : CommandAdapter
	{
		public DocumentIsOpenAdapter(string commandString) : base(commandString)
		{
		}

		public override bool CanExecute(object parameter) => ActiveDocumentEventAggregator.ActiveDocument != null;
	}

	/// <summary>Enables a command only while a project is open (the start always has one).</summary>
	public partial class ProjectIsOpenAdapter : CommandAdapter
	{
		public ProjectIsOpenAdapter(string commandString) : base(commandString)
		{
		}
	}
}
