/*
 * Operates on a caller-owned list of weak references to EventHandler: it adds and removes
 * handlers, invokes every live one, and hooks them all into or out of
 * CommandManager.RequerySuggested. Each walk first prunes references whose handlers were
 * collected, so the list shrinks as subscribers die. A null list means no handlers; every
 * operation except adding returns at once on it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Dalrenex.Commands
{
    /// <summary>
    /// Keeps CanExecuteChanged handlers as weak references, so a command does not keep its
    /// subscribers alive.
    /// </summary>
    internal static class CommandManagerHelper
    {
        internal static void CallWeakReferenceHandlers(List<WeakReference> handlers)
        {
            if (handlers == null)
            {
                return;
            }
            foreach (var handler in LiveHandlers(handlers))
            {
                // Handlers get a null sender and EventArgs.Empty. They run from a snapshot list,
                // so a handler that changes the weak list does not disturb this loop.
                handler(null, EventArgs.Empty);
            }
        }

        internal static void AddHandlersToRequerySuggested(List<WeakReference> handlers)
        {
            if (handlers == null)
            {
                return;
            }
            foreach (var handler in LiveHandlers(handlers))
            {
                CommandManager.RequerySuggested += handler;
            }
        }

        internal static void RemoveHandlersFromRequerySuggested(List<WeakReference> handlers)
        {
            if (handlers == null)
            {
                return;
            }
            foreach (var handler in LiveHandlers(handlers))
            {
                CommandManager.RequerySuggested -= handler;
            }
        }

        internal static void AddWeakReferenceHandler(ref List<WeakReference> handlers, EventHandler handler, int defaultListSize)
        {
            if (handlers == null)
            {
                // The list is created on the first add; a size of 0 or less uses the default
                // capacity.
                handlers = defaultListSize > 0 ? new List<WeakReference>(defaultListSize) : new List<WeakReference>();
            }
            handlers.Add(new WeakReference(handler));
        }

        internal static void RemoveWeakReferenceHandler(List<WeakReference> handlers, EventHandler handler)
        {
            if (handlers == null)
            {
                return;
            }
            // Dead references go in the same pass, and a handler added twice is removed both
            // times, since delegates compare by target and method.
            handlers.RemoveAll(reference => reference.Target == null || (EventHandler)reference.Target == handler);
        }

        /// <summary>
        /// The handlers still alive; the dead references are dropped from the list.
        /// </summary>
        private static List<EventHandler> LiveHandlers(List<WeakReference> handlers)
        {
            var live = new List<EventHandler>();
            // The RemoveAll predicate both collects the live handlers and marks the dead ones for
            // removal, so one pass over the list does both.
            handlers.RemoveAll(reference =>
            {
                var handler = reference.Target as EventHandler;
                if (handler != null) live.Add(handler);
                return handler == null;
            });
            return live;
        }
    }
}
