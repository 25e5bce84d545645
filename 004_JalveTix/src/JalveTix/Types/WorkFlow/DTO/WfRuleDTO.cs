using System;
using System.Collections.Generic;
using System.Linq;

namespace JalveTix.Types.WorkFlow.DTO
{
    // Usado para Creacion de campañas, no tiene lista de acciones anidadas
    public class WfNewRuleDTO
    {
        // Nombre único de la regla
        public string Name { get; set; }

        // Descripción de la regla
        public string Description { get; set; }

        // Tipo de la regla (WfSystemRule o WfUserRule)
        public string Type { get; set; }

        // Estado en el que se encuentra la regla
        public long State { get; set; }

        // Condición que se debe cumplir para ejecutar la regla
        public WfConditionDTO Condition { get; set; }

        // Lista de acciones a ejecutar si se cumple la condición
        public List<WfActionDTO> Actions { get; set; }

        public WfRuleDTO ToWfRuleDTO(Int64 Id)
        {
            // The new rule shares this rule's Condition object and Actions list; nothing is
            // copied.
            return new WfRuleDTO
            {
                Id = Id,
                Name = this.Name,
                Description = this.Description,
                Type = this.Type,
                State = this.State,
                Condition = this.Condition,
                Actions = this.Actions
            };
        }
    }

    // Usado para Operaciones sobre las reglas
    public class WfRuleDTO : WfNewRuleDTO, IEquatable<WfRuleDTO>
    {
        // Identificador de la regla en la base de datos
        public Int64 Id { get; set; }

        public bool Equals(WfRuleDTO other)
        {
            if (other == null)
                return false;

            WfRuleDTO me = this;

            // Each action of either rule must have an equal in the other rule's Actions; order and
            // repeats are ignored.
            Func<bool> AreActionsEquals = () => me.Actions
                .Select<WfActionDTO, bool>(x => other.Actions.Any(y => x.Equals(y)))
                .All<bool>(x => x)
                && other.Actions.All(y => me.Actions.Any(x => y.Equals(x)));

            // Condition must be non-null on this rule.
            return (me.Id == other.Id
                && me.Name == other.Name
                && me.Description == other.Description
                && me.State == other.State
                && me.Condition.Equals(other.Condition)
                && AreActionsEquals()
                );
        }

        public override bool Equals(object obj)
        {
            WfRuleDTO other = obj as WfRuleDTO;
            return Equals(other);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }

}
