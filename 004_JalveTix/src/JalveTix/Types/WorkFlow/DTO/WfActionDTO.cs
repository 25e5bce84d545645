using System;
using System.Collections.Generic;
using System.Linq;

namespace JalveTix.Types.WorkFlow.DTO
{
    public class WfActionDTO : IWfParams, IEquatable<WfActionDTO>
    {
        // Tipo de la acción a realizar
        public string Type { get; set; }

        // Diccionario de pares texto->valor con los parametros de la acción
        public Dictionary<string, string> Params { get; set; }

        public bool Equals(WfActionDTO other)
        {
            if (other == null)
                return false;

            WfActionDTO me = this;
            // Params are compared as key/value pairs regardless of order, so {a=1,b=2} equals
            // {b=2,a=1}. Both dictionaries must be non-null.
            return (me.Type == other.Type
                && me.Params.Count == other.Params.Count
                && !me.Params.Except(other.Params).Any())
                ;
        }

        public override bool Equals(object obj)
        {
            WfActionDTO other = obj as WfActionDTO;
            return Equals(other);
        }

        public override int GetHashCode()
        {
            // Only Type feeds the hash, so objects equal under Equals hash alike. Type must not be
            // null.
            return Type.GetHashCode();
        }

        /// <summary>
        /// Crea una accion para WfActionMoveToNS con la campaña, la lista de origen y el tiempo de ejecución
        /// </summary>
        public static WfActionDTO CreateWfActionMoveToNS(Int64 campaignId, Int64 listId, TimeSpan execInterval)
        {
            Dictionary<string, string> Params = new Dictionary<string, string>();
            WfActionDTO wfActionMoveToNS = new WfActionDTO
            {
                Type = "WfActionMoveToNS",
                Params = Params
            };
            // Values are stored as strings, so ExecInterval is kept in TimeSpan text form, e.g.
            // "01:30:00".
            wfActionMoveToNS.SetParam("CampaignId", campaignId);
            wfActionMoveToNS.SetParam("ListId", listId);
            wfActionMoveToNS.SetParam("ExecInterval", execInterval);

            return wfActionMoveToNS;
        }
    }
}
