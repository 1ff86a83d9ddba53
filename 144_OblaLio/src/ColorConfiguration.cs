/*
 * Holds the color settings shown in a property grid and the value sets behind them.
 * ObjectColorsSettings loads a scheme and a standard hole color from UserSettings.Default and
 * keeps both a working copy and an initial copy of each. The ShouldSerialize methods compare those
 * copies, and Reset writes defaults back to the settings store and re-syncs the initial copies.
 * UpdateColors then sets the ReadOnly state of the properties from the current scheme. The mesh
 * and share-topology classes pair working, initial and default color sets, filled by static
 * constructors, with structs compared field by field.
 */
using OblaLio.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;

namespace OblaLio
{
    /// <summary>
    /// The converter attribute lets a property grid expand this object and show its properties
    /// nested under the parent entry.
    /// </summary>
    [TypeConverter(typeof(ObjectColorsSettingsConverter))]
    class ObjectColorsSettings
    {
        private ColorsSettings parent;
        /// <summary>
        /// Working hole color, kept even while the Default scheme hides it, so switching back to a
        /// custom scheme restores it.
        /// </summary>
        private Color standardHoleColor;
        /// <summary>
        /// Snapshot taken at load or at Reset and compared against standardHoleColor to detect
        /// unsaved edits.
        /// </summary>
        private Color standardHoleColorInitial;
        private ObjectColorScheme scheme;
        /// <summary>
        /// Snapshot of the scheme that ShouldSerializeObjectColorsSettings compares against.
        /// </summary>
        private ObjectColorScheme initialObjectColorScheme;

        internal ObjectColorsSettings(ColorsSettings parent)
        {
            this.parent = parent;
            // Both copies start from the same stored value, so neither ShouldSerialize method
            // reports a change until an edit is made.
            initialObjectColorScheme = scheme = UserSettings.Default.ObjectColorScheme;
            standardHoleColorInitial = standardHoleColor = UserSettings.Default.StandardHoleColor;
        }

        [ColorsDisplayNameEx(ColorsAttributeByName.StandardHoleColor)]
        [ColorsDescriptionEx(ColorsAttributeByName.StandardHoleColor)]
        [ReadOnly(true)]
        public Color StandardHoleColor
        {
            get
            {
                // For example, with a stored custom color of red and the Default scheme, the
                // getter returns DefaultObjectColors.StandardHoleColor, while
                // CustomStandardHoleColor still returns red.
                if (scheme == ObjectColorScheme.Default)
                    return DefaultObjectColors.StandardHoleColor;
                else
                    return this.standardHoleColor;
            }
            set
            {
                // The setter writes the working field even under the Default scheme, where the
                // getter ignores it.
                this.standardHoleColor = value;
            }
        }

        /// <summary>
        /// Compares the stored field rather than the getter, so a custom color hidden by the
        /// Default scheme still counts as changed.
        /// </summary>
        public bool ShouldSerializeStandardHoleColor()
        {
            return standardHoleColor != standardHoleColorInitial;
        }

        /// <summary>
        /// Hidden from the grid, this exposes the stored color whatever the scheme, so the custom
        /// value can be persisted or restored.
        /// </summary>
        [Browsable(false)]
        public Color CustomStandardHoleColor
        {
            get
            {
                return this.standardHoleColor;
            }
        }
        
        [Browsable(false)] public ObjectColorScheme Scheme { get { return this.scheme; } }

        [Browsable(false)]
        public string SchemeName
        {
            get
            {
                switch (this.scheme)
                {
                    case ObjectColorScheme.Default: return Resources.ObjectColorSchemeDefault;
                    case ObjectColorScheme.Custom: return Resources.ObjectColorSchemeCustom;
                    // Any scheme value other than Custom reports the Default name.
                    default:
                        return Resources.ObjectColorSchemeDefault;
                }
            }
        }

        /// <summary>
        /// Only stores the scheme, without persisting it or refreshing read-only state, so callers
        /// need UpdateColors for the grid to follow.
        /// </summary>
        public void Update(ObjectColorScheme scheme)
        {
            this.scheme = scheme;
        }

        /// <summary>
        /// Returns true when either the scheme or the hole color differed from its default. For
        /// example, Custom with red becomes Default with the default color and returns true, while
        /// an already default object returns false. Either way both values are saved and become the
        /// new initial values, so both ShouldSerialize methods then return false.
        /// </summary>
        public bool Reset()
        {
            bool changed = false;

            if (this.scheme != ObjectColorScheme.Default)
            {
                this.scheme = ObjectColorScheme.Default;
                changed = true;
            }
            // The settings store is written even when nothing changed.
            UserSettings.Default.ObjectColorScheme = scheme;

            if (this.standardHoleColor != DefaultObjectColors.StandardHoleColor)
            {
                this.standardHoleColor = DefaultObjectColors.StandardHoleColor;
                changed = true;
            }

            // Re-basing the snapshot here makes the reset state the new baseline rather than an
            // unsaved edit.
            initialObjectColorScheme = this.scheme;

            this.standardHoleColorInitial = this.standardHoleColor;
            UserSettings.Default.StandardHoleColor = this.standardHoleColorInitial;

            // Because the scheme is now Default, this pass marks the properties read-only. It is
            // skipped when nothing changed.
            if (changed)
                this.UpdateColors();
            return changed;
        }


        /// <summary>
        /// Looks at the scheme only; hole color edits are reported by
        /// ShouldSerializeStandardHoleColor.
        /// </summary>
        public bool ShouldSerializeObjectColorsSettings()
        {
            return !(this.scheme == this.initialObjectColorScheme);
        }

     
        /// <summary>
        /// Sets the private isReadOnly field of each property's ReadOnlyAttribute by reflection,
        /// since the attribute has no public setter. Every property then locks under the Default
        /// scheme and unlocks under any other, which relies on that framework field name.
        /// </summary>
        public void UpdateColors()
        {
            bool isDefault = this.scheme == ObjectColorScheme.Default;
            foreach (PropertyDescriptor propertyDesc in TypeDescriptor.GetProperties(this))
            {
                ReadOnlyAttribute attr = (ReadOnlyAttribute)propertyDesc.Attributes[typeof(ReadOnlyAttribute)];
                FieldInfo isReadOnly = attr.GetType().GetField("isReadOnly", BindingFlags.NonPublic | BindingFlags.Instance);
                isReadOnly.SetValue(attr, isDefault);
            }
        }
    }

    /// <summary>
    /// Wraps a path string so the custom converter and editor can show and edit it in a property
    /// grid.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(EnvironmentConverter))]
    [System.ComponentModel.Editor(typeof(EnvironmentEditor), typeof(UITypeEditor))]
    class EnvironmentProxy
    {
        public string Path;
        public EnvironmentProxy(string path)
        {
            this.Path = path;
        }
        /// <summary>
        /// Null and an empty string both count as empty, so the object reports empty after Reset.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return String.IsNullOrEmpty(Path);
            }
        }

        public void Reset()
        {
            this.Path = String.Empty;
        }
    }

    /// <summary>Mesh Related Colors</summary>
    internal class MelmedexMeshColors
    {
        /// <summary>Blue Analysis Mesh Blue</summary>
        internal static ColorValue goodMeshFaceColorBlue;
        /// <summary>
        /// Unlike the blue color, these four colors and sectionedMeshFaceColor are loaded by
        /// setting name in the static constructor.
        /// </summary>
        internal static ColorValue goodMeshFaceColor;
        internal static ColorValue failedMeshFaceColor;
        internal static ColorValue modifiedMeshFaceColor;
        internal static ColorValue defeaturedMeshFaceColor;
        internal static ColorValue sectionedMeshFaceColor;
        internal MelmedexMeshColorsProxy proxy;
        /// <summary>
        /// Paired with proxy in the same way as initialAmiColors with amiColors, a snapshot kept
        /// alongside the working value.
        /// </summary>
        internal MelmedexMeshColorsProxy initialProxy;
        internal MelmedexMeshSchemeColors amiColors;
        internal MelmedexMeshSchemeColors initialAmiColors;
        internal MelmedexMeshSchemeColors amiColorsPart;
        internal MelmedexMeshSchemeColors amiColorsBlue; // Blue mesh colors
        internal MelmedexMeshSchemeColors amiColorsCustom;

        /// <summary>Initializes a <see cref="MelmedexMeshColors">Mesh Related Colors</see> object with default configuration.</summary>
        static MelmedexMeshColors()
        {
            // The blue good-face color is fixed in code, while the other five are looked up by
            // setting name.
            goodMeshFaceColorBlue = new ColorValue(128, 128, 255);
            goodMeshFaceColor = UserSettings.Default.GetInitialValue<ColorValue>("AnalysisGoodMeshFaceColor");
            failedMeshFaceColor = UserSettings.Default.GetInitialValue<ColorValue>("AnalysisFailedMeshFaceColor");
            modifiedMeshFaceColor = UserSettings.Default.GetInitialValue<ColorValue>("AnalysisModifiedMeshFaceColor");
            defeaturedMeshFaceColor = UserSettings.Default.GetInitialValue<ColorValue>("AnalysisDefeaturedMeshFaceColor");
            sectionedMeshFaceColor = UserSettings.Default.GetInitialValue<ColorValue>("AnalysisSectionedMeshFaceColor");
        }
    }

    /// <summary>Mesh Related Colors</summary>
    public struct MelmedexMeshSchemeColors
    {
        /// <summary>
        /// The five colors form one mesh scheme, and all of them take part in equality.
        /// </summary>
        internal ColorValue goodMeshFaceColor;
        internal ColorValue modifiedMeshFaceColor;
        internal ColorValue failedMeshFaceColor;
        internal ColorValue defeaturedMeshFaceColor;
        internal ColorValue sectionedMeshFaceColor;

        /// <inheritdoc />
        public override bool Equals(object obj) { return (obj is MelmedexMeshSchemeColors) && (this == (MelmedexMeshSchemeColors)obj); }

        /// <inheritdoc />
        public static bool operator ==(MelmedexMeshSchemeColors a, MelmedexMeshSchemeColors b)
        {
            // Two schemes are equal only when all five colors match under ColorValue equality, so
            // one differing color makes the whole set differ.
            return (a.goodMeshFaceColor == b.goodMeshFaceColor) && (a.modifiedMeshFaceColor == b.modifiedMeshFaceColor) && (a.failedMeshFaceColor == b.failedMeshFaceColor) && (a.defeaturedMeshFaceColor == b.defeaturedMeshFaceColor) && (a.sectionedMeshFaceColor == b.sectionedMeshFaceColor);
        }

        /// <inheritdoc />
        public static bool operator !=(MelmedexMeshSchemeColors a, MelmedexMeshSchemeColors b) { return !(a == b); }

        /// <inheritdoc />
        public override int GetHashCode() { throw new InvalidOperationException(); }
    }

    /// <summary>Contains colors used for Share Topology rendering</summary>
    internal class ShareTopoColors
    {
        /// <summary>Project share topology rendering colors</summary>
        internal ShareTopoColorsProxy proxy;
        /// <summary>Initial share topology rendering colors</summary>
        internal ShareTopoColorsProxy initialProxy;

        /// <summary>Current share topology rendering colors</summary>
        internal ShareTopoSchemeColors colors;
        /// <summary>Backup of initial share topology rendering colors</summary>
        internal ShareTopoSchemeColors initialColors;
        /// <summary>Default share topology rendering colors</summary>
        internal static readonly ShareTopoSchemeColors DefaultColors;
        /// <summary>Custom-defined share topology rendering colors</summary>
        internal ShareTopoSchemeColors customColors;

        /// <summary>Initializes a <see cref="ShareTopoColors"/> object with default configuration.</summary>
        static ShareTopoColors()
        {
            // A static readonly struct field can have its members assigned only here, in the
            // static constructor. Since it is a value type, copying DefaultColors into colors or
            // customColors gives an independent set.
            DefaultColors.sharedMultipleFaceColor = DefaultShareTopoColors.SharedMultipleFaceColor;
            DefaultColors.sharedDoubleEdgeColor = DefaultShareTopoColors.SharedDoubleEdgeColor;
            DefaultColors.sharedTripleEdgeColor = DefaultShareTopoColors.SharedTripleEdgeColor;
            // The source member name SharedMultiEdgeColor maps onto sharedMultipleEdgeColor.
            DefaultColors.sharedMultipleEdgeColor = DefaultShareTopoColors.SharedMultiEdgeColor;
            DefaultColors.notSharedSingleEdgeColor = DefaultShareTopoColors.NotSharedSingleEdgeColor;
            DefaultColors.notSharedMultipleEdgeColor = DefaultShareTopoColors.NotSharedMultipleEdgeColor;
            DefaultColors.freeBeamCurveColor = DefaultShareTopoColors.FreeBeamColor;
            DefaultColors.onePointBeamCurveColor = DefaultShareTopoColors.OnePointBeamColor;
            DefaultColors.twoPointBeamCurveColor = DefaultShareTopoColors.TwoPointBeamColor;
        }
    }

    /// <summary>Contains properties used for Share Topology rendering</summary>
    public struct ShareTopoSchemeColors
    {
        /// <summary>
        /// The nine colors cover face sharing, edge sharing counts and beam curve attachment, and
        /// all nine take part in equality.
        /// </summary>
        internal ColorValue sharedMultipleFaceColor;
        internal ColorValue sharedDoubleEdgeColor;
        internal ColorValue sharedTripleEdgeColor;
        internal ColorValue sharedMultipleEdgeColor;
        internal ColorValue notSharedSingleEdgeColor;
        internal ColorValue notSharedMultipleEdgeColor;
        internal ColorValue freeBeamCurveColor;
        internal ColorValue onePointBeamCurveColor;
        internal ColorValue twoPointBeamCurveColor;

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // A null or a value of another type gives false; a boxed ShareTopoSchemeColors is
            // unboxed and compared with the == operator.
            return (obj is ShareTopoSchemeColors) && (this == (ShareTopoSchemeColors)obj);
        }

        /// <inheritdoc/>
        public static bool operator ==(ShareTopoSchemeColors a, ShareTopoSchemeColors b)
        {
            // All nine members have to match, so a change to any single color makes the working
            // set differ from its initial snapshot.
            return (a.sharedMultipleFaceColor == b.sharedMultipleFaceColor)
                && (a.sharedDoubleEdgeColor == b.sharedDoubleEdgeColor)
                && (a.sharedTripleEdgeColor == b.sharedTripleEdgeColor)
                && (a.sharedMultipleEdgeColor == b.sharedMultipleEdgeColor)
                && (a.notSharedSingleEdgeColor == b.notSharedSingleEdgeColor)
                && (a.notSharedMultipleEdgeColor == b.notSharedMultipleEdgeColor)
                && (a.freeBeamCurveColor == b.freeBeamCurveColor)
                && (a.onePointBeamCurveColor == b.onePointBeamCurveColor)
                && (a.twoPointBeamCurveColor == b.twoPointBeamCurveColor);
        }

        /// <inheritdoc/>
        public static bool operator !=(ShareTopoSchemeColors a, ShareTopoSchemeColors b) { return !(a == b); }

        /// <inheritdoc/>
        public override int GetHashCode() { throw new InvalidOperationException(); }
    }
}
