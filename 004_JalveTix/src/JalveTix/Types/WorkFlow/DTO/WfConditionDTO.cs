using System;
using System.Collections.Generic;
using System.Linq;

namespace JalveTix.Types.WorkFlow.DTO
{
    public class WfConditionDTO : IWfParams, IEquatable<WfConditionDTO>
    { 
        // Nombre de la clase que implementa la condición
        public string Type { get; set; }

        // Diccionario de pares texto->valor con los parametros de la condición
        public Dictionary<string, string> Params { get; set; }

        public bool Equals(WfConditionDTO other)
        {
            if (other == null)
                return false;

            WfConditionDTO me = this;
            // Same pair-wise comparison as WfActionDTO: Type and Params must match, and order is
            // ignored. Params must be non-null on both sides.
            return (me.Type == other.Type 
                && me.Params.Count == other.Params.Count
                && !me.Params.Except(other.Params).Any())
                ;
        }

        public override bool Equals(object obj)
        {
            WfConditionDTO other = obj as WfConditionDTO;
            return Equals(other);
        }

        public override int GetHashCode()
        {
            // Hash uses Type only, which stays consistent with Equals.
            return Type.GetHashCode();
        }

        /// <summary>
        /// Crea una condición para la campaña que se cumple cuando el número de sujetos en No Sirve
        /// sea menor a un umbral determinado
        /// </summary>
        public static WfConditionDTO CreateWfConditionNSThreshold(Int64 campaignId, Int64 NSThreshold)
        {
            // This dictionary uses the default case-sensitive comparer, so GetParam must use the
            // exact key, "NsThreshold" rather than "NSThreshold".
            WfConditionDTO wfConditionNSThreshold = new WfConditionDTO
            {
                Type = "WfNSThresholdEventSource",
                Params = new Dictionary<string, string>()
            };
            wfConditionNSThreshold.SetParam("CampaignId", campaignId);
            wfConditionNSThreshold.SetParam("NsThreshold", NSThreshold);

            return wfConditionNSThreshold;
        }
    }
}
