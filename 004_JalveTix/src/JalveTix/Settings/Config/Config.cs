/*
 * Holds how often configuration is refreshed, which is five seconds unless set otherwise.
 */
using System;
using System.ComponentModel;

namespace JalveTix.Settings.Config
{
    public class Config
    {
        [Description("Configuration refresh timespan interval. Default 5s.")]
        public TimeSpan RefreshInterval { get; set; }

        public Config()
        {
            RefreshInterval = TimeSpan.FromSeconds(5);
        }
    }
}
