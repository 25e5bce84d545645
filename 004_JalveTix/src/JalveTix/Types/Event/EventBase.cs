/*
 * Abstract base holding only an event name, which the second constructor sets and the
 * parameterless one leaves null.
 */
namespace JalveTix.Types.Event
{
    #region Event
    public abstract class EventBase : IEventBase
    {
        #region Constructor

        public EventBase()
        {
        }

        public EventBase(string eventName)
        {
            EventName = eventName;
        }

        #endregion Constructor

        #region Public Properties

        public string EventName { get; set; }

        #endregion Public Properties
    }
    #endregion Event
}
