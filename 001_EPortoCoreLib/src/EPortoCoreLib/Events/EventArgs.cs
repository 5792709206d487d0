/*
 * Generic event arguments that carry one read-only item of type T, fixed at construction.
 */
using System;

namespace EPortoCoreLib.Events
{
    public class EventArgs<T> : System.EventArgs
    {
        private T item;

        public EventArgs(T item)
        {
            this.item = item;
        }

        public T Item
        {
            get { return this.item; }
        }
    }
}
