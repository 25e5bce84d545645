/*
 * Models stored resources. NewResource holds the fields needed to create one. Resource is a stored
 * resource with an id, owner, timestamps and a mutable string property map, and ResourceProperty
 * is a single name and value tied to a resource id that Resource.Add and Remove apply to that map.
 * GenericResource pairs a Resource's metadata with a raw content stream.
 * GenericResourceMetadataUpdate lists field changes plus properties to add and remove.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalveTix.Types.DTO;

namespace JalveTix.Types.Data
{
    public class NewResource
    {
        public string Name { get; set; }
        public string ResourceType { get; set; }
        public string Value { get; set; }
        public Identifier<UserId>? Owner_Id { get; set; }

        /// <summary>
        /// Owner_Id stays null when no owner id is given. Otherwise the long is converted with
        /// Identifier&lt;UserId&gt;'s explicit conversion.
        /// </summary>
        public NewResource(string name, string resourceType, string value, long? ownerUserId)
        {
            Name = name;
            ResourceType = resourceType;
            Value = value;
            if (ownerUserId != null)
                Owner_Id = (Identifier<UserId>)ownerUserId.Value;
        }
    }


    public class Resource
    {
        public Identifier<ResourceId> Resource_Id { get; protected set; }
        public string Name { get; protected set; }
        public string ResourceType { get; protected set; }
        public string Value { get; set; }
        public Identifier<UserId>? Owner_Id { get; set; }
        public DateTime CreatedOn { get; protected set; }
        public DateTime? ModifiedOn { get; protected set; }

        public IDictionary<string, string> Properties { get; set; }

        /// <summary>
        /// Properties always starts empty. With no createdOn, CreatedOn keeps default(DateTime).
        /// ModifiedOn and Owner_Id stay null when they are not given.
        /// </summary>
        public Resource(Identifier<ResourceId> id, string name, string resourceType, string value,
            Identifier<UserId>? ownerUserId, DateTime? createdOn, DateTime? modifiedOn)
        {
            Resource_Id = id;
            Name = name;
            ResourceType = resourceType;
            Value = value;
            Properties = new Dictionary<string, string>();

            if (ownerUserId.HasValue)
                Owner_Id = ownerUserId.Value;
            if (createdOn.HasValue)
                CreatedOn = createdOn.Value;
            if (modifiedOn.HasValue)
                ModifiedOn = modifiedOn.Value;
        }


        /// <summary>
        /// Returns the value stored before under this name, or null if there was none, then sets or
        /// overwrites it. With {"color":"red"}, adding color=blue returns "red" and leaves "blue".
        /// </summary>
        public string Add(ResourceProperty property)
        {
            var currentValue = Properties.Where(kv => kv.Key == property.Name).Select(kv => kv.Value).FirstOrDefault();
            Properties[property.Name] = property.Value;
            return currentValue;
        }


        /// <summary>
        /// Only property.Name is used. It returns the removed value, or null when the name was
        /// absent, in which case the map is left unchanged.
        /// </summary>
        public string Remove(ResourceProperty property)
        {
            var currentValue = Properties.Where(kv => kv.Key == property.Name).Select(kv => kv.Value).FirstOrDefault();
            Properties.Remove(property.Name);
            return currentValue;
        }
    }


    public class ResourceProperty
    {
        public Identifier<ResourceId> Resource_Id { get; protected set; }
        public string Name { get; set; }
        public string Value { get; set; }

        public ResourceProperty(Identifier<ResourceId> resource_Id, string name, string value)
        {
            Resource_Id = resource_Id;
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Builds a property from a map entry, e.g. one taken from Resource.Properties.
        /// </summary>
        public ResourceProperty(Identifier<ResourceId> resource_Id, KeyValuePair<string, string> prop)
        {
            Resource_Id = resource_Id;
            Name = prop.Key;
            Value = prop.Value;
        }
    }

    public class GenericResource : Resource
    {
        public Stream RawContent { get; set; }

        /// <summary>
        /// Copies the metadata fields through the base constructor, which creates a new empty
        /// Properties map, so the source's properties are not carried over. CreatedOn is passed as
        /// a value, so it is always set.
        /// </summary>
        public GenericResource(Resource resourceMetaData, Stream rawContent)
            : base(resourceMetaData.Resource_Id, resourceMetaData.Name, resourceMetaData.ResourceType,
                resourceMetaData.Value, resourceMetaData.Owner_Id, resourceMetaData.CreatedOn, resourceMetaData.ModifiedOn)
        {
            RawContent = rawContent;
        }
    }


    /// <summary>
    /// The two property dictionaries are not created here and stay null until assigned.
    /// </summary>
    public class GenericResourceMetadataUpdate
    {
        public Identifier<ResourceId> Resource_Id { get; set; }
        public string Name { get; set; }
        public string ResourceType { get; set; }
        public string Value { get; set; }
        public Identifier<UserId>? Owner_Id { get; set; }
        public IDictionary<string, string> AddedProperties { get; set; }
        public IDictionary<string, string> RemovedProperties { get; set; }
    }
}
