/*
 * Picks the module-specific copy of a settings object when its Overrides has an entry for that
 * module name, and otherwise returns the object itself. The lookup ignores case. Any failure,
 * whether in resolving the name or in reading Overrides, falls back to the base object, so callers
 * always get a usable value.
 */
using System;
using System.Linq;

namespace JalveTix.Settings {
    // Extesions methods to know if there's a contextual override
    public static class OverridablesExtensions {
        public static T GetOverrideFor<T>(this T db, string module_name) where T : IOverridable<T> {
            try {
                // A null or empty module name means there is no context, so the base settings
                // apply.
                if (string.IsNullOrEmpty(module_name)) {
                    return db;
                }

                // Presence and lookup both ignore case.
                var present = db.Overrides.Keys.Any(name => name.Equals(module_name, StringComparison.OrdinalIgnoreCase));

                if (!present) {
                    return db;
                }

                // With Overrides {"Reports": X}, the name "reports" returns X. If two keys differ
                // only in case, the first one enumerated wins.
                var overridden = db.Overrides.FirstOrDefault(kv => kv.Key.Equals(module_name, StringComparison.OrdinalIgnoreCase)).Value;

                // An entry that is present but holds null also falls back to the base object.
                return overridden == null ? db : overridden;
            }
            catch (Exception) {
                // For example, a null Overrides makes the lookup throw; that exception ends up
                // here and the base object is returned.
                return db;
            }
        }

        public static T GetOverrideFor<T>(this T db, Func<string> module_name) where T : IOverridable<T> {
            string resolved_module_name = null;
            try {
                // If the delegate throws, the name stays null, and the call below then returns the
                // base object.
                resolved_module_name = module_name();
            }
            catch (Exception) {

            }
            return db.GetOverrideFor(resolved_module_name);
        }
    }
}
