/*
 * Rebuilds a FrustumDelegates value from XML read through a JournalXmlReader. It first clears
 * every public field of the struct to null. It then reads a flat run of child elements, each
 * naming a field and holding a boolean text value. For each checked name whose flag is true, the
 * matching field gets an anonymous method that captures the reader, packs its arguments into an
 * object array for reader.ReadFrustum, copies out-parameter values back from that array and casts
 * the call's return. The reader must therefore stay usable for as long as those delegates may be
 * called, and fields whose flag is absent or false remain null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using DraveVia;

namespace DraveVia
{
    public partial class DCM2
    {
        public partial struct FrustumDelegates : IJournible
        {
            /// <summary>
            /// The loop begins at whatever node the reader is on, so the caller must position it on
            /// the first child of the element holding the flags. The method stops on that element's
            /// end tag without consuming it, leaving the caller to step past it. The returned
            /// argument is not used here.
            /// </summary>
            void IJournible.ReadXml(JournalXmlReader reader, object returned)
            {
                // The null check on the reader's DCM runs before any field is touched, so when
                // this throws the struct keeps the delegates it had before the call.
                if (reader.DCM == null) {
                    throw new InvalidDataException();
                }

                // Maps each public field name to whether a delegate should be rebuilt for it.
                // Every name starts false, so a field with no element in the XML is left cleared.
                Dictionary<string, bool> flags = new Dictionary<string, bool>();
                // The struct is boxed once so reflection writes into one shared heap copy. Passing
                // this to SetValue directly would box a fresh temporary on each call, and the
                // cleared values would be thrown away with it.
                object boxed = this;
                foreach (var info in typeof(FrustumDelegates).GetFields()) {
                    // Add throws on a duplicate key, but field names within one type are distinct,
                    // so every field gets exactly one entry.
                    flags.Add(info.Name, false);
                    // Clearing each field stops delegates from an earlier value surviving a read
                    // that leaves their flag false.
                    info.SetValue(boxed, null);
                }
                // Unboxes the cleared copy back over this, completing the reset before any XML is
                // consumed.
                this = (FrustumDelegates)boxed;

                // Each pass consumes one element of the form <Name>text</Name>. The loop ends on
                // the first end tag it meets between elements, which in well-formed input is the
                // enclosing element's closing tag.
                while (reader.NodeType != XmlNodeType.EndElement) {
                    // Any other node kind between elements aborts the read with
                    // InvalidDataException. This includes a comment, a processing instruction, or
                    // a whitespace node if the reader reports one.
                    if (reader.NodeType != XmlNodeType.Element) {
                        throw new InvalidDataException();
                    }

                    // The element name is captured before advancing, because after Read the
                    // reader's Name describes the text node instead.
                    String name = reader.Name;
                    reader.Read();

                    // An element with no content, written either as <Name/> or <Name></Name>, has
                    // no text node and fails here. It does not default to false.
                    if (reader.NodeType != XmlNodeType.Text) {
                        throw new InvalidDataException();
                    }

                    // Convert.ToBoolean accepts True or False in any letter case with surrounding
                    // whitespace, so " true " sets the flag and "1" throws FormatException. The
                    // indexer overwrites a repeated name, so the last occurrence wins. A name that
                    // is not a field is added as a new key and never consulted afterwards.
                    flags[name] = Convert.ToBoolean(reader.Value);

                    reader.Read();

                    // The closing tag must carry the same name as the opening one, so input such
                    // as <A>true</B> is rejected.
                    if (reader.NodeType != XmlNodeType.EndElement || reader.Name != name) {
                        throw new InvalidDataException();
                    }

                    // Steps past the end tag onto the next sibling element, or onto the parent's
                    // end tag, which stops the loop.
                    reader.Read();
                }

                // Every flagged field below is built the same way. Inputs go into an object array
                // at the positions of the delegate's parameters, the array goes to
                // reader.ReadFrustum, and out values are taken back from their slots after the
                // call. Looking up a name that was never added to flags throws
                // KeyNotFoundException.
                if (flags["GIdentify"]) {
                    // The anonymous method captures the reader parameter itself, so calls made
                    // long after ReadXml returns still go through that same reader.
                    GIdentify = delegate(Object x) {
                        // The plain cast means whatever ReadFrustum returns must already be a
                        // GType, or the call raises InvalidCastException.
                        return (GType) reader.ReadFrustum(new object[] { x });
                    };
                }
                if (flags["PointPoint"]) {
                    // ReadFrustum only sees an object array, so the out array is passed as a null
                    // placeholder in slot 0 with y in slot 1. Afterwards x is taken from slot 0,
                    // which must then hold a double[] or null.
                    PointPoint = delegate(out double[] x, Object y) {
                        var parameters = new Object[] { null, y };
                        reader.ReadFrustum(parameters);
                        x = (double[])parameters[0];
                    };
                }
                if (flags["LinePoint"]) {
                    LinePoint = delegate(out double[] x, Object y) {
                        var parameters = new Object[] { null, y };
                        reader.ReadFrustum(parameters);
                        x = (double[])parameters[0];
                    };
                }
                if (flags["LineDirection"]) {
                    LineDirection = delegate(out double[] x, object y) {
                        var parameters = new object[] { null, y };
                        reader.ReadFrustum(parameters);
                        x = (double[])parameters[0];
                    };
                }
                if (flags["CircleCenter"]) {
                    CircleCenter = delegate(out double[] x, Object y) {
                        var parameters = new Object[] { null, y };
                        reader.ReadFrustum(parameters);
                        x = (double[])parameters[0];
                    };
                }
                if (flags["CircleRadius"]) {
                    // Unboxing requires the exact type, so the returned value must be a boxed
                    // double; a boxed int or float would raise InvalidCastException, and a null
                    // return would throw NullReferenceException.
                    CircleRadius = delegate(Object x) {
                        double res = (double) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["EllipseCenter"]) {
                    EllipseCenter = delegate(out double[] x, Object y) {
                        var parameters = new Object[] { null, y };
                        reader.ReadFrustum(parameters);
                        x = (double[])parameters[0];
                    };
                }
                if (flags["EllipseDirection"]) {
                    EllipseDirection = delegate(out double[] x, Object y) {
                        var parameters = new Object[] { null, y };
                        reader.ReadFrustum(parameters);
                        x = (double[])parameters[0];
                    };
                }
                if (flags["EllipseMajorRadius"]) {
                    EllipseMajorRadius = delegate(Object x) {
                        double res = (double) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["EllipseMinorRadius"]) {
                    EllipseMinorRadius = delegate(Object x) {
                        double res = (double) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["CircleAllowZeroRadius"]) {
                    CircleAllowZeroRadius = delegate(Object x) {
                        // The returned value must be an AllowZeroRadius exactly, since the cast
                        // unboxes or converts it without any conversion logic of its own.
                        AllowZeroRadius res = (AllowZeroRadius) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["CircleAllowInversion"]) {
                    CircleAllowInversion = delegate(Object x) {
                        AllowCircleInversion res = (AllowCircleInversion) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["GTransformBias"]) {
                    // Slot 1 starts as a boxed int 0. The unboxing cast to double succeeds only
                    // once ReadFrustum has stored a boxed double there, because unboxing an int as
                    // double raises InvalidCastException.
                    GTransformBias = delegate(Object x, out double y) {
                        var array = new object[] { x, 0 };
                        var res = reader.ReadFrustum(array);
                        y = (double) array[1];
                        return (TransformBias) res;
                    };
                }
                if (flags["VTransformBias"]) {
                    VTransformBias = delegate(Object x, out double y) {
                        var array = new object[] { x, 0 };
                        var res = reader.ReadFrustum(array);
                        y = (double) array[1];
                        return (TransformBias) res;
                    };
                }
                if (flags["ScalingCentre"]) {
                    // y is handed back from slot 1 as a plain object with no cast, so any value,
                    // including null, passes through unchanged.
                    ScalingCentre = delegate(Object x, out Object y) {
                        var array = new object[] { x, null };
                        var res = reader.ReadFrustum(array);
                        y = array[1];
                        return (ScalingCentreReturn) res;
                    };
                }
                if (flags["ScalingDirection"]) {
                    ScalingDirection = delegate(Object x, out double[] y) {
                        var array = new object[] { x, null };
                        var res = reader.ReadFrustum(array);
                        y = (double[])array[1];
                        return (ScalingDirectionReturn) res;
                    };
                }
                if (flags["RelativeTransformTransform"]) {
                    // Slots follow the delegate's parameter order, so here the out array sits in
                    // slot 0 and the input in slot 1. The call's return is cast to
                    // RelativeTransformTransformReturn.
                    RelativeTransformTransform = delegate(out double[] x, Object y) {
                        var array = new object[] { null, y };
                        var res = reader.ReadFrustum(array);
                        x = (double[])array[0];
                        return (RelativeTransformTransformReturn) res;
                    };
                }
                if (flags["CopyTransform"]) {
                    // Two inputs fill slots 0 and 1, and the out array is read back from slot 2.
                    // The delegate returns nothing, so the result of ReadFrustum is discarded.
                    CopyTransform = delegate(Object x, Object y, out double[] z) {
                        var array = new object[] { x, y, null };
                        reader.ReadFrustum(array);
                        z = (double[])array[2];
                    };
                }
                if (flags["PatternStartValue"]) {
                    PatternStartValue = delegate(out double x, Object y) {
                        // The out double sits first, as a boxed int 0 placeholder in slot 0. It
                        // must come back as a boxed double for the cast below.
                        var array = new object[] { 0, y };
                        var res = reader.ReadFrustum(array);
                        x = (double) array[0];
                        return (PatternStartValueReturn) res;
                    };
                }
                if (flags["Pattern2DStartValue"]) {
                    // Slots 0 and 1 hold placeholders for the two leading out doubles, and z goes
                    // in slot 2. Both out values are unboxed as double after the call.
                    Pattern2DStartValue = delegate(out double x, out double y, Object z) {
                        var array = new object[] { 0, 0, z };
                        var res = reader.ReadFrustum(array);
                        x = (double) array[0];
                        y = (double) array[1];
                        return (PatternStartValueReturn) res;
                    };
                }
                if (flags["DimensionType"]) {
                    DimensionType = delegate(Object x) {
                        DType res = (DType) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["DimensionValue"]) {
                    DimensionValue = delegate(Object x) {
                        double res = (double) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["DimensionPoint"]) {
                    // The return is unboxed as bool, so ReadFrustum must return a boxed bool here.
                    // A null return would throw NullReferenceException rather than yield false.
                    DimensionPoint = delegate(out double[] x, Object y, Object z) {
                        var array = new object[] { null, y, z };
                        var res = reader.ReadFrustum(array);
                        x = (double[])array[0];
                        return (bool) res;
                    };
                }
                if (flags["DimensionPointUpdate"]) {
                    DimensionPointUpdate = delegate(out double[] x, Object y) {
                        var array = new object[] { null, y };
                        reader.ReadFrustum(array);
                        x = (double[])array[0];
                    };
                }
                if (flags["EqualDistanceDimensionPoint"]) {
                    // Same scheme as DimensionPoint, with three inputs following the out slot in a
                    // four-element array.
                    EqualDistanceDimensionPoint = delegate(out double[] x, Object y, Object z, Object w) {
                        var array = new object[] { null, y, z, w };
                        var res = reader.ReadFrustum(array);
                        x = (double[])array[0];
                        return (bool) res;
                    };
                }
                if (flags["EqualDistanceDimensionPointUpdate"]) {
                    EqualDistanceDimensionPointUpdate = delegate(out double[] x, Object y, Object z) {
                        var array = new object[] { null, y, z };
                        reader.ReadFrustum(array);
                        x = (double[])array[0];
                    };
                }
                if (flags["DirectedDistance"]) {
                    DirectedDistance = delegate(out double[] x, Object y, object z) {
                        var array = new object[] { null, y, z };
                        reader.ReadFrustum(array);
                        x = (double[])array[0];
                    };
                }
                if (flags["DDAlignment"]) {
                    DDAlignment = delegate(out double[] x, Object y, Object z, object w) {
                        var array = new object[] { null, y, z, w };
                        reader.ReadFrustum(array);
                        x = (double[])array[0];
                    };
                }
                if (flags["PatternMultiplier"]) {
                    // Unlike its neighbours, this delegate returns the raw object from ReadFrustum
                    // with no cast, so callers receive exactly what the reader produced.
                    PatternMultiplier = delegate(Object x, out double y) {
                        var array = new object[] { x, 0 };
                        var res = reader.ReadFrustum(array);
                        y = (double)array[1];
                        return res;
                    };
                }
                if (flags["Pattern2DMultipliers"]) {
                    // Two out doubles follow the input in slots 1 and 2. Both start as boxed int 0
                    // and must be replaced with boxed doubles before the casts.
                    Pattern2DMultipliers = delegate(Object x, out double y, out double z) {
                        var array = new object[] { x, 0, 0 };
                        var res = reader.ReadFrustum(array);
                        y = (double)array[1];
                        z = (double)array[2];
                        return res;
                    };
                }
                if (flags["ResolveZeroDiamond"]) {
                    ResolveZeroDiamond = delegate(object x) {
                        var res = (DimensionResolution) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["EqualDerivativeAlignment"]) {
                    EqualDerivativeAlignment = delegate(Object x, Object y, Object z) {
                        var array = new object[] { x, y, z };
                        var res = reader.ReadFrustum(array);
                        return (bool) res;
                    };
                }
                if (flags["TangentAlignment"]) {
                    // Both inputs go in as given, and the raw object result is returned uncast.
                    TangentAlignment = delegate(object x, object y) {
                        var array = new object[] { x, y };
                        var res = reader.ReadFrustum(array);
                        return res;
                    };
                }
                if (flags["DimensionAlignment"]) {
                    DimensionAlignment = delegate(out double[] x, object y, object z) {
                        var array = new object[] { null, y, z };
                        reader.ReadFrustum(array);
                        x = (double[])array[0];
                    };
                }
                if (flags["DimensionRigid"]) {
                    DimensionRigid = delegate(out double[] x, Object y, Object z) {
                        var array = new object[] { null, y, z };
                        reader.ReadFrustum(array);
                        x = (double[])array[0];
                    };
                }
                if (flags["DimensionHalfSpace"]) {
                    // The out array is read from slot 0, and the call's return is unboxed as
                    // double for the delegate's own result.
                    DimensionHalfSpace = delegate(out double[] x, Object y, Object z) {
                        var array = new object[] { null, y, z };
                        var res = reader.ReadFrustum(array);
                        x = (double[])array[0];
                        return (double) res;
                    };
                }
                if (flags["EqualDistanceHalfSpace"]) {
                    EqualDistanceHalfSpace = delegate(out double[] x, Object y, Object z) {
                        var array = new object[] { null, y, z };
                        var res = reader.ReadFrustum(array);
                        x = (double[])array[0];
                        return (double) res;
                    };
                }
                if (flags["WindingAngleStartValue"]) {
                    // No return value here. The two out doubles come from slots 1 and 2, which
                    // start as boxed int placeholders.
                    WindingAngleStartValue = delegate(Object x, out double y, out double z) {
                        var array = new object[] { x, 0, 0 };
                        reader.ReadFrustum(array);
                        y = (double)array[1];
                        z = (double)array[2];
                    };
                }
                if (flags["WindingAngleNewValue"]) {
                    // The result slot comes last: slot 2 is read back as z after two inputs.
                    WindingAngleNewValue = delegate(Object x, Object y, out double z) {
                        var array = new object[] { x, y, 0 };
                        reader.ReadFrustum(array);
                        z = (double)array[2];
                    };
                }
                if (flags["Transform"]) {
                    Transform = delegate(Object x, Object y, out double[] z) {
                        var array = new object[] { x, y, null };
                        reader.ReadFrustum(array);
                        z = (double[])array[2];
                    };
                }
                if (flags["ScaleTransform"]) {
                    ScaleTransform = delegate(Object x, Object y, out double[] z) {
                        var array = new object[] { x, y, null };
                        reader.ReadFrustum(array);
                        z = (double[])array[2];
                    };
                }
                if (flags["BiScaleTransform"]) {
                    BiScaleTransform = delegate(Object x, Object y, out double[] z) {
                        var array = new object[] { x, y, null };
                        reader.ReadFrustum(array);
                        z = (double[])array[2];
                    };
                }
                if (flags["SetRadius"]) {
                    // There are no out values and no result, so anything ReadFrustum writes into
                    // the one-element array is dropped.
                    SetRadius = delegate(Object x) {
                        var array = new object[] { x };
                        reader.ReadFrustum(array);
                    };
                }
                if (flags["SetMajorRadius"]) {
                    SetMajorRadius = delegate(Object x) {
                        var array = new object[] { x };
                        reader.ReadFrustum(array);
                    };
                }
                if (flags["SetMinorRadius"]) {
                    SetMinorRadius = delegate(Object x) {
                        var array = new object[] { x };
                        reader.ReadFrustum(array);
                    };
                }
                if (flags["GStatus"]) {
                    // Slot 1 begins as -1, a boxed int, so the int unboxing works even if
                    // ReadFrustum leaves it untouched, giving y = -1.
                    GStatus = delegate(object x, out int y) {
                        var array = new object[] { x, -1 };
                        var res = reader.ReadFrustum(array);
                        y = (int)array[1];
                        return (GStatusType)res;
                    };
                }
                if (flags["NewUnderdefinedStatus"]) {
                    NewUnderdefinedStatus = delegate(object x, out int y, out double z) {
                        // The placeholders -1 and 0.0 already match the int and double casts.
                        // Slots left untouched therefore come back as y = -1 and z = 0.0 without
                        // error.
                        var array = new object[] { x, -1, 0.0 };
                        var res = reader.ReadFrustum(array);
                        y = (int)array[1];
                        z = (double)array[2];
                        return (GStatusType)res;
                    };
                }
                if (flags["DStatus"]) {
                    DStatus = delegate(object x) {
                        // The array carries a second slot preset to -1 even though the delegate
                        // takes one argument, and that slot is not read back.
                        var array = new object[] { x, -1 };
                        var res = reader.ReadFrustum(array);
                        return (GStatusType)res;
                    };
                }
                if (flags["CircleInverted"]) {
                    CircleInverted = delegate(object x) {
                        // The bool result is unboxed straight from the call with a one-element
                        // array holding x.
                        bool res = (bool) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["CircleJustInverted"]) {
                    CircleJustInverted = delegate(object x) {
                        bool res = (bool) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["PatternValueUpdate"]) {
                    PatternValueUpdate = delegate(Object x) {
                        var array = new object[] { x };
                        var res = reader.ReadFrustum(array);
                    };
                }
                if (flags["Pattern2DValueUpdate"]) {
                    Pattern2DValueUpdate = delegate(Object x) {
                        var array = new object[] { x };
                        var res = reader.ReadFrustum(array);
                    };
                }
                if (flags["UpdateCopyTransform"]) {
                    // The array mirrors CopyTransform: two inputs, with the out array read back
                    // from slot 2.
                    UpdateCopyTransform = delegate(Object x, Object y, out double[] z) {
                        var array = new object[] { x, y, null };
                        var res = reader.ReadFrustum(array);
                        z = (double[])array[2];
                    };
                }
                if (flags["DSatisfiedStatus"]) {
                    DSatisfiedStatus = delegate(Object x, Object y, out bool z) {
                        // Slot 2 starts as false, a boxed bool matching its cast, so an untouched
                        // slot yields z = false. The call's return is cast to
                        // RadiusSatisfiedStatus.
                        var array = new object[] { x, y, false };
                        var res = reader.ReadFrustum(array);
                        z = (bool)array[2];
                        return (RadiusSatisfiedStatus)res;
                    };
                }
                if (flags["RSatisfiedStatus"]) {
                    RSatisfiedStatus = delegate(Object x, Object y, out bool z) {
                        var array = new object[] { x, y, false };
                        var res = reader.ReadFrustum(array);
                        z = (bool)array[2];
                        return (RadiusSatisfiedStatus)res;
                    };
                }
                if (flags["ESatisfiedStatus"]) {
                    ESatisfiedStatus = delegate(Object x, Object y, out bool z) {
                        var array = new object[] { x, y, false };
                        var res = reader.ReadFrustum(array);
                        z = (bool)array[2];
                        return (RadiusSatisfiedStatus)res;
                    };
                }
                if (flags["ParametricLimits"]) {
                    ParametricLimits = delegate(Object x, out double[] y, out double[] z) {
                        // Two out arrays follow the input, in slots 1 and 2. Each is cast to
                        // double[], and a null left in a slot stays null.
                        var array = new object[] { x, null, null };
                        reader.ReadFrustum(array);
                        y = (double[])array[1];
                        z = (double[])array[2];
                    };
                }
                if (flags["ParametricPeriod"]) {
                    ParametricPeriod = delegate(Object x, Object y, out double z) {
                        // The out double in slot 2 starts as a boxed int 0 and must be replaced
                        // with a boxed double for the cast.
                        var array = new object[] { x, y, 0 };
                        reader.ReadFrustum(array);
                        z = (double)array[2];
                    };
                }
                if (flags["ParametricDirection"]) {
                    ParametricDirection = delegate(Object x, out double y) {
                        var array = new object[] { x, 0 };
                        reader.ReadFrustum(array);
                        y = (double)array[1];
                    };
                }
                if (flags["ParametricEvaluator"]) {
                    ParametricEvaluator = delegate(out double[] x, Object y, Object z, Object w) {
                        var array = new object[] { null, y, z, w };
                        reader.ReadFrustum(array);
                        x = (double[])array[0];
                    };
                }
                if (flags["ParametricNDiscons"]) {
                    ParametricNDiscons = delegate(Object x) {
                        // The count is unboxed as int, so ReadFrustum must return a boxed int
                        // here.
                        int res = (int) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["ParametricDisconData"]) {
                    ParametricDisconData = delegate(Object x, Object y, out int z, out double w) {
                        // Slot 2 holds int 0 and slot 3 holds 0.0, each matching its cast, so
                        // untouched slots give z = 0 and w = 0.0. The return is cast to Side.
                        var array = new object[] { x, y, 0, 0.0 };
                        var res = reader.ReadFrustum(array);
                        z = (int)array[2];
                        w = (double)array[3];
                        return (Side)res;
                    };
                }
                if (flags["PNodeDisconSide"]) {
                    PNodeDisconSide = delegate(Object x, Object y, out double z) {
                        var array = new object[] { x, y, 0.0 };
                        var res = reader.ReadFrustum(array);
                        z = (double)array[2];
                        return (Side)res;
                    };
                }
                if (flags["ParametricExtensionData"]) {
                    ParametricExtensionData = delegate(Object x, Object y, out double z, out Object w) {
                        // w is taken from slot 3 as a raw object, while z is unboxed as double
                        // from slot 2. The return is cast to ExtensionData.
                        var array = new object[] { x, y, 0.0, null };
                        var res = reader.ReadFrustum(array);
                        z = (double)array[2];
                        w = array[3];
                        return (ExtensionData)res;
                    };
                }
                if (flags["ParametricExtensionParameters"]) {
                    ParametricExtensionParameters = delegate(Object x, Object y, Object z, out double w, out double[] v) {
                        // Three inputs fill slots 0 to 2, the out double comes from slot 3 and the
                        // out array from slot 4. The result is returned uncast.
                        var array = new object[] { x, y, z, 0.0, null };
                        var res = reader.ReadFrustum(array);
                        w = (double)array[3];
                        v = (double[])array[4];
                        return res;
                    };
                }
                if (flags["ParametricExtensionEvaluator"]) {
                    ParametricExtensionEvaluator = delegate(out double[] x, Object y, Object z, Object w, Object v) {
                        // The widest evaluator form: the out array in slot 0 ahead of four inputs.
                        var array = new object[] { null, y, z, w, v };
                        reader.ReadFrustum(array);
                        x = (double[])array[0];
                    };
                }
                if (flags["ParametricRegenerate"]) {
                    ParametricRegenerate = delegate(Object x) {
                        // Result is written fully qualified as DraveVia.Result here, while later
                        // delegates use the short name.
                        var res = (DraveVia.Result) reader.ReadFrustum(new object[]{x});
                        return res;
                    };
                }
                if (flags["ParametricUndoRegenerate"]) {
                    ParametricUndoRegenerate = delegate(Object x, Object y) {
                        var array = new object[] { x, y };
                        var res = (DraveVia.Result) reader.ReadFrustum(array);
                        return res;
                    };
                }
                if (flags["DimensionParameter"])
                {
                    DimensionParameter = delegate (Object x, Object attached, Object y)
                    {
                        // The second parameter, named attached, sits in the middle slot, so the
                        // order stays x, attached, y. The return is unboxed as bool.
                        object[] array = new object[] { x, attached, y};
                        var res = reader.ReadFrustum(array);
                        return (bool)res;
                    };
                }
                if (flags["DimensionParameters"])
                {
                    DimensionParameters = delegate (Object x, out IApiNode y, object z)
                    {
                        object[] array = new object[] { x, null, z };
                        reader.ReadFrustum(array);
                        // The out node is reference-cast from slot 1, so a null there is passed
                        // through as a null IApiNode.
                        y = (IApiNode)array[1];
                    };
                }
                if (flags["EqualDistanceDimensionParameter"])
                {
                    EqualDistanceDimensionParameter = delegate (Object x, Object attached, Object a, out double[] y)
                    {
                        // Here the out array comes last, at slot 3, after three inputs.
                        object[] array = new object[] { x, attached, a, null };
                        var res = reader.ReadFrustum(array);
                        y = (double[])array[3];
                        return (bool)res;
                    };
                }
                if (flags["DimensionParameterUpdate"])
                {
                    DimensionParameterUpdate = delegate (Object x, out double[] y)
                    {
                        object[] array = new object[] { x, null };
                        reader.ReadFrustum(array);
                        y = (double[])array[1];
                    };
                }
                if (flags["DimensionParametersUpdate"])
                {
                    DimensionParametersUpdate = delegate (Object x, Object y, out double[] z)
                    {
                        // An array initializer without new object[] builds the same three-slot
                        // object array as elsewhere.
                        object[] array = { x, y, null };
                        reader.ReadFrustum(array);
                        z = (double[])array[2];
                    };
                }
                if (flags["EqualDistanceDimensionParameterUpdate"])
                {
                    EqualDistanceDimensionParameterUpdate = delegate (Object x, Object y, out double[] z)
                    {
                        object[] array = new object[] { x, y, null };
                        reader.ReadFrustum(array);
                        z = (double[])array[2];
                    };
                }
                if (flags["EllipseDimensionParameter"])
                {
                    EllipseDimensionParameter = delegate (Object x, Object y, out double z, out double[] w)
                    {
                        // The out double in slot 2 starts as boxed int 0 and the out array in slot
                        // 3 as null. The return is cast to DType.
                        var array = new object[] { x, y, 0, null };
                        var res = reader.ReadFrustum(array);
                        z = (double)array[2];
                        w = (double[])array[3];
                        return (DType)res;
                    };
                }
                if (flags["PStatus"])
                {
                    PStatus = delegate (Object x, out int y, out double[] z)
                    {
                        // The -1 placeholder matches the int cast, so an untouched slot 1 gives y
                        // = -1. The out array comes from slot 2.
                        object[] array = new object[] { x, -1, null };
                        var res = reader.ReadFrustum(array);
                        y = (int)array[1];
                        z = (double[])array[2];
                        return (GStatusType)res;
                    };
                }
                if (flags["SplineUpdate"]) {
                    SplineUpdate = delegate(Object x) {
                        var res = (Result) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["SplineChanged"]) {
                    SplineChanged = delegate(Object x, Object y) {
                        // Two inputs are packed inline, and the return is unboxed as bool.
                        bool res = (bool) reader.ReadFrustum(new object[] { x, y });
                        return res;
                    };
                }
                if (flags["SplineStatus"]) {
                    SplineStatus = delegate(Object x, out int y, out double[] z) {
                        var array = new object[] { x, -1, null };
                        // The result is cast before the out slots are read. That order is
                        // harmless, because ReadFrustum has already finished with the array.
                        var res = (GStatusType)reader.ReadFrustum(array);
                        y = (int)array[1];
                        z = (double[])array[2];
                        return res;
                    };
                }
                if (flags["ConicUpdate"]) {
                    ConicUpdate = delegate(Object x) {
                        var res = (Result) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["ConicChanged"]) {
                    ConicChanged = delegate(Object x, Object y) {
                        bool res = (bool) reader.ReadFrustum(new object[] { x, y });
                        return res;
                    };
                }
                if (flags["OffsetOrientation"]) {
                    // The out int starts at -1 in slot 1, and the return is cast to Result.
                    OffsetOrientation = delegate(Object x, out int y) {
                        var array = new object[] { x, -1 };
                        var res = reader.ReadFrustum(array);
                        y = (int)array[1];
                        return (Result)res;
                    };
                }
                if (flags["OffsetDistance"]) {
                    OffsetDistance = delegate(Object x, out double y, out double z, out double w) {
                        // All three placeholders are 0.0 doubles matching their casts, so
                        // untouched slots yield y = z = w = 0.0.
                        var array = new object[] { x, 0.0, 0.0, 0.0 };
                        var res = reader.ReadFrustum(array);
                        y = (double)array[1];
                        z = (double)array[2];
                        w = (double)array[3];
                        return (Result)res;
                    };
                }
                if (flags["UpdateOffsetData"]) {
                    // Nothing is read back; this delegate only forwards its argument.
                    UpdateOffsetData = delegate(Object x) {
                        var array = new object[] { x };
                        reader.ReadFrustum(array);
                    };
                }
                if (flags["VariableStartValue"]) {
                    VariableStartValue = delegate(Object x) {
                        var res = (double) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["VariableDistStartSign"]) {
                    VariableDistStartSign = delegate(Object x) {
                        // The sign is unboxed as int, so ReadFrustum must return a boxed int here.
                        var res = (int) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["VariableAngleValue"]) {
                    VariableAngleValue = delegate(Object x) {
                        var res = (double) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["VariableNewValue"])
                {
                    VariableNewValue = delegate (Object x, Object y, Object z)
                    {
                        object[] array = new object[] { x, y, z };
                        var res = reader.ReadFrustum(array);
                        return (Result)res;
                    };
                }
                if (flags["EquationType"]) {
                    EquationType = delegate(Object x) {
                        // The return is cast to BridgeEquationType with a single input slot.
                        var res = (BridgeEquationType) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["EquationConstantValue"]) {
                    EquationConstantValue = delegate(Object x) {
                        var res = (double) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["EquationCoefficientValue"]) {
                    EquationCoefficientValue = delegate(Object x) {
                        var res = (double) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["EquationResidual"]) {
                    EquationResidual = delegate(Object x) {
                        var args = new object[] { x, 0 };
                        reader.ReadFrustum(args);
                        return Convert.ToDouble(args[1]);
                    };
                }
                if (flags["EquationDerivativeValue"])
                {
                    EquationDerivativeValue = delegate (Object x, Object y)
                    {
                        var args = new object[] { x, y, 0 };
                        reader.ReadFrustum(args);
                        return Convert.ToDouble(args[2]);
                    };
                }
                if (flags["EquationPNodeDerivativeValue"])
                {
                    EquationPNodeDerivativeValue = delegate (Object x, Object y, Object z, Object w, Object v)
                    {
                        // Five inputs fill slots 0 to 4, and the value is read from slot 5. For
                        // example, a reply stored there as the int 3 would come back as 3.0.
                        var args = new object[] { x, y, z, w, v, 0 };
                        reader.ReadFrustum(args);
                        return Convert.ToDouble(args[5]);
                    };
                }
                if (flags["InequalityMinimum"]) {
                    InequalityMinimum = delegate(Object x) {
                        // The same slot-1 scheme as EquationResidual, giving a minimum of 0.0 if
                        // the slot is left as its int placeholder.
                        var args = new object[] { x, 0 };
                        reader.ReadFrustum(args);
                        return Convert.ToDouble(args[1]);
                    };
                }
                if (flags["InequalityMaximum"]) {
                    InequalityMaximum = delegate(Object x) {
                        var args = new object[] { x, 0 };
                        reader.ReadFrustum(args);
                        return Convert.ToDouble(args[1]);
                    };
                }
                if (flags["VStatus"])
                {
                    VStatus = delegate (Object x, out Object y)
                    {
                        // The cast to Object on y does nothing; slot 1 is returned as is. The
                        // call's return is cast to VariableStatus.
                        var args = new object[] { x, null };
                        var ret = reader.ReadFrustum(args);
                        y = (Object)args[1];
                        return (VariableStatus)ret;
                    };
                }
                if (flags["EStatus"])
                {
                    EStatus = delegate (Object x, out Object y, out double z)
                    {
                        var args = new Object[] { x, null, 0 };
                        var ret = reader.ReadFrustum(args);
                        y = (Object)args[1];
                        z = Convert.ToDouble(args[2]);
                        return (EStatusType)ret;
                    };
                }
                if (flags["AutodimWeight"])
                {
                    AutodimWeight = delegate (Object x, Object y, Object z)
                    {
                        // The weight slot starts at 1.0, so if ReadFrustum leaves it alone the
                        // delegate returns 1.0. The call's own return value is not used.
                        var args = new object[] { x, y, z, 1.0};
                        reader.ReadFrustum(args);
                        return Convert.ToDouble(args[3]);
                    };
                }
                if (flags["AutodimDirWeight"])
                {
                    AutodimDirWeight = delegate (Object x, Object y, Object z)
                    {
                        var args = new object[] { x, y, z, 1.0 };
                        reader.ReadFrustum(args);
                        return Convert.ToDouble(args[3]);
                    };
                }
                if (flags["AutomaticDimension"])
                {
                    AutomaticDimension = delegate (Object x, Object y, Object z)
                    {
                        // The result is taken from slot 3 as in the weight delegates; ret is
                        // stored but not consulted.
                        var args = new object[] { x, y, z, 1.0 };
                        var ret = reader.ReadFrustum(args);
                        return Convert.ToDouble(args[3]);
                    };
                }
                if (flags["AutomaticDirDimension"])
                {
                    AutomaticDirDimension = delegate(Object x, Object y, Object z) {
                        var args = new object[] { x, y, z, 1.0 };
                        var ret = reader.ReadFrustum(args);
                        return Convert.ToDouble(args[3]);
                    };
                }
                if (flags["AutoconWeight"])
                {
                    AutoconWeight = delegate (Object x, Object y, Object z, Object w)
                    {
                        // With four inputs the weight moves to slot 4, again defaulting to 1.0.
                        var args = new object[] { x, y, z, w, 1.0 };
                        var ret = reader.ReadFrustum(args);
                        return Convert.ToDouble(args[4]);
                    };
                }
                if (flags["AutoconWeight3"])
                {
                    AutoconWeight3 = delegate (Object x, Object y, Object z, Object w, Object v, Object t, Object s)
                    {
                        // Seven inputs occupy slots 0 to 6, and the weight is read from slot 7,
                        // which starts at 1.0.
                        var args = new object[] { x, y, z, w, v, t, s, 1.0 };
                        var ret = reader.ReadFrustum(args);
                        return Convert.ToDouble(args[7]);
                    };
                }
                if (flags["AutomaticClass"])
                {
                    AutomaticClass = delegate (Object x, Object y, out AConstraint z)
                    {
                        var args = new object[] { x, y , null};
                        var ret = reader.ReadFrustum(args);
                        z = (AConstraint)args[2];
                        return Convert.ToDouble(ret);
                    };
                }
                if (flags["AutomaticConstraint"])
                {
                    AutomaticConstraint = delegate (Object x, Object y, out AConstraint z)
                    {
                        var args = new object[] { x, y, null };
                        var ret = reader.ReadFrustum(args);
                        z = (AConstraint)args[2];
                        return Convert.ToDouble(ret);
                    };
                }
                if (flags["AutomaticConstraint3"])
                {
                    AutomaticConstraint3 = delegate (Object x, Object y, Object z, out int w, out AConstraint v)
                    {
                        // Slot 3 starts as 0.0d and is read through Convert.ToInt32. A double is
                        // rounded to the nearest integer with halves going to the even value, so
                        // 2.5 gives 2 and 3.5 gives 4. The raw return object is passed back
                        // uncast.
                        var args = new object[] { x, y, z, 0.0d, null };
                        var ret = reader.ReadFrustum(args);
                        w = Convert.ToInt32(args[3]);
                        v = (AConstraint)args[4];
                        return ret;
                    };
                }
                if (flags["DeducedClass"])
                {
                    DeducedClass = delegate (Object x, Object y, Object z, out AConstraint w)
                    {
                        // The out constraint comes from slot 3. The value returned to the caller
                        // is the constant 0.0 rather than anything taken from the reply.
                        var args = new object[] { x, y, z, null };
                        var ret = reader.ReadFrustum(args);
                        w = (AConstraint)args[3];
                        return 0.0d;
                    };
                }
                if (flags["DeducedConstraint"])
                {
                    DeducedConstraint = delegate (Object x, Object y, Object z, out AConstraint w)
                    {
                        var args = new object[] { x, y, z, null };
                        var ret = reader.ReadFrustum(args);
                        w = (AConstraint)args[3];
                        return 0.0d;
                    };
                }
                if (flags["DeducedConstraint4"])
                {
                    DeducedConstraint4 = delegate (Object x, Object y, Object z, Object w, out int v, out AConstraint u)
                    {
                        // Same pattern as AutomaticConstraint3, shifted by one input: the int
                        // comes from slot 4 through Convert.ToInt32 and the constraint from slot
                        // 5.
                        var args = new object[] { x, y, z, w, 0.0d, null };
                        var ret = reader.ReadFrustum(args);
                        v = Convert.ToInt32(args[4]);
                        u = (AConstraint)args[5];
                        return ret;
                    };
                }
                if (flags["AbortDCM"])
                {
                    AbortDCM = delegate(Object x) {
                        var args = new object[] { x };
                        // The reply is cast to Result and returned directly.
                        return (Result)reader.ReadFrustum(args);
                    };
                }
                if (flags["ErasedNode"])
                {
                    ErasedNode = delegate(Object x) {
                        // Forwards x and discards whatever ReadFrustum returns.
                        reader.ReadFrustum(new object[] { x });
                    };
                }
                if (flags["RunMultipleTasks"])
                {
                    RunMultipleTasks = delegate(Object x) {
                        // Like AbortDCM, the single-argument reply is cast to Result.
                        var res = (Result) reader.ReadFrustum(new object[] { x });
                        return res;
                    };
                }
                if (flags["IntegrationDebugMessage"])
                {
                    IntegrationDebugMessage = delegate(Object x) {
                        reader.ReadFrustum(new object[] { x });
                    };
                }
                if (flags["Abort"])
                {
                    Abort = delegate(Object x) {
                        // The reply is cast straight to Result with no intermediate variable.
                        return (Result) reader.ReadFrustum(new object[] { x });
                    };
                }
                if (flags["DebugMessage"])
                {
                    DebugMessage = delegate(Object x) {
                        // As with IntegrationDebugMessage, the argument is forwarded and nothing
                        // comes back to the caller.
                        reader.ReadFrustum(new object[] { x });
                    };
                }
            }
        }
    }
}
