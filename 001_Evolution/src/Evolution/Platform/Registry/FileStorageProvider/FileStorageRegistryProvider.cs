namespace Evolution.Platform.Registry.FileStorageProvider
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;

    using ZALTEVAN.Core;
    using ZALTEVAN.Core.Http;
    using ZALTEVAN.Core.Logging;
    using ZALTEVAN.Core.ServiceDiscovery;
    using JalveTix.Types.Platform.ServiceDiscovery;

    using Newtonsoft.Json;

    /// <summary>
    /// Registry backed by a local JSON file that is loaded at construction and again on bootstrap.
    /// Announcing adds (or renews) the instance in the file, unannouncing removes it.
    /// </summary>
    public class FileStorageRegistryProvider : IClusterProvider
    {
        private ILogger _logger;
        private string _full_filename;
        private IList<ServiceInstance> _serviceInstances;

        private FileFormat RegistryContent { get; set; }

        public FileStorageRegistryProvider(string full_filename, ILogger logger)
        {
            this._logger = logger;
            this._full_filename = full_filename;

            this.RegistryContent = new FileFormat();
            this._serviceInstances = new List<ServiceInstance>();

            // Read runs in the constructor, so a missing file is created from the empty content
            // before it is read back.
            this.Read();
        }

        public Task<ServerSet> GetServerSetOf(string name)
        {
            // Names are matched case-insensitively with the invariant culture. An unknown name
            // gives an empty set, not an error.
            var collection = this.RegistryContent.ServiceInstanceCollection
                .Where(server => server.ServiceName.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                .ToList();
            return Tasks.FromResult(new ServerSet(name, collection));
        }

        public Task<IList<ServiceInstance>> GetAllServices()
        {
            // The instances read from the file.
            IList<ServiceInstance> list = this.RegistryContent.ServiceInstanceCollection.ToList();
            return Tasks.FromResult(list);
        }

        /// <summary>
        /// Announces with a default check interval of 10 seconds; an empty id gets a new one. The
        /// instance replaces any of the same id in RegistryContent, which is saved.
        /// </summary>
        public Task<IAnnouncement> AnnounceServiceAsync(
            string serviceName,
            string serviceId,
            Uri uri,
            TimeSpan? maybe_check_interval)
        {
            var check_interval = maybe_check_interval ?? TimeSpan.FromSeconds(10);
            var ann = new Announcement(
                new ServiceInstance(string.IsNullOrEmpty(serviceId) ? Guid.NewGuid().ToString() : serviceId, serviceName, uri, new List<string>(), check_interval));
            this.RegistryContent.ServiceInstanceCollection.RemoveAll(s => s.ServiceID == ann.ServiceInstance.ServiceID);
            this.RegistryContent.ServiceInstanceCollection.Add(ann.ServiceInstance);
            this.Save();
            return Tasks.FromResult((IAnnouncement)ann);
        }

        public Task<Nothing> UnannounceServiceAsync(string serviceId)
        {
            if (this.RegistryContent.ServiceInstanceCollection.RemoveAll(s => s.ServiceID == serviceId) == 0)
                return TaskFailed.FromException<Nothing>(new KeyNotFoundException($"FileStorageProvider: no service with id '{serviceId}'"));
            this.Save();
            return Tasks.FromResult(new Nothing());
        }

        public Task BootstrapClientAsync()
        {
            // read the file
            this.Read();

            return Tasks.FromResult();
        }

        /// <summary>
        /// If the file holds invalid JSON, LoadFromJson returns null and Read throws an
        /// InvalidDataException naming the file; the content read before is kept.
        /// </summary>
        public void Read()
        {
            if (!File.Exists(this._full_filename))
            {
                // Saving first makes sure the file exists, so File.OpenText does not throw for a
                // fresh path.
                this.Save();
            }

            //  Read the configuration file
            using (TextReader textReader = File.OpenText(this._full_filename))
            {
                var json = textReader.ReadToEnd();
                this.RegistryContent = FileFormat.LoadFromJson(json, this._logger)
                    ?? throw new InvalidDataException($"FileStorageProvider: '{this._full_filename}' holds no valid registry JSON");

                this._logger.Info(this.RegistryContent.ToString());
            }
        }

        /// <summary>
        /// Write errors are logged and swallowed, so callers cannot tell whether the file was
        /// written.
        /// </summary>
        public void Save()
        {
            try
            {
                // convert the RegistryContent into Json string
                var json = this.RegistryContent.SaveToJson(this._logger);

                // use the file name to save it
                File.WriteAllText(this._full_filename, json);

                this._logger.Info(this.RegistryContent.ToString());
            }
            catch (Exception e)
            {
                this._logger.Trace($"Save exception: {e.GetOriginalException().Message}");
                this._logger.Debug($"  {e.GetOriginalException().StackTrace}");
            }
        }
    }
}
