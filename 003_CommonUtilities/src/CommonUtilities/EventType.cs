/*
 * Lists the handler kinds that the event manager uses to tag each listener.
 */
namespace CommonUtilities
{
    #region Types

    public enum EventType
    {
        EventHandler,
        GenericEventHandler,
        IAction,
        CustomEventHandler
    }
    #endregion Types
}
