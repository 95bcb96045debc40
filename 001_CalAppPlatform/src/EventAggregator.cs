using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CalAppPlatform
{
	/// <summary>
	/// Process-wide. Subscribers are held weakly and receive messages through their
	/// IHandleEvent&lt;T&gt; interfaces.
	/// </summary>
	public sealed class EventAggregator : IEventAggregator
	{
		public static EventAggregator Instance { get; } = new EventAggregator();


		private readonly List<EventDispatcher> dispatchers = new List<EventDispatcher>();

		private EventAggregator()
		{

		}

		/// <summary>
		/// A message is published to all object which have subscribed in this class
		/// </summary>
		/// <param name="message"></param>
		public void Publish(object message)
		{
			EventDispatcher[] dispatchers = null;
			lock (this.dispatchers)
			{
				// Handlers run outside the lock on a snapshot, so they may subscribe or
				// unsubscribe without deadlocking or altering the list being enumerated.
				dispatchers = this.dispatchers.ToArray();
			}

			// ToList makes every dispatcher handle the message now. Dispatchers whose subscriber
			// was collected are removed afterwards.
			var dead = dispatchers
				.Where(p => !p.Handle(message))
				.ToList();

			if (dead.Any())
			{
				lock (this.dispatchers)
				{
					dead.ForEach(p => this.dispatchers.Remove(p));
				}
			}
		}

		/// <summary>
		/// Subscribe an object to receive published messages
		/// </summary>
		/// <param name="subscriber"></param>
		public void Subscribe(object subscriber)
		{
			lock (dispatchers)
			{
				// Subscribing the same instance twice is ignored, since matching is by reference
				// identity.
				var existing = dispatchers.Any(p => p.Matches(subscriber));
				if (existing)
				{
					return;
				}
				dispatchers.Add(new EventDispatcher(subscriber));
			}
		}

		public void Unsubscribe(object subscriber)
		{
			lock (dispatchers)
			{
				var dispatcher = dispatchers.SingleOrDefault(p => p.Matches(subscriber));
				if (dispatcher != null)
				{
					dispatchers.Remove(dispatcher);
				}
			}
		}
	}

	public class EventDispatcher
	{
		/// <summary>
		/// Held weakly, so subscribing does not keep the subscriber alive; it must be referenced
		/// elsewhere.
		/// </summary>
		private readonly WeakReference reference;
		private readonly Dictionary<Type, MethodInfo> supportedHandlers = new Dictionary<Type, MethodInfo>();

		public EventDispatcher(object handler)
		{
			reference = new WeakReference(handler);
            // get all generic interfaces of the passed object that derive from IHandleEvent
            foreach (var handlerType in handler.GetType().GetInterfaces().Where(
                                                    p => typeof(IHandleEvent).IsAssignableFrom(p)
                                                    && p.IsGenericType))
			{
                //Get the generic argument of the interface (like T in IHandleEvent<T>)
				Type interfaceType = handlerType.GetGenericArguments()[0];
                //Get the "handle" method that perfoms the evention handling
				supportedHandlers.Add(interfaceType, handlerType.GetMethod("Handle"));
			}
		}

		public bool Matches(object instance)
		{
			return reference.Target == instance;
		}

		/// <summary>
		/// Returns false only when the subscriber has been collected, which tells Publish to drop
		/// this dispatcher.
		/// </summary>
		public bool Handle(object message)
		{
			object target = reference.Target;
			if (target != null)
			{
                // Get the hadler methods
				foreach (var handler in GetSupportedHandlers(message))
				{
                    // A handler exception leaves Publish wrapped in TargetInvocationException, and
                    // later dispatchers do not run.
                    handler.Invoke(target, new[] { message });
				}
                return true;
			}
            return false;
		}

        /// <summary>
        /// Finds derived handlers based on the hadler messge.  Generally a base class or an interface
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
		private IEnumerable<MethodInfo> GetSupportedHandlers(object message)
		{
            //The expected base interface
			Type eventType = message.GetType();
            // get all derived interaces
            return GetSpecificMethods(eventType).Union(GetBaseMethods(eventType));
		}

		private IEnumerable<MethodInfo> GetSpecificMethods(Type eventType)
		{
            // Find Discovered Handler Methods
			foreach (var pair in supportedHandlers.Where(p => p.Key == eventType))
			{
				yield return pair.Value;
			}
		}

		/// <summary>
		/// Also matches base classes and interfaces: a Derived message reaches both
		/// IHandleEvent&lt;Derived&gt; and IHandleEvent&lt;Base&gt;. Union drops the exact match
		/// found again here, so each Handle runs once.
		/// </summary>
		private IEnumerable<MethodInfo> GetBaseMethods(Type eventType)
		{
            // Get all the handler types where the handler is assignable from the 
            // provided base type
			foreach (var pair in supportedHandlers.Where(p => p.Key.IsAssignableFrom(eventType)))
			{
				yield return pair.Value;
			}
		}
	}
}
