using JalveTix.Types.Utils;

namespace JalveTix.DurableTask
{

	/// <summary>
	/// Helpers that fill a task from another one by copying properties.
	/// </summary>
	public static class DurableTaskValueExtensions
    {
        /// <summary>
        /// Copy Properties from src to destination
        /// </summary>
        public static T CopyFrom<T>(this T dest, IDurableTaskValue src) where T: IDurableTaskValue
        {
            // Copies properties onto dest and returns the same object, so calls can be chained.
            ObjAction.Copy(src, dest);
            return dest;
        }

        /// <summary>
       /// Copy Properties from src to destination
       /// </summary>
        public static DurableTaskQueueItem CopyFrom<T>(this DurableTaskQueueItem dest, DurableTaskSubmited src)
        {
            // Same copy for a queue item from a submitted event.
            ObjAction.Copy(src, dest);
            return dest;
        }

    }
}
