namespace JalveTix.WS.Customer.V1
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using JalveTix.Types.Utils;

    /// <summary>
    /// Customer record exchanged over the web service, with its optional locators and key/value
    /// data carried as lists.
    /// </summary>
    [Serializable]
    public class Customer_V1
    {
		public string OriginalId { get; set; }
        public Int64 CampaignId { get; set; }

        public Nullable<Int32> TypeId { get; set; }
        public string Name { get; set; }
        public string FLastName { get; set; }
        public string SLastName { get; set; }
        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Email2 { get; set; }
        public string Movil { get; set; }
        public string Movil2 { get; set; }
        public Nullable<DateTime> BirthOn { get; set; }
        public Nullable<int> LocatorType { get; set; }
        public Nullable<int> Language { get; set; }
        public string Remarks { get; set; }

        public Nullable<int> CallFrom   { get; set; }
        public Nullable<int> CallUpto   { get; set; }
        public string DocumentId        { get; set; }
        public string Company           { get; set; }

        public Nullable<Char> Gender { get; set; }
        public string Text1 { get; set; }
        public string Text2 { get; set; }
        public string Text3 { get; set; }

        public Nullable<Int32> PrefChannel { get; set; }
        public Nullable<Int32> Num1 { get; set; }
        public Nullable<Int32> Num2 { get; set; }
        public Nullable<Int32> Num3 { get; set; }

		public Nullable<Int32> Priority { get; set; }
        public string AttrSegment { get; set; }
        public string AttrSkill { get; set; }
        public Nullable<long> TZShiftId { get; set; }
        
        /// <summary>
        /// Null when no locators were supplied; the copy constructor and TakeFrom test for null
        /// before copying.
        /// </summary>
        public List<Locator_V1> Locators { get; set; }

        public List<CustomerData_V1> CustomerData { get; set; }

        /// <summary>
        /// Both lists start as null, not empty, so a caller can tell "not sent" from "sent empty".
        /// </summary>
        public Customer_V1()
        {
            this.Nullify();
            this.Locators = null;
            this.CustomerData = null;
        }

        /// <summary>
        /// Locators and CustomerData are rebuilt item by item through their own copy constructors,
        /// so the new object gets its own lists and items. A null list in the source stays null
        /// here.
        /// </summary>
        public Customer_V1(Customer_V1 obj)
        {
            obj.Copy(this);
            if (obj.Locators != null)
                this.Locators = obj.Locators.Select(value => new Locator_V1(value)).ToList();
            if (obj.CustomerData != null)
                this.CustomerData = obj.CustomerData.Select(value => new CustomerData_V1(value)).ToList();
        }
    }

    /// <summary>
    /// Customer sent to be created; it adds no fields to Customer_V1 and exists to mark the request
    /// type.
    /// </summary>
    public class CustomerCreate_V1 : Customer_V1
    {
        
        public CustomerCreate_V1()
        {
        }

        public CustomerCreate_V1( Customer_V1 obj ) : base( obj )
        {
        }

        public CustomerCreate_V1 ( CustomerCreate_V1 obj ) : base ( obj )
        {
        }
    }

    /// <summary>
    /// Batch of customers to create in one campaign. Each item is copied, so later edits to the
    /// source batch do not reach this one.
    /// </summary>
    public class CustomerCreateList_V1
    {
        public Int64 CampaignId { get; set; }
        public IEnumerable<CustomerCreate_V1> List { get; set; }

        public CustomerCreateList_V1()
        {
        }

        /// <summary>
        /// A null source List leaves List null rather than producing an empty list.
        /// </summary>
        public CustomerCreateList_V1(CustomerCreateList_V1 obj)
        {
            CampaignId = obj.CampaignId;
            if (obj.List != null)
                List = obj.List.Select(value => new CustomerCreate_V1(value)).ToList();
        }
    }
    
    /// <summary>
    /// Customer sent to be updated. CustomerId is nullable, so an update can arrive without one.
    /// </summary>
    public class CustomerUpdate_V1 : Customer_V1
    {
        public Nullable<Int64> CustomerId { get; set; }
        
        public CustomerUpdate_V1()
        {
        }

        public CustomerUpdate_V1(Customer_V1 obj)
            : base(obj)
        {
        }

        /// <summary>
        /// This overload copies only through Copy and does not call the base copy constructor, so
        /// the Locators and CustomerData lists are not rebuilt here.
        /// </summary>
        public CustomerUpdate_V1(CustomerUpdate_V1 obj)
        {
            obj.Copy(this);
        }

    }

    /// <summary>
    /// Batch of customer updates for one campaign.
    /// </summary>
    public class CustomerUpdateList_V1
    {
        public Int64 CampaignId { get; set; }
        public IEnumerable<CustomerUpdate_V1> List { get; set; }

        public CustomerUpdateList_V1()
        {
        }

        /// <summary>
        /// The list is materialised with ToList, so a lazy sequence passed in is enumerated once,
        /// here. A null list leaves List null.
        /// </summary>
        public CustomerUpdateList_V1(Int64 campaignId, IEnumerable<CustomerUpdate_V1> list)
        {
            this.CampaignId = campaignId;
            if (list != null)
                this.List = list.Select(value => new CustomerUpdate_V1(value)).ToList();
        }

        public CustomerUpdateList_V1(CustomerUpdateList_V1 obj)
        {
            CampaignId = obj.CampaignId;
            if (obj.List != null)
                List = obj.List.Select(value => new CustomerUpdate_V1(value)).ToList();
        }
    }

    /// <summary>
    /// Lookup key for one customer: either CustomerId alone, or CampaignId together with
    /// OriginalId.
    /// </summary>
    public class CustomerGet_V1
    {
        public Nullable<long> CustomerId { get; set; }
        
        
        public Nullable<long> CampaignId { get; set; }
        public string OriginalId { get; set; }

        public CustomerGet_V1()
        {
            this.Nullify();
        }

        /// <summary>
        /// Only CustomerId is set; CampaignId and OriginalId keep their default of null.
        /// </summary>
        public CustomerGet_V1(Int64 customerId)
        {
            this.CustomerId = customerId;    
        }
        
        /// <summary>
        /// Addresses a customer by its original id within a campaign; CustomerId stays null.
        /// </summary>
        public CustomerGet_V1(Int64 campaignId, string originalId)
        {
            this.CampaignId = campaignId;
            this.OriginalId = originalId;
        }
        
        public CustomerGet_V1(CustomerGet_V1 obj)
        {
            obj.Copy(this);
        }

    }

    /// <summary>
    /// Customer returned to the caller, with its server id and scheduled activities.
    /// </summary>
    [Serializable]
    public class CustomerResult_V1 : Customer_V1
    {
        public Int64 CustomerId { get; set; }
        
        public List<Activity_V1> Activities { get; set; }

        public CustomerResult_V1()
        {
            this.Activities = null;
        }

        /// <summary>
        /// Fills this result from the server-side customer. A list is copied only when it has
        /// items, so an empty source list leaves the target list as it was (null after
        /// construction).
        /// </summary>
        public virtual void TakeFrom(JalveTix.Types.Customer_V1 obj)
        {
            obj.Copy(this);
            this.CustomerId = obj.CustomerId;
            if( obj.Activities != null && obj.Activities.Count > 0)
                this.Activities = obj.Activities.Select(val => new Activity_V1(val)).ToList();
            if (obj.Locators != null && obj.Locators.Count > 0)
                this.Locators = obj.Locators.Select(val => new Locator_V1(val)).ToList();
            if (obj.CustomerData != null && obj.CustomerData.Count > 0)
                this.CustomerData = obj.CustomerData.Select(val => new CustomerData_V1(val)).ToList();
        }
    }

    /// <summary>
    /// Returns only a customer's id and its activities, without the customer fields.
    /// </summary>
    public class ActivityResponse_V1
    {
        public Int64 CustomerId { get; set; }

        public List<Activity_V1> Activities { get; set; }

        public ActivityResponse_V1()
        {
            this.Activities = null;
        }

        /// <summary>
        /// An empty or null activity list on the source leaves Activities null.
        /// </summary>
        public virtual void TakeFrom(JalveTix.Types.Customer_V1 obj)
        {
            this.CustomerId = obj.CustomerId;
            if (obj.Activities != null && obj.Activities.Count > 0)
                this.Activities = obj.Activities.Select(val => new Activity_V1(val)).ToList();
        }
    }

    /// <summary>
    /// Activity change that names its customer either by CustomerId or by CampaignId and
    /// OriginalId.
    /// </summary>
    public class ActivityUpdate_V1 : Activity_V1
    {
        public Nullable<Int64> CustomerId { get; set; }
        public Nullable<Int64> CampaignId { get; set; }
        public String OriginalId { get; set; }

        public ActivityUpdate_V1 ()
        {
            this.Nullify();
        }

        public ActivityUpdate_V1(ActivityUpdate_V1 obj)
        {
            obj.Copy( this );
        }

        /// <summary>
        /// Builds a new server-side activity on each read. Missing CustomerId and CampaignId become
        /// 0 in the result, so a null cannot be told apart from the id 0.
        /// </summary>
        public JalveTix.Types.Activity_V1 ZALTEVANScheduledActivity
        {
            get
            {
                JalveTix.Types.Activity_V1 a     = new JalveTix.Types.Activity_V1( this.CustomerId.GetValueOrDefault ( 0 ) );
                                                this.   Copy ( a );
                                                // Copy skips int? to int (and long? to long): set those here.
                                                a.      List = this.List.GetValueOrDefault ();
                                                a.      Status = this.Status.GetValueOrDefault ();
                                                a.      MaxAttempts = this.MaxAttempts.GetValueOrDefault ();
                                                a.      AssignedAgent = this.AssignedAgent.GetValueOrDefault ();
                                                a.      CampaignId = this.CampaignId.GetValueOrDefault (0);
                                                a.      OriginalId = this.OriginalId;
                return a;
            }
        }
    }

    
    /// <summary>
    /// Minimal customer reference. CustomerId or the CampaignId and OriginalId pair is set, and the
    /// other side is zeroed.
    /// </summary>
    public class CustomerBean_V1
    {
        public Int64 CampaignId { get; set; }
        public Int64 CustomerId { get; set; }
        public String OriginalId { get; set; }
        public System.DateTime ProxContact { get; set; }
        public CustomerBean_V1(Int64 customerId)
        {
            CustomerId = customerId;
            CampaignId = 0;
        }
        public CustomerBean_V1(Int64 campaignId, String originalId)
        {
            CustomerId = 0;
            CampaignId = campaignId;
            OriginalId = originalId;
        }
    }

    /// <summary>
    /// One customer the import rejected, with the reason.
    /// </summary>
    public class NotImportedCustomer_V1
    {
        public Nullable<Int64>  CustomerId { get; set; }
        public Nullable<Int64>  CampaignId { get; set; }
        public String           OriginalId { get; set; }
        public String           Reason { get; set; }

        public NotImportedCustomer_V1() { }

        /// <summary>
        /// A created customer has no id yet, so CustomerId is always null here.
        /// </summary>
        public NotImportedCustomer_V1(CustomerCreate_V1 obj, string reason)
        {
            this.CustomerId       = null;
            this.CampaignId       = obj.CampaignId;
            this.OriginalId       = obj.OriginalId;
            this.Reason           = reason;
        }

        public NotImportedCustomer_V1(CustomerUpdate_V1 obj, string reason)
        {
            this.CustomerId       = obj.CustomerId;
            this.CampaignId       = obj.CampaignId;
            this.OriginalId       = obj.OriginalId;
            this.Reason           = reason;
        }
    }

    /// <summary>
    /// Rejected customers collected during an import. List starts empty and is never null after
    /// construction.
    /// </summary>
    public class NotImportedCustomers_V1
    {
        public IEnumerable<NotImportedCustomer_V1> List { get; set; }
        
        public NotImportedCustomers_V1()
        {
            this.List = new List<NotImportedCustomer_V1>();
        }

        /// <summary>
        /// Add casts List to List&lt;T&gt;; List must still hold the List instance created in the
        /// constructor.
        /// </summary>
        public void Add(CustomerCreate_V1 obj, string reason)
        {
            ((List<NotImportedCustomer_V1>)this.List).Add(new NotImportedCustomer_V1(obj, reason));
        }

        public void Add(CustomerUpdate_V1 obj, string reason)
        {
            ((List<NotImportedCustomer_V1>)this.List).Add(new NotImportedCustomer_V1(obj, reason));
        }
    }
}
