/*
 * Declares a generic event-handler delegate whose argument can be any type.
 */
using System;

namespace CommonUtilities
{
    #region Custom Delegates
    public delegate void CustomEventHandler<T>(Object sender, T arg);
    #endregion Custom Delegates
}
