/*
 * Links a segment attribute string to a segment id within a campaign, with both ids as
 * non-nullable longs.
 */
using System.Runtime.Serialization;
using JalveTix.Types.Utils;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
    public class tbRelacionAtributoSegmento
    {
        #region Pulic properties

       [DataMember]
        public long IdCampanya { get; set; }

        [DataMember]
        public long IdSegmento { get; set; }

        [DataMember]
        public string sAtributoSegmento { get; set; }
      

        #endregion
    }
}
