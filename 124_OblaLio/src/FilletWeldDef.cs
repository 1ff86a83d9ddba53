/*
 * Holds an intermittent fillet weld definition and rebuilds its stored wire geometry when its
 * parameters change. UpdateParams checks the incoming data type and, on a real change, backs up
 * state and passes control to SetParamsAndRecomputeDefinition, which sorts the change into
 * count-only or length-only and rebuilds each stored wire. Both rebuild helpers follow one
 * pattern: a factor from computeScale, a base curve from GetBaseCurve, then one chord segment per
 * weld placed with EvaluateAlong. The helpers read the old parameters from the data field, so that
 * field is replaced only after every wire is rebuilt. Evaluation, cloning and serialization
 * overrides connect the class to its base.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// A Fillet Weld Def definition.
    /// </summary>
    [Serializable]
    public class FilletWeldDef : WeldObjectDef, IFilletWeldDef
    {
        public FilletWeldDef(IDefinition parent, FilletWeldData data)
            : base(parent, data)
        {}
 
        protected FilletWeldDef(FilletWeldDef other)
            : base(other)
        {
            // The copy gets its own clone of the weld data, so later parameter edits on either
            // definition don't reach the other through a shared data object.
            this.data = other.data.Clone() as FilletWeldData;
        }

        /// <summary>
        /// Hides the base method only to narrow the return type to IWeldObject; the work is done by
        /// the base call.
        /// </summary>
        public new IWeldObject GetEvaluation(IEvalContext context)
        {
            return base.GetEvaluation(context);
        }

        protected override IEvaluation CreateEvaluationImp(IEvalContext context)
        {
            // The new feature is seeded with the last valid update state and weld geometry held by
            // the definition, so a new evaluation starts from the most recent good result.
            FilletWeld feature = new FilletWeld(context, this);
            feature.SetUpdateStateAndGeometryFromDef(lastValidUpdateState, lastValidWeldGeometry);
            return feature;
        }

        protected override IDefinition CloneImpl(WeldObjectDef weldObjectDef)
        {
            // The argument is not used; the copy constructor clones this instance.
            return new FilletWeldDef(this);
        }

        public override void UpdateParams(IWeldObject weld, AWeldData newData)
        {
            // If we could cast the new data passed to us and the new weldData is not the same as our weldData then
            // setParamsAndRecomputeDefinition.
            if ((newData is FilletWeldData) && !(data.Equals(newData)))
            {
                // Backup runs before any geometry or data is touched.
                base.Backup();
                this.SetParamsAndRecomputeDefinition(weld, (newData as FilletWeldData));
            }
            else if (!(newData is FilletWeldData))
            {
                throw new Exception("Not right parameters");
            }
        }

        private void SetParamsAndRecomputeDefinition(IWeldObject weld, FilletWeldData newFilletWeldData)
        {
            // At most one of these flags is true: each one requires exactly one intermittent field
            // to differ, with length and pitch compared within LengthAccuracy. If the count and
            // the length change together, neither the count flag nor the length flag is set.
            bool isNumberOfWeldsChanged = this.data.InterData.NumberOfWelds != newFilletWeldData.InterData.NumberOfWelds
                && this.data.InterData.IsAngular == newFilletWeldData.InterData.IsAngular
                && this.data.InterData.IsAtCenter == newFilletWeldData.InterData.IsAtCenter
                && Math.Abs(this.data.InterData.Length - newFilletWeldData.InterData.Length) < Accuracy.LengthAccuracy
                && Math.Abs(this.data.InterData.Pitch - newFilletWeldData.InterData.Pitch) < Accuracy.LengthAccuracy;
            bool isLengthChanged = this.data.InterData.NumberOfWelds == newFilletWeldData.InterData.NumberOfWelds
                && this.data.InterData.IsAngular == newFilletWeldData.InterData.IsAngular
                && this.data.InterData.IsAtCenter == newFilletWeldData.InterData.IsAtCenter
                && Math.Abs(this.data.InterData.Length - newFilletWeldData.InterData.Length) > Accuracy.LengthAccuracy
                && Math.Abs(this.data.InterData.Pitch - newFilletWeldData.InterData.Pitch) < Accuracy.LengthAccuracy;
            bool isPitchChanged = this.data.InterData.NumberOfWelds == newFilletWeldData.InterData.NumberOfWelds
                && this.data.InterData.IsAngular == newFilletWeldData.InterData.IsAngular
                && this.data.InterData.IsAtCenter == newFilletWeldData.InterData.IsAtCenter
                && Math.Abs(this.data.InterData.Length - newFilletWeldData.InterData.Length) < Accuracy.LengthAccuracy
                && Math.Abs(this.data.InterData.Pitch - newFilletWeldData.InterData.Pitch) > Accuracy.LengthAccuracy;
            // Wires are rebuilt in stored order, and the list replaces the stored wires as a
            // whole.
            List<WeldWire> newWires = new List<WeldWire>();
            foreach (WeldWire oldWire in StoredGeometry.Wires)
            {
                WeldWire newWire = null;
                if(isNumberOfWeldsChanged)
                {
                    newWire = this.computeNewWireDueToNewNumberOfElements(weld, oldWire, newFilletWeldData);
                }
                if(isLengthChanged)
                {
                    // The length check follows the count check, but both flags can't be set at
                    // once, so at most one rebuild runs for each wire.
                    newWire = this.ComputeNewWireDueToNewLength(weld, oldWire, newFilletWeldData);
                }
                newWires.Add(newWire);
            }
            StoredGeometry.ClearWires();
            StoredGeometry.SetWires(newWires);
            // This assignment has to come after the loop, because the rebuild helpers read the old
            // length, pitch and count from this.data.
            this.data = newFilletWeldData;
        }

        private WeldWire ComputeNewWireDueToNewLength(IWeldObject weld, WeldWire weldWire, FilletWeldData newFilletWeldData)
        {
            double scale = this.computeScale(weldWire);

            // We are expected to have a single edge or a single arc!
            ICurve baseCurve = FilletWeldDef.GetBaseCurve(weldWire);
            double allLength = this.data.InterData.Length;
            // The span is pitch times count, for example pitch 50 with 4 welds gives 200.
            double allPitch = this.data.InterData.Pitch * this.data.InterData.NumberOfWelds;
            double minScale = this.data.InterData.Length / this.data.InterData.Pitch;
            WeldIntermittentData newInterData = newFilletWeldData.InterData;
            double newPitch = 0;
            int newNumberOfElements = 0;
            double newLength = newFilletWeldData.InterData.Length;
            // A new length that is not longer than the old pitch keeps the old pitch and count, so
            // the welds only grow or shrink in place.
            if (newLength > data.InterData.Pitch)
            {
                // The cast truncates, and the old total span is spread over the new count.
                // Example: pitch 50 with 4 welds gives a span of 200, and a new length of 60 gives
                // 3 welds at pitch 66.67. A length above the span still gives 1 weld, at a pitch
                // equal to the span.
                newNumberOfElements = Math.Max(1, (int)(allPitch / (newLength)));
                newPitch = allPitch / newNumberOfElements;
            }
            else
            {
                newPitch = data.InterData.Pitch;
                newNumberOfElements = data.InterData.NumberOfWelds;
            }
            newInterData.NumberOfWelds = newNumberOfElements;
            newInterData.Pitch = newPitch;
            newInterData.Length = newLength;
            List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            // Length and pitch are multiplied by the factor from computeScale before they are used
            // as distances along the base curve.
            double startWeldLength = newLength * scale;
            double startPitch = newPitch * scale;
            for(int k = 0; k < newInterData.NumberOfWelds; ++k)
            {
                // Get next curve
                Point3D start, end;
                // Weld k starts k pitches from the start of the base curve. Example: with pitch
                // 40, weld 2 runs from 80 to 80 plus the weld length.
                double startParam = (k * startPitch);
                double endParam = startParam + startWeldLength;
                start = EvaluateAlong(baseCurve, weldWire, startParam);
                end = EvaluateAlong(baseCurve, weldWire, endParam);

                // Each weld becomes a straight chord between its two evaluated points. On an arc
                // this chord is shorter than the arc length between them, but the segment is still
                // trimmed to the full weld length.
                Vector derivative = new Vector(end.X - start.X, end.Y - start.Y, end.Z - start.Z);
                // Any chord shorter than LengthAccuracy gets no segment, so the wire can end up
                // with fewer curves than the weld count.
                if (derivative.Magnitude > Accuracy.LengthAccuracy)
                {
                    var dir = new Direction(derivative / derivative.Magnitude);
                    Line lineForCurve = new Line(start, dir);
                    curves.Add(new TrimmedCurve(lineForCurve, new Interval(0, startWeldLength)));
                }
            }
            // The changed intermittent values and the new curves are written back into the
            // incoming data, and the caller then stores that data as this definition's data.
            newFilletWeldData.InterData = newInterData;
            WeldWire wire = new WeldWire(curves);
            newFilletWeldData.SetCurves(curves);
            return wire;
        }
 
        private WeldWire computeNewWireDueToNewNumberOfElements(IWeldObject weld, WeldWire weldWire, FilletWeldData newFilletWeldData)
        {
            double scale = this.computeScale(weldWire);
         
            // We are expected to have a single edge or a single arc!
            ICurve baseCurve = GetBaseCurve(weldWire);
            double allLength = this.data.InterData.Length;
            double allPitch = this.data.InterData.Pitch * this.data.InterData.NumberOfWelds;
            double minScale = this.data.InterData.Length / this.data.InterData.Pitch;
            // The old span is spread over the new count while keeping the old ratio of length to
            // pitch. Example: length 20, pitch 50 and 4 welds give span 200 and ratio 0.4, so 5
            // welds get pitch 40 and length 16.
            double newPitch = allPitch / newFilletWeldData.InterData.NumberOfWelds;
            double newLength = minScale * newPitch;
            WeldIntermittentData newInterData = newFilletWeldData.InterData;
            newInterData.Length = newLength;
            newInterData.Pitch = newPitch;
            double newMinScale = 1.0 / newInterData.NumberOfWelds;
            List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            double startWeldLength = newLength * scale;
            double startPitch = newPitch * scale;
            for(int k = 0; k < newInterData.NumberOfWelds; ++k)
            {
                // Get next curve
                Point3D start, end;
                double startParam = (k * startPitch);
                double endParam = startParam + startWeldLength;
                start = EvaluateAlong(baseCurve, weldWire, startParam);
                end = EvaluateAlong(baseCurve, weldWire, endParam);

                Vector derivative = new Vector(end.X - start.X, end.Y - start.Y, end.Z - start.Z);
                if (derivative.Magnitude > Accuracy.LengthAccuracy)
                {
                    var dir = new Direction(derivative / derivative.Magnitude);
                    Line lineForCurve = new Line(start, dir);
                    curves.Add(new TrimmedCurve(lineForCurve, new Interval(0, startWeldLength)));
                }
            }
            newFilletWeldData.InterData = newInterData;
            WeldWire wire = new WeldWire(curves);
            newFilletWeldData.SetCurves(curves);
            return wire;
        }

        /// <summary>
        /// Divides the total length of the wire's segments by the weld count to get a measured
        /// per-weld length.
        /// </summary>
        private double computeScale(WeldWire weldWire)
        {
            double length = 0;
            for (int i = 0; i < weldWire.NPolylines; ++i)
            {
                ITrimmedCurve curve = weldWire.GetCurve(i);
                length += curve.Length;
            }
            double weldLength = length / this.data.InterData.NumberOfWelds;
            double scale = 1;
            // The factor changes only when the measured and stored lengths differ by more than
            // 0.001 and their ratio is within 0.0001 of 0.0254. Example: stored length 10 and 4
            // segments totalling 1.016 give 0.254 per weld, so the factor becomes 0.0254. In every
            // other case it stays 1.
            if (Math.Abs(this.data.InterData.Length - weldLength) > 0.001 && Math.Abs(weldLength / this.data.InterData.Length - 0.0254) < 0.0001)
            {
                scale = 25.4e-3;
            }
            return scale;
        }

        private static ICurve GetBaseCurve(WeldWire weldWire)
        {
            int i;
            for (i = 0; i < weldWire.NPolylines; i++)
            {
                if (!weldWire.GetCurve(i).IsGeometry<ILine>())
                    break;
            }

            bool isStraightWire = true;
            {
                // If the first segment is not a line, its curve is returned as it is and treated
                // as the base for the whole wire.
                ILine curve = weldWire.GetCurve(0).Curve as ILine;
                if (curve == null)
                    return weldWire.GetCurve(0).Curve;
                SortedDictionary<double, ICurveEvaluation> paramValues = new SortedDictionary<double, ICurveEvaluation>();
                for (int i1 = 0; i1 < weldWire.NPolylines; i1++)
                {
                    ITrimmedCurve trimmedCurve = weldWire.GetCurve(i1);
                    ICurve geometry = trimmedCurve.Curve;

                    // The start and end of every segment are projected onto the first segment's
                    // line. A shared endpoint gives the same parameter, so it is stored only once.
                    ICurveEvaluation mat = curve.ProjectPoint(trimmedCurve.StartPoint);
                    paramValues[mat.Param] = mat;

                    ICurveEvaluation mat1 = curve.ProjectPoint(trimmedCurve.EndPoint);
                    paramValues[mat1.Param] = mat1;
                }
                if (isStraightWire)
                {
                    // The base line runs from the point with the smallest projected parameter
                    // toward the point with the largest, so it covers the full extent of the wire.
                    Point3D start = paramValues.GetFirstMember().Value.Point;

                    Vector dir = paramValues.GetLastMember().Value.Point - start;
                    if (dir.Magnitude > Accuracy.LengthAccuracy)
                    {
                        Direction direction = new Direction(dir / dir.Magnitude);
                        return new Line(start, direction);
                    }
                }
                // Null comes back when the projected extent is no longer than LengthAccuracy.
                return null;
            }
        }

        /// <summary>
        /// The base line is evaluated by length from its origin; an arc, which GetBaseCurve returns
        /// as it is, is walked by length from the start of the wire's first segment.
        /// </summary>
        private static Point3D EvaluateAlong(ICurve baseCurve, WeldWire weldWire, double length)
        {
            // A line returned by GetBaseCurve is built from a start point and a unit direction, so
            // its parameter here is taken as the distance from that start.
            if (baseCurve is ILine)
                return baseCurve.Evaluate(length).Point;
            double param;
            baseCurve.TryGetLengthParam(weldWire.GetCurve(0).Interval.Start, length, out param);
            return baseCurve.Evaluate(param).Point;
        }

        #region AWeldObjectDef Stuff
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            // Updates for this definition use the default worker, which does no post-update step.
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }
        #endregion

        #region WeldObjectDef Stuff
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        public override bool Update()
        {
            // Only the result of the base update is reported; there is no fillet-specific update
            // step.
            if (!base.Update())
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Serialization/Deserialization
        internal FilletWeldDef(IDeserializationProxy proxy) : base(proxy)
        {}

        internal override void GetObjectDataImpl(System.Runtime.Serialization.SerializationInfo info)
        {
            // Records FilletWeldDef_v1 as the type to create when the serialized definition is
            // read back.
            DeserializationProxy.SetType(info, typeof(FilletWeldDef_v1));
        }

        internal override void SetObjectDataImpl(AWeldObjectDef_v1 aWeldObjectDefV1)
        {
        }
        #endregion

        #region IHasLayerDef
        /// <summary>
        /// The explicit interface member reads and writes the LayerId property of this definition.
        /// </summary>
        ObjectId IHasLayerDef.LayerId
        {
            get { return LayerId; }
            set { LayerId = value; }
        }
        #endregion // IHasLayerDef
    }
}
