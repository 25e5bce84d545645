using System;
using System.Collections.Generic;

namespace JalveTix.Types.Dashboards
{
    /// <summary>
    /// Definición del dashboard.
    /// </summary>
    class DashboardDef
    {
        /// <summary>
        /// Views starts as an empty list, so callers can add views without a null check.
        /// </summary>
        public DashboardDef()
        {
            Views = new List<ViewDefinition>();
        }

        /// <summary>
        /// Identificador del dashboard
        /// </summary>
        public Int64 DashboardId { get; set; }


        /// <summary>
        /// Nombre del dashboard.
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// Descripción del dashboard.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Usuario propietario del dashboard.
        /// </summary>
        public Int64 UserId { get; set; }
        
        /// <summary>
        /// Número de columnas de dónde se pueden agregar las views.
        /// </summary>
        public Int32 Columns { get; set; }


        /// <summary>
        /// Indica si es un dashboard que se comparte entre todos los usuarios.
        /// </summary>
        public bool Public { get; set; }

        /// <summary>
        /// Colección de vistas sobre las que se definirá el contenido de un dashboard.
        /// </summary>
        public List<ViewDefinition> Views { get; set; }
    }

    /// <summary>
    /// A view sits in one of the dashboard's Columns and is drawn by Order within that column.
    /// </summary>
    class ViewDefinition
    {
        public ViewDefinition()
        {
            // Both lists start empty, so a view without filters or fields serialises as empty
            // lists, not null.
            Filter = new List<ViewFilter>();
            Fields = new List<Field>();
        }

        /// <summary>
        /// Identificador de la vista.
        /// </summary>
        public Int64 ViewId { get; set; }

        /// <summary>
        /// Identificador dashboard al que pertenece la view.
        /// </summary>
        public Int64 DashboardId { get; set; }

        /// <summary>
        /// Nombre de la view del dashboard.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Define el tipo de la view (lista, chart,....)
        /// </summary>
        public Int32 Type { get; set; }

        /// <summary>
        /// Orden sobre el que se muestran las views.
        /// </summary>
        public Int32 Order { get; set; }

        /// <summary>
        /// Número de la columna del dashboard donde se muestra la view.
        /// </summary>
        public Int32 Column { get; set; }

        /// <summary>
        /// Indica si la view se muestra en el dashboard
        /// </summary>
        public Boolean Visible { get; set; }

        /// <summary>
        /// Filtros que se aplican sobre la view.
        /// </summary>
        public List<ViewFilter> Filter { get; set; }

        /// <summary>
        /// Campos que se muestran de una view.
        /// </summary>
        public List<Field> Fields { get; set; }
    }

    /// <summary>
    /// Filtro de una vista de un dashboard.
    /// </summary>
    public class ViewFilter
    {
        /// <summary>
        /// Identificador de un elemento determinado (Campaña, grupo, usuario...)
        /// </summary>
        public long IdElement { get; set; }

    }

    /// <summary>
    /// A displayed field of a view; Order sets its position among the view's fields.
    /// </summary>
    public class Field
    {
        public string Name { get; set; }

        public int Order { get; set; }
    }
}
