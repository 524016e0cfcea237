// Stand-in for the drinking-water simulation core (Talrovel.Core.Simulation.*): the simulation model (dcs), its
// objects, the core that simulates it, the view model the simulation views bind to, the model file persistor,
// the parameter manager, messages and events. Plain stand-in: called members only.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Xml.Serialization;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Simulation.Contracts;
using Talrovel.Core.Simulation.Contracts.Events;
using Talrovel.Core.Simulation.Contracts.Model;
using Talrovel.Core.Simulation.Events;
using Talrovel.Core.Simulation.Flushing;
using Talrovel.Core.Simulation.Messages;
using Talrovel.Core.Simulation.Network;
using Talrovel.Core.Simulation.Symbols;
using Talrovel.Material.TechnicalData.Pumpen;

namespace Talrovel.Core.Simulation.Contracts.Model
{
	/// <summary>The simulation model (a .dcs file).</summary>
	[Serializable]
	public partial class dcs
	{
		public List<Boiler> Boilers { get; set; } = new List<Boiler>();
		public List<FlushingSystem> FlushingSystems { get; set; } = new List<FlushingSystem>();
	}

	public static partial class SimulationModelPersistor
	{
		private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(dcs));

		public static dcs Load(string filename)
		{
			using (var stream = File.OpenRead(filename))
				return (dcs)Serializer.Deserialize(stream);
		}

		public static void Save(dcs model, string filename)
		{
			using (var stream = File.Create(filename))
				Serializer.Serialize(stream, model);
		}
	}
}

namespace Talrovel.Core.Simulation.Messages
{
	public enum SimulationMessageType
	{
		Detail,
		Success,
		Information,
		Warnung,
		Fehler,
	}

	[Serializable]
	public partial class SimulationMessage
	{
		public SimulationMessageType MsgType { get; set; }
		public string Msg { get; set; }
		[XmlIgnore]
		public object MsgObject { get; set; }
	}
}

namespace Talrovel.Core.Simulation.Symbols
{
	[Serializable]
	public partial class SimulationObject
	{
		public string Id { get; set; }
		public List<SimulationMessage> Messages { get; set; } = new List<SimulationMessage>();
	}

	[Serializable]
	public partial class Symbol : SimulationObject
	{
		public string Handle { get; set; }
	}

	[Serializable] public partial class Pump : Symbol { }
	[Serializable] public partial class Valve : Symbol { }
	[Serializable] public partial class Splitter : Symbol { }
	[Serializable] public partial class FlushingValve : Symbol { }

	[Serializable]
	public partial class Boiler : Symbol
	{
		public List<Pump> Pumps { get; set; } = new List<Pump>();
		public List<Valve> Valves { get; set; } = new List<Valve>();
	}
}

namespace Talrovel.Core.Simulation.Network
{
	[Serializable] public partial class Section : SimulationObject { }
	[Serializable] public partial class Flowpath : SimulationObject { }
}

namespace Talrovel.Core.Simulation.Flushing
{
	[Serializable]
	public partial class FlushingSystem : SimulationObject
	{
	}

	[Serializable]
	public partial class FlushingObject : SimulationObject
	{
		public List<Flowpath> FlushingObjectFlowpathes { get; set; } = new List<Flowpath>();
	}
}

namespace Talrovel.Core.Simulation.Events
{
	public partial class SimulationProgressEventArgs : EventArgs
	{
		public string Description { get; set; }
		public bool Cancel { get; set; }
	}

	public partial class SimulationLogEventArgs : EventArgs
	{
		public string Message { get; set; }
		public bool ClearLogging { get; set; }
		public System.Drawing.Color Color { get; set; }
	}
}

namespace Talrovel.Core.Simulation.Contracts.Events
{
	public delegate void SimulationProgressEventHandler(SimulationProgressEventArgs e);
	public delegate void SimulationLogEventHandler(SimulationLogEventArgs e);
	public delegate void SimulationPumpProductChangedEventHandler(string pumpenHandle, EingestelltesPumpenProdukt newPumpProduct);
}

namespace Talrovel.Core.Simulation.Contracts
{
	public partial interface IPotableWaterSimulation
	{
	}
}

namespace Talrovel.Core.Simulation
{
	public partial class SimulationCore : IPotableWaterSimulation
	{
		private dcs _model;

		public bool AutoSimulate { get; set; }
		public double Tolerance { get; set; }
		public double AnimationTime { get; set; }
		public bool IsSimulated { get; private set; }

		public IEnumerable<Boiler> Boilers => _model?.Boilers ?? Enumerable.Empty<Boiler>();
		public IEnumerable<FlushingSystem> FlushingSystems => _model?.FlushingSystems ?? Enumerable.Empty<FlushingSystem>();

		public event EventHandler SimulationStarted;
		public event EventHandler SimulationStoped;
		public event EventHandler MessagesChanged;
		public event SimulationPumpProductChangedEventHandler SimulationPumpProductChanged;
		public event SimulationProgressEventHandler Progress;
		public event SimulationLogEventHandler Log;

		public void SetModel(dcs model)
		{
			_model = model;
			IsSimulated = false;
		}

		public dcs GetModel() => _model;

		public void Clear() => SetModel(null);

		public void Reset() => IsSimulated = false;

		public void FullFlush()
		{
		}

		public void StopFlushing()
		{
		}

		public void GlobalValveAdjustment()
		{
		}

		public void Simulation()
		{
			SimulationStarted?.Invoke(this, EventArgs.Empty);
			IsSimulated = _model != null;
			SimulationStoped?.Invoke(this, EventArgs.Empty);
			MessagesChanged?.Invoke(this, EventArgs.Empty);
		}
	}

}

namespace Talrovel.Core.Simulation.Parameter
{
	public partial class SimulationParameterManager
	{
		public SimulationParameterManager(SimulationCore core)
		{
		}

		public void SaveChangedParameters(Talrovel.Core.PinkPersistence.Archiv.PinkArchiv archive)
		{
		}

		public void LoadChangedParameters(Talrovel.Core.PinkPersistence.Archiv.PinkArchiv archive)
		{
		}
	}
}
