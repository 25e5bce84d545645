/*
 * Reads a module's configuration file as JSON and deserializes it into a MatrixModuleDescriptor.
 * The pretty-printed result is logged at info level. The file extension is forced to .json before
 * opening. Any failure is logged and rethrown with its original stack.
 */
using System;
using System.IO;
using ZALTEVAN.Core.Logging;
using JalveTix.Types.Platform.Matrix;
using Newtonsoft.Json;

namespace Evolution.Platform.Matrix
{
    public class MatrixModuleDescriptorFactory
    {
        public static MatrixModuleDescriptor LoadFromFile(string filename, ILogger logger)
        {
            try
            {
                // ChangeExtension replaces or adds the extension, so "mods/a/module.config" is
                // read as "mods/a/module.json" and "module" as "module.json".
                filename = System.IO.Path.ChangeExtension(filename, "json");

                using (StreamReader sr = File.OpenText(filename))
                using (TextReader reader = sr)
                {
                    string fileContents = reader.ReadToEnd();
                    reader.Close();
                    var matrixModuleDescriptor = LoadFromJson(fileContents, logger);
                    // The whole descriptor is written to the info log, which echoes every
                    // configuration value.
                    logger.Info(String.Format("CONFIGURATION: {0}\r\n{1}\r\n", filename, Minimod.PrettyPrint.PrettyPrintMinimod.PrettyPrint(matrixModuleDescriptor)));
                    return matrixModuleDescriptor;
                }
            }
            catch (Exception ex)
            {
                // The logged name is the .json path actually tried, not the one the caller passed.
                logger.Error(String.Format("FAILED to read configuration {0}", filename));
                logger.Trace("{0}", ex.ToString());
                throw;
            }
        }

        private static MatrixModuleDescriptor LoadFromJson(string json, ILogger logger)
        {
            MatrixModuleDescriptor obj = new MatrixModuleDescriptor();

            try
            {
                // A file holding the JSON literal null yields a null descriptor, not an exception.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<MatrixModuleDescriptor>(json);
            }
            catch (Exception ex)
            {
                logger.Trace(ex.GetBaseException().Message);
                logger.Debug(String.Format("  {0}", ex.GetBaseException().StackTrace));
                throw;
            }
        }
    }
}
