/*
 * Has the same three members as tbRelacionAtributoSegmento, but the ids are nullable, so an
 * instance can carry the attribute alone or only one id.
 */
using System.Runtime.Serialization;
using JalveTix.Types.Utils;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
     public class tbRelacionAtributoSegmento_Update
    {
        #region Pulic properties

     
        [DataMember]
        public long? IdCampanya { get; set; }

        [DataMember]
        public long? IdSegmento { get; set; }

        [DataMember]
        public string sAtributoSegmento { get; set; }


        #endregion
    }
   
    
}
