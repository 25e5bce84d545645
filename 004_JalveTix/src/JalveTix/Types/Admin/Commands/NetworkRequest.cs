/*
 * Generic envelopes that pair a request Body with a Meta holding the requester's user name.
 * NetworkRequest<T,R> is an IQuery returning R, while NetworkRequest<T> is an ICommand with no
 * result.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;
    using JalveTix.Query;

    public class NetworkRequest<T,R> : IQuery<R>
    {
        public T Body
        {
            get;
            set;
        }

        public Meta Meta
        {
            get;
            set;
        }
    }

    public class NetworkRequest<T> : ICommand
    {
        public T Body
        {
            get;
            set;
        }

        public Meta Meta
        {
            get;
            set;
        }
    }

    public class Meta
    {
        public string RequesterUserName
        {
            get;
            set;
        }
    }
}
