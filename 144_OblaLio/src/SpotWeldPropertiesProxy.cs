using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more spot welds as the properties panel shows them: the offsets,
    /// the spacing (increment or number of points) and the search range. A value that differs
    /// between the spot welds is shown empty.
    /// </summary>
    public class SpotWeldPropertiesProxy : DynamicPropertyList
    {
        readonly ISpotWeld[] spotWelds;
        readonly bool fromTool;

        public static string StartOffsetResourceString { get { return "Start offset"; } }
        public static string EdgeOffsetResourceString { get { return "Edge offset"; } }
        public static string EndOffsetResourceString { get { return "End offset"; } }
        public static string IncrementResourceString { get { return "Increment"; } }
        public static string NumberOfPointsResourceString { get { return "Number of points"; } }
        public static string SearchRangeResourceString { get { return "Search range"; } }
        public static string VariesResourceString { get { return "Varies"; } }

        public static string StartOffsetUndoString { get { return "Change Spot Weld Start Offset"; } }
        public static string EdgeOffsetUndoString { get { return "Change Spot Weld Edge Offset"; } }
        public static string EndOffsetUndoString { get { return "Change Spot Weld End Offset"; } }
        public static string IncrementUndoString { get { return "Change Spot Weld Increment"; } }
        public static string CountUndoString { get { return "Change Spot Weld Count"; } }
        public static string SearchRangeUndoString { get { return "Change Spot Weld Search Range"; } }

        public static string SpotWeldGenerationFailureWarning { get { return "The spot weld could not be generated with these values."; } }
        public static string SpotWeldPreventGenerationFailureWarning { get { return "The change was not made because the spot weld could not be generated with it."; } }

        static string Category { get { return "Spot Weld"; } }

        /// <summary>
        /// The properties of spot welds picked in the design (not in the spot weld tool).
        /// </summary>
        public SpotWeldPropertiesProxy(ICollection<ISpotWeld> spotWelds)
            : this(spotWelds, false)
        {
        }

        public SpotWeldPropertiesProxy(ICollection<ISpotWeld> spotWelds, bool fromTool)
        {
            this.spotWelds = spotWelds.Where(s => s != null).ToArray();
            this.fromTool = fromTool;

            Add(StartOffsetResourceString, "StartOffset", StartOffsetUndoString, typeof(double), s => s.StartOffset, (s, v) => s.StartOffset = Convert.ToDouble(v));
            Add(EdgeOffsetResourceString, "EdgeOffset", EdgeOffsetUndoString, typeof(double), s => s.EdgeOffset, (s, v) => s.EdgeOffset = Convert.ToDouble(v));
            Add(EndOffsetResourceString, "EndOffset", EndOffsetUndoString, typeof(double), s => s.EndOffset, (s, v) => s.EndOffset = Convert.ToDouble(v));
            // Count and increment are mutually exclusive: setting one clears the other.
            Add(IncrementResourceString, "Increment", IncrementUndoString, typeof(double), s => s.Increment, (s, v) =>
            {
                s.Increment = Convert.ToDouble(v);
                s.NumberOfPoints = null;
            });
            Add(NumberOfPointsResourceString, "NumberOfPoints", CountUndoString, typeof(int), s => s.NumberOfPoints, (s, v) =>
            {
                s.Increment = null;
                s.NumberOfPoints = Convert.ToInt32(v);
            });
            Add(SearchRangeResourceString, "SearchRange", SearchRangeUndoString, typeof(double), s => s.SearchRange, (s, v) => s.SearchRange = Convert.ToDouble(v));
        }

        public override string JournalIdentifier
        {
            get { return fromTool ? "SpotWeldTool" : "SpotWeld"; }
        }

        void Add(string name, string journalName, string undoTag, Type type, Func<ISpotWeld, object> get, Action<ISpotWeld, object> set)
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
                    var values = spotWelds.Select(get).Distinct().ToArray();
                    return values.Length == 1 ? values[0] : null;
                },
                SetterDelegate = value =>
                {
                    foreach (ISpotWeld spotWeld in spotWelds)
                        ChangeSpotWeldParameterAndGiveWarning(spotWeld, () => set(spotWeld, value));
                }
            });
        }

        /// <summary>
        /// Makes the change and reports a warning on the status bar when the spot weld can no longer
        /// be generated afterwards.
        /// </summary>
        public static void ChangeSpotWeldParameterAndGiveWarning(ISpotWeld spotWeld, Action change)
        {
            change();
            spotWeld.TryResetCaches();
            if (spotWeld.Geometry == null || !spotWeld.Geometry.IsValid)
            {
                Session.Current.StatusQueue.ReportStatus(SpotWeldGenerationFailureWarning, StatusMessageType.Warning);
            }
        }
    }
}
