/*
 * Marker attributes that carry no data. The settings classes are tagged with one or the other.
 */
using System;

namespace JalveTix.Settings {
    public class EditableConfigurationAttributte : Attribute {
        public EditableConfigurationAttributte() { }
    }
    public class AdvancedEditableConfigurationAttributte : Attribute {
        public AdvancedEditableConfigurationAttributte() { }
    }
}
