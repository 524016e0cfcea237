// Stand-in for the application engine Talrovel.Studio.Engine (perspectives): a perspective is a named working mode
// with activation behaviours; the controller switches the active one and publishes PerspectiveChangedEvent.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Studio.Engine.Events;

namespace Talrovel.Studio.Engine.Perspectives
{
	public partial interface IActivationBehavior
	{
		void OnActivation(Perspective oldPerspective);
		void OnDeactivation(Perspective newPerspective);
	}

	public partial class ActivationBehavior : IActivationBehavior
	{
		private readonly Action<Perspective> _onActivate;
		private readonly Action<Perspective> _onDeactivate;

		public ActivationBehavior(Action<Perspective> onActivation, Action<Perspective> onDeactivation = null)
		{
			_onActivate = onActivation;
			_onDeactivate = onDeactivation;
		}

		public virtual void OnActivation(Perspective oldPerspective) => _onActivate?.Invoke(oldPerspective);

		public virtual void OnDeactivation(Perspective newPerspective) => _onDeactivate?.Invoke(newPerspective);
	}

	public abstract partial class Perspective
	{
		private readonly List<IActivationBehavior> _activationBehaviors = new List<IActivationBehavior>();

		public virtual string Id => GetType().Name;

		public virtual string Displayname => Id;

		protected void AddActivationBehavior(IActivationBehavior behavior) => _activationBehaviors.Add(behavior);

		public virtual void OnActivation(Perspective oldPerspective)
		{
			foreach (var behavior in _activationBehaviors) behavior.OnActivation(oldPerspective);
		}

		public virtual void OnDeactivation(Perspective newPerspective)
		{
			foreach (var behavior in _activationBehaviors) behavior.OnDeactivation(newPerspective);
		}
	}

	/// <summary>The engine's own perspective, active when the application starts.</summary>
	public partial class DefaultPerspective : Perspective
	{
	}

	public partial class PerspectiveChangedEvent : GlobalEvent
	{
		public Perspective OldPerspektive { get; set; }
		public Perspective NewPerspektive { get; set; }
	}

	public partial interface IPerspectiveController
	{
		Perspective ActivePerspective { get; }
		bool ActivatePerspective(string perspectiveId, bool preserveMessageViewVisibility = false);
		bool ForceActivatePerspective(string perspectiveId);
	}

	/// <summary>Finds the perspectives registered (by name) for Perspective in the container in use.</summary>
	public partial class PerspectiveController : IPerspectiveController
	{
		private readonly IGlobalEventAggregator _globalEventAggregator;

		public PerspectiveController(IGlobalEventAggregator globalEventAggregator)
		{
			_globalEventAggregator = globalEventAggregator;
		}

		/// <summary>The active perspective: the engine's default one until another is activated.</summary>
		public Perspective ActivePerspective { get; private set; } = new DefaultPerspective();

		public bool ActivatePerspective(string perspectiveId, bool preserveMessageViewVisibility = false)
		{
			if (ActivePerspective?.Id == perspectiveId)
			{
				return true;
			}
			return ForceActivatePerspective(perspectiveId);
		}

		public bool ForceActivatePerspective(string perspectiveId)
		{
			var perspective = Resolver.ServiceLocator.UnityContainer.ResolveAll<Perspective>().FirstOrDefault(p => p.Id == perspectiveId);
			if (perspective == null)
			{
				return false;
			}
			var old = ActivePerspective;
			old?.OnDeactivation(perspective);
			ActivePerspective = perspective;
			perspective.OnActivation(old);
			_globalEventAggregator.Publish(new PerspectiveChangedEvent { Sender = this, OldPerspektive = old, NewPerspektive = perspective });
			return true;
		}
	}
}
