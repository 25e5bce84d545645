/*
 * Maps one campaign row with its name, status and queue settings. ESTADO is its only nullable
 * number, and the property names keep the table's column spelling.
 */
using System;

namespace JalveTix.Types.Data.MsSql
{
    /// <summary>
    /// Campaign row with its queue (routing) settings.
    /// </summary>
    [Serializable]
    public class CAMPANYA
    {
        public long IDCAMPANYA { get; set; }
        public string NOMBRE { get; set; }
        public int? ESTADO { get; set; }
        public int nGestorCola { get; set; }
        public int bInsertarEnColaCerrada { get; set; }
        public int nColaSize { get; set; }
        public int nColaTimeout { get; set; }
        public int nColaPolicy { get; set; }
        public int nServiceObjective { get; set; }
        public int nSLA { get; set; }
    }
}
