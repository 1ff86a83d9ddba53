using System;
using DraveVia;
using static DraveVia.DCM2;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    /// <summary>
    /// Contains all C# delegates to be called by the native DCM engine.
    /// </summary>
    public class DCMFrustum
    {
        /// <summary>
        /// Set on registration; callbacks below do not read it.
        /// </summary>
        static DCM2 mydcm;

        /// <summary>
        /// Assigns all C# callbacks to C++ calls
        /// </summary>
        /// <param name="dsp">The DCM2 Solver Provider.</param>
        public static void RegisterFrustum(DCM2 dsp)
        {
            mydcm = dsp;
            // The delegate set is read, filled and written back as a whole, so every callback must
            // be assigned before that final write.
            DCM2.FrustumDelegates fd = dsp.Frustum;
            fd.DebugMessage = DebugMessage;
            fd.GIdentify = GeometryIdentify;
            fd.GStatus = GeometryStatus;
            fd.NewUnderdefinedStatus = NewUnderdefinedStatus;
            fd.Transform = Transform;
            fd.GTransformBias = GTransformBias;
            fd.PointPoint = PointPoint;
            fd.LinePoint = LinePoint;
            fd.LineDirection = LineDirection;
            fd.CircleCenter = CircleCenter;
            fd.CircleRadius = CircleRadius;
            fd.CircleAllowZeroRadius = CircleAllowZeroRadius;
            fd.CircleAllowInversion = CircleAllowInversion;
            fd.SetRadius = CircleSetRadius;
            fd.EllipseCenter = EllipseCenter;
            fd.EllipseDirection = EllipseDirection;
            fd.EllipseMajorRadius = EllipseMajorRadius;
            fd.EllipseMinorRadius = EllipseMinorRadius;
            fd.SetMinorRadius = EllipseSetMinorRadius;
            fd.SetMajorRadius = EllipseSetMajorRadius;
            fd.EllipseDimensionParameter = EllipseDimensionParameter;
            fd.SplineChanged = SplineChanged;
            fd.SplineUpdate = SplineUpdate;
            fd.DimensionType = DimensionType;
            fd.DimensionValue = DimensionValue;
            fd.DirectedDistance = DirectedDistance;
            fd.DimensionParameter = HelpParameter;
            fd.DimensionParameterUpdate = HelpParameterUpdate;
            fd.DimensionAlignment = DimensionAlignment;
            fd.DimensionPoint = DimensionPoint;
            fd.DimensionPointUpdate = DimensionPointUpdate;
            fd.TangentAlignment = TangentAlignment;
            fd.PatternMultiplier = PatternMultiplier;
            fd.PatternValueUpdate = Pattern1DValueUpdate;
            fd.Pattern2DValueUpdate = Pattern2DValueUpdate;
            fd.Pattern2DMultipliers = Pattern2DMultipliers;
            fd.DimensionParameters = DimensionParameters;
            fd.DimensionParametersUpdate = DimensionParametersUpdate;
            fd.ErasedNode = ErasedNode;
            fd.AutomaticClass = AutomaticClass;
            fd.AutomaticConstraint = AutomaticConstraint;
            fd.AutoconWeight = AutoconstrainWeight;
            dsp.Frustum = fd;
        }

        /// <summary>
        /// Pattern directions return at once without this check. For geometry with an owner, the
        /// sketch-curve getter is read and its value thrown away, so anything that getter raises
        /// surfaces here, before the caller casts the object.
        /// </summary>
        static void Validate(object obj)
        {
            if (obj is DCMPatternDirection) {
                return;
            }

            if (obj is DCMGeometry geometry) {
                var owner = geometry.GetCollection();
                if (owner != null) {
                    var _ = owner.GetISketchCurve;
                }
            }
        }

        /// <summary>
        /// Returns the type of the geometry.
        /// </summary>
        /// <param name="obj">The geometry.</param>
        /// <returns>The type of the geometry.</returns>
        public static GType GeometryIdentify(object obj)
        {
            Validate(obj);
            // The solver's GType is cast straight from DCMGeometryType, so the two enums must stay
            // in step.
            return (GType)((IDCMGeometry)obj).Identify();
        }

        /// <summary>
        /// Update the status of the geometry.
        /// </summary>
        /// <param name="oldStatus">The old status.</param>
        /// <param name="newStatus">The new status.</param>
        /// <param name="obj">The geometry.</param>
        public static void GeometryStatus(GNodeStatus oldStatus,
            GNodeStatus newStatus, object obj)
        {
            var geometry = obj as DCMGeometry;
            // During a drag, a switch from over-defined to temporary success is ignored, so the
            // stored status stays over-defined until a status other than that pair arrives. Any
            // other change, or any change outside a drag, is stored. Non-geometry objects are
            // skipped by the null-conditional calls.
            if (geometry?.Owner.GetProvider.IsInDrag == true
                && oldStatus == GNodeStatus.dcmNodeStatusOverDefined
                && newStatus == GNodeStatus.dcmNodeStatusTemporarySuccess)
            {
                return;
            }

            geometry?.SetStatus((DCMNodeStatus)newStatus);
        }

        static void NewUnderdefinedStatus(UnderdefinedGStatus oldStatus,
            UnderdefinedGStatus newStatus, object obj)
        {
            if (!(obj is DCMGeometry geometry))
            {
                return;
            }

            var status = DCMUnderdefinedStatus.dcmUnderdefinedStatusUnknown;
            // Each flag set in the solver's value is copied by casting it to
            // DCMUnderdefinedStatus, so the two enums must share their bit values. A zero-valued
            // member always passes HasFlag, but OR-ing zero changes nothing.
            foreach (var f in from Enum e in Enum.GetValues(newStatus.GetType())
                where newStatus.HasFlag(e)
                select e) {
                status |= (DCMUnderdefinedStatus)f;
            }

            geometry.SetUnderdefinedStatus(status);
        }

        /// <summary>
        /// Transform a geometry.
        /// </summary>
        /// <param name="mat">The transformation matrix</param>
        /// <param name="obj">The geometry.</param>
        public static void Transform(double[] mat, object obj)
        {
            Validate(obj);
            ((IDCMGeometry)obj).Transform(mat);
        }

        /// <summary>
        /// Returns the position of the point.
        /// </summary>
        /// <param name="pos">The position.</param>
        /// <param name="obj">The geometry.</param>
        public static void PointPoint(out double[] pos, object obj)
        {
            Validate(obj);
            ((IDCMPoint)obj).Position(out pos);
        }

        /// <summary>
        /// Returns a point on the line.
        /// </summary>
        /// <param name="pos">The position.</param>
        /// <param name="obj">The geometry.</param>
        public static void LinePoint(out double[] pos, object obj)
        {
            Validate(obj);
            ((IDCMLine)obj).Position(out pos);
        }

        /// <summary>
        /// Returns the direction of the line.
        /// </summary>
        /// <param name="dir">The direction.</param>
        /// <param name="obj">The geometry.</param>
        public static void LineDirection(out double[] dir, object obj)
        {
            Validate(obj);
            ((IDCMLine)obj).Direction(out dir);
        }

        /// <summary>
        /// Returns the center of the circle.
        /// </summary>
        /// <param name="pos">The center.</param>
        /// <param name="obj">The geometry.</param>
        public static void CircleCenter(out double[] pos, object obj)
        {
            Validate(obj);
            ((IDCMCircle)obj).Position(out pos);
        }

        /// <summary>
        /// Returns the radius of the circle.
        /// </summary>
        /// <param name="obj">The geometry.</param>
        /// <returns>The radius of the circle.</returns>
        public static double CircleRadius(object obj)
        {
            Validate(obj);
            // The radius is read as is; no check is made on its value.
            return ((IDCMCircle)obj).Radius;
        }

        /// <summary>
        /// Indicates whether the circle radius can be 0
        /// </summary>
        /// <param name="obj">The geometry.</param>
        /// <returns>True if radius of a circle can be zero, otherwise false.</returns>
        public static AllowZeroRadius CircleAllowZeroRadius(object obj)
        {
            // Zero radius is always allowed, for every circle.
            return AllowZeroRadius.dcmAllowZeroRadius;
        }

        /// <summary>
        /// Indicates whether the two circles can invert.
        /// </summary>
        /// <param name="obj">The geometry.</param>
        /// <returns>True if circle can invert, otherwise false.</returns>
        public static AllowCircleInversion CircleAllowInversion(object obj)
        {
            // Circle inversion is always allowed.
            return AllowCircleInversion.dcmAllowCircleInversion;
        }

        /// <summary>
        /// Sets the radius of the circle.
        /// </summary>
        /// <param name="rad">The radius of the circle.</param>
        /// <param name="obj">The geometry.</param>
        public static void CircleSetRadius(double rad, object obj)
        {
            ((IDCMCircle)obj).Radius = rad;
        }

        /// <summary>
        /// Returns the center of the ellipse.
        /// </summary>
        /// <param name="pos">The center.</param>
        /// <param name="obj">The geometry.</param>
        public static void EllipseCenter(out double[] pos, object obj)
        {
            ((IDCMEllipse)obj).Position(out pos);
        }

        /// <summary>
        /// Returns the direction of the ellipse.
        /// </summary>
        /// <param name="dir">The direction.</param>
        /// <param name="obj">The geometry.</param>
        public static void EllipseDirection(out double[] dir, object obj)
        {
            ((IDCMEllipse)obj).Direction(out dir);
        }

        /// <summary>
        /// Returns the major radius of the ellipse.
        /// </summary>
        /// <param name="obj">The geometry.</param>
        /// <returns>The major radius of the ellipse.</returns>
        public static double EllipseMajorRadius(object obj)
        {
            return ((IDCMEllipse)obj).MajorRadius;
        }

        /// <summary>
        /// Returns the minor radius of the ellipse.
        /// </summary>
        /// <param name="obj">The geometry.</param>
        /// <returns>The minor radius of the ellipse.</returns>
        public static double EllipseMinorRadius(object obj)
        {
            return ((IDCMEllipse)obj).MinorRadius;
        }

        /// <summary>
        /// Sets the major radius of the ellipse.
        /// </summary>
        /// <param name="rad">The major radius of the ellipse.</param>
        /// <param name="obj">The geometry.</param>
        public static void EllipseSetMajorRadius(double rad, object obj)
        {
            ((IDCMEllipse)obj).MajorRadius = rad;
        }

        /// <summary>
        /// Sets the minor radius of the ellipse.
        /// </summary>
        /// <param name="rad">The minor radius of the ellipse.</param>
        /// <param name="obj">The geometry.</param>
        public static void EllipseSetMinorRadius(double rad, object obj)
        {
            ((IDCMEllipse)obj).MinorRadius = rad;
        }

        /// <summary>
        /// Returns the ellipse parameter and the current parameter.
        /// </summary>
        /// <param name="ad">The constraint.</param>
        /// <param name="ag">The geometry.</param>
        /// <param name="t">The current parameter.</param>
        /// <returns>Indicates which cardinal point is moved by editing the dimension.</returns>
        public static EllipseParameter EllipseDimensionParameter(object ad, object ag, out double t)
        {
            var geometry = (IDCMGeometry)ag;
            var constraint = (IDCMConstraint)ad;
            t = 0;
            if (constraint.ConstraintCreationType ==
                DCMConstraintCreationType.dcmInternalCardinalPoint)
            {
                var p = constraint.GetGeom(1) as IDCMPoint;
                var iSketchCurve = (geometry as IDCMEllipse)?.Owner.GetISketchCurve.TrimmedCurve.Curve;
                var iEllipse = iSketchCurve as IEllipse;
                bool ccw;
                if (iEllipse != null)
                {
                    var dirZ = geometry.Owner.GetISketchCurve.TransformToDCMPlane
                               * iEllipse.DirZ;
                    ccw = dirZ.Z > 0;
                }
                else
                {
                    ccw = false;
                }

                if (p != null)
                {
                    var pointType = p.GetPointType();
                    // Major points sit at 0 and pi whatever the sense. The minor points swap with
                    // it, so minor-first is pi/2 when counter-clockwise and 3pi/2 when clockwise.
                    // Any other point type leaves t at 0.
                    switch (pointType)
                    {
                        case DCMPointType.dcmPointEllipseMajorFirst:
                            t = 0;
                            break;
                        case DCMPointType.dcmPointEllipseMajorSecond:
                            t = Math.PI;
                            break;
                        case DCMPointType.dcmPointEllipseMinorFirst:
                            t = ccw ? Math.PI / 2.0 : Math.PI * 1.5;
                            break;
                        case DCMPointType.dcmPointEllipseMinorSecond:
                            t = ccw ? Math.PI * 1.5 : Math.PI / 2.0;
                            break;
                    }
                }

                // Internal cardinal-point constraints report the major radius. Every other
                // constraint reports the minor radius, with t left at 0.
                return EllipseParameter.ellipseMajorRadius;
            }

            return EllipseParameter.ellipseMinorRadius;
        }

        /// <summary>
        /// Invalidate the spline.
        /// </summary>
        /// <param name="obj">The geometry.</param>
        public static void SplineChanged(object obj)
        {
            ((IDCMSpline)obj).Change();
        }

        /// <summary>
        /// Update the spline.
        /// </summary>
        /// <param name="obj">The geometry.</param>
        /// <param name="mask">The spline data.</param>
        public static void SplineUpdate(object obj, BSDataMask mask)
        {
            ((IDCMSpline)obj).Update((DCMSplineMask)mask);
        }

        /// <summary>
        /// Returns the dimension type.
        /// </summary>
        /// <param name="obj">The geometry.</param>
        /// <returns>The dimension type.</returns>
        public static DType DimensionType(object obj)
        {
            var t = ((IDCMConstraint)obj).Identify();

            // Horizontal and vertical are reported as align when the object is a dimension and as
            // coincident otherwise; their axis is given separately by DirectedDistance.
            if (t == DCMConstraintType.dcmConstraintHorizontal
                || t == DCMConstraintType.dcmConstraintVertical)
            {
                t = (obj as IDCMDimension) != null
                    ? DCMConstraintType.dcmConstraintAlign
                    : DCMConstraintType.dcmConstraintCoincident;
            }

            if (t == DCMConstraintType.dcmConstraintPerpendicular)
            {
                // A perpendicular is sent as a normal constraint only when the constraint itself
                // asks for it.
                if (obj is DCMPerpendicular perp && perp.ShouldUseNormalConstraint())
                {
                    t = DCMConstraintType.dcmConstraintNormal;
                }
            }

            // An equal-length constraint is reported as equal distance, whatever its own Identify
            // returns.
            if (obj is DCMEqualLength)
            {
                t = DCMConstraintType.dcmConstraintEqualDistance;
            }

            return (DType)t;
        }

        /// <summary>
        /// Returns the dimension value.
        /// </summary>
        /// <param name="obj">The dimension.</param>
        /// <returns>The dimension value.</returns>
        public static double DimensionValue(object obj)
        {
            // Non-dimensions report 0.
            return (obj as IDCMDimension)?.DimensionValue ?? 0;
        }

        /// <summary>
        /// Returns the dimension axis.
        /// </summary>
        /// <param name="obj">The dimension.</param>
        /// <param name="dir">The dimension axis.</param>
        /// <param name="gn">The reference geometry.</param>
        /// <returns>The directed type.</returns>
        public static DirectedType DirectedDistance(object obj, out double[] dir, out object gn)
        {
            // Non-dimensions and dimensions other than horizontal or vertical get a zero axis, a
            // null reference geometry and an undirected result.
            dir = new[] { 0.0, 0.0 };
            gn = null;
            
            if (!(obj is IDCMDimension ad))
            {
                return DirectedType.dcmNotDirected;
            }

            var type = ad.Identify();
            if (type != DCMConstraintType.dcmConstraintHorizontal &&
                type != DCMConstraintType.dcmConstraintVertical)
            {
                return DirectedType.dcmNotDirected;
            }

            // Horizontal and vertical dimensions take the owner's alignment direction as their
            // axis. The reference geometry is always left null.
            dir = ad.Owner.AlignmentDirection;
            return DirectedType.dcmHorizontalVertical;
        }

        /// <summary>
        /// The dimension parameter.
        /// </summary>
        /// <param name="obj_d">The dimension.</param>
        /// <param name="obj_g">The geometry.</param>
        /// <returns>The help parameter.</returns>
        public static double HelpParameter(object obj_d, object obj_g)
        {
            // A geometry of the wrong type is passed on as null.
            return ((IDCMConstraint)obj_d).GetHelpParameter(obj_g as IDCMGeometry);
        }

        /// <summary>
        /// Update the dimension parameter.
        /// </summary>
        /// <param name="hpar">The help parameter.</param>
        /// <param name="obj_d">The dimension.</param>
        /// <param name="obj_g">The geometry.</param>
        public static void HelpParameterUpdate(double hpar, object obj_d, object obj_g)
        {
            ((IDCMConstraint)obj_d).SetHelpParameter(hpar, obj_g as IDCMGeometry);
        }

        public static void DimensionParameters(object obj, out double[] t)
        {
            // No parameters are supplied: both are always 0.
            t = new[] { 0.0, 0.0 };
        }

        /// <summary>
        /// Updates to these parameters are ignored.
        /// </summary>
        public static void DimensionParametersUpdate(object ad, double[] t)
        {
            
        }

        /// <summary>
        /// The ”Dimension arrow alignment option” defines the way how to arrange dimension arrows.
        /// </summary>
        /// <param name="obj">The dimension.</param>
        /// <returns>Always returns dcmArrowsOutTextInside</returns>
        public static DraveVia.DCM2.Alignment DimensionAlignment(object obj)
        {
            return DraveVia.DCM2.Alignment.dcmArrowsOutTextInside;
        }

        /// <summary>
        /// Returns the dimension point
        /// </summary>
        /// <param name="hpt">The dimension point</param>
        /// <param name="ad">The dimension</param>
        /// <param name="ag">The geometry</param>
        /// <returns>True if the dimension point is a valid point, otherwise false.</returns>
        public static bool DimensionPoint(out double[] hpt, object ad, object ag)
        {
            // When either object has the wrong type, the point is zeros and the result is false.
            bool flag = false;

            if (ad is IDCMConstraint dimension 
                && ag is IDCMGeometry geometry)
            {
                flag = dimension.HelpPoint(out hpt, geometry);
            }
            else
            {
                hpt = new[] { 0.0, 0.0 };
            }

            return flag;
        }

        /// <summary>
        /// Update the dimension point.
        /// </summary>
        /// <param name="hpt">The dimension point</param>
        /// <param name="ad">The dimension.</param>
        /// <param name="ag">The geometry.</param>
        static void DimensionPointUpdate(double[] hpt, object ad, object ag)
        {
            if (ad is IDCMConstraint dimension 
                && ag is IDCMGeometry geometry)
            {
                dimension.SetHelpPoint(hpt, geometry);
            }
        }

        /// <summary>
        /// Returns the tangent alignment.
        /// </summary>
        /// <param name="ad">The dimension.</param>
        /// <returns>The tangent alignment.</returns>
        static TanAlignment TangentAlignment(object ad)
        {
            // Always outer tangent alignment, whatever the dimension.
            return TanAlignment.dcmOutTangentAlignment;
        }

        static int PatternMultiplier(object ad, object ag1, object ag2)
        {
            // Only 1D and circular child patterns carry a multiplier. Anything else counts as a
            // multiplier of 1.
            if (ad is DCMChildPattern1D p1d)
            {
                return p1d.Multiplier;
            }

            if (ad is DCMChildPatternCircular pCirc)
            {
                return pCirc.Multiplier;
            }

            return 1;
        }

        static void Pattern1DValueUpdate(object ag, double v)
        {
            // This is a 3x3 matrix in row order whose only change from identity is 1/v in the last
            // diagonal slot. For example, v = 2 puts 0.5 there. With v = 0 the division gives
            // infinity, since double division does not throw.
            var d = new[] { 1.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 1.0 / v };
            switch (ag)
            {
                // For a linear pattern the matrix goes to its direction object; for a circular
                // pattern it goes to the pattern itself. Other objects are ignored.
                case DCMOneDPattern oneDPat:
                    oneDPat.PatternDirection.Transform(d);
                    break;
                case DCMCircularPattern circ:
                    circ.Transform(d);
                    break;
            }
        }

        static void Pattern2DValueUpdate(object ag, double v1, double v2)
        {
            var pat = ag as DCMTwoDPattern;
            // Each direction gets its own matrix built from its own value, with the same 1/v rule
            // as the 1D case.
            var d1 = new[] { 1.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 1.0 / v1 };
            var d2 = new[] { 1.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 1.0 / v2 };
            if (pat != null)
            {
                pat.PatternDirection1.Transform(d1);
                pat.PatternDirection2.Transform(d2);
            }
        }

        static void Pattern2DMultipliers(object ad, object ag1, object ag2, out int m1, out int m2)
        {
            var r = ad as DCMChildPattern2D;
            // Either multiplier falls back to 1 when the object is not a 2D child pattern.
            m1 = r?.Multiplier1 ?? 1;
            m2 = r?.Multiplier2 ?? 1;
        }

        static void AutomaticClass(DType type, object[] gn_array)
        {
            // Entries that are not geometry become null but stay in the list. An empty array adds
            // nothing.
            var items = gn_array.Select(o => o as IDCMGeometry).ToList();
            if (items.Count < 1)
            {
                return;
            }

            var candidate = (DCMConstraintType)type;
            // The forced-perpendicular class has no constraint type of its own, so it is filed as
            // perpendicular. The same mapping appears in the two methods below.
            if (type == DType.dcmClassForcedPerp)
            {
                candidate = DCMConstraintType.dcmConstraintPerpendicular;
            }

            // The deduced-constraint manager is reached through the first item's owner and may be
            // null, in which case nothing is recorded.
            var provider = items.First().Owner.GetProvider.GetDeducedConstraintManager();
            provider?.AddDeducedClass((DCMConstraintType)candidate, items);
        }

        static void AutomaticConstraint(DType type, object gn1,
            object gn2, double[] hpt1, double[] hpt2,
            double hpar1, double hpar2)
        {
            var candidate = (DCMConstraintType)type;
            // Both nodes must be geometry, or the suggestion is dropped.
            if (!(gn1 is IDCMGeometry geom1) || !(gn2 is IDCMGeometry geom2))
            {
                return;
            }

            if (type == DType.dcmClassForcedPerp)
            {
                candidate = DCMConstraintType.dcmConstraintPerpendicular;
            }

            // Help points and parameters are passed on only when both points exist. They are 2D,
            // so Z is set to 0.
            if (hpt1 != null && hpt2 != null)
            {
                var p1 = new Point3D(hpt1[0], hpt1[1], 0);
                var p2 = new Point3D(hpt2[0], hpt2[1], 0);
                var provider = geom1.Owner.GetProvider.GetDeducedConstraintManager();
                provider?.AddDeducedConstraint((DCMConstraintType)candidate, geom1,
                    geom2, p1, p2, hpar1, hpar2);
            }
            else
            {
                var provider = geom1.Owner.GetProvider.GetDeducedConstraintManager();
                provider?.AddDeducedConstraint((DCMConstraintType)candidate, geom1, geom2);
            }
        }

        static double AutoconstrainWeight(DType type, object gn1,
            object gn2, double[] hpt1, double[] hpt2,
            double hpar1, double hpar2)
        {
            var geomA = gn1 as IDCMGeometry;
            var geomB = gn2 as IDCMGeometry;
            if (geomA == null || geomB == null)
            {
                // Pairs that are not both geometry get a negative weight, so no suggestion is
                // formed for them.
                return -3.0;
            }

            DCMConstraintType candidate = (DCMConstraintType)type;
            if (type == DType.dcmClassForcedPerp)
            {
                candidate = DCMConstraintType.dcmConstraintPerpendicular;
            }
            return geomA.GetAutoconstrainWeight(candidate, geomB);
        }

        /// <summary>
        /// Remove the node.
        /// </summary>
        /// <param name="type">The type of node.</param>
        /// <param name="obj">The tobject</param>
        public static void ErasedNode(NodeType type, object obj)
        {
            (obj as DCMDimension)?.Delete();
        }

        /// <summary>
        /// Returns the transform bias.
        /// </summary>
        /// <param name="ag">The geometry.</param>
        /// <param name="w">The weight.</param>
        /// <returns>The transform bias.</returns>
        
            public static TransformBias GTransformBias(object ag, out double w)
        {
            if (ag is IDCMPoint pt)
            {
                // The four ellipse cardinal points get translation bias with weight 1.
                if (pt.GetPointType() == DCMPointType.dcmPointEllipseMajorFirst ||
                    pt.GetPointType() == DCMPointType.dcmPointEllipseMajorSecond ||
                    pt.GetPointType() == DCMPointType.dcmPointEllipseMinorFirst ||
                    pt.GetPointType() == DCMPointType.dcmPointEllipseMinorSecond)
                {
                    w = 1.0;
                    return TransformBias.dcmTranslationBias;
                }
            }

            // An ordinary point also gets translation bias when it belongs to a patterned
            // constraint that is a circular pattern. Every other node gets no bias and weight 0.
            if (ag is IDCMPoint pt2 && pt2.GetPointType() == DCMPointType.dcmPointNormal &&
                pt2.GetConstraints().Where(dcmConstraint => dcmConstraint.Identify() == DCMConstraintType.dcmConstraintPatterned).OfType<DCMCircularPattern>().Any())
            {
                w = 1.0;
                return TransformBias.dcmTranslationBias;
            }

            w = 0.0;
            return TransformBias.dcmNoTranslationBias;
        }

        /// <summary>
        /// Receives debug messages from the solver.
        /// </summary>
        /// <param name="mtype">The debug message type.</param>
        /// <param name="message">The message.</param>
        /// <param name="details">The details.</param>
        public static void DebugMessage(DebugMessageType mtype, string message, string details)
        {
            // Every message type is received and then ignored.
            switch (mtype)
            {
                case DebugMessageType.dcmNoDebugMessage:
                    break;
                case DebugMessageType.dcmErrorDebugMessage:
                    break;
                case DebugMessageType.dcmWarningDebugMessage:
                    break;
                case DebugMessageType.dcmUserRequestedDebugMessage:
                    break;
            }
        }
    }
}
