using System;
using System.Text;
using JalveTix.Types.Aggregates;

namespace JalveTix.Types.Event
{
    #region DomainEvent
    /// <summary>
    /// Domain event with a string identifier and a small hash from 0 to 255. The hash comes from
    /// the MakeHash helpers.
    /// </summary>
    public abstract class DomainEventBase : JalveTix.Types.Data.MsSql.DomainEvent, IDomainEvent
    {
        #region Constructors

        protected DomainEventBase() : base()
        {
        }

        protected DomainEventBase(string eventName, string identifier, int hash)
            : base(eventName)
        {
            Identifier = identifier;
            Hash = hash;
        }
        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets the identifier of the event.
        /// </summary>
        /// <value>The identifier.</value>
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the Hash.
        /// </summary>
        /// <value>The hash.</value>
        public int Hash { get; set; }
		
        #endregion Public Properties
		
		
        #region Methods to help Hash Generation
        public static int MakeHash(long hasheableId)
		{
		    // The remainder keeps the hash in 0..255 for negative ids too (-5 gives 5).
		    return (int)Math.Abs(hasheableId % 256);
		}

        /// <summary>
        /// generate a hash based in the ASCII code of the string characters
        /// </summary>
        /// <param name="hasheableId"></param>
        /// <returns></returns>
        public static int MakeHash(string hasheableId)
        {
            if (String.IsNullOrEmpty(hasheableId))
                return 0;
            int return_count = 0;
            byte[] ascii_array = System.Text.Encoding.ASCII.GetBytes(hasheableId);
            int act_char = 3;
            for (int i = ascii_array.Length - 1; i >= 0; i--)
            {
                return_count += ascii_array[i];
                act_char--;
                if (act_char == 0)
                    break;
            }
            return return_count % 256;
        }
        #endregion Methods to help Hash Generation
    }
    #endregion  DomainEvent


    /// <summary>
    /// Represents a base class for events owned by an aggregate
    /// of type <typeparamref name="TOwner"/>.
    /// </summary>
    /// <typeparam name="TOwner">Type of the aggregate that owns the event.</typeparam>
    /// 
    [Serializable]
    public abstract class DomainEvent<TOwner> : DomainEventBase
        where TOwner : IAggregate
    {
        #region  Constructors

        protected DomainEvent() : base()
        {
        }
        #endregion
    }

}
