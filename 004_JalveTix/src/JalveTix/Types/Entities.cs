/*
 * Defines the data passed between layers: campaign activities, customers with their locators and
 * free key/value data, and the rows that queue daemon commands. Copy constructors hand the source
 * and the new instance to ObjAction.Copy. Customer_V1 then rebuilds each non-null child list item
 * by item through those same copy constructors. TaskParamsImportCampaign is filled from a generic
 * EvoTaskParams row by TakeFrom, which turns its positional text parameters into typed dates,
 * counts, calling hours and option objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalveTix.Types.Utils;

namespace JalveTix.Types
{
    /// <summary>
    /// Actividad de campaña
    /// </summary>
    public class Activity_V1
    {
        public Int64 Id { get; set; }
        public Int64 CampaignId { get; set; }
        public String OriginalId { get; set; }
        public Int32 List { get; set; }
        public Int32 Status { get; set; }
        public DateTime? ProxContact { get; set; }
        public DateTime? LastContact { get; set; }
        public Int32? LastFinalId { get; set; }
        public Int32 MaxAttempts { get; set; }
        public Int32? ContactsCount { get; set; }
        public Int32 PendingContacts { get; set; }
        public Int64 AssignedAgent { get; set; }

        /// <summary>
        /// Constructor por defecto:
        /// </summary>
        public Activity_V1()
        {
            // Only Id is set explicitly. Every other property keeps its type default: 0 for the
            // numbers and null for the strings and nullable values.
            this.Id = 0;
        }

        /// <summary>
        /// Constructor de instancias.
        /// </summary>
        public Activity_V1(Int64 customerId)
        {
            // The argument named customerId is stored in the activity's own Id property; no other
            // field receives it.
            this.Id = customerId;
        }

        /// <summary>
        /// Constructor de objetos idénticos.
        /// </summary>
        public Activity_V1(Activity_V1 obj)
        {
            // The source object goes first and this instance second, so the values flow from obj
            // into the new activity.
            ObjAction.Copy(obj, this);
        }
    }

    public class CustomerProperties_V1
    {
        public Int64 CustomerId { get; set; }
        public Int32? TypeId { get; set; }
        public String OriginalId { get; set; }
        public String Name { get; set; }
        public String FLastName { get; set; }
        public String SLastName { get; set; }
        public String Address { get; set; }
        public String City { get; set; }
        public String ZipCode { get; set; }
        public String State { get; set; }
        public String Country { get; set; }
        public String Phone { get; set; }
        public String Phone2 { get; set; }
        public String Fax { get; set; }
        public String Email { get; set; }
        public String EMail2 { get; set; }
        public String Movil { get; set; }
        public String Movil2 { get; set; }
        public DateTime? BirthOn { get; set; }
        public DateTime? CreatedOn { get; set; }
        public Int32? Language { get; set; }
        public String Remarks { get; set; }
        public Int32? CallFrom { get; set; }
        public Int32? CallUpto { get; set; }
        public String DocumentId { get; set; }
        public String FullName { get; set; }
        public String Company { get; set; }
        public char? Gender { get; set; }
        public String Text1 { get; set; }
        public String Text2 { get; set; }
        public String Text3 { get; set; }
        public Int32? PrefChannel { get; set; }
        public Int32? Num1 { get; set; }
        public Int32? Num2 { get; set; }
        public Int32? Num3 { get; set; }
        public Int64 CampaignId { get; set; }
        public DateTime StartValidity { get; set; }
        public DateTime EndValidity { get; set; }
        public String AttrSegment { get; set; }
        public Int64? SegmentId { get; set; }
        public Int32 Priority { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public String ModifiedBy { get; set; }
        public String AttrSkill { get; set; }
        public long? TZShiftId { get; set; }

        public CustomerProperties_V1()
        {
            // Every customer built without arguments passes through Nullify. This includes
            // Customer_V1, whose parameterless constructor calls this one implicitly before
            // clearing its lists.
            this.Nullify();
        }

        public CustomerProperties_V1(CustomerProperties_V1 obj)
        {
            // Only the properties declared here are passed through ObjAction.Copy; Customer_V1
            // deals with its child lists after this base call returns.
            ObjAction.Copy(obj, this);
        }
    }

    /// <summary>
    /// Sujeto de campaña.
    /// </summary>
    public class Customer_V1 : CustomerProperties_V1
    {
        /// <summary>
        /// These three collections stay null until the copy constructor, AddLocator or AddData
        /// creates them, so readers must check for null before enumerating.
        /// </summary>
        public List<Activity_V1> Activities { get; set; }
        public List<Locator_V1> Locators { get; set; }
        public List<CustomerData_V1> CustomerData { get; set; }

        /// <summary>
        /// Constructor por defecto:
        /// </summary>
        public Customer_V1()
        {
            // These assignments run after the base constructor, so a fresh customer always starts
            // with no collections, whatever the base constructor did.
            this.Activities = null;
            Locators = null;
            CustomerData = null;
        }

        /// <summary>
        /// Constructor de objetos idénticos.
        /// </summary>
        public Customer_V1(Customer_V1 obj)
            : base(obj)
        {
            // Each child list is rebuilt from new per-item copies, so adding to the copy's lists
            // or changing its items does not reach the source's objects. A null source list is
            // skipped.
            if (obj.Activities != null)
                Activities = obj.Activities.Select(value => new Activity_V1(value)).ToList();
            if (obj.Locators != null)
                Locators = obj.Locators.Select(value => new Locator_V1(value)).ToList();
            if (obj.CustomerData != null)
                CustomerData = obj.CustomerData.Select(value => new CustomerData_V1(value)).ToList();
        }

        /// <summary>
        /// Añade un nuevo locator a la lista.
        /// </summary>
        public void AddLocator(Locator_V1 loc)
        {
            // The list is created on first use, so adding to a fresh customer does not throw.
            if (Locators == null)
                Locators = new List<Locator_V1>();
            // A new Locator_V1 built from the argument is stored, not the caller's own instance.
            Locator_V1 clone = new Locator_V1(loc);
            Locators.Add(clone);
        }

        /// <summary>
        /// Añade un nuevo elemento variable a la lista de datos del sujeto.
        /// </summary>
        public void AddData(CustomerData_V1 dat)
        {
            if (CustomerData == null)
                CustomerData = new List<CustomerData_V1>();
            // As with AddLocator, a separate CustomerData_V1 built from the argument goes into the
            // list.
            CustomerData_V1 clone = new CustomerData_V1(dat);
            CustomerData.Add(clone);
        }
    }

    /// <summary>
    /// One free key/value item attached to a customer through CustomerId. Both key and value are
    /// kept as text.
    /// </summary>
    public class CustomerData_V1
    {
        public Int64 CustomerId { get; set; }
        public String Key { get; set; }
        public String Value { get; set; }

        public CustomerData_V1()
        {
            this.CustomerId = 0;
        }

        public CustomerData_V1(String key, String value)
        {
            // The owner is left at 0 here; CustomerId has to be set for the pair to point at a
            // customer.
            this.CustomerId = 0;
            this.Key = key;
            this.Value = value;
        }

        public CustomerData_V1(CustomerData_V1 obj)
        {
            ObjAction.Copy(obj, this);
        }
    }

    /// <summary>
    /// Localizador
    /// </summary>
    public class Locator_V1
    {
        public Int64 LocatorId { get; set; }
        public Int64 CustomerId { get; set; }
        public Int64 Order { get; set; }
        public Int32 Status { get; set; }
        public Int32 TypeId { get; set; }
        public String locator { get; set; }
        public String Remarks { get; set; }
        public Int64? FinalId { get; set; }
        public Int32 Sequential { get; set; }
        public Int32 Main { get; set; }
        public Int32? SourceOrder { get; set; }

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public Locator_V1()
        {
            this.LocatorId = 0;
        }

        /// <summary>
        /// Constructor de instancias.
        /// </summary>
        public Locator_V1(String locator, Int32 type, String remarks)
        {
            // LocatorId starts at 0. Order, Status, Sequential and Main are not set and also stay
            // 0.
            this.LocatorId = 0;
            this.locator = locator;
            this.TypeId = type;
            this.Remarks = remarks;
        }

        /// <summary>
        /// Constructor de objetos idénticos.
        /// </summary>
        public Locator_V1(Locator_V1 obj)
        {
            ObjAction.Copy(obj, this);
        }
    }

    // Comando que se guarda en base de datos
    public class EvoTaskParams
    {
        /// <summary>
        /// The setter is private, so only the two-argument constructor assigns tCreacion. After the
        /// parameterless constructor it holds DateTime.MinValue.
        /// </summary>
        public DateTime tCreacion { get; private set; }
        public Int64 idUsuarioCreador { get; set; }
        public DateTime tFechaPrevista { get; set; }
        public Int32 nRecurrencia { get; set; }
        public Int32 nPrioridad { get; set; }
        public String sComando { get; set; }
        public String sParametro1 { get; set; }
        public String sParametro2 { get; set; }
        public String sParametro3 { get; set; }
        public String sParametro4 { get; set; }
        public String sParametro5 { get; set; }
        public String sParametro6 { get; set; }
        public String sParametro7 { get; set; }
        public Int32? nIntentosRealizados { get; set; }

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public EvoTaskParams()
        {
        }

        /// <summary>
        /// Constructor que inicializa aquellos campos que suelen estar fijos.
        /// </summary>
        public EvoTaskParams(String comando, Int64 idUsuario)
        {
            // Creation time and scheduled time read DateTime.Now separately, so they can differ by
            // the ticks between the two reads. Both are local time.
            this.tCreacion = DateTime.Now;
            this.tFechaPrevista = DateTime.Now;
            this.idUsuarioCreador = idUsuario;
            this.nRecurrencia = 0;
            this.nPrioridad = 0;
            this.sComando = comando;
            this.sParametro1 = null;
            this.sParametro2 = null;
            this.sParametro3 = null;
            this.sParametro4 = null;
            this.sParametro5 = null;
            this.sParametro6 = null;
            this.sParametro7 = null;
            // The attempt count starts at 0 rather than null.
            this.nIntentosRealizados = 0;
        }
    }

    // Estructuras usadas en la actualización de la tabla CommandDaemon con
    // los parámetros adecuados para las distintas operaciones.
    public class TaskParamsImportCampaign
    {
        public Int64 IdUsuarioCreador { get; set; }
        public String Comando { get; set; }
        public Int64 CampaignId { get; set; }
        public String IPAddress { get; set; }
        public DateTime InicioCampaign { get; set; }
        public DateTime FinCampaign { get; set; }
        public Int32 MaxNumIntentos { get; set; }
        public Int32 PhoneMin { get; set; }
        public Int32 PhoneMax { get; set; }
        public Int32 HCallFrom { get; set; }
        public Int32 HCallUpto { get; set; }
        public String TimeRangeName { get; set; }
        public TZ.TZAssignOptions OptionsTZ { get; set; }
        public Phone.PhoneAssignOptions OptionsPhone { get; set; }

        public TaskParamsImportCampaign()
        {
            // The default validity window runs from today at midnight to the same date 50 years
            // later.
            this.InicioCampaign = DateTime.Now.Date;
            this.FinCampaign = this.InicioCampaign.AddYears(50);
            this.HCallFrom = 0;
            // These are the calling-hour defaults; ParseCSV replaces them when the extra
            // parameters carry hcallfrom or hcallupto entries.
            this.HCallUpto = 2400;
            this.TimeRangeName = String.Empty;
            this.OptionsTZ = new JalveTix.Types.TZ.TZAssignOptions();
            this.OptionsPhone = new JalveTix.Types.Phone.PhoneAssignOptions();
            // The command name is fixed in both constructors; TakeFrom overwrites it with the
            // row's sComando.
            this.Comando = "es.pritalio.evolution.MaintenanceDaemon.CargarCampanya";
        }

        /// <summary>
        /// Neither constructor sets PhoneMin or PhoneMax, so both stay 0 unless assigned
        /// afterwards.
        /// </summary>
        public TaskParamsImportCampaign(Int64 idCampaign, Int64 idUsuario, String ipAddress,
            DateTime inicioCampaign, DateTime finCampaign, Int32 maxNumIntentos)
        {
            this.CampaignId = idCampaign;
            this.IdUsuarioCreador = idUsuario;
            this.IPAddress = ipAddress;
            this.InicioCampaign = inicioCampaign;
            this.FinCampaign = finCampaign;
            this.MaxNumIntentos = maxNumIntentos;
            this.HCallFrom = 0;
            this.HCallUpto = 2400;
            this.TimeRangeName = String.Empty;
            this.OptionsTZ = new JalveTix.Types.TZ.TZAssignOptions();
            this.OptionsPhone = new JalveTix.Types.Phone.PhoneAssignOptions();
            this.Comando = "es.pritalio.evolution.MaintenanceDaemon.CargarCampanya";
        }

        /// <summary>
        /// Copia los parámetros en el campo de parámetros adicionales del comando del daemon.
        /// </summary>
        /// <param name="csv_params">Campo de parámetros de tipo nombre=valor;nombre=valor;</param>
        public void ParseCSV(String csv_params)
        {
            // Splits on ';' and then each piece on '='. Keys are matched case-insensitively
            // through ToLower, and unknown keys or pieces without '=' are ignored. Example:
            // "HCallFrom=900;x;TimeRangeName=Tarde" sets HCallFrom to 900 and TimeRangeName to
            // "Tarde". Only p[1] is read, so a value containing another '=' keeps just the text
            // before it. A non-numeric hour throws FormatException, and a null argument throws.
            String[] strParams = csv_params.Split(';');
            if (strParams.Length > 0)
            {
                foreach (String param in strParams)
                {
                    String[] p = param.Split('=');
                    if (p.Length >= 2)
                    {
                        switch (p[0].ToLower())
                        {
                            case "hcallfrom":
                                this.HCallFrom = Convert.ToInt32(p[1]);
                                break;
                            case "hcallupto":
                                this.HCallUpto = Convert.ToInt32(p[1]);
                                break;
                            case "timerangename":
                                this.TimeRangeName = p[1];
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copia la información contenida en una estructura generica de disparo de comandos:
        /// EvoTaskParams.
        /// </summary>
        public void TakeFrom(EvoTaskParams taskParams)
        {
            this.IdUsuarioCreador = taskParams.idUsuarioCreador;
            this.Comando = taskParams.sComando;
            // Convert.ToInt64 gives 0 for a null sParametro1 and throws FormatException on
            // non-numeric text.
            this.CampaignId = Convert.ToInt64(taskParams.sParametro1);
            this.IPAddress = taskParams.sParametro2;
            // Dates must match yyyyMMdd HH:mm:ss exactly, meaning eight digits, a space, then the
            // time with colons; any other layout throws FormatException. An empty start gives the
            // current time, not midnight as in the parameterless constructor.
            if (String.IsNullOrEmpty(taskParams.sParametro3))
            {
                this.InicioCampaign = DateTime.Now;
            }
            else
            {
                this.InicioCampaign = DateTime.ParseExact(taskParams.sParametro3, "yyyyMMdd HH:mm:ss",
                    System.Globalization.CultureInfo.InvariantCulture);
            }
            if (String.IsNullOrEmpty(taskParams.sParametro4))
            {
                // With no end date the window closes 50 years after the current moment.
                this.FinCampaign = DateTime.Now.AddYears(50);
            }
            else
            {
                this.FinCampaign = DateTime.ParseExact(taskParams.sParametro4, "yyyyMMdd HH:mm:ss",
                    System.Globalization.CultureInfo.InvariantCulture);
            }
            Int32 multintento = 1;
            // TryParse writes 0 to multintento when the text is null, empty or not a number, so
            // the default of 1 is set again then.
            if (!Int32.TryParse(taskParams.sParametro5, out multintento))
                multintento = 1;
            this.MaxNumIntentos = multintento;

            // sParametro6 and sParametro7 are each read twice, first by ParseCSV for the scalar
            // keys and then by their option type's FromCSV. Because sParametro7 is parsed last,
            // its hcallfrom, hcallupto or timerangename entries override those from sParametro6.
            // Passing "" instead of null keeps Split from throwing.
            ParseCSV(taskParams.sParametro6 ?? "");

            // Parsear y setear OptionsTZ y OptionsPhone desde sParametro6 y sParametro7
            this.OptionsTZ = TZ.TZAssignOptions.FromCSV(taskParams.sParametro6 ?? "");

            ParseCSV(taskParams.sParametro7 ?? "");

            this.OptionsPhone = Phone.PhoneAssignOptions.FromCSV(taskParams.sParametro7 ?? "");
        }
    }

    /// <summary>
    /// Unlike the import parameters, this type has only a full constructor, so every instance
    /// carries a user, a campaign, a clean type and a fixed command name.
    /// </summary>
    public class TaskParamsCleanCampaign
    {
        public Int64 IdUsuarioCreador { get; set; }
        public Int64 IdCampaign { get; set; }
        public String Comando { get; set; }
        public Int32 CleanType { get; set; }

        public TaskParamsCleanCampaign(Int64 idUsuario, Int64 idCampaign, Int32 cleanType)
        {
            this.IdUsuarioCreador = idUsuario;
            this.IdCampaign = idCampaign;
            this.CleanType = cleanType;
            this.Comando = "es.pritalio.evolution.MaintenanceDaemon.LimpiarCampanyaCommand";
        }
    }
}
