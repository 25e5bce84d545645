/*
 * Wraps a value and a staleness flag. The parameterless constructor means stale with a default
 * value; passing a value means fresh. Both properties can be changed after construction.
 */
namespace JalveTix {
    public class Stale<T> : IStale<T> {
        public Stale() {
            this.IsStale = true;
            this.Update = default(T);
        }

        public Stale(T update) {
            this.IsStale = false;
            this.Update = update;
        }

        public Stale(bool stale, T update) {
            this.IsStale = stale;
            this.Update = update;
        }

        public bool IsStale { get; set; }

        public T Update { get; set; }
    }
}
