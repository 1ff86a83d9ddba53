/*
 * Keeps the navigation mouse bindings edited in a property grid. NavigationSettings owns the
 * current Schema, which holds five values: the spin, pan and zoom styles and the two zoom-in
 * directions. It also owns a dictionary from schema to display name, holding five fixed presets
 * plus one entry under the custom label when the current schema matches none of them. Each Schema
 * carries a back-reference to its NavigationSettings, and its setters rewrite that shared
 * dictionary so the custom entry follows the edited values. SchemaConverter turns the dictionary
 * into the grid's text and dropdown, the enum converters map values to localized text, and the two
 * attributes supply localized names and descriptions.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Resources;

namespace OblaLio
{
    /// <summary>
    /// The constructor and Reset are the only places that rebuild the preset list; assigning Schema
    /// directly leaves the list as it is.
    /// </summary>
    public class NavigationSettings
    {
        /// <summary>
        /// Starts from the user's navigation settings, listed with the presets.
        /// </summary>
        public NavigationSettings()
        {
            // The dictionary must exist before UpdateSchemas fills it; the Schema constructor
            // itself never reads it.
            schemas = new Dictionary<Schema, string>();
            // Seeds the current schema from the saved user settings, so UpdateSchemas tests those
            // saved values against each preset.
            schema = new Schema(this, UserSettings.Default.SpinStyle, UserSettings.Default.PanStyle, UserSettings.Default.ZoomStyle,
                UserSettings.Default.ZoomInDirection, UserSettings.Default.ZoomInWheelDirection);
            // false because the dictionary is new and there is nothing to clear.
            UpdateSchemas(false);
        }

        [NavigationDescriptionEx(NavigationAttributeByName.Schema)]
        [NavigationDisplayNameEx(NavigationAttributeByName.Schema)]
        public Schema Schema
        {
            get => schema;
            // The setter only stores the value and neither rebuilds the list nor adds a custom
            // entry, so a schema absent from the list is shown by SchemaConverter under the custom
            // label.
            set => schema = value;
        }

        /// <summary>
        /// PropertyGrid calls this to decide whether Schema is shown bold and written out. All
        /// five navigation values are compared, including the two zoom directions.
        /// </summary>
        public bool ShouldSerializeSchema()
        {
            // defaultSchema is assigned by UpdateSchemas, which the constructor runs, so here it
            // holds Spin, Pan, Zoom, DownWards, DownWards; Equals(Schema) ignores the settings
            // reference.
            return !schema.Equals(defaultSchema);
        }

        /// <summary>
        /// Returns to the default preset and rebuilds the list from scratch, which drops any custom
        /// entry.
        /// </summary>
        public void Reset()
        {
            schema = new Schema(this, NavigationStyle.Spin, NavigationStyle.Pan, NavigationStyle.Zoom,
            ZoomInDirection.DownWards, ZoomInDirection.DownWards);
            // true clears first, because Dictionary.Add throws ArgumentException on a key already
            // present, so re-adding the presets into the old list would fail.
            UpdateSchemas(true);
        }

        /// <summary>
        /// custom starts true and is cleared as soon as the current schema equals a preset, so it
        /// ends true only when no preset matched; only then is the current schema added under the
        /// custom label. Example: saved values Orbit, Spin, Dolly, UpWards, DownWards equal
        /// alternative1, so custom ends false and the list holds just the five presets.
        /// </summary>
        private void UpdateSchemas(bool clear)
        {
            custom = true;
            if (clear)
                schemas.Clear();

            // The local shadows the field; the next line copies it into the field that
            // ShouldSerializeSchema compares against.
            var defaultSchema = new Schema(this, NavigationStyle.Spin, NavigationStyle.Pan, NavigationStyle.Zoom,
                ZoomInDirection.DownWards, ZoomInDirection.DownWards);
            this.defaultSchema = defaultSchema;
            if (schema.Equals(defaultSchema))
                custom = false;
            // Each Add needs a key distinct from those already present; the five presets differ in
            // at least one value, and the custom entry is added only when none of them is equal.
            schemas.Add(defaultSchema, Properties.Resources.NavigationSchemaDefault);

            var alternative1 = new Schema(this,
                NavigationStyle.Orbit, NavigationStyle.Spin, NavigationStyle.Dolly,
                ZoomInDirection.UpWards, ZoomInDirection.DownWards);
            if (schema.Equals(alternative1))
                custom = false;
            schemas.Add(alternative1, Properties.Resources.NavigationSchemaAlternative1);

            var alternative2 = new Schema(this,
                NavigationStyle.Rotate, NavigationStyle.Move, NavigationStyle.Magnify,
                ZoomInDirection.UpWards, ZoomInDirection.UpWards);
            if (schema.Equals(alternative2))
                custom = false;
            schemas.Add(alternative2, Properties.Resources.NavigationSchemaAlternative2);

            var alternative3 = new Schema(this,
                NavigationStyle.Spin, NavigationStyle.Zoom, NavigationStyle.Pan,
                ZoomInDirection.DownWards, ZoomInDirection.DownWards);
            if (schema.Equals(alternative3))
                custom = false;
            schemas.Add(alternative3, Properties.Resources.NavigationSchemaAlternative3);

            var alternative4 = new Schema(this,
                NavigationStyle.Turn, NavigationStyle.Spin, NavigationStyle.Scale,
                ZoomInDirection.DownWards, ZoomInDirection.DownWards);
            if (schema.Equals(alternative4))
                custom = false;
            schemas.Add(alternative4, Properties.Resources.NavigationSchemaAlternative4);

            if (custom)
                schemas.Add(schema, Properties.Resources.NavigationSchemaCustom);
        }

        /// <summary>
        /// True when the current schema matched no preset at the last rebuild; the Schema setters
        /// do not update it.
        /// </summary>
        internal bool custom;
        /// <summary>
        /// Shared with every Schema built with this instance and read by SchemaConverter. Keys are
        /// matched by the struct's default field-wise equality, since Schema overrides neither
        /// Equals(object) nor GetHashCode, so the settings reference is compared too.
        /// </summary>
        internal Dictionary<Schema, string> schemas;
        private Schema schema;
        /// <summary>
        /// The default preset as last built by UpdateSchemas and the baseline for
        /// ShouldSerializeSchema.
        /// </summary>
        private Schema defaultSchema;
    }

    /// <summary>
    /// A value type: the copies made by the Schema getter, the dictionary and the grid each hold
    /// their own five values but share one settings reference, so every copy's setters edit the
    /// same list.
    /// </summary>
    [TypeConverter(typeof(SchemaConverter))]
    public struct Schema
    {
        public Schema(NavigationSettings settings, NavigationStyle spinStyle,
            NavigationStyle panStyle, NavigationStyle zoomStyle,
            ZoomInDirection zoomInDirection, ZoomInDirection zoomInWheelDirection)
        {
            this.settings = settings;
            this.spinStyle = spinStyle;
            this.panStyle = panStyle;
            this.zoomStyle = zoomStyle;
            this.zoomInDirection = zoomInDirection;
            this.zoomInWheelDirection = zoomInWheelDirection;

            // When the license flag is set, hides SpinStyle from the grid by setting the private
            // field browsable to false, reached by reflection. The change is made on the
            // BrowsableAttribute object that TypeDescriptor returns for the type, not on this
            // value.
            try
            {
                if (License.Instance.IsReducedELMEVIK)
                {
                    var instance = (BrowsableAttribute)TypeDescriptor.GetProperties(GetType())["SpinStyle"].Attributes[
                        typeof(BrowsableAttribute)];
                    instance.GetType().GetField("browsable", BindingFlags.Instance | BindingFlags.NonPublic)
                        .SetValue(instance, false);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as the private field not being found (GetField returns null
                // and SetValue then throws), is traced and swallowed, so this step never makes
                // construction fail.
                Trace.WriteLine($"Reflection error in schema {ex.Message}");
            }
        }

        [NavigationDescriptionEx(NavigationAttributeByName.Spin)]
        [Browsable(true)]
        [TypeConverter(typeof(SpinStyleConverter))]
        [NavigationDisplayNameEx(NavigationAttributeByName.Spin)]
        public NavigationStyle SpinStyle
        {
            get => spinStyle;
            set
            {
                spinStyle = value;
                // Keeps the shared list in step: after the change, values matching no listed
                // schema replace the custom entry.
                UpdateSchemas();
            }
        }

        public bool ShouldSerializeSpinStyle()
        {
            // The grid shows a value bold and persists it only when it differs from the default
            // preset's value, which here is Spin.
            return spinStyle != NavigationStyle.Spin;
        }

        [NavigationDescriptionEx(NavigationAttributeByName.Pan)]
        [Browsable(true)]
        [TypeConverter(typeof(PanStyleConverter))]
        [NavigationDisplayNameEx(NavigationAttributeByName.Pan)]
        public NavigationStyle PanStyle
        {
            get => panStyle;
            set
            {
                panStyle = value;
                UpdateSchemas();
            }
        }

        public bool ShouldSerializePanStyle()
        {
            return panStyle != NavigationStyle.Pan;
        }

        [NavigationDescriptionEx(NavigationAttributeByName.Zoom)]
        [Browsable(true)]
        [TypeConverter(typeof(ZoomStyleConverter))]
        [NavigationDisplayNameEx(NavigationAttributeByName.Zoom)]
        public NavigationStyle ZoomStyle
        {
            get => zoomStyle;
            set
            {
                zoomStyle = value;
                UpdateSchemas();
            }
        }

        public bool ShouldSerializeZoomStyle()
        {
            return zoomStyle != NavigationStyle.Zoom;
        }

        [NavigationDescriptionEx(NavigationAttributeByName.ZoomInDirection)]
        [Browsable(true)]
        [TypeConverter(typeof(ZoomInDirectionConverter))]
        [NavigationDisplayNameEx(NavigationAttributeByName.ZoomInDirection)]
        public ZoomInDirection ZoomInDirection
        {
            get => zoomInDirection;
            set
            {
                zoomInDirection = value;
                UpdateSchemas();
            }
        }

        public bool ShouldSerializeZoomInDirection()
        {
            // Both direction properties default to DownWards, matching the default preset.
            return zoomInDirection != ZoomInDirection.DownWards;
        }

        [NavigationDescriptionEx(NavigationAttributeByName.ZoomInWheelDirection)]
        [Browsable(true)]
        [TypeConverter(typeof(ZoomInDirectionConverter))]
        [NavigationDisplayNameEx(NavigationAttributeByName.ZoomInWheelDirection)]
        public ZoomInDirection ZoomInWheelDirection
        {
            get => zoomInWheelDirection;
            set
            {
                zoomInWheelDirection = value;
                UpdateSchemas();
            }
        }

        public bool ShouldSerializeZoomInWheelDirection()
        {
            return zoomInWheelDirection != ZoomInDirection.DownWards;
        }

        public bool Equals(Schema other)
        {
            // Compares the five navigation values only; settings is ignored, so equal values from
            // different NavigationSettings count as equal here.
            return spinStyle == other.SpinStyle && panStyle == other.PanStyle && zoomStyle == other.ZoomStyle &&
                   zoomInDirection == other.ZoomInDirection && ZoomInWheelDirection == other.ZoomInWheelDirection;
        }

        /// <summary>
        /// Needs settings from the constructor; a default(Schema) has none and would throw
        /// NullReferenceException on settings.schemas. The single pass remembers the key labelled
        /// custom and stops at the first key with the same five values, in which case nothing
        /// changes. Example: with five presets plus custom A listed, setting values equal to
        /// alternative1 leaves the list, custom A included, unchanged.
        /// </summary>
        private void UpdateSchemas()
        {
            var add = true;
            // Nullable because the list may hold no custom entry.
            var remove = new Schema?();
            foreach (var item in settings.schemas)
            {
                // Found by label text, so the entry removed is whichever key carries the custom
                // resource string.
                if (item.Value == Properties.Resources.NavigationSchemaCustom)
                    remove = item.Key;
                if (item.Key.Equals(this))
                {
                    add = false;
                    break;
                }
            }

            if (add)
            {
                if (remove != null)
                    settings.schemas.Remove((Schema)remove);
                // Add cannot collide here, because the loop found no key with equal values.
                settings.schemas.Add(this, Properties.Resources.NavigationSchemaCustom);
            }
        }

        /// <summary>
        /// Shared by every copy of this value; the setters reach the schema list through it.
        /// </summary>
        internal NavigationSettings settings;
        private NavigationStyle spinStyle;
        private NavigationStyle panStyle;
        private NavigationStyle zoomStyle;
        private ZoomInDirection zoomInDirection;
        private ZoomInDirection zoomInWheelDirection;
    }

    /// <summary>
    /// Shows a schema by the name it has in the settings' list (the custom label for one in no preset), offers
    /// the listed schemas in the grid dropdown, and expands to the schema's styles.
    /// </summary>
    internal class SchemaConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Returns the list only when the grid is editing a NavigationSettings instance; for any
        /// other context, or none, it yields null.
        /// </summary>
        static Dictionary<Schema, string> GetSchemas(ITypeDescriptorContext context)
        {
            var settings = context == null ? null : context.Instance as NavigationSettings;
            return settings == null ? null : settings.schemas;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Schema)
            {
                var schemas = GetSchemas(context);
                string name;
                // Example: a value equal to the default preset returns its preset name; a value
                // not in the list, or no list at all, shows the custom label.
                if (schemas != null && schemas.TryGetValue((Schema)value, out name))
                    return name;
                return Properties.Resources.NavigationSchemaCustom;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Finds the schema whose display name equals the text exactly, and unknown text
            // returns the current schema unchanged, so that edit has no effect. Without a
            // NavigationSettings in context, the string goes to the base converter, which throws
            // NotSupportedException.
            var text = value as string;
            if (text != null)
            {
                var schemas = GetSchemas(context);
                if (schemas != null)
                {
                    foreach (KeyValuePair<Schema, string> pair in schemas)
                    {
                        if (pair.Value == text)
                            return pair.Key;
                    }
                }
                var settings = context == null ? null : context.Instance as NavigationSettings;
                if (settings != null)
                    return settings.Schema;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return GetSchemas(context) != null;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // The grid offers only the listed names and accepts no free text.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            var schemas = GetSchemas(context);
            // Supplies keys only; ConvertTo turns each one back into its display name for the
            // dropdown.
            return new StandardValuesCollection(schemas == null ? new List<Schema>() : new List<Schema>(schemas.Keys));
        }
    }

    /// <summary>
    /// Supplies the localized text of each mouse and key combination a navigation (spin, pan or zoom) can be
    /// bound to.
    /// </summary>
    internal abstract class NavigationStyleConverter : MappedEnumConverter
    {
        protected NavigationStyleConverter()
        {
            AddMapping(NavigationStyle.MMB, Properties.Resources.NavigationStyleMMB);
            AddMapping(NavigationStyle.RMB, Properties.Resources.NavigationStyleRMB);
            AddMapping(NavigationStyle.MMBandShift, Properties.Resources.NavigationStyleMMBandShift);
            AddMapping(NavigationStyle.RMBandShift, Properties.Resources.NavigationStyleRMBandShift);
            AddMapping(NavigationStyle.MMBandCtrl, Properties.Resources.NavigationStyleMMBandCtrl);
            AddMapping(NavigationStyle.RMBandCtrl, Properties.Resources.NavigationStyleRMBandCtrl);
            AddMapping(NavigationStyle.MMBthenCtrl_MMBthenLMBorRMB, Properties.Resources.NavigationStyleMMBthenCtrl_MMBthenLMBorRMB);
            AddMapping(NavigationStyle.MMBthenLMBclickOrRMBclick_CtrlThenMMB, Properties.Resources.NavigationStyleMMBthenLMBclickOrRMBclick_CtrlThenMMB);
            AddMapping(NavigationStyle.F3thenLMB, Properties.Resources.NavigationStyleF3thenLMB);
            AddMapping(NavigationStyle.F4thenLMB, Properties.Resources.NavigationStyleF4thenLMB);
        }
    }

    /// <summary>
    /// Adds nothing to its base; each style property names its own converter type in its
    /// TypeConverter attribute.
    /// </summary>
    internal class SpinStyleConverter : NavigationStyleConverter
    {
    }

    internal class PanStyleConverter : NavigationStyleConverter
    {
    }

    internal class ZoomStyleConverter : NavigationStyleConverter
    {
    }

    internal class ZoomInDirectionConverter : MappedEnumConverter
    {
        /// <summary>
        /// Both ZoomInDirection values are mapped, and the two direction properties share this
        /// converter.
        /// </summary>
        public ZoomInDirectionConverter()
        {
            AddMapping(ZoomInDirection.UpWards, Properties.Resources.ZoomInDirectionUpWards);
            AddMapping(ZoomInDirection.DownWards, Properties.Resources.ZoomInDirectionDownWards);
        }
    }

    /// <summary>
    /// The name is looked up from resources on every read rather than stored, so it follows the
    /// resource culture in effect when the grid asks; an unlisted value gives an empty name.
    /// </summary>
    public class NavigationDisplayNameEx : DisplayNameAttribute
    {
        private readonly NavigationAttributeByName att;

        public NavigationDisplayNameEx(NavigationAttributeByName att)
        {
            this.att = att;
        }

        public override string DisplayName
        {
            get
            {
                switch (att)
                {
                    case NavigationAttributeByName.Schema:
                        return Properties.Resources.DisplayNameNavigationSchema;
                    case NavigationAttributeByName.Spin:
                        return Properties.Resources.DisplayNameSpinStyle;
                    case NavigationAttributeByName.Pan:
                        return Properties.Resources.DisplayNamePanStyle;
                    case NavigationAttributeByName.Zoom:
                        return Properties.Resources.DisplayNameZoomStyle;
                    case NavigationAttributeByName.ZoomInDirection:
                        return Properties.Resources.DisplayNameZoomInDirection;
                    case NavigationAttributeByName.ZoomInWheelDirection:
                        return Properties.Resources.DisplayNameZoomInWheelDirection;
                }

                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Works like NavigationDisplayNameEx but fills the grid's description pane; an unlisted value
    /// gives an empty description.
    /// </summary>
    public class NavigationDescriptionEx : DescriptionAttribute
    {
        private readonly NavigationAttributeByName att;

        public NavigationDescriptionEx(NavigationAttributeByName att)
        {
            this.att = att;
        }

        public override string Description
        {
            get
            {
                switch (att)
                {
                    case NavigationAttributeByName.Schema:
                        return Properties.Resources.DescriptionNavigationSchema;
                    case NavigationAttributeByName.Spin:
                        return Properties.Resources.DescriptionSpinStyle;
                    case NavigationAttributeByName.Pan:
                        return Properties.Resources.DescriptionPanStyle;
                    case NavigationAttributeByName.Zoom:
                        return Properties.Resources.DescriptionZoomStyle;
                    case NavigationAttributeByName.ZoomInDirection:
                        return Properties.Resources.DescriptionZoomInDirection;
                    case NavigationAttributeByName.ZoomInWheelDirection:
                        return Properties.Resources.DescriptionZoomInWheelDirection;
                }

                return "";
            }
        }
    }
}
