/*
 * Holds stream-name constants: a catch-all event stream name with its "*" alias, and a tracker
 * name.
 */
namespace Evolution.Streams
{
    public static class NamesOf
    {
        public static class DomainEventStreamAgregates
        {
            public static readonly string AnyEvent = "eventstream/any";
            public static readonly string AnyEventAlias = "*";
        }

        public static class Trackers
        {
            public static readonly string PublishEverything = "tracker/all/hub";
        }
    }
}
