// Stands in for the outside library Minimod.PrettyPrint (not on any registry): PrettyPrintMinimod
// renders any object as readable text for logs. Here the text is a Json.NET dump of the object.
// Only the members that the files call.
using System;
using Newtonsoft.Json;

namespace Minimod.PrettyPrint
{
    public static class PrettyPrintMinimod
    {
        /// <summary>
        /// Output options, set fluently (also from a subclass constructor). Defaults: multi-line,
        /// null members shown.
        /// </summary>
        public class Settings
        {
            internal bool OmitsNullMembers { get; private set; }
            internal bool PrefersMultiline { get; private set; } = true;

            public Settings OmitNullMembers(bool omit)
            {
                OmitsNullMembers = omit;
                return this;
            }

            public Settings PreferMultiline(bool multiline)
            {
                PrefersMultiline = multiline;
                return this;
            }
        }

        public static string PrettyPrint<T>(this T subject)
        {
            return subject.PrettyPrint(new Settings());
        }

        public static string PrettyPrint<T>(this T subject, Settings settings)
        {
            if (subject == null) return "null";
            var json_settings = new JsonSerializerSettings
            {
                Formatting = settings.PrefersMultiline ? Formatting.Indented : Formatting.None,
                NullValueHandling = settings.OmitsNullMembers ? NullValueHandling.Ignore : NullValueHandling.Include,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            };
            try
            {
                return JsonConvert.SerializeObject(subject, json_settings);
            }
            catch (Exception)
            {
                // Objects Json.NET cannot walk are shown by their own text.
                return subject.ToString();
            }
        }
    }
}
