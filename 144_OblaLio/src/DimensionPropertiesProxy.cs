using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more dimensions as the properties panel shows them: the leader
    /// terminator position, the dimension line and the extension line offsets. A value that differs
    /// between the dimensions is shown empty. The static strings are the names the dimension tool,
    /// the detailing options and the arrow style commands show for dimension types and styles.
    /// </summary>
    public class DimensionPropertiesProxy : DynamicPropertyList
    {
        readonly IDimensionPresentation[] dimensions;
        readonly bool fromTool;

        public static string SmartString { get { return "Smart"; } }
        public static string DefaultString { get { return "Default"; } }

        public static string TranslatedDiameterDimensionString { get { return "Diameter"; } }
        public static string TranslatedRadialDimensionString { get { return "Radius"; } }
        public static string TranslatedLinearDimensionString { get { return "Linear"; } }
        public static string TranslatedAngularDimensionString { get { return "Angular"; } }

        public static string TranslatedCFormat { get { return "C"; } }
        public static string TranslatedX45Format { get { return "X 45\u00B0"; } }
        public static string TranslatedLinearType { get { return "Linear"; } }
        public static string TranslatedNormalToChamferType { get { return "Normal to chamfer"; } }

        public static string LeaderTerminatorPositionResourceString { get { return "Arrow position"; } }
        public static string EnforceDimensionLineResourceString { get { return "Dimension line"; } }
        public static string OneLeaderTerminatorResourceString { get { return "One arrow"; } }
        public static string StartExtensionLineOffsetResourceString { get { return "Start extension line offset"; } }
        public static string EndExtensionLineOffsetResourceString { get { return "End extension line offset"; } }

        public static string LeaderTerminatorPositionUndoString { get { return "Change Dimension Arrow Position"; } }
        public static string EnforceDimensionLineUndoString { get { return "Change Dimension Line"; } }
        public static string OneLeaderTerminatorUndoString { get { return "Change Dimension Arrows"; } }
        public static string StartExtensionLineOffsetUndoString { get { return "Change Dimension Start Extension Line Offset"; } }
        public static string EndExtensionLineOffsetUndoString { get { return "Change Dimension End Extension Line Offset"; } }

        static string Category { get { return "Dimension"; } }

        public DimensionPropertiesProxy(IDimensionPresentation[] dimensions, bool multiLeaderSelection)
            : this(dimensions, multiLeaderSelection, false)
        {
        }

        public DimensionPropertiesProxy(IDimensionPresentation[] dimensions, bool multiLeaderSelection, bool fromTool)
        {
            this.dimensions = dimensions.Where(d => d != null && !d.IsDeleted).ToArray();
            this.fromTool = fromTool;

            // With leaders selected too, only what leaders and dimensions share is shown: the arrows.
            Add(LeaderTerminatorPositionResourceString, "LeaderTerminatorPosition", LeaderTerminatorPositionUndoString, typeof(LeaderTerminatorPosition),
                d => d.LeaderTerminatorPosition, (d, v) => d.LeaderTerminatorPosition = (LeaderTerminatorPosition)v);
            Add(OneLeaderTerminatorResourceString, "OneLeaderTerminator", OneLeaderTerminatorUndoString, typeof(bool?),
                d => d.OneLeaderTerminator, (d, v) => d.OneLeaderTerminator = (bool?)v);
            if (multiLeaderSelection)
                return;
            Add(EnforceDimensionLineResourceString, "EnforceDimensionLine", EnforceDimensionLineUndoString, typeof(bool?),
                d => d.EnforceDimensionLine, (d, v) => d.EnforceDimensionLine = (bool?)v);
            Add(StartExtensionLineOffsetResourceString, "StartExtensionLineOffset", StartExtensionLineOffsetUndoString, typeof(double?),
                d => d.StartExtensionLineOffset, (d, v) => d.StartExtensionLineOffset = v == null ? (double?)null : Convert.ToDouble(v));
            Add(EndExtensionLineOffsetResourceString, "EndExtensionLineOffset", EndExtensionLineOffsetUndoString, typeof(double?),
                d => d.EndExtensionLineOffset, (d, v) => d.EndExtensionLineOffset = v == null ? (double?)null : Convert.ToDouble(v));
        }

        public override string JournalIdentifier
        {
            get { return fromTool ? "DimensionTool" : "Dimension"; }
        }

        void Add(string name, string journalName, string undoTag, Type type, Func<IDimensionPresentation, object> get, Action<IDimensionPresentation, object> set)
        {
            Properties.Add(new PropertyData
            {
                Name = name,
                CategoryAttribute = Category,
                TypeName = type.AssemblyQualifiedName,
                JournalName = journalName,
                UndoTag = undoTag,
                GetterDelegate = () =>
                {
                    var values = dimensions.Select(get).Distinct().ToArray();
                    return values.Length == 1 ? values[0] : null;
                },
                SetterDelegate = value =>
                {
                    foreach (IDimensionPresentation dimension in dimensions)
                        set(dimension, value);
                }
            });
        }
    }
}
