/*
 * Computes what an object field cell shows for a set of selected evaluations. It also reports
 * whether that field can be shown at all, and which further evaluations the result depends on. The
 * three public entry points share one shape: they take the first selected object, reject every non
 * bill of materials field when that object is a bill of materials or a table, then switch on the
 * field name. Single-object fields go through a converter that wraps one evaluation as a derived
 * value. Combined fields such as length, area and the mass properties go through
 * GetDerivedValueFromObjects. That method merges values sharing one evaluation context and can
 * fall back to the children of selected parts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Annotations
{
    /// <summary>
    /// A static helper for the Object Field cell.
    /// </summary>
    internal static class ObjectFieldHelper
    {
        /// <summary>
        /// Turns one evaluation into a value in the caller's units. The converter builds a derived
        /// value, or returns null when the evaluation has no such quantity. A null from the
        /// converter or from GetValue gives null instead of a number. Conversion uses the value
        /// info read from the same context as the value.
        /// </summary>
        private static TValue? GetDerivedValueFromObject<TValue>(IEvaluation eval, IUnits units,
                                                                 Func<IEvaluation, IDerivedValue<TValue>> converter) where TValue : struct
        {
            var derived = converter(eval);
            if (derived != null)
            {
                var value = derived.GetValue(eval.Context);
                if (value != null)
                    return derived.GetValueInfo(eval.Context).ConvertTo(value.Value, units);
            }
            return null;
        }

        /// <summary>
        /// Returns the evaluations that the single derived value depends on, taken in the
        /// evaluation's own context. When the converter yields nothing, the shared empty collection
        /// is returned.
        /// </summary>
        private static ICollection<IEvaluation> GetAdditionalDeterminantsFromObject<TValue>(IEvaluation eval,
                                                                                            Func<IEvaluation, IDerivedValue<TValue>> converter) where TValue : struct
        {
            var derived = converter(eval);
            if (derived != null)
                return derived.Determinants(eval.Context);
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Only asks whether the converter accepts the evaluation and never computes the value. So
        /// true here can still be followed by a null value from GetDerivedValueFromObject.
        /// </summary>
        private static bool IsDerivedValueValid<TValue>(IEvaluation eval, Func<IEvaluation, IDerivedValue<TValue>> converter) where TValue : struct
        {
            return converter(eval) != null;
        }

        /// <summary>
        /// Builds one aggregate derived value for a whole selection. Every evaluation must share
        /// one context by reference: the first sets it, and any other context makes the whole call
        /// return null. Evaluations the converter rejects are kept only when they are parts,
        /// together with their WalkParts; any other rejected object also ends the call with null.
        /// isAssembly reports that the child fallback below ran.
        /// </summary>
        private static IDerivedValue<TValue> GetDerivedValueFromObjects<TValue>(IEnumerable<IEvaluation> evaluations,
                                                                                Func<IEvaluation, IDerivedValue<TValue>> converter,
                                                                                out IEvalContext commonEvalContext,
                                                                                out bool isAssembly) where TValue : struct
        {
            var derivedValues = new List<IDerivedValue<TValue>>();
            commonEvalContext = null;
            // A set, so a part reached both directly and through another part's WalkParts is
            // visited once in the fallback.
            var parts = new HashSet<IPart>();
            isAssembly = false;
            foreach (var eval in evaluations)
            {
                // Checked once per selected object, so a cancelled request stops the loop between
                // objects.
                CancellationBlock.ThrowIfCancellationRequested();
                if (commonEvalContext == null)
                    commonEvalContext = eval.Context;
                else if (ReferenceEquals(commonEvalContext, eval.Context))
                {
                    // OK. Continue to evaluate everything together in the current context.
                }
                else
                    return null;
                var dv = converter(eval);
                // A null converter result means this object has no such quantity of its own. A
                // part is remembered for the child fallback, while any non-part object without a
                // value ends the whole aggregate with null.
                if (dv == null)
                {
                    var part = eval as IPart;
                    if (part != null)
                    {
                        // WalkParts are added as well, so nested parts also take part in the child
                        // fallback.
                        parts.Add(part);
                        parts.AddRange(part.WalkParts);
                    }
                    else
                        return null;
                }
                else
                    derivedValues.Add(dv);
            }
            // Collected parts are used only when no selected object produced a value. For example,
            // selecting one edge and one part for Length gives a single derived value from the
            // edge, and the part is ignored.
            if (derivedValues.Count == 0 && parts.Count > 0)
            {
                // We didn't have any derived values such as length or surface areas, 
                // but we might have an assembly of parts that contain those values.
                // e.g. If we select multiple parts for mass and we have additional non-unfolded
                // parts selected.
                // for example, we have a structure like this: A.prt (selected) B.prt(expand) C.prt
                // for this case, the mass should be A + B, so we only add the expanded part's
                // massProperties and the other part's mass properties
                isAssembly = true;
                // isAssembly is set before any child is tried, so it is true even when no child
                // yields a value. IsAggregateValueValid accepts the selection in that case.
                foreach (var part in parts)
                {
                    // Children are passed through the same converter, so a part contributes the
                    // values of its children of the requested kind.
                    foreach (var child in part.GetChildren<IEvaluation>())
                    {
                        CancellationBlock.ThrowIfCancellationRequested();
                        // Children whose master is an implicit coordinate system are skipped and
                        // add nothing to the aggregate.
                        if ((child is ICoordinateSystem) && Occurrence.GetMaster(child) is OblaLio.ImplicitCoordinateSystem)
                            continue;
                        var dv = converter(child);
                        // This applies to mass only. Once a child yields mass properties, the rest
                        // of this part's children are dropped if this part is an unfolded sheet
                        // metal part serving as the source of a component of another collected
                        // part. That keeps the same body's mass from being counted through both
                        // parts. Other converters never produce this type, so length and area
                        // never stop early.
                        if (dv is MassPropertiesDerivedValue && IsChildUnfoldedPart(parts, part)) //==for the mass of unfolded part is the same with the folded part==
                            break;
                        if (dv != null)
                            derivedValues.Add(dv);
                    }
                }
            }
            // All collected values, from selected objects or from children, are combined under the
            // one commonEvalContext.
            return AggregateDerivedValue<TValue>.Create(derivedValues, commonEvalContext);
        }

        /// <summary>
        /// True when the part is an unfolded sheet metal part and some other part in the set has a
        /// component whose SourceOccurrence is this part by reference. The part itself is skipped,
        /// so it cannot match its own components. Example: with A and unfolded part B both in the
        /// set, and A holding a component sourced from B, the call for B returns true and the call
        /// for A returns false unless A is itself unfolded and sourced elsewhere.
        /// </summary>
        private static bool IsChildUnfoldedPart(HashSet<IPart> parts, IPart part)
        {
            if (part.IsUnfoldedSheetMetalPart() == false)
                return false;
            foreach (var pt in parts)
            {
                if (pt != part)//==different part==
                {
                    foreach (var cpt in pt.Components)
                    {
                        if (cpt.SourceOccurrence == part)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Evaluates the aggregate in the shared context. When value info is missing, the raw
        /// number is returned unconverted, so units apply only when the aggregate supplies value
        /// info.
        /// </summary>
        private static TValue? GetAggregateValueFromObject<TValue>(IEnumerable<IEvaluation> evaluations,
                                                                   IUnits units,
                                                                   Func<IEvaluation, IDerivedValue<TValue>> converter) where TValue : struct
        {
            IEvalContext commonEvalContext;
            bool isAssembly;
            var aggregate = GetDerivedValueFromObjects(evaluations, converter, out commonEvalContext, out isAssembly);
            if (aggregate == null)
                return null;
            var value = aggregate.GetValue(commonEvalContext);
            if (value != null)
            {
                var valueInfo = aggregate.GetValueInfo(commonEvalContext);
                if (valueInfo != null)
                    return valueInfo.ConvertTo(value.Value, units);
                return value.Value;
            }
            return null;
        }

        /// <summary>
        /// A selection is valid when an aggregate was built or the child fallback ran. The value
        /// itself is not computed, so GetValueFromObjects can still return null for a valid
        /// selection.
        /// </summary>
        private static bool IsAggregateValueValid<TValue>(IEnumerable<IEvaluation> evaluations,
                                                          Func<IEvaluation, IDerivedValue<TValue>> converter) where TValue : struct
        {
            IEvalContext commonEvalContext;
            bool isAssembly;
            return GetDerivedValueFromObjects(evaluations, converter, out commonEvalContext, out isAssembly) != null || isAssembly;
        }

        /// <summary>
        /// Returns the determinants of the aggregate in the shared context. The result is empty
        /// when the selection mixes contexts or holds a rejected non-part object.
        /// </summary>
        private static ICollection<IEvaluation> GetAggregateDeterminantsFromObject<TValue>(IEnumerable<IEvaluation> evaluations,
                                                                                           Func<IEvaluation, IDerivedValue<TValue>> converter) where TValue : struct
        {
            IEvalContext commonEvalContext;
            bool isAssembly;
            var aggregate = GetDerivedValueFromObjects(evaluations, converter, out commonEvalContext, out isAssembly);
            if (aggregate == null)
                return EmptyCollection<IEvaluation>.Default;
            return aggregate.Determinants(commonEvalContext);
        }

        /// <summary>
        /// Lists the evaluations the cell value depends on besides the selection, following the
        /// same field dispatch as GetValueFromObjects. Failing cases return the shared empty
        /// collection rather than null.
        /// </summary>
        public static ICollection<IEvaluation> GetAdditionalDeterminantsFromObjects(ICollection<IEvaluation> evals, ObjectFieldName fieldName)
        {
            var eval = evals.FirstOrDefault();
            if (eval == null)
                return EmptyCollection<IEvaluation>.Default;

            // singleEval is null for multi-selections, so the single-object fields below receive
            // null instead of the first object.
            var singleEval = evals.Count == 1 ? eval : null;
            // Only the type of the first selected object is checked. When it is a bill of
            // materials or a table, only the three bill of materials fields go on.
            if (eval is IBillOfMaterials || eval is ITable)
            {
                if (fieldName != ObjectFieldName.BillOfMaterialsItemNumber &&
                    fieldName != ObjectFieldName.BillOfMaterialsQuantity &&
                    fieldName != ObjectFieldName.BillOfMaterialsPartNumber)
                    return EmptyCollection<IEvaluation>.Default;
            }

            switch (fieldName)
            {
                // Every non-deleted object must have a layer, or nothing is returned at all. The
                // set removes duplicates, so three objects on two layers give two determinants.
                case ObjectFieldName.Layer:
                    {
                        var layers = new HashSet<IEvaluation>();
                        foreach (var current in evals)
                        {
                            if (current.IsDeleted) continue;
                            var hasLayer = current as IHasLayer;
                            if (hasLayer == null || hasLayer.Layer == null)
                                return EmptyCollection<IEvaluation>.Default;
                            layers.Add(hasLayer.Layer);
                        }
                        return layers;
                    }
                // These appearance and name fields add no determinants.
                case ObjectFieldName.Color:
                case ObjectFieldName.LineStyle:
                case ObjectFieldName.Visibility:
                case ObjectFieldName.Name:
                    return EmptyCollection<IEvaluation>.Default;
                case ObjectFieldName.Length:
                    return GetAggregateDeterminantsFromObject(evals, CurveLengthDerivedValue.Create);
                case ObjectFieldName.Angle:
                    // Determinants come from the selected object itself, while GetValueFromObjects
                    // and IsValueFromObjectsValid resolve the master first.
                    return GetAdditionalDeterminantsFromObject(singleEval, ArcAngleDerivedValue.Create);
                case ObjectFieldName.Diameter:
                    // Mirrors the value lookup: the cylinder diameter is used when the object
                    // accepts it, otherwise the circle diameter.
                    return IsDerivedValueValid(singleEval, CylinderDiameterDerivedValue.Create)
                           ? GetAdditionalDeterminantsFromObject(singleEval, CylinderDiameterDerivedValue.Create)
                           : GetAdditionalDeterminantsFromObject(singleEval, CircleDiameterDerivedValue.Create);
                case ObjectFieldName.MinorDiameter:
                    return GetAdditionalDeterminantsFromObject(singleEval, TorusMinorDiameterDerivedValue.Create);
                case ObjectFieldName.MajorDiameter:
                    return GetAdditionalDeterminantsFromObject(singleEval, TorusMajorDiameterDerivedValue.Create);
                case ObjectFieldName.ArcRadius:
                    return GetAdditionalDeterminantsFromObject(singleEval, ArcRadiusDerivedValue.Create);
                case ObjectFieldName.SurfaceArea:
                    return GetAggregateDeterminantsFromObject(evals, AreaDerivedValue.Create);
                case ObjectFieldName.CenterOfMass:
                case ObjectFieldName.Volume:
                case ObjectFieldName.Moments:
                case ObjectFieldName.Axes:
                case ObjectFieldName.Mass:
                    // All five mass fields read one aggregate of mass properties, so they share
                    // its determinants.
                    return GetAggregateDeterminantsFromObject(evals, e => MassPropertiesDerivedValue.Create(e));
                case ObjectFieldName.Material:
                case ObjectFieldName.Density:
                    {
                        // Material and density depend on the material found by GetMaterial, and
                        // only for a single object. Faces, edges, datums and datum lines are
                        // rejected before the lookup.
                        if (evals.Count != 1)
                            return EmptyCollection<IEvaluation>.Default;
                        // Don't even try to get a material for these types.
                        if (eval is INominalFace || eval is INominalEdge || eval is IDatum)
                            return EmptyCollection<IEvaluation>.Default;
                        if (eval is IDatumLine) return EmptyCollection<IEvaluation>.Default;
                        var material = GetMaterial(eval);
                        if (material != null)
                            return new[] { material };
                        return EmptyCollection<IEvaluation>.Default;
                    }
                case ObjectFieldName.NominalThreadSeries:
                case ObjectFieldName.NominalThreadSize:
                case ObjectFieldName.NominalThreadDepth:
                    {
                        if (evals.Count != 1)
                            return EmptyCollection<IEvaluation>.Default;
                        // The thread found for the object is the only determinant for all three
                        // thread fields.
                        var nominalThread = NominalThreadHelper.GetThread(eval);
                        if (nominalThread == null)
                            return EmptyCollection<IEvaluation>.Default;
                        return new[] { nominalThread };
                    }

                case ObjectFieldName.BillOfMaterialsItemNumber:
                case ObjectFieldName.BillOfMaterialsQuantity:
                case ObjectFieldName.BillOfMaterialsPartNumber:
                    // The bill of materials fields add no determinants here.
                    return EmptyCollection<IEvaluation>.Default;
                // because Bend engineering attribute defined as an extension dictionary doesn't contain any oblalio object, and the Bodies house Transient belongs to the IPart
                case ObjectFieldName.Thickness:
                case ObjectFieldName.BendTableName:
                    {
                        if (evals.Count != 1)
                            return EmptyCollection<IEvaluation>.Default;
                        // Both fields depend on the sheet metal behavior of the master part. A
                        // part without one gives no determinants.
                        var iPart = Occurrence.GetMaster(eval) as IPart;
                        if (iPart == null)
                            return EmptyCollection<IEvaluation>.Default;
                        var additionalDeterminants = SheetMetalBehavior.GetBehavior(iPart);
                        if (additionalDeterminants != null)
                            return new[] { additionalDeterminants };
                        return EmptyCollection<IEvaluation>.Default;
                    }
                default:
                    return EmptyCollection<IEvaluation>.Default;
            }
        }


        /// <summary>
        /// Computes the value shown in the cell. Results are strings, boxed numbers converted to
        /// the given units, or, for the bill of materials fields, the bill of materials object
        /// itself. Null means the field has no value for this selection, and Resources.Mixed marks
        /// selections whose objects disagree.
        /// </summary>
        public static Object GetValueFromObjects(ICollection<IEvaluation> evals, ObjectFieldName fieldName, IUnits units)
        {
            var eval = evals.FirstOrDefault();
            if (eval == null)
                return null;

            var singleEval = evals.Count == 1 ? eval : null;
            if (eval is IBillOfMaterials || eval is ITable)
            {
                if (fieldName != ObjectFieldName.BillOfMaterialsItemNumber &&
                    fieldName != ObjectFieldName.BillOfMaterialsQuantity &&
                    fieldName != ObjectFieldName.BillOfMaterialsPartNumber)
                    return null;
            }

            switch (fieldName)
            {
                // Deleted objects are skipped, and any live object without a layer makes the value
                // null. The first layer name is kept, and any different name turns it into Mixed,
                // so layers A, A, B give Mixed. When all objects are deleted the name stays null.
                case ObjectFieldName.Layer:
                    {
                        string name = null;
                        foreach (var current in evals)
                        {
                            if (current.IsDeleted) continue;
                            var hasLayer = current as IHasLayer;
                            if (hasLayer == null || hasLayer.Layer == null)
                                return null;

                            if (name == null)
                                name = hasLayer.Layer.Name;
                            if (name != hasLayer.Layer.Name)
                            {
                                name = Resources.Mixed;
                                break;
                            }
                        }
                        return name;
                    }
                case ObjectFieldName.Color:
                    {
                        // color stays null when the overrides are null, so objects without an
                        // override show nothing. The seen flag separates an unset first value from
                        // a null override: a null override followed by red returns Mixed.
                        Color? color = null;
                        var seen = false;
                        foreach (var current in evals)
                        {
                            if (current.IsDeleted) continue;
                            var hasColor = current as IHasColor;
                            if (hasColor == null)
                                return null;
                            var newColor = hasColor.GetColorOverride();
                            if (!seen)
                                color = newColor;
                            seen = true;
                            if (newColor != color)
                                return Resources.Mixed;
                        }
                        // A single shared override is returned as the Color's own ToString text.
                        if (color != null)
                            return color.ToString();
                        return null;
                    }
                case ObjectFieldName.LineStyle:
                    {
                        // Line style overrides are compared by reference, so two distinct style
                        // objects with the same name still count as Mixed.
                        ILineStyle lineStyle = null;
                        var seen = false;
                        foreach (var current in evals)
                        {
                            if (current.IsDeleted) continue;
                            // The line style override is read through IHasLayer, so only objects
                            // with that interface can show one.
                            var hasLayer = current as IHasLayer;
                            if (hasLayer == null)
                                return null;
                            var ls = hasLayer.GetLineStyleOverride();
                            if (!seen)
                                lineStyle = ls;
                            seen = true;
                            if (!ReferenceEquals(ls, lineStyle))
                                return Resources.Mixed;
                        }
                        if (lineStyle != null)
                            return lineStyle.Name;
                        return null;
                    }
                case ObjectFieldName.Visibility:
                    {
                        bool? visibility = null;
                        var seen = false;
                        foreach (var current in evals)
                        {
                            if (current.IsDeleted) continue;
                            var hasVisibility = current as IHasVisibility;
                            if (hasVisibility == null)
                                return null;
                            // Follows the same pattern as color. A shared override is shown as the
                            // text of the bool, True or False.
                            var newVisibility = hasVisibility.GetVisibleOverride();
                            if (!seen)
                                visibility = newVisibility;
                            seen = true;
                            if (newVisibility != visibility)
                                return Resources.Mixed;
                        }
                        if (visibility != null)
                            return visibility.ToString();
                        return null;
                    }
                case ObjectFieldName.Length:
                    // Length and surface area are combined over the whole selection through the
                    // aggregate.
                    return GetAggregateValueFromObject(evals, units, CurveLengthDerivedValue.Create);
                case ObjectFieldName.Angle:
                    // Single-object fields resolve the master of singleEval, so an occurrence
                    // reports the quantity computed on its master.
                    return GetDerivedValueFromObject(Occurrence.GetMaster(singleEval), units, ArcAngleDerivedValue.Create);
                case ObjectFieldName.Diameter:
                    {
                        var master = Occurrence.GetMaster(singleEval);
                        // The cylinder diameter wins, and the circle diameter is tried only when
                        // the first lookup yields null.
                        return GetDerivedValueFromObject(master, units, CylinderDiameterDerivedValue.Create) ??
                               GetDerivedValueFromObject(master, units, CircleDiameterDerivedValue.Create);
                    }
                case ObjectFieldName.MinorDiameter:
                    return GetDerivedValueFromObject(Occurrence.GetMaster(singleEval), units, TorusMinorDiameterDerivedValue.Create);
                case ObjectFieldName.MajorDiameter:
                    return GetDerivedValueFromObject(Occurrence.GetMaster(singleEval), units, TorusMajorDiameterDerivedValue.Create);
                case ObjectFieldName.ArcRadius:
                    return GetDerivedValueFromObject(Occurrence.GetMaster(singleEval), units, ArcRadiusDerivedValue.Create);
                case ObjectFieldName.SurfaceArea:
                    return GetAggregateValueFromObject(evals, units, AreaDerivedValue.Create);
                case ObjectFieldName.CenterOfMass:
                case ObjectFieldName.Volume:
                case ObjectFieldName.Moments:
                case ObjectFieldName.Axes:
                case ObjectFieldName.Mass:
                    {
                        // One mass properties aggregate serves all five fields, and each case
                        // below reads one piece of it.
                        var massProperties = GetAggregateValueFromObject(evals, units, e => MassPropertiesDerivedValue.Create(e));
                        if (massProperties == null)
                            return null;
                        switch (fieldName)
                        {
                            case ObjectFieldName.Axes:
                                StringBuilder axesStringBuilder = new StringBuilder();
                                bool firstTime = true;
                                // Axes and moments are joined with single spaces from each item's
                                // ToString, so three moments m1, m2 and m3 show as m1 m2 m3.
                                foreach (var axis in massProperties.Value.VolumeOrAreaProperties.Axes)
                                {
                                    if (!firstTime) axesStringBuilder.Append(" ");
                                    axesStringBuilder.Append(axis.ToString());
                                    firstTime = false;
                                }
                                return axesStringBuilder.ToString();
                            case ObjectFieldName.CenterOfMass:
                                return massProperties.Value.VolumeOrAreaProperties.Center.ToString();
                            case ObjectFieldName.Moments:
                                StringBuilder momentsSB = new StringBuilder();
                                firstTime = true;
                                foreach (var moment in massProperties.Value.VolumeOrAreaProperties.Moments)
                                {
                                    if (!firstTime) momentsSB.Append(" ");
                                    momentsSB.Append(moment.ToString());
                                    firstTime = false;
                                }
                                return momentsSB.ToString();
                            case ObjectFieldName.Volume:
                                // Volume converts the amount with cubed length units taken from a
                                // local copy of units, not from units itself.
                                return Length.ConvertTo(massProperties.Value.VolumeOrAreaProperties.Amount, units.CreateLocalCopy().Cubed);
                            case ObjectFieldName.Mass:
                                // A missing mass gives null. Otherwise the amount is scaled by
                                // MassFactor, so an amount of 2 with a factor of 1000 shows 2000.
                                if (massProperties.Value.Mass == null)
                                    return null;
                                return massProperties.Value.Mass.Amount * units.MassFactor;
                        }
                        // Kept so every path of the outer case returns a value, since the inner
                        // switch has no default.
                        return null;
                    }

                case ObjectFieldName.Name:
                    {
                        // Name needs exactly one object, and a caption name takes precedence over
                        // the object's own name.
                        if (evals.Count != 1)
                            return null;
                        var caption = eval.GetCaption();
                        if (caption != null)
                            return caption.Name;
                        var hasName = eval as IHasName;
                        if (hasName != null)
                            return hasName.Name;
                        return null;
                    }
                case ObjectFieldName.Material:
                    {
                        // Unlike IsValueFromObjectsValid, a single accepted object with no
                        // material found still gets the unknown-material name here.
                        if (evals.Count != 1)
                            return null;
                        // Don't even try to get a material for these types.
                        if (eval is INominalFace || eval is INominalEdge || eval is IDatum)
                            return null;
                        if (eval is IDatumLine) return null;
                        var material = GetMaterial(eval);
                        if (material != null)
                            return material.Name;
                        return BodyMaterial.UnknownMaterialName;
                    }
                case ObjectFieldName.Density:
                    {
                        if (evals.Count != 1)
                            return null;
                        // Don't even try to get a material for these types.
                        if (eval is INominalFace || eval is INominalEdge || eval is IDatum)
                            return null;
                        if (eval is IDatumLine) return null;
                        var material = GetMaterial(eval);
                        // A found material's density is scaled by DensityFactor. Without one, the
                        // unknown-material density is returned unscaled.
                        if (material != null)
                            return material.Density * units.DensityFactor;
                        return BodyMaterial.UnknownMaterialDensity;
                    }
                case ObjectFieldName.NominalThreadSeries:
                case ObjectFieldName.NominalThreadSize:
                case ObjectFieldName.NominalThreadDepth:
                    {
                        if (evals.Count != 1)
                            return null;
                        var nominalThread = NominalThreadHelper.GetThread(eval);
                        if (nominalThread == null)
                            return null;

                        // Series and size come from the standard size choice. A thread without one
                        // yields null for all three fields, depth included.
                        var sizeChoice = nominalThread.GetSizeChoice<NominalThreadStandardSizeChoiceBase>();
                        if (sizeChoice == null)
                            return null;

                        switch (fieldName)
                        {
                            case ObjectFieldName.NominalThreadSeries:
                                return sizeChoice.SeriesName;
                            case ObjectFieldName.NominalThreadSize:
                                return sizeChoice.SizeName;
                            case ObjectFieldName.NominalThreadDepth:
                                // Depth is formatted as text with its unit label rather than
                                // returned as a number.
                                var depth = nominalThread.Depth;
                                if (depth == null)
                                    return null;
                                return Numeric.Length.Format(depth.Value, units, includeLabel: true);
                        }
                        return null;
                    }

                case ObjectFieldName.BillOfMaterialsItemNumber:
                case ObjectFieldName.BillOfMaterialsQuantity:
                case ObjectFieldName.BillOfMaterialsPartNumber:
                    {
                        if (evals.Count != 1)
                            return null;
                        // The value is the bill of materials itself, taken from the master
                        // directly or from a table whose data source is one.
                        var masterEvaluation = Occurrence.GetMaster(eval);
                        if (masterEvaluation is IBillOfMaterials)
                            return masterEvaluation;
                        var table = masterEvaluation as ITable;
                        if (table != null && table.DataSource is IBillOfMaterials)
                            return (IBillOfMaterials)table.DataSource;
                        return null;
                    }
                // because Bend engineering attribute defined as an extension dictionary doesn't contain any oblalio object, and the Bodies house Transient belongs to the IPart
                case ObjectFieldName.Thickness:
                    {
                        if (evals.Count != 1)
                            return null;
                        // Thickness comes from the master part's sheet metal behavior. The sign is
                        // dropped before formatting, so -1.5 shows as 1.5 with its unit label.
                        var part = Occurrence.GetMaster(eval) as IPart;
                        if (part == null)
                            return null;
                        var sheetMetalBehavior = SheetMetalBehavior.GetBehavior(part);
                        if (sheetMetalBehavior != null)
                            return Numeric.Length.Format(Math.Abs(sheetMetalBehavior.Thickness), units, includeLabel: true);
                        return null;
                    }
                case ObjectFieldName.BendTableName:
                    {
                        if (evals.Count != 1)
                            return null;
                        var part = Occurrence.GetMaster(eval) as IPart;
                        if (part == null)
                            return null;
                        var sheetMetalBehavior = SheetMetalBehavior.GetBehavior(part);
                        // The bend table name is returned as stored, with no unit handling.
                        if (sheetMetalBehavior != null)
                            return sheetMetalBehavior.BendTable;
                        return null;
                    }

                default:
                    return null;
            }
        }

        /// <summary>
        /// Reports whether GetValueFromObjects can show this field for the selection, using the
        /// same first-object and bill of materials guards. Several cases only check that the needed
        /// interfaces or converters exist, so true can still be followed by a null value.
        /// </summary>
        public static bool IsValueFromObjectsValid(ICollection<IEvaluation> evals, ObjectFieldName fieldName)
        {
            var eval = evals.FirstOrDefault();
            if (eval == null)
                return false;

            var singleEval = evals.Count == 1 ? eval : null;
            if (eval is IBillOfMaterials || eval is ITable)
            {
                if (fieldName != ObjectFieldName.BillOfMaterialsItemNumber &&
                    fieldName != ObjectFieldName.BillOfMaterialsQuantity &&
                    fieldName != ObjectFieldName.BillOfMaterialsPartNumber)
                    return false;
            }

            switch (fieldName)
            {
                // Line style shares the layer check, so each live object needs a non-null layer.
                // The value path for line style only requires IHasLayer.
                case ObjectFieldName.Layer:
                case ObjectFieldName.LineStyle:
                    // If every object is deleted, the loop checks nothing and the field counts as
                    // valid.
                    foreach (var current in evals)
                    {
                        if (current.IsDeleted) continue;
                        var hasLayer = current as IHasLayer;
                        if (hasLayer == null || hasLayer.Layer == null)
                            return false;
                    }
                    return true;

                case ObjectFieldName.Color:
                    foreach (var current in evals)
                    {
                        if (current.IsDeleted) continue;
                        var hasColor = current as IHasColor;
                        if (hasColor == null)
                            return false;
                    }
                    return true;

                case ObjectFieldName.Visibility:
                    foreach (var current in evals)
                    {
                        if (current.IsDeleted) continue;
                        var hasVisibility = current as IHasVisibility;
                        if (hasVisibility == null)
                            return false;
                    }
                    return true;

                case ObjectFieldName.Length:
                    return IsAggregateValueValid(evals, CurveLengthDerivedValue.Create);
                case ObjectFieldName.Angle:
                    return IsDerivedValueValid(Occurrence.GetMaster(singleEval), ArcAngleDerivedValue.Create);
                case ObjectFieldName.Diameter:
                    {
                        var master = Occurrence.GetMaster(singleEval);

                        return (IsDerivedValueValid(master, CylinderDiameterDerivedValue.Create) ||
                               IsDerivedValueValid(master, CircleDiameterDerivedValue.Create));
                    }
                case ObjectFieldName.MinorDiameter:
                    return IsDerivedValueValid(Occurrence.GetMaster(singleEval), TorusMinorDiameterDerivedValue.Create);
                case ObjectFieldName.MajorDiameter:
                    return IsDerivedValueValid(Occurrence.GetMaster(singleEval), TorusMajorDiameterDerivedValue.Create);
                case ObjectFieldName.ArcRadius:
                    return IsDerivedValueValid(Occurrence.GetMaster(singleEval), ArcRadiusDerivedValue.Create);
                case ObjectFieldName.SurfaceArea:
                    return IsAggregateValueValid(evals, AreaDerivedValue.Create);
                case ObjectFieldName.CenterOfMass:
                case ObjectFieldName.Volume:
                case ObjectFieldName.Moments:
                case ObjectFieldName.Axes:
                case ObjectFieldName.Mass:
                    return IsAggregateValueValid(evals, e => MassPropertiesDerivedValue.Create(e));

                case ObjectFieldName.Name:
                    // Valid when a single object has a caption or implements IHasName.
                    if (evals.Count != 1)
                        return false;
                    if (eval.GetCaption() != null)
                        return true;
                    if (eval is IHasName)
                        return true;
                    return false;
                case ObjectFieldName.Material:
                case ObjectFieldName.Density:
                    if (evals.Count != 1)
                        return false;
                    // Don't even try to get a material for these types.
                    if (eval is INominalFace || eval is INominalEdge || eval is IDatum)
                        return false;
                    if (eval is IDatumLine) return false;
                    // Valid only when a material is found, while the value path falls back to the
                    // unknown-material name or density.
                    if (GetMaterial(eval) != null)
                        return true;
                    return false;
                case ObjectFieldName.NominalThreadSeries:
                case ObjectFieldName.NominalThreadSize:
                case ObjectFieldName.NominalThreadDepth:
                    {
                        if (evals.Count != 1)
                            return false;
                        var nominalThread = NominalThreadHelper.GetThread(eval);
                        if (nominalThread == null)
                            return false;
                        // Depth validity does not look at the depth itself. A thread with no depth
                        // is valid here, but its value is null.
                        var sizeChoice = nominalThread.GetSizeChoice<NominalThreadStandardSizeChoiceBase>();
                        if (sizeChoice == null)
                            return false;
                    }
                    return true;

                case ObjectFieldName.BillOfMaterialsItemNumber:
                case ObjectFieldName.BillOfMaterialsQuantity:
                case ObjectFieldName.BillOfMaterialsPartNumber:
                    {
                        if (evals.Count != 1)
                            return false;
                        var masterEvaluation = Occurrence.GetMaster(eval);
                        if (masterEvaluation is IBillOfMaterials)
                            return true;
                        var table = masterEvaluation as ITable;
                        if (table != null && table.DataSource is IBillOfMaterials)
                            return true;
                        return false;
                    }
                // because Bend engineering attribute defined as an extension dictionary doesn't contain any oblalio object, and the Bodies house Transient belongs to the IPart
                case ObjectFieldName.Thickness:
                case ObjectFieldName.BendTableName:
                    if (evals.Count != 1)
                        return false;
                    // Only requires a master part. A part with no sheet metal behavior is still
                    // valid, and its value is then null.
                    if (!(Occurrence.GetMaster(eval) is IPart))
                        return false;

                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Finds the material for an object by walking up its parent chain. At each level the
        /// master's effective material wins. If it has none and the object is an instance, its
        /// source occurrence is searched recursively by the same rules before moving on to the
        /// parent. The starting object and each searched source are checked for deletion, but
        /// parents are not. Null is returned when no level yields a material.
        /// </summary>
        public static IMaterial GetMaterial(IEvaluation eval)
        {
            if (eval == null || eval.IsDeleted)
                return null;
            while (eval != null)
            {
                var hasMaterials = Occurrence.GetMaster(eval) as IHasMaterial;
                if (hasMaterials != null)
                {
                    var material = hasMaterials.EffectiveMaterial;
                    if (material != null)
                        return material;
                }
                var inst = eval as IInstance;
                if (inst != null)
                {
                    var source = inst.SourceOccurrence;
                    if (source != null)
                    {
                        var material = GetMaterial(source);
                        if (material != null)
                            return material;
                    }
                }
                eval = eval.Parent;
            }
            return null;
        }
    }
}
