using System.Runtime.Serialization;

namespace JalveTix.Types.Data.MsSql
{
    /// <summary>
    /// A user group row; only its id is read by the code, so only the id is mapped.
    /// </summary>
    [DataContract]
    public class GRUPOUSUARIOS
    {
        [DataMember]
        public long IDGRUPO { get; set; }
    }
}
