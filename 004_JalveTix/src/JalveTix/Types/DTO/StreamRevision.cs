/*
 * Wraps a uint revision number. Instances come only from Make, the explicit cast from uint or the
 * + operator, because the constructor is private. Equality, hashing and ToString all use Value
 * alone, so two instances with the same number compare equal.
 */
using System;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class StreamRevision
    {
        public uint Value { get; set; }

        /// <summary>
        /// Returns null for 0 or negative ids. Larger ids are cast to uint, which in an unchecked
        /// context keeps the low 32 bits, so 4294967301 becomes 5.
        /// </summary>
        public static StreamRevision Make(long id)
        {
            return id > 0 ? new StreamRevision((uint)id) : null;
        }

        /// <summary>
        /// Hashes Value alone, which keeps equal revisions in the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public bool Equals(StreamRevision obj)
        {
            return Value == obj.Value;
        }

        /// <summary>
        /// Takes any object. Non-StreamRevision objects and null give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var objAsStreamRevision = obj as StreamRevision;
            // The cast to object makes this a plain reference check and avoids the overloaded ==
            // operator.
            return (object)objAsStreamRevision != null && Equals(objAsStreamRevision);
        }

        public uint ToInt32()
        {
            return Value;
        }

        /// <summary>
        /// Casting a revision gives back its Value.
        /// </summary>
        public static explicit operator uint(StreamRevision revision)
        {
            return revision.Value;
        }

        public static explicit operator StreamRevision(uint n)
        {
            return new StreamRevision(n);
        }

        /// <summary>
        /// A null rhs gives a new revision with the same Value. Otherwise the values are added, so
        /// 5 + 3 gives 8, and in an unchecked context uint.MaxValue + 1 wraps to 0.
        /// </summary>
        public static StreamRevision operator +(StreamRevision lhs, uint? rhs)
        {
            return rhs == null ? new StreamRevision(lhs.Value) : new StreamRevision(lhs.Value + rhs.Value);
        }

        /// <summary>
        /// Compared by Value; two nulls are equal, one null is not.
        /// </summary>
        public static bool operator ==(StreamRevision lhs, StreamRevision rhs)
        {
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
                return ReferenceEquals(lhs, rhs);
            return lhs.Value == rhs.Value;
        }

        /// <summary>
        /// Defined as the negation of ==, so the null rules match.
        /// </summary>
        public static bool operator !=(StreamRevision lhs, StreamRevision rhs)
        {
            return !(lhs == rhs);
        }

        public override string ToString()
        {
            // Formats Value as a plain decimal number, e.g. "42".
            return string.Format("{0}", Value);
        }

        private StreamRevision(uint id)
        {
            Value = id;
        }
    }
}
