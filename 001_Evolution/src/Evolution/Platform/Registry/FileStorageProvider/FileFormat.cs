namespace Evolution.Platform.Registry.FileStorageProvider
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    using ZALTEVAN.Core.Logging;
    using JalveTix.Types.Platform.ServiceDiscovery;

    using Newtonsoft.Json;

    public class FileFormat
    {
        public List<ServiceInstance> ServiceInstanceCollection { get; set; }

        public FileFormat()
        {
            this.ServiceInstanceCollection = new List<ServiceInstance>();
        }

        /// <summary>
        /// Returns null when the JSON cannot be parsed, after logging the base exception's message
        /// as an error and its stack trace. Callers must check for null before using the result.
        /// </summary>
        public static FileFormat LoadFromJson(string json, ILogger logger)
        {
            FileFormat configuration = new FileFormat();

            //  Read contents of JSON file
            try
            {
                // An empty or "null" JSON string deserializes to null, and gives the empty
                // configuration built above.
                return JsonConvert.DeserializeObject<FileFormat>(json) ?? configuration;
            }
            catch (System.Exception ex)
            {
                logger.Error(ex.GetBaseException().Message);
                logger.Debug($"  {ex.GetBaseException().StackTrace}");
            }

            return null;
        }

        /// <summary>
        /// Returns indented JSON of this object, or null if serialization throws. Callers that
        /// write the result to disk then write that null.
        /// </summary>
        public string SaveToJson(ILogger logger)
        {
            var sb = new StringBuilder();
            try
            {
                var jwriter = new JsonTextWriter(new StringWriter(sb));
                jwriter.Formatting = Formatting.Indented;

                var serializer = new JsonSerializer();
                serializer.Serialize(jwriter, this);

                jwriter.Flush();
            }
            catch (System.Exception ex)
            {
                logger.Trace(ex.GetBaseException().Message);
                logger.Debug($"  {ex.GetBaseException().StackTrace}");

                return null;
            }

            var json = sb.ToString();
            logger.Debug($"SaveToJson: {json}");
            return json;
        }

        /// <summary>
        /// Items are appended one after another with no separator, so each item's own ToString
        /// decides the line layout.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendFormat($"Configuration");
            sb.AppendLine("");
            foreach (var service_instance in this.ServiceInstanceCollection)
            {
                sb.AppendFormat($"{service_instance}");
            }

            return sb.ToString();
        }
    }
}
