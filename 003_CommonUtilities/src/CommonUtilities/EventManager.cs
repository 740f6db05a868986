/*
 * Keeps a process-wide registry of listeners keyed by event name and calls them when that name is
 * raised. Each addListener overload wraps the delegate in an EventItem tagged with an EventType
 * and, for custom handlers, its parameter type; removeListener builds an equal item and removes
 * it. The raise overloads look up the name, walk a snapshot of the list and choose per item how to
 * pass the argument. Listeners run synchronously in registration order, and an exception from one
 * stops the rest.
 */
using System;
using System.Collections.Generic;

namespace CommonUtilities
{
    public static class EventManager
    {
        /// <summary>
        /// Maps each event name to its listeners in registration order. An entry is created on the
        /// first addListener for a name and is never removed, even when its list becomes empty.
        /// </summary>
        private static Dictionary<string, List<EventItem>> s_eventItems = new Dictionary<string, List<EventItem>>();

        #region delegates

        /// <summary>
        /// The same delegate added twice is stored twice and runs twice per raise.
        /// </summary>
        public static void addListener(string eventName, EventHandler method)
        {
            // This must run before the indexer below because it creates the list for a new name;
            // without it, s_eventItems[eventName] throws KeyNotFoundException.
            checkAddListenerInput(eventName, method);

            EventItem ei = new EventItem { Delegate = method, EventType = EventType.EventHandler};

            s_eventItems[eventName].Add(ei);
        }

        /// <summary>
        /// Returns false when nothing was ever added under the name or when no stored item matches;
        /// only the first matching occurrence is removed.
        /// </summary>
        public static bool removeListener(string eventName, EventHandler method)
        {
            if (!checkRemoveListenerInput(eventName, method))
            {
                return false;
            }

            // The probe only has to equal the stored item, so a new delegate for the same method
            // and target matches. A handler that was added through a different overload has
            // another EventType and does not match.
            EventItem ei = new EventItem {Delegate = method, EventType = EventType.EventHandler};

            return s_eventItems[eventName].Remove(ei);
        }

        /// <summary>
        /// Registers a handler that takes the payload of type T directly; the typed raise overloads
        /// use ParameterType to pick how they pass the argument.
        /// </summary>
        public static void addListener<T>(string eventName, CustomEventHandler<T> method)
        {
            checkAddListenerInput(eventName, method);

            EventItem ei = new EventItem { Delegate = method, EventType = EventType.CustomEventHandler, ParameterType = typeof(T) };

            s_eventItems[eventName].Add(ei);
        }

        public static bool removeListener<T>(string eventName, CustomEventHandler<T> method)
        {
            if (!checkRemoveListenerInput(eventName, method))
            {
                return false;
            }

            EventItem ei = new EventItem {Delegate = method, EventType = EventType.CustomEventHandler, ParameterType = typeof(T)};

            return s_eventItems[eventName].Remove(ei);
        }

        /// <summary>
        /// With inferred types, a CustomEventHandler&lt;EventArgs&lt;X&gt;&gt; fits both this
        /// overload and the one above, and C# prefers this more specific one. Such handlers are
        /// therefore tagged GenericEventHandler.
        /// </summary>
        public static void addListener<T>(string eventName, CustomEventHandler<EventArgs<T>> method)
        {
            checkAddListenerInput(eventName, method);

            EventItem ei = new EventItem { Delegate = method, EventType = EventType.GenericEventHandler, ParameterType = typeof(EventArgs<T>) };

            s_eventItems[eventName].Add(ei);
        }

        public static bool removeListener<T>(string eventName, CustomEventHandler<EventArgs<T>> method)
        {
            if (!checkRemoveListenerInput(eventName, method))
            {
                return false;
            }

            EventItem ei = new EventItem {Delegate = method, EventType = EventType.GenericEventHandler, ParameterType = typeof(EventArgs<T>)};

            return s_eventItems[eventName].Remove(ei);
        }

        #endregion delegates

        /// <summary>
        /// Besides the null checks, this creates an empty list for a new name so that callers can
        /// index the dictionary directly.
        /// </summary>
        private static void checkAddListenerInput(string eventName, object userEvent)
        {
            if (eventName == null)
            {
                throw new ArgumentNullException("eventName");
            }

            if (userEvent == null)
            {
                throw new ArgumentNullException("userEvent");
            }

            if (!s_eventItems.ContainsKey(eventName))
            {
                s_eventItems.Add(eventName, new List<EventItem>());
            }
        }

        /// <summary>
        /// Unlike the add check, this creates nothing; an unknown name yields false.
        /// </summary>
        private static bool checkRemoveListenerInput(string eventName, object userEvent)
        {
            if (eventName == null)
            {
                throw new ArgumentNullException("eventName");
            }

            if (userEvent == null)
            {
                throw new ArgumentNullException("userEvent");
            }

            return s_eventItems.ContainsKey(eventName);
        }

        /// <summary>
        /// A null name throws. An unknown name or an emptied list makes raise return without doing
        /// anything.
        /// </summary>
        private static bool checkFireInput(string eventName)
        {
            if (eventName == null)
            {
                throw new ArgumentNullException("eventName");
            }


            List<EventItem> eventMethods = null;

            if (s_eventItems.ContainsKey(eventName))
            {
                eventMethods = s_eventItems[eventName];
            }

            if (eventMethods != null && eventMethods.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This overload binds when the argument's compile-time type is object or the argument is a
        /// null literal. EventHandler listeners always get EventArgs.Empty. Every other listener
        /// gets args through DynamicInvoke, which throws ArgumentException if args does not fit the
        /// delegate's parameter and wraps a handler's own exception in TargetInvocationException.
        /// </summary>
        public static void raise(String eventName, Object sender, Object args)
        {
            if (!checkFireInput(eventName))
            {
                return;
            }

            List<EventItem> eventMethods = s_eventItems[eventName];

            // A copy of the list is walked, so a handler may add or remove listeners; the change
            // takes effect from the next raise.
            foreach (EventItem item in eventMethods.ToArray())
            {
                switch (item.EventType)
                {
                    case EventType.EventHandler:
                        // The tag was set together with the delegate in addListener, so this cast
                        // yields the registered EventHandler.
                        EventHandler method = item.Delegate as EventHandler;

                        method(sender, EventArgs.Empty);

                        break;

                    case EventType.GenericEventHandler:
                        item.Delegate.DynamicInvoke(sender, args);
                        break;

                    case EventType.CustomEventHandler:
                        item.Delegate.DynamicInvoke(sender, args);

                        break;
                }
            }
        }

        /// <summary>
        /// For example, raise("x", this, new EventArgs&lt;int&gt;(5)) gives a plain EventHandler
        /// the wrapper itself, gives an EventArgs&lt;int&gt; handler the same wrapper, and gives a
        /// CustomEventHandler&lt;int&gt; the value 5 from Data.
        /// </summary>
        public static void raise<T>(String eventName, Object sender, EventArgs<T> args)
        {
            if (!checkFireInput(eventName))
            {
                return;
            }

            List<EventItem> eventMethods = s_eventItems[eventName];

            foreach (EventItem item in eventMethods.ToArray())
            {
                switch (item.EventType)
                {
                    case EventType.EventHandler:
                        EventHandler method = item.Delegate as EventHandler;

                        method(sender, args);

                        break;

                    case EventType.GenericEventHandler:

                        // ParameterType must match exactly. A listener registered for another
                        // wrapper type, such as EventArgs<string> while T is int, is still called,
                        // but through DynamicInvoke with null as its argument.
                        if (typeof (EventArgs<T>) == item.ParameterType)
                        {
                            CustomEventHandler<EventArgs<T>> genericMethod =
                                item.Delegate as CustomEventHandler<EventArgs<T>>;

                            genericMethod(sender, args);
                        }
                        else
                        {
                            item.Delegate.DynamicInvoke(sender, null);
                        }

                        break;

                    case EventType.CustomEventHandler:

                        // A CustomEventHandler item can carry EventArgs<T> when addListener was
                        // called with an explicit type argument such as
                        // addListener<EventArgs<int>>, so the whole wrapper is passed here.
                        if (typeof(EventArgs<T>) == item.ParameterType)
                        {
                            CustomEventHandler<EventArgs<T>> genericMethod =
                                item.Delegate as CustomEventHandler<EventArgs<T>>;

                            genericMethod(sender, args);
                        }
                        else if (typeof(T) == item.ParameterType)
                        {
                            CustomEventHandler<T> typedMethod =
                                item.Delegate as CustomEventHandler<T>;

                            typedMethod(sender, args.Data);
                        }
                        else
                        {
                            item.Delegate.DynamicInvoke(sender, null);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// This overload binds when the argument's static type is neither object nor
        /// EventArgs&lt;X&gt;. For example, raise("x", this, 5) gives a
        /// CustomEventHandler&lt;int&gt; the value 5, and gives an EventArgs&lt;int&gt; handler a
        /// wrapper whose Data is 5.
        /// </summary>
        public static void raise<T>(String eventName, Object sender, T args)
        {
            if (!checkFireInput(eventName))
            {
                return;
            }

            List<EventItem> eventMethods = s_eventItems[eventName];

            foreach (EventItem item in eventMethods.ToArray())
            {
                switch (item.EventType)
                {
                    case EventType.EventHandler:
                        EventHandler method = item.Delegate as EventHandler;

                        if (args is EventArgs)
                        {
                            method(sender, args as EventArgs);
                        }
                        else
                        {
                            method(sender, EventArgs.Empty);
                        }

                        break;

                    case EventType.GenericEventHandler:

                        if (typeof (EventArgs<T>) == item.ParameterType)
                        {
                            // A fresh wrapper is built for each matching listener, so two such
                            // listeners receive different objects that hold the same value.
                            EventArgs<T> inArgs = new EventArgs<T>(args);

                            CustomEventHandler<EventArgs<T>> genericMethod =
                                item.Delegate as CustomEventHandler<EventArgs<T>>;

                            genericMethod(sender, inArgs);
                        }
                        else
                        {
                            item.Delegate.DynamicInvoke(sender, null);
                        }

                        break;

                    case EventType.CustomEventHandler:

                        if (typeof(EventArgs<T>) == item.ParameterType)
                        {
                            CustomEventHandler<EventArgs<T>> genericMethod =
                                item.Delegate as CustomEventHandler<EventArgs<T>>;

                            genericMethod(sender, new EventArgs<T>(args));
                        }
                        else if (typeof(T) == item.ParameterType)
                        {
                            CustomEventHandler<T> typedMethod =
                                item.Delegate as CustomEventHandler<T>;

                            typedMethod(sender, args);
                        } 
                        else
                        {
                            item.Delegate.DynamicInvoke(sender, null);
                        }

                        break;
                }
            }
        }
    }
}
