/*
 * Records one registered listener: its delegate, which kind of handler it is and, for custom
 * handlers, the parameter type it expects.
 */
using System;


namespace CommonUtilities
{
    internal class EventItem
    {
        public MulticastDelegate Delegate
        {
            get;
            set;
        }

        public EventType EventType
        {
            get;
            set;
        }

        public Type ParameterType
        {
            get;
            set;
        }

        /// <summary>
        /// Equality ignores ParameterType. Two items match when they share the EventType and their
        /// delegates are equal, and this is how removeListener finds the stored item.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            EventItem otherItem = obj as EventItem;

            if (otherItem.EventType != this.EventType)
            {
                return false;
            }

            return Delegate.Equals(otherItem.Delegate);
        }

        public override int GetHashCode()
        {
            return Delegate.GetHashCode();
        }
    }
}
