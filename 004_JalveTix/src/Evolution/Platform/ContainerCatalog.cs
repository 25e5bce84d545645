/*
 * Keeps a catalog of containers, each a path plus a configuration file name, with helpers that
 * normalize names to a .json form and compare items case-insensitively. ContainerCatalog wraps a
 * serializable ContainerCatalogDTO and locks on it in Add, Remove and ToList. Add normalizes the
 * item's name before checking for a duplicate. Remove matches by path and normalized name. ToList
 * hands out a copy of the list taken under the lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evolution.Platform
{
    [Serializable]
    public class ContainerItem
    {
        public string Path { get; set; }
        public string Configuration_name { get; set; }

        public override string ToString()
        {
            return string.Format("Container [{0}, {1}]\n", Path, Configuration_name);
        }
    }

    public static class ContainerCatalogExtensionMethods
    {
        /// <summary>
        /// Rewrites Configuration_name in place to the normalized name followed by ".json"; the
        /// item itself is changed, not a copy.
        /// </summary>
        public static void NormalizeConfigurationFilenameWithJsonxtension(this ContainerItem me)
        {
            me.Configuration_name = string.Format("{0}.json", Matrix.ContainerParams.NormalizedConfigurationFilename(me.Configuration_name));
        }

        /// <summary>
        /// Normalizes each item of the sequence in place during a single enumeration.
        /// </summary>
        public static void NormalizeAllConfigurationFilenamesWithJsonExtension(this IEnumerable<ContainerItem> me)
        {
            foreach (var container in me)
            {
                container.NormalizeConfigurationFilenameWithJsonxtension();
            }
        }

        /// <summary>
        /// Gives a fixed text for null instead of throwing, and uses a different layout from the
        /// ContainerItem override.
        /// </summary>
        public static string ToString(this ContainerItem item)
        {
            if (item == null)
                return "container is null!";

            return string.Format("Path: {0} Configuration filename: {1}\n", item.Path, item.Configuration_name);
        }


        /// <summary>
        /// Compares both fields ordinal and case-insensitively, without normalizing. Items stored
        /// through Add are already normalized, so they compare consistently here.
        /// </summary>
        public static bool IsEqual(this ContainerItem me, ContainerItem other)
        {
            return string.Equals(me.Configuration_name, other.Configuration_name, StringComparison.OrdinalIgnoreCase) &&
            string.Equals(me.Path, other.Path, StringComparison.OrdinalIgnoreCase) ;
        }

        /// <summary>
        /// Both names are passed through NormalizedConfigurationFilename, so a stored "that.json"
        /// matches "that" or "that.json".
        /// </summary>
        public static bool IsEqual(this ContainerItem me, string other_path, string other_config_name)
        {
            var other = Matrix.ContainerParams.NormalizedConfigurationFilename(other_config_name);
            return string.Equals(Matrix.ContainerParams.NormalizedConfigurationFilename(me.Configuration_name), other, StringComparison.OrdinalIgnoreCase) &&
            string.Equals(me.Path, other_path, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True if any list entry equals this item under the non-normalizing IsEqual; an empty list
        /// gives false.
        /// </summary>
        public static bool IsContainedIn(this ContainerItem me, IEnumerable<ContainerItem> list)
        {
            return list.Any(it => it.IsEqual(me));
        }
    }

    [Serializable]
    public class ContainerCatalogDTO
    {
        public List<ContainerItem> Containers { get; set; }

        public ContainerCatalogDTO()
        {
            this.Containers = new List<ContainerItem>();
        }

        /// <summary>
        /// Returns a new instance on each read, so a caller can fill it without affecting anyone
        /// else's copy.
        /// </summary>
        public static ContainerCatalogDTO Empty
        {
            get
            {
                return new ContainerCatalogDTO();
            }
        }
    }

    /// <summary>
    /// Locks on the wrapped DTO instance in each list operation. The ContainerCatalogDTO property
    /// returns that same instance, not a copy.
    /// </summary>
    public class ContainerCatalog
    {
        private ContainerCatalogDTO _containers;

        public ContainerCatalogDTO ContainerCatalogDTO
        {
            get
            {
                return this._containers;
            }
        }

        public

        ContainerCatalog(ContainerCatalogDTO catalog)
        {
            this._containers = catalog;
        }

        /// <summary>
        /// Returns true both when the item is added and when an equal one is already present. It
        /// returns false only if an exception is thrown, such as a null item, or a null catalog
        /// when lock is given null.
        /// </summary>
        public bool Add(ContainerItem item)
        {
            try
            {
                // Normalizing first makes "name" and "name.json" land on the same stored form
                // before the duplicate check. The item is changed even when it turns out to be a
                // duplicate.
                item.NormalizeConfigurationFilenameWithJsonxtension();

                lock (_containers)
                {
                    var exists = false;
                    // A DTO from deserialization or a caller may have a null list; it is created
                    // here so the first Add succeeds.
                    if (_containers.Containers == null)
                        _containers.Containers = new List<ContainerItem>();
                    
                    exists = _containers.Containers.Any(it => string.Equals(item.Configuration_name, it.Configuration_name, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(item.Path, it.Path, StringComparison.OrdinalIgnoreCase));

                    if (!exists)
                    {
                        this._containers.Containers.Add(item);
                        return true;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false only when the list is null; it returns true both when nothing matched and
        /// after removing.
        /// </summary>
        public bool Remove(ContainerItem item)
        {
            lock (_containers)
            {
                if (_containers.Containers == null)
                    return false;

                // Uses the normalizing IsEqual overload, so an item named "that" removes a stored
                // "that.json" with the same path, case-insensitively.
                var toRemove = _containers.Containers.Where(it => it.IsEqual(item.Path, item.Configuration_name)).ToList();
                if (!toRemove.Any())
                {
                    return true;
                }

                var containersList = _containers.Containers.ToList();

                // Builds a new list and replaces the Containers reference rather than removing in
                // place. IsContainedIn compares stored items against stored items, so no
                // normalization is needed here.
                _containers.Containers = containersList.Where(it => !it.IsContainedIn(toRemove)).ToList();
            }
            return true;
        }

        /// <summary>
        /// Copies the list under the lock, so callers can enumerate the result while Add or Remove
        /// run. The copy is shallow, and its ContainerItem objects are shared. A null DTO or null
        /// list gives an empty list.
        /// </summary>
        public List<ContainerItem> ToList()
        {
            var list = new List<ContainerItem>();
            if (_containers != null)
            {
                lock (_containers)
                {
                    list = list.Concat(_containers.Containers ?? new List<ContainerItem>()).ToList();
                }
            }
            return list.ToList();
        }

        public override string ToString()
        {
            var list = ToList();
            var sbldr = new System.Text.StringBuilder();
            sbldr.AppendLine("Containers:");
            foreach (var item in list)
            {
                // item.ToString() calls the ContainerItem override, whose text already ends in
                // "\n", so each entry gets its own line after the "Containers:" header.
                sbldr.AppendFormat("  {0}", item.ToString());
            }
            return sbldr.ToString();
        }
    }
}
