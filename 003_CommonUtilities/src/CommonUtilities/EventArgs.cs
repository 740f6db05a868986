/*
 * Wraps one value of type T as event arguments, exposing it read-only through Data and printing it
 * in ToString.
 */
using System;

namespace CommonUtilities
{
    public class EventArgs<T> : EventArgs, IGenericEventArgs
    {
        private T m_data;

        public EventArgs(T data)
        {
            m_data = data;
        }

        public T Data
        {
            get { return m_data; }
        }

        public override string ToString()
        {
            return "EventArgs: " + Data;
        }
    }
}
