using System;
using System.Collections.Generic;

namespace JalveTix.Types.TimeLine
{
	/// <summary>
	/// Esta clase iguala a la estructura de datos que se devuelve a los GadgetsJQ del TimeLine
	/// </summary>
	public class TimeLine
	{
		/// <summary>
		/// One entry per timeline item in display order.
		/// </summary>
		public List<TimeLineEntry> Entries { get; set; }
	}

	/// <summary>
	/// Values are pre-formatted text, so the client does not reformat dates or durations.
	/// </summary>
	public class TimeLineEntry
	{
		/// <summary>
        /// Indica el nivel de la entrada en la gráfica TimeLine (para presentarlo con identación)
		/// </summary>
		public int Level { get; set; }
		/// <summary>
		/// Indica la fecha del evento (solo se tendrán en cuenta los eventos no visibles)
		/// </summary>
		public DateTime? EventTime { get; set; }
		/// <summary>
		/// Indica la URL que se descargará al posicionarse sobre esta entrada
		/// </summary>
		public string Link { get; set; }
		/// <summary>
		/// Imagen que mostrará el icono
		/// </summary>
		public string Icono { get; set; }
		/// <summary>
		/// Sustituye al label de la gráfica TimeLine. HTML.
		/// </summary>
		public string ToolTip { get; set; }

        /// <summary>
        /// Agente del evento
        /// </summary>
        public string Agente { get; set; } // Descripcion

        /// <summary>
        /// Servicio del evento
        /// </summary>
        public string Servicio { get; set; } // Descripcion

        /// <summary>
        /// Campaña del evento
        /// </summary>
        public string Campanya { get; set; } // Nombre

        /// <summary>
        /// Tipo de final (solo si el Event es de tipo final)
        /// </summary>
        public string Final { get; set; }
        /// <summary>
        /// Localizador del evento (solo si el Event es de tipo Contacto)
        /// </summary>
        public string Localizador { get; set; }
        /// <summary>
        /// Tiempo de duración del evento
        /// </summary>
        public string Duracion { get; set; }
        /// <summary>
		/// Descripción Final elegido en caso de cierre de transaccion
		/// </summary>
        public string TFinal { get; set; }

        /// <summary>
        /// Ruta del fichero de audio de grabacion
        /// </summary>
        public string RecordAudio { get; set; }
	}
}
