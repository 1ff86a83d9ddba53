namespace OblaLio
{
    using System;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Serialization;
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// A definition for working with weld objects
    /// </summary>
    /// 
    [Serializable]
    public abstract class WeldObjectDef : LayeredDefinitionWithUpdate, IWeldObjectDef, IHasLayerDef, ITransformable, ISerializable
	{
        protected AWeldData data;
        /// <summary>
        /// Contains the last valid geometry object created by the weld evaluation, used for undo/rollback scenarios
        /// </summary>
        protected IWeldGeometry lastValidWeldGeometry;
        protected WeldObject.WeldGeometryUpdateState lastValidUpdateState = WeldObject.WeldGeometryUpdateState.Empty;

        protected int createdInVersion;

        /// <summary>
        /// Full constructor for a definition
        /// </summary>
        /// <param name="parent">The parent IDefinition</param>
        /// <param name="data">
        /// The geometry object containing the weld points, shapes, and parameters
        /// </param>
        /// 
        protected WeldObjectDef(IDefinition parent, AWeldData data)
            : base(parent)
        {
            // New definitions are stamped with this release so evaluation follows its current
            // rules.
            createdInVersion = (int)BuildVersion.MajorReleaseVersions.MELMEDEX2023R2;
            this.data = data;
            lastValidWeldGeometry = null;
            lastValidUpdateState = WeldObject.WeldGeometryUpdateState.Empty;
        }

        /// <summary>
        /// Contains drawn shapes, lengths of the weld, reinforcement, etc.
        /// </summary>
        public AWeldData Parameters
		{
            get { return data; }
		}

        protected static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        /// <summary>
        /// Creates the evaluation of this definition.
        /// </summary>
        /// <param name="context">Evaluation context to operate in.</param>
        /// <returns>The created evaluation.</returns>
        protected abstract IEvaluation CreateEvaluationImp(IEvalContext context);

        protected abstract IDefinition CloneImpl(WeldObjectDef weldObjectDef);

        /// <summary>
        /// Updates the parameters of the weld.
        /// </summary>
        /// <param name="weld">The weld to update</param>
        /// <param name="newData">The new parameters</param>
        public abstract void UpdateParams(IWeldObject weld, AWeldData newData);

        /// <summary>
        /// Use for making a copy of this evaluation
        /// </summary>
        protected WeldObjectDef(WeldObjectDef other)
            : base(other)
        {
            createdInVersion = other.createdInVersion;
            // The copied data is cast to AWeldData, so every data type is kept.
            data = other.data.Clone() as AWeldData;    //create a new data obj
            // The stored geometry is cloned so undo state is not shared between the copy and the
            // original.
            lastValidWeldGeometry = other.lastValidWeldGeometry?.Clone();
            lastValidUpdateState = other.lastValidUpdateState;
        }

        
        public IWeldObject GetEvaluation(IEvalContext context)
        {
            return (IWeldObject)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return this.CreateEvaluationImp(context);
        }

        public sealed override IDefinition Clone()
        {
            return CloneImpl(this);
        }

        /// <summary>
        /// Method to move a weld point to a new position, rebuilding
        /// the curves that start or end at the point.
        /// </summary>
        /// <param name="p0">The point to move</param>
        /// <param name="newPos">New position of the point</param>
        internal void SetPoint(IWeldPoint p0, Point3D newPos)
        {
            // Backup must run before data changes so the edit can be undone.
            Backup();
            List<ITrimmedCurve> lstCurves = new List<ITrimmedCurve>();
            foreach (ITrimmedCurve tc in data.Curves)
            {
                // Each curve is tested against its start first, so a closed curve whose ends both
                // meet the point is rebuilt only from its start.
                if (Point3D.GetDistanceSquaredOfTwoPoints(p0.Position, tc.StartPoint) < Accuracy.LengthAccuracySquared)
                {
                    //the point is the start of this curve, rebuild it from the new position
                    if (tc.Curve is ILine)
                    {
                        Vector v = tc.EndPoint - newPos;
                        double dist = v.Magnitude;
                        // If newPos equals the far end, dist is zero and this division gives
                        // non-finite components.
                        v /= dist;
                        Direction dir = new Direction(v);

                        ITrimmedCurve tc3 = TrimmedCurve.Create(new Line(newPos, dir), new Interval(0, dist));
                        lstCurves.Add(tc3);
                    }
                    else if (tc.Curve is ICircle)
                    {
                        ICircle circ = tc.Curve as ICircle;

                        // When the new position lies in the old circle's plane, the arc is rebuilt
                        // in that plane: its centre is the projection of the old centre onto the
                        // perpendicular bisector of the chord, so both ends stay on the new
                        // circle.
                        if (Point3D.GetDistanceSquaredOfTwoPoints(circ.Plane.ProjectPoint(newPos).Point, newPos) < Accuracy.LengthAccuracySquared)
                        {
                            Vector v = tc.EndPoint - newPos;
                            Direction xDir = new Direction(v);

                            Point3D mid = newPos + xDir * v.Magnitude / 2;
                            Direction yDir = Direction.Cross(xDir, circ.DirZ);

                            Line midPerpBisector = new Line(mid, yDir);
                            ICurveEvaluation ce = midPerpBisector.ProjectPoint(circ.Origin);

                            Direction xPrime = new Direction(newPos - ce.Point);
                            Direction yPrime = Direction.Cross(circ.DirZ, xPrime);

                            Circle circNew = new Circle(ce.Point, xPrime, yPrime,
                                (newPos - ce.Point).Magnitude);
                            ICurveEvaluation ceNew = circNew.ProjectPoint(tc.EndPoint);
                            ITrimmedCurve tc2 = TrimmedCurve.Create(circNew, new Interval(0, ceNew.Param));
                            lstCurves.Add(tc2);
                        }
                        else
                        {
                            // Off-plane case: the new plane is spanned by the chord and the
                            // direction from the fixed end toward the old centre, and its normal
                            // is zStar.
                            Vector v = tc.EndPoint - newPos;
                            Direction xDir = new Direction(v);

                            Point3D mid = newPos + xDir * v.Magnitude / 2;

                            Direction zStar = Direction.Cross(xDir, new Direction(circ.Origin - tc.EndPoint));
                            Direction yDir = Direction.Cross(zStar, xDir);

                            Line midPerpBisector = new Line(mid, yDir);
                            ICurveEvaluation ce = midPerpBisector.ProjectPoint(circ.Origin);

                            Direction xPrime = new Direction(newPos - ce.Point);
                            Direction yPrime = Direction.Cross(zStar, xPrime);

                            Circle circNew = new Circle(ce.Point, xPrime, yPrime,
                                (newPos - ce.Point).Magnitude);
                            ICurveEvaluation ceNew = circNew.ProjectPoint(tc.EndPoint);
                            ITrimmedCurve tc2 = TrimmedCurve.Create(circNew, new Interval(0, ceNew.Param));
                            lstCurves.Add(tc2);
                            
                        }
                    }
                    else
                    {
                        Vector v = tc.EndPoint - newPos;
                        double dist = v.Magnitude;
                        v /= dist;
                        Direction dir = new Direction(v);

                        ITrimmedCurve tc3 = TrimmedCurve.Create(new Line(newPos, dir), new Interval(0, dist));
                        lstCurves.Add(tc3);
                    }
                }
                else if (Point3D.GetDistanceSquaredOfTwoPoints(p0.Position, tc.EndPoint) < Accuracy.LengthAccuracySquared)
                {
                    //the point is the end of this curve, rebuild it to the new position
                    if (tc.Curve is ILine)
                    {
                        Vector v = newPos - tc.StartPoint;
                        double dist = v.Magnitude;
                        v /= dist;
                        Direction dir = new Direction(v);
                        ITrimmedCurve tc3 = TrimmedCurve.Create(new Line(tc.StartPoint, dir), new Interval(0, dist));
                        lstCurves.Add(tc3);
                    }
                    else if (tc.Curve is ICircle)
                    {
                        ICircle circ = tc.Curve as ICircle;
                        if (Point3D.GetDistanceSquaredOfTwoPoints(circ.Plane.ProjectPoint(newPos).Point, newPos) < Accuracy.LengthAccuracySquared)
                        {
                            Vector v = newPos - tc.StartPoint;
                            Direction xDir = new Direction(v);

                            Point3D mid = tc.StartPoint + xDir * v.Magnitude / 2;
                            Direction yDir = Direction.Cross(xDir, circ.DirZ);

                            Line midPerpBisector = new Line(mid, yDir);
                            ICurveEvaluation ce = midPerpBisector.ProjectPoint(circ.Origin);

                            Direction xPrime = new Direction(tc.StartPoint - ce.Point);
                            Direction yPrime = Direction.Cross(circ.DirZ, xPrime);

                            Circle circNew = new Circle(ce.Point, xPrime, yPrime,
                                (tc.StartPoint - ce.Point).Magnitude);
                            ICurveEvaluation ceNew = circNew.ProjectPoint(newPos);
                            ITrimmedCurve tc2 = TrimmedCurve.Create(circNew, new Interval(0, ceNew.Param));
                            lstCurves.Add(tc2);
                        }
                        else
                        {
                            Vector v = tc.StartPoint - newPos;
                            Direction xDir = new Direction(v);
                            Point3D mid = newPos + xDir * v.Magnitude / 2;

                            Direction zStar = Direction.Cross(xDir, new Direction(circ.Origin - tc.StartPoint));
                            Direction yDir = Direction.Cross(zStar, xDir);

                            Line midPerpBisector = new Line(mid, yDir);
                            ICurveEvaluation ce = midPerpBisector.ProjectPoint(circ.Origin);

                            Direction xPrime = new Direction(newPos - ce.Point);
                            Direction yPrime = Direction.Cross(zStar, xPrime);

                            Circle circNew = new Circle(ce.Point, xPrime, yPrime,
                                (tc.StartPoint - ce.Point).Magnitude);
                            ICurveEvaluation ceNew = circNew.ProjectPoint(newPos);
                            ITrimmedCurve tc2 = TrimmedCurve.Create(circNew, new Interval(0, ceNew.Param));
                            lstCurves.Add(tc2);

                        }
                    }
                    else
                    {
                        Vector v = newPos - tc.StartPoint;
                        double dist = v.Magnitude;
                        v /= dist;
                        Direction dir = new Direction(v);
                        ITrimmedCurve tc3 = TrimmedCurve.Create(new Line(tc.StartPoint, dir), new Interval(0, dist));
                        lstCurves.Add(tc3);
                    }
                }
                else
                {
                    //other segments need no modification
                    lstCurves.Add(tc);
                }
            }
            // Rebuilt curves replace the whole list, and the weld is no longer intermittent after
            // any point move.
            data.SetCurves(lstCurves);
            data.SetIsIntermittent(false);
        }

        /// <summary>
        /// delete the curves connecting to the point
        /// </summary>
        /// <param name="p0">the point</param>
        internal void DeletePoint(IWeldPoint p0)
        {
            Backup();
            bool deleted = false;
            List<ITrimmedCurve> lstCurves = new List<ITrimmedCurve>();
            foreach (ITrimmedCurve tc in data.Curves)
            {
                // A curve is removed if either of its ends meets the point, so deleting a shared
                // point removes every curve joined at it.
                if (Point3D.GetDistanceOfTwoPoints(p0.Position, tc.StartPoint) < Accuracy.LengthAccuracy ||
                    Point3D.GetDistanceOfTwoPoints(p0.Position, tc.EndPoint) < Accuracy.LengthAccuracy)
                {
                    //deleted
                    deleted = true;
                    continue;
                }
                lstCurves.Add(tc);
            }

            // Data is only replaced when something was removed, so a point that meets no curve
            // leaves the intermittent flag as it is.
            if (deleted)
            {
                data.SetCurves(lstCurves);
                data.SetIsIntermittent(false);
            }
        }

        /// <summary>
        /// apply the transformation to the design
        /// </summary>
        /// <param name="transform">the transformation</param>
        public void Transform(Matrix transform)
        {
            // An identity transform returns early so no undo backup is recorded.
            if (transform.IsIdentity)
            {
                return;
            }

            Backup();

            List<ITrimmedCurve> lstCurves = new List<ITrimmedCurve>();

            foreach (ITrimmedCurve tc in data.Curves)
            {
                ITrimmedCurve tc2 = TrimmedCurve.Create(tc, transform);
                lstCurves.Add(tc2);
            }

            data.SetCurves(lstCurves);
            // The stored last valid geometry is transformed too, so a rollback stays in the same
            // place as the moved curves.
            this.StoredGeometry?.Transform(transform);
        }

        bool? IHasLayerDef.IsLocked
        {
            get { return null; }
            set { }
        }

        LineStyleId IHasLayerDef.LineStyleId
        {
            get { return null; }
            set { }
        }

        LineWeight IHasLayerDef.LineWeight
        {
            get { return LineWeight.None; }
            set { }
        }

        protected internal WeldObjectDef(IDeserializationProxy proxy)
            : base(proxy) { }

        /// <summary>
        /// Method for getting serialization data. 
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("data", this.data);
            info.AddValue("createdInVersion", this.createdInVersion);
            info.AddValue("lastValidWeldGeometry", this.lastValidWeldGeometry);
            info.AddValue("lastValidUpdateState", this.lastValidUpdateState);
            // Subclasses append their own fields after the base ones.
            this.GetObjectDataImpl(info);
        }

        internal abstract void GetObjectDataImpl(SerializationInfo info);

        internal void SetObjectData(AWeldObjectDef_v1 data)
        {
            this.data = data.data;
            this.createdInVersion = data.createdInVersion;
            this.lastValidUpdateState = data.lastValidUpdateState;
            this.lastValidWeldGeometry = data.lastValidWeldGeometry;
            this.SetObjectDataImpl(data);
        }

        internal abstract void SetObjectDataImpl(AWeldObjectDef_v1 aWeldObjectDefV1);
        #region LastValidGeometry
        /// <summary>
        /// The geometry created by the last valid shape
        /// </summary>
        internal IWeldGeometry StoredGeometry => this.lastValidWeldGeometry;

        /// <summary>
        /// The state of the last valid geometry updated
        /// </summary>
        internal WeldObject.WeldGeometryUpdateState StoredUpdateState => this.lastValidUpdateState;

        /// <summary>
        /// Stores a record of the last valid geometry calculated.
        /// Will not record empty, unchanged or invalid cases
        /// <para>
        /// Also records the change for undo
        /// </para>
        /// </summary>
        /// <param name="newState">New Calculated state</param>
        /// <param name="newGeometry">new Calculated geometry</param>
        internal void RecordWeldGeometryUpdateState(WeldObject.WeldGeometryUpdateState newState, IWeldGeometry newGeometry)
        {
            // The first update is always kept, even if it is empty or invalid, and no undo action
            // is added for it.
            if (this.lastValidUpdateState.IsEmpty)
            {
                // Always store first update
                this.lastValidWeldGeometry = newGeometry;
                this.lastValidUpdateState = newState;
                return;
            }
            else if (newState.IsEmpty) { return; } // Don't store this state

            else if (this.lastValidUpdateState.Equals(newState)) { return; } // Don't store this state
            else if (newGeometry == null || !newGeometry.IsValid) { return; }

            // The undo action captures the old geometry and state, so it must be added before they
            // are overwritten.
            UndoManagerBase.Instance.AddUndoAction(new UndoLastValidWeldGeom(Document, this), UndoActionType.BeforeSave);
            lastValidWeldGeometry = newGeometry;
            lastValidUpdateState = newState;
        }

        /// <summary>
        /// Undo action that supports setting the last valid geometry
        /// </summary>
        private class UndoLastValidWeldGeom : BackupDefinition<WeldObjectDef>
        {
            private readonly IWeldGeometry lastValidWeldGeometry;
            private readonly WeldObject.WeldGeometryUpdateState lastValidUpdateState;

            public UndoLastValidWeldGeom(IDocument doc, WeldObjectDef def) : base(doc, def)
            {
                this.lastValidWeldGeometry = def.lastValidWeldGeometry;
                this.lastValidUpdateState = def.lastValidUpdateState;
            }

            public override IUndoAction GetRedoAction()
            {
                return new UndoLastValidWeldGeom(this.Document, this.Definition);
            }

            public override void Apply()
            {
                this.Definition.lastValidWeldGeometry = this.lastValidWeldGeometry;
                this.Definition.lastValidUpdateState = this.lastValidUpdateState;
            }
        }
        #endregion

        /// <summary>
        /// This method will set the CreatedInVersion to the latest version. This is used
        /// when the user has selected to Update All Model Files... from the File menu
        /// </summary>
        public void UpdateCreatedInVersionToLatest()
        {
            // Goes through the setter, which only backs up and writes when the version actually
            // changes.
            this.CreatedInVersion = BuildVersion.MajorReleaseVersions.MELMEDEX2023R2;
        }

        /// <summary>
        /// CreatedInVersion is used to determine how we should evaluate the geometry.
        /// This addresses the breaking changes that could occur from update our evaluation
        /// method. When saving, we will always save the latest version.
        /// </summary>
        public BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get { return (BuildVersion.MajorReleaseVersions)this.createdInVersion; }
            protected set
            {
                if (this.createdInVersion != (int)value)
				{
                    this.Backup();
                    this.createdInVersion = (int)value;
				}
            }
        }

        // Implements new interface
        ObjectId IHasLayerDef.LayerId
        {
            get { return base.LayerId; }
            set { base.LayerId = value; }
        }
    }
}
