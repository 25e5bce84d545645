/*
 * Holds one campaign's parameters keyed by IDCAMPANYA, as both a [Serializable] type and a
 * [DataContract]. Its Obsolete attribute names CampanyaDTO as the type to use instead, so each
 * reference to PARAMCAMPANYA draws an obsolete warning at build time.
 */
using System;
using System.Runtime.Serialization;

namespace JalveTix.Types.Data.MsSql
{
    /// <summary>
    /// Both attributes are applied, so the type can go through runtime serialization and
    /// DataContractSerializer alike. Its members are auto-properties of primitive and string types.
    /// </summary>
    [Serializable]
    [DataContract]
    [Obsolete("Obsolete since v2.19.0.0. From now on we use CampanyaDTO")]
    public class PARAMCAMPANYA
    {
        #region pubic properties

        [DataMember]
        public long IDCAMPANYA { get; set; }

        [DataMember]
        public long NLINEAS { get; set; }

        [DataMember]
        public long AGENTESLIBRES { get; set; }

        [DataMember]
        public long PLANIFICACIONDIARIA { get; set; }

        [DataMember]
        public long? TINICIOACTIVIDAD { get; set; }

        [DataMember]
        public long? TFINALACTIVIDAD { get; set; }

        [DataMember]
        public long? MAXNUMINTENTOS { get; set; }

        [DataMember]
        public long? LISTSIZE { get; set; }

        [DataMember]
        public long? LOWWM { get; set; }

        [DataMember]
        public long? wModoMarcacion { get; set; }

        [DataMember]
        public long? wAutoAnswer { get; set; }
        [DataMember]
        public long? nPrioridad { get; set; }

        [DataMember]
        public long? nMaxParalel { get; set; }

        [DataMember]
        public long? nFactorParalel { get; set; }

        [DataMember]
        public long? nDelayPred { get; set; }

        /// <summary>
        /// Values up to here are long even where the name starts with b, as bAutofinal does. A flag
        /// therefore holds a number, not a bool.
        /// </summary>
        [DataMember]
        public long? bAutofinal { get; set; }

        [DataMember]
        public long? idAutofinal { get; set; }
        [DataMember]
        public string sUrlPre { get; set; }

        [DataMember]
        public string sUrlPost { get; set; }

        /// <summary>
        /// From ListRatio on, the numbers are non-nullable ints, so an absent value reads as 0
        /// rather than null. This differs from the nullable long members above.
        /// </summary>
        [DataMember]
        public int ListRatio { get; set; }

        [DataMember]
        public int DialerModeAbandoned { get; set; }

        [DataMember]
        public int MaxDialerNuisanceRate { get; set; }

        [DataMember]
        public int DialerMWT { get; set; }

        [DataMember]
        public int DialerEngine { get; set; }

        [DataMember]
        public string CampCID { get; set; }

        [DataMember]
        public string CustCIDField { get; set; }

        #endregion
    }
}
