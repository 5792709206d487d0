using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;

namespace EPortoCoreLib.Classes
{
    public static class ExtensionMethods
    {
        private static readonly Action EmptyDelegate = delegate { };

        /// <summary>
        /// Executes all events in queue. Used to update UI. 
        /// Should not be used unless sudden critical ui updates are required as it can slow down performance. Use BackgroundWorker instead.
        /// </summary>
        /// <param name="uiElement">The UIElement to refresh.</param>
        public static void Refresh(this UIElement uiElement)
        {
            // Invoke blocks until the empty delegate runs at Render priority, so queued work at
            // Render or higher, such as layout and rendering, is processed first.
            uiElement.Dispatcher.Invoke(DispatcherPriority.Render, ExtensionMethods.EmptyDelegate);
        }

        /// <summary>
        /// Enumerates over an ObservableCollection and calls the given action on every element.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <param name="action">The action.</param>
        public static void ForEach<T>(this ObservableCollection<T> collection, Action<T> action)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection is null");
            }

            // An empty collection never calls the action. A null action throws only once an item
            // is reached. Changing the collection inside the action makes the enumerator throw.
            foreach (T item in collection)
                action(item);
        }
    }
}
