/*
 * Builds display text for evaluations: CreateSingleLabel names one object, and CreateList sums a
 * collection into a sorted, counted summary. Both try the same sources in the same order: a custom
 * object's decoration name, then an extension label, then a label found from the master's type
 * through NameMethods.Manager. CreateList sorts each evaluation into one of three count tables and
 * formats each table its own way. It then sorts the strings and joins them with
 * StringHelper.CreateList.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    // NameHelper returns a name to use when displaying ICustomObjects and related classes.
    internal static class NameHelper
    {
        public const string Unknown = "Unknown";
        public const string Unknowns = "Unknowns";

        /// <summary>
        /// Returns an empty string for null input or when no source yields a label. A custom object
        /// with an empty decoration name falls through to the later checks.
        /// </summary>
        public static string CreateSingleLabel(IEvaluation eval)
        {
            while (true)
            {   
                if (eval == null)
                    return string.Empty;

                ICustomObject customObject = eval as ICustomObject;
                if (customObject != null)
                {
                    Decoration decoration = CustomObject.GetDecoration(customObject);
                    if (!string.IsNullOrEmpty(decoration.Name))
                        return string.Format(NameResources.CustomObject, decoration.Name);
                }

                IExtensionObjectLabel extensionLabel = eval as IExtensionObjectLabel;
                if (extensionLabel != null)
                {
                    string label, labelPlural;
                    if (extensionLabel.TryGetLabel(out label, out labelPlural))
                        return label;
                }

                ISketchConstraintTip sketchConstraintTip = eval as ISketchConstraintTip;
                if (sketchConstraintTip != null)
                {
                    // A tip standing for several constraints shows only an ellipsis, not a type
                    // name.
                    if (sketchConstraintTip.Many)
                        return "...";
                    // Replace is case-sensitive, so only lowercase occurrences of "constraint" are
                    // removed from the enum name.
                    return sketchConstraintTip.Constraint.ConstraintType.ToString().Replace("constraint", "");
                }

                string unlabeledLabel;
                // The type lookup uses the master of the occurrence, so an occurrence is labelled
                // like its master.
                if (TryCreateLabelForType(Occurrence.GetMaster(eval).GetType(), out unlabeledLabel))
                    return unlabeledLabel;

                return string.Empty;
            }
        }

        /// <summary>
        /// Custom and extension labels skip the component-name and type paths through continue. So
        /// each non-null evaluation is counted in exactly one of customNames, extensionLabels or
        /// unlabeledTypeCounts.
        /// </summary>
        public static string CreateList(ICollection<IEvaluation> evals, bool includeComponentNames)
        {
            // build up a collection of all the types we've seen along with the evaluations count of each type
            LazyList<string> componentNames = new LazyList<string>();
            Dictionary<string, int> customNames = new Dictionary<string, int>();
            Dictionary<string, Pair<string, int>> extensionLabels = new Dictionary<string, Pair<string, int>>();
            Dictionary<Type, int> unlabeledTypeCounts = new Dictionary<Type, int>();

            foreach (IEvaluation eval in evals)
            {
                if (eval == null)
                    continue;

                // The type chosen here is only a grouping key for unlabeledTypeCounts, and the
                // blocks below may replace it.
                var master = Occurrence.GetMaster(eval);
                Type type = master.GetType();

                ISketchCurve sketchCurve = master as ISketchCurve;
                if (sketchCurve != null)
                {
                    IPointCurve pointCurve = sketchCurve.TrimmedCurve.Curve as IPointCurve;
                    // A sketch curve over a point curve is grouped by the type of its curve point.
                    // If the curve is also a beam segment, the beam's type replaces that.
                    if (pointCurve != null)
                        type = sketchCurve.GetCurvePoint(pointCurve.Origin).GetType();

                    IBeam beam = BeamReferenceHelper.GetBeamForSegment(sketchCurve);
                    if (beam != null)
                        type = beam.GetType();
                }

                // Midsurface and volume nominal bodies both map to NominalBody, so a mix of the
                // two is counted under one label.
                if (master is INominalMidsurfaceBody)
                    type = typeof(NominalBody);

                if (master is INominalVolumeBody)
                    type = typeof(NominalBody);

                ICustomObject customObject = eval as ICustomObject;
                if (customObject != null)
                {
                    Decoration decoration = CustomObject.GetDecoration(customObject);
                    if (!string.IsNullOrEmpty(decoration.Name))
                    {
                        string name = decoration.Name;
                        int count;
                        // Counts are keyed by the exact decoration name, so names that differ only
                        // in case are counted apart.
                        if (customNames.TryGetValue(name, out count))
                            customNames[name] = count + 1;
                        else
                            customNames[name] = 1;
                        continue;
                    }
                }

                IExtensionObjectLabel extensionLabel = eval as IExtensionObjectLabel;
                string label, labelPlural;
                if (extensionLabel != null && extensionLabel.TryGetLabel(out label, out labelPlural))
                {
                    Pair<string, int> extensionCount;
                    // The plural stored for the first instance of a label is kept. Later instances
                    // only raise the count, so two "Hole"/"Holes" labels become ("Holes", 2).
                    if (extensionLabels.TryGetValue(label, out extensionCount))
                        extensionLabels[label] = new Pair<string, int>(extensionCount.First, ++extensionCount.Second);
                    else
                        extensionLabels[label] = new Pair<string, int>(labelPlural, 1);
                    continue;
                }

                // Component names are collected only for evaluations that reach the type-count
                // path.
                if (includeComponentNames)
                {
                    IComponent component = eval as IComponent;
                    if (component != null && component.SourceOccurrence != null)
                    {
                        string name = Part.GetPartName(component.SourceOccurrence);
                        if (!string.IsNullOrEmpty(name))
                            componentNames.Add(name);
                    }
                }

                // A mesh point adds its facet count rather than 1, so a point with 3 facets adds 3
                // to its type's total.
                int count2 = 1;
                IMeshPoint meshPoint = eval as IMeshPoint;
                if (meshPoint != null && meshPoint.Facets != null)
                    count2 = meshPoint.Facets.Count;

                int runningCount;
                if (unlabeledTypeCounts.TryGetValue(type, out runningCount))
                    unlabeledTypeCounts[type] = runningCount + count2;
                else
                    unlabeledTypeCounts[type] = count2;
            }

            // build up a list of all the unique strings we've found
            List<string> strings = new List<string>();

            foreach (KeyValuePair<Type, int> kvp in unlabeledTypeCounts)
            {
                string label;
                // Types with no registered name methods are left out of the result without any
                // notice.
                if (TryCreateLabelForType(kvp.Key, kvp.Value, out label))
                {
                    // Append the name of the component when it's an IComponent and there is only one component name.
                    if (includeComponentNames && TypeHelper.IsType<IComponent>(kvp.Key) && componentNames.Count == 1)
                        label = string.Format("{0} ({1})", label, componentNames.GetFirstMember());

                    strings.Add(label);
                }
            }

            foreach (KeyValuePair<string, int> kvp in customNames)
            {
                // The resource format gets the name, and the count is put in front. So two objects
                // named "Bracket" give "2 " followed by the plural format.
                string label = string.Format(kvp.Value > 1 ? NameResources.CustomObjects : NameResources.CustomObject, kvp.Key);
                strings.Add(string.Format("{0} {1}", kvp.Value, label));
            }

            foreach (KeyValuePair<string, Pair<string, int>> kvp in extensionLabels)
            {
                // The plural stored in the pair is used only when the count is above 1.
                string label = kvp.Value.Second > 1 ? kvp.Value.First : kvp.Key;
                strings.Add(string.Format("{0} {1}", kvp.Value.Second, label));
            }

            // order the list, ignoring case
            strings.Sort(StringComparer.CurrentCultureIgnoreCase);

            // produce a list of the unique strings
            return StringHelper.CreateList(strings);
        }

        /// <summary>
        /// Gives the singular label for a type, with no count. It reports failure through
        /// TryGetHelper.Failed when the type has no name methods.
        /// </summary>
        private static bool TryCreateLabelForType(Type type, out string label)
        {
            var nameMethods = NameMethods.Manager.GetExtension(type);
            if (nameMethods != null)
            {
                label = nameMethods.GetLabel(false);
                return true;
            }

            return TryGetHelper.Failed(out label);
        }

        /// <summary>
        /// A count of 1200 gives "1,200 " followed by the plural label in a culture that groups
        /// with commas. The N0 format groups thousands, while custom and extension counts print
        /// without grouping.
        /// </summary>
        private static bool TryCreateLabelForType(Type type, int count, out string label)
        {
            INameMethods nameMethods = NameMethods.Manager.GetExtension(type);
            if (nameMethods != null)
            {
                label = String.Format("{0:N0} {1}", count, nameMethods.GetLabel(count > 1));
                return true;
            }

            return TryGetHelper.Failed(out label);
        }
    }
}
