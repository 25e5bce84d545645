/*
 * Holds the folder where audio recordings are stored. By default it is a two-level subfolder under
 * the machine's common application data folder.
 */
using System;
using JalveTix.Settings.Attributes;
using System.ComponentModel;
using System.IO;

namespace JalveTix.Settings.Recording {

    [EditableConfigurationAttributte]
    public class Recording {

        [DefaultValue(@"C:\ProgramData\Evolution\Audio")]
        [Description("Phisical absolute path to store audios.")]
        public string AudioFolder { get; set; }

        public Recording() {

            // Built from the CommonApplicationData special folder with Path.Combine, so it follows
            // the machine's actual setting rather than the fixed path written in the DefaultValue
            // attribute.
            AudioFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Evolution", "Audio");
        }
    }
}
