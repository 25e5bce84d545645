/*
 * Typed identifiers tag a value with an entity type, so ids of different entities become different
 * types even when they hold the same underlying value. The class form wraps any comparable TId and
 * converts implicitly from it. The struct form fixes the value to Int64, converts implicitly to
 * Int64 and explicitly from Int64 or Int32. Both compare, hash and print through the wrapped
 * value, and both serialize it under the single name "identifier".
 */
using System;
using System.Runtime.Serialization;

namespace JalveTix.Types
{
    [Serializable]
    public class Identifier<TEntity, TId> : IEquatable<Identifier<TEntity, TId>>, IComparable<Identifier<TEntity,TId>>, ISerializable
        where TId : IComparable<TId>, IEquatable<TId>
    {
        /// <summary>
        /// Readonly: it is set only by a constructor, so an identifier never changes after it is
        /// built.
        /// </summary>
        protected readonly TId _id;

        public static Type TypeOf
        {
            get
            {
                return typeof(TId);
            }
        }

        #region Constructores

        protected Identifier()
        {
        }

        protected Identifier(TId id)
        {
            _id = id;
        }

        #endregion

        #region Operadores

        /// <summary>
        /// Builds through the protected constructor, so a bare TId can be passed wherever this
        /// identifier is expected.
        /// </summary>
        public static implicit operator Identifier<TEntity, TId>(TId value)
        {
            return new Identifier<TEntity, TId>(value);
        }

        public TId Value()
        {
            return _id;
        }

        public override string ToString()
        {
            return _id.ToString();
        }

        public override bool Equals(object obj)
        {
            var id_other = obj as Identifier<TEntity, TId>;
            // Besides a matching value, the exact runtime type must match, so a derived identifier
            // never equals a base one with the same value. The typed Equals below skips this type
            // check.
            if (id_other != null && GetType() == id_other.GetType())
                return _id.Equals(id_other._id);
            else return false;
        }

        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }

        #endregion

        #region IEquatable

        public Boolean Equals(Identifier<TEntity, TId> other)
        {
            if (other != null)
                return _id.Equals(other._id);
            else
                return false;
        }

        #endregion

        #region IComparable

        /// <summary>
        /// other._id is read directly, so a null argument throws NullReferenceException.
        /// </summary>
        public Int32 CompareTo(Identifier<TEntity, TId> other)
        {
            return _id.CompareTo(other._id);
        }

        #endregion

        #region ISerializable

        /// <summary>
        /// Virtual, so a derived identifier can add its own entries next to "identifier".
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("identifier", _id, typeof(TId));

        }

        // Serialization Constructor
        protected Identifier(SerializationInfo info, StreamingContext context)
        {
            // Reads back the value under the same name and type that GetObjectData wrote.
            TId id = (TId)info.GetValue("identifier", typeof(TId));
            _id = id;
        }

        #endregion

    }

    /// <summary>
    /// Identificador por defecto, tomado como long 64.
    /// </summary>
    /// <typeparam name="TEntity">Tipo que se beneficia de este identificador.</typeparam>
    [Serializable]
    public struct Identifier<TEntity> : IId, IEquatable<Identifier<TEntity>>, IComparable<Identifier<TEntity>>, ISerializable
    {
        private readonly Int64 _id;

        public static Type TypeOf
        {
            get
            {
                return typeof(Int64);
            }
        }


        #region Constructores

        /// <summary>
        /// A default(Identifier&lt;TEntity&gt;) holds 0.
        /// </summary>
        public Identifier(Int64 value)
        {
            _id = value;
        }

        #endregion

        #region Operadores
        public static implicit operator Int64(Identifier<TEntity> id)
        {
            return id._id;
        }

        public static explicit operator Identifier<TEntity>(Int64 value)
        {
            return new Identifier<TEntity>(value);
        }

        /// <summary>
        /// Widens the Int32 to Int64 first, so 7 and 7L produce equal identifiers.
        /// </summary>
        public static explicit operator Identifier<TEntity>(Int32 value)
        {
            return new Identifier<TEntity>((Int64)value);
        }

        public Int64 Value()
        {
            return _id;
        }

        public override string ToString()
        {
            return _id.ToString();
        }

        public override bool Equals(object other)
        {
            // other arrives boxed. It must be this same closed struct type before it is unboxed,
            // so an Identifier of another entity with the same number is unequal.
            if (other != null && this.GetType() == other.GetType())
            {
                Identifier<TEntity> id_other = (Identifier<TEntity>)other;
                return _id.Equals(id_other._id);
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }

        #endregion

        #region IEquatable

        public Boolean Equals(Identifier<TEntity> other)
        {
            return _id.Equals(other._id);
        }

        #endregion

        #region IComparable

        public Int32 CompareTo(Identifier<TEntity> other)
        {
            return _id.CompareTo(other._id);
        }

        #endregion

        #region ISerializable

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("identifier", _id, typeof(Int64));
        }

        // Serialization Constructor
        public Identifier(SerializationInfo info, StreamingContext context)
        {
            Int64 id = (Int64)info.GetValue("identifier", typeof(Int64));
            _id = id;
        }

        #endregion

    }
}
