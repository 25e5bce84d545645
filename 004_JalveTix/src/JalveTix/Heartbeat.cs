/*
 * Tells a keep-alive signal apart from real data. The parameterless constructor makes a heartbeat
 * with a default Update; passing a value makes a non-heartbeat that carries it.
 */
namespace JalveTix {
    public class Heartbeat<T> : IHeartbeat<T> {

        public bool IsHeartbeat { get; private set; }

        public T Update { get; private set; }

        public Heartbeat() : this(true, default(T)) {
        }

        public Heartbeat(T update) : this(false, update) {
        }

        private Heartbeat(bool isHeartbeat, T update) {
            this.IsHeartbeat = isHeartbeat;
            this.Update = update;
        }
    }
}
