using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Talrovel.Studio
{
	/// <summary>
	/// The context the start runs commands in, as the application's dispatcher does: it counts the command's
	/// asynchronous methods (async void) still running, and the host waits until they and the command's active task
	/// have ended, running what they post on its own thread, before it reads the next line. What they throw is given
	/// back instead of ending the process.
	/// </summary>
	internal class CommandSynchronizationContext : SynchronizationContext
	{
		private readonly Thread _thread = Thread.CurrentThread;
		private readonly BlockingCollection<Tuple<SendOrPostCallback, object>> _posted = new BlockingCollection<Tuple<SendOrPostCallback, object>>();
		private int _running;
		private volatile bool _waiting;
		private Exception _error;

		public override void Post(SendOrPostCallback d, object state)
		{
			// While the command's thread is busy (it may be blocked on a task), work posted from elsewhere runs where it is posted.
			if (_waiting || Thread.CurrentThread == _thread)
			{
				_posted.Add(Tuple.Create(d, state));
			}
			else
			{
				Invoke(d, state);
			}
		}

		public override void OperationStarted() => Interlocked.Increment(ref _running);

		public override void OperationCompleted()
		{
			Interlocked.Decrement(ref _running);
			_posted.Add(Tuple.Create<SendOrPostCallback, object>(_ => { }, null));
		}

		/// <summary>Runs what is posted until no async method is running and the task has ended; returns the first error.</summary>
		public Exception Wait(Task task)
		{
			_waiting = true;
			while (Volatile.Read(ref _running) > 0 || _posted.Count > 0 || task?.IsCompleted == false)
			{
				if (_posted.TryTake(out var posted, 50))
				{
					Invoke(posted.Item1, posted.Item2);
				}
			}
			_waiting = false;
			return Interlocked.Exchange(ref _error, null);
		}

		private void Invoke(SendOrPostCallback d, object state)
		{
			try
			{
				d(state);
			}
			catch (Exception e)
			{
				Interlocked.CompareExchange(ref _error, e, null);
			}
		}
	}
}
