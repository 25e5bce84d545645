/*
 * Parse reads TimeSpan text such as "00:00:30" (thirty seconds) into a new T, and turns any
 * failure, null included, into an ArgumentOutOfRangeException named "close-timeout".
 */
using System;

namespace Evolution.Platform.Core.Parameters
{
    public abstract class TimeoutBase<T> : Parameter<TimeSpan> where T : TimeoutBase<T>, new()
    {
        public new static T Parse(string value)
        {
            try
            {
                TimeSpan t = TimeSpan.Parse(value);
                T p = new T();
                p._value = t;
                return p;
            }
            catch (Exception)
            { 
                throw new ArgumentOutOfRangeException("close-timeout");
            }
        }
    }
}
