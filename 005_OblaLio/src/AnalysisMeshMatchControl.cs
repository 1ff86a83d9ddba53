/*
 * Stores a mesh match control on a part: a set of high faces, a set of low faces, optional axis
 * and vertex selections, and integer and length parameters for transformation, tolerance and
 * rotation angle. Create, RemoveFaces and Update reduce their inputs to masters and then to
 * monikers, which the definition keeps, and the collection properties turn those monikers back
 * into evaluations in this control's context. When match data is requested,
 * CommonGetMatchControlCollection converts both face sets to topology references. It then adds a
 * center and two direction triples, taken from the first axis selection or, when there is none,
 * from the first high and low faces. GetControl and GetBodiesWithMatchControl answer which
 * control, and which bodies, involve a given face.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;
using BriveVik.MeshModeler;

namespace OblaLio
{
    public partial interface
        IAnalysisMeshMatchControl : IObjectWithFlexibleParameters<AnalysisMeshMatchControlParameterType>, IHasMoniker<IAnalysisMeshMatchControl>
    {
        /// <summary>
        /// Takes faces that may be occurrences and removes the matching master references from the
        /// high face set.
        /// </summary>
        void RemoveFaces(ICollection<INominalFace> nomFaces);

        /// <summary>
        /// The high side of the match; CommonGetMatchControlCollection receives it as highfaces.
        /// </summary>
        ICollection<INominalFace> Faces { get; }
        /// <summary>
        /// The low side of the match; it supplies the low topology references and, when no axis is
        /// selected, the low frame.
        /// </summary>
        ICollection<INominalFace> LowFaces { get; }

        /// <summary>
        /// Hands new low faces, axis selections and vertex selections to the definition; the high
        /// faces are not among the arguments.
        /// </summary>
        void Update(ICollection<INominalFace> lowFaces, ICollection<IEvaluation> axisEvals, ICollection<IEvaluation> vertexEvals);
    }

    /// <summary>
    /// Master-side control: every query resolves stored monikers in this object's own context, and
    /// each AnalysisMeshMatchControlOcc forwards its edits and parameters to one of these.
    /// </summary>
    public class AnalysisMeshMatchControl : ObjectWithFlexibleParameters<AnalysisMeshMatchControlParameterType>, IAnalysisMeshMatchControl, BriveVik.MeshModeler.IMelmedexMeshMatchControlParameters
    {
        /// <summary>
        /// Read only by CheckUpdate, which checks it against this evaluation.
        /// </summary>
        private CachedDataState cachedDataState;
        /// <summary>
        /// The definition is cast to the generic flexible-parameters definition the base class
        /// expects; Create obtains instances through AnalysisMeshMatchControlDef.GetEvaluation
        /// instead of calling this directly.
        /// </summary>
        protected internal AnalysisMeshMatchControl(IEvalContext context, IAnalysisMeshMatchControlDef def) : base(context, (IObjectWithFlexibleParametersDef<AnalysisMeshMatchControlParameterType>)def) { }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Each instance of the owning part gets a wrapper whose parameter reads and writes go
            // back to this control.
            return new AnalysisMeshMatchControlOcc((ITransformInstance)instance, (IAnalysisMeshMatchControl)this);
        }

        public void RecordUpdateState(IUpdateState state)
        {
            // Records the base state and then the update state of every face in Faces; the low
            // faces and axis selections are not recorded here.
            base.RecordUpdateState(state);
            foreach (INominalFace nomFace in this.Faces)
                state.AddState(((IEvaluation)nomFace).UpdateState);
        }

        public IMoniker<IAnalysisMeshMatchControl> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IAnalysisMeshMatchControl>(sourceContext);
        }

        public IMoniker<IAnalysisMeshMatchControl> Moniker
        {
            get
            {
                return this.GetMoniker<IAnalysisMeshMatchControl>(this.Context);
            }
        }

        public IAnalysisMeshMatchControlDef Definition
        {

            get
            {
                return (IAnalysisMeshMatchControlDef)base.Definition;
            }
        }

        public IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        protected void CheckUpdate()
        {
            this.cachedDataState.CheckUpdate((IEvaluation)this);
        }

        public void Update()
        {
            base.Update();
        }

        public MatchTransformationOptions Transformation
        {
            get
            {
                // The enum is stored as an integer parameter.
                int? nullable = this.GetIntegerValue(AnalysisMeshMatchControlParameterType.Transformation);
                // A missing value throws instead of falling back to a default, so Transformation
                // must be present in the parameter map before this getter is read.
                if (!nullable.HasValue)
                {
                    throw new ArgumentException(String.Format("Parameter {0} does not exist.", (object)AnalysisMeshMatchControlParameterType.Transformation));
                }
                return (MatchTransformationOptions)nullable;
            }
            set
            {
                this.SetIntegerValue(AnalysisMeshMatchControlParameterType.Transformation, (int?)value);
            }
        }

        public double? DefaultTolerance
        {
            get
            {
                return this.GetLengthValue(AnalysisMeshMatchControlParameterType.DefaultTolerance);
            }
            set
            {
                this.SetLengthValue(AnalysisMeshMatchControlParameterType.DefaultTolerance, value);
            }
        }

        public double? RotationAngle
        {
            get
            {
                return this.GetLengthValue(AnalysisMeshMatchControlParameterType.RotationAngle);
            }
            set
            {
                this.SetLengthValue(AnalysisMeshMatchControlParameterType.RotationAngle, value);
            }
        }

        /// <summary>
        /// Every input may be an occurrence in an assembly: each is reduced to its master, so the
        /// new definition belongs to the master part and refers to master faces by moniker, and the
        /// result is mapped back to the occurrence that matches parent.
        /// </summary>
        public static IAnalysisMeshMatchControl Create(
          IPart parent,
          ICollection<INominalFace> nomFaces,
          ICollection<INominalFace> lowFaces,
          ICollection<IEvaluation> axisList,
          ICollection<IEvaluation> vertexList,
          IDictionary<AnalysisMeshMatchControlParameterType, IFlexibleParameterValue> parameterMap = null)
        {
            // Only parent is checked here; nomFaces and lowFaces go straight to GetMasters, while
            // axisList and vertexList are checked for null first.
            Argument.IsNotNull(nameof(parent), (object)parent);
            IPart master = Occurrence.GetMaster<IPart>(parent);
            ICollection<INominalFace> masters1 = Occurrence.GetMasters<INominalFace>((IEnumerable<INominalFace>)nomFaces);
            ICollection<INominalFace> masters2 = Occurrence.GetMasters<INominalFace>((IEnumerable<INominalFace>)lowFaces);
            // A null axis or vertex list stays null and reaches GetMonikers as null.
            ICollection<IEvaluation> masters3 = axisList == null ? (ICollection<IEvaluation>)null : Occurrence.GetMasters<IEvaluation>((IEnumerable<IEvaluation>)axisList);
            ICollection<IEvaluation> masters4 = vertexList == null ? (ICollection<IEvaluation>)null : Occurrence.GetMasters<IEvaluation>((IEnumerable<IEvaluation>)vertexList);

            // A missing map becomes an empty one, so the control starts with no parameter values
            // and the Transformation getter throws until that value is set.
            if (parameterMap == null)
                parameterMap = (IDictionary<AnalysisMeshMatchControlParameterType, IFlexibleParameterValue>)new Dictionary<AnalysisMeshMatchControlParameterType, IFlexibleParameterValue>();

            // The definition is attached to the master part's definition and evaluated in the
            // master part's context.
            IAnalysisMeshMatchControl evaluation = (IAnalysisMeshMatchControl)(new AnalysisMeshMatchControlDef(master.Definition, Evaluation.GetMonikers<INominalFace>(masters1), Evaluation.GetMonikers<INominalFace>(masters2), Evaluation.GetMonikers<IEvaluation>(masters3), Evaluation.GetMonikers<IEvaluation>(masters4), parameterMap)).GetEvaluation(master.Context);

            // Maps the master control to the occurrence that corresponds to parent.
            return Occurrence.GetEquivalentOccurrence<IAnalysisMeshMatchControl>((IEvaluation)parent, evaluation);
        }

        /// <summary>
        /// Finds the first control on the face's part whose high faces contain the face; low faces
        /// are not searched.
        /// </summary>
        public static IAnalysisMeshMatchControl GetControl(INominalFace nomFace)
        {
            // A null or deleted face returns null before any part is looked at.
            if (nomFace == null || nomFace.IsDeleted)
                return (IAnalysisMeshMatchControl)null;

            // Controls store master faces, so the lookup and the comparison use the master.
            INominalFace master = Occurrence.GetMaster<INominalFace>(nomFace);

            // Controls are visited in child order, so when a face belongs to two controls the
            // first one found is returned.
            foreach(IAnalysisMeshMatchControl matchControl in master.GetParent<IPart>().GetChildren<IAnalysisMeshMatchControl>())
            {
                if (matchControl.Faces.Contains(master))
                    return Occurrence.GetEquivalentOccurrence<IAnalysisMeshMatchControl>(nomFace, matchControl);
            }

            return (IAnalysisMeshMatchControl)null;
        }

        /// <summary>
        /// Shared by the master and the occurrence: fills mapMatchColl with high and low topology
        /// references and then with a center and two direction triples, each a collection of three
        /// doubles in X, Y, Z order.
        /// </summary>
        public static void CommonGetMatchControlCollection(ILorlaLin ansModeler, IMatchControlCollection mapMatchColl, ICollection<INominalFace> highfaces, ICollection<INominalFace> lowfaces, ICollection<IEvaluation> AxisCollection)
        { 
            Collection<IMelmedexTopologyReference> HighsurfCollection = new Collection<IMelmedexTopologyReference>();
            Collection<IMelmedexTopologyReference> LowsurfCollection = new Collection<IMelmedexTopologyReference>();

            foreach (INominalFace highsurf in highfaces)
            {
                // A face the modeler cannot map to a topology reference is dropped, so the high
                // collection can be shorter than highfaces, or empty.
                IMelmedexTopologyReference highsurfanavar = ansModeler.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation((IEvaluation)highsurf);
                if (highsurfanavar != null)
                {
                    HighsurfCollection.Add(highsurfanavar);
                }
            }
            // Added even when empty.
            mapMatchColl.AddMatchHighGeometry(HighsurfCollection);

            foreach (INominalFace lowsurf in lowfaces)
            {
                IMelmedexTopologyReference lowsurfanavar = ansModeler.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation((IEvaluation)lowsurf);
                if (lowsurfanavar != null)
                {
                    LowsurfCollection.Add(lowsurfanavar);
                }
            }
            mapMatchColl.AddMatchLowGeometry(LowsurfCollection);

            Collection<double> highcenter;
            Collection<double> highzvx;
            Collection<double> highzvz;
            Collection<double> lowcenter;
            Collection<double> lowzvx;
            Collection<double> lowzvz;

            highcenter = new Collection<double>();
            highzvx = new Collection<double>();
            highzvz = new Collection<double>();
            lowcenter = new Collection<double>();
            lowzvx = new Collection<double>();
            lowzvz = new Collection<double>();

            //Only consider the first member of the axis set, if the selection is not empty!!
            bool flag = true;
            // Stays null when AxisCollection is empty, which selects the face-based frame below.
            IEvaluation axisevalMaster = null;
            foreach(IEvaluation axisevalOcc in AxisCollection)
            {
                IEvaluation eval = Occurrence.GetMaster<IEvaluation>(axisevalOcc);
                if (flag)
                {
                    axisevalMaster = eval;
                    flag = false;
                }
            }
            
            if (axisevalMaster != null)
            {
                // With an axis, only the high center and directions are added and no low frame is
                // sent; if GetAxisInformation fills nothing, the three collections are added
                // empty.
                GetAxisInformation(axisevalMaster, highfaces, out highcenter, out highzvx, out highzvz);
                mapMatchColl.AddHighAxisCenter(highcenter);
                mapMatchColl.AddHighAxisZVX(highzvx);
                mapMatchColl.AddHighAxisZVZ(highzvz);
                return;
            }

            if (axisevalMaster == null)
            {
                //If the axis set is empty, then find the highcenter and lowcenter
                AnalysisMeshMatchControl.GetArbitryAxis(highfaces,
                                                  lowfaces,
                                                  out highcenter,
                                                  out highzvx,
                                                  out highzvz,
                                                  out lowcenter,
                                                  out lowzvx,
                                                  out lowzvz);
                // Both frames are added here, the low one built from the first low face.
                mapMatchColl.AddHighAxisCenter(highcenter);
                mapMatchColl.AddHighAxisZVX(highzvx);
                mapMatchColl.AddHighAxisZVZ(highzvz);
                mapMatchColl.AddLowAxisCenter(lowcenter);
                mapMatchColl.AddLowAxisZVX(lowzvx);
                mapMatchColl.AddLowAxisZVZ(lowzvz);
                return;
            }
        }

        /// <summary>
        /// Builds a frame at the center of mass of the first high face and of the first low face:
        /// the ZVZ triple is the face normal there and the ZVX triple a perpendicular to it, both
        /// negated for the low face. For example, a high normal of (0,0,1) and a low normal of
        /// (0,0,-1) give high ZVZ (0,0,1) and low ZVZ (0,0,1), so facing faces get the same Z.
        /// </summary>
        private static void GetArbitryAxis(ICollection<INominalFace> highfaces,
                                    ICollection<INominalFace> lowfaces,
                                    out Collection<double> highCenter,
                                    out Collection<double> highZVX,
                                    out Collection<double> highZVZ,
                                    out Collection<double> lowCenter,
                                    out Collection<double> lowZVX,
                                    out Collection<double> lowZVZ)
        {
            highCenter = new Collection<double>();
            highZVX = new Collection<double>();
            highZVZ = new Collection<double>();
            lowCenter = new Collection<double>();
            lowZVX = new Collection<double>();
            lowZVZ = new Collection<double>();

            // Only the first face of each set is used; later faces do not affect the frame.
            INominalFace highface = CollectionHelper.GetFirstMember<INominalFace>(highfaces);
            INominalFace lowface = CollectionHelper.GetFirstMember<INominalFace>(lowfaces);
            // Each face must be a design face so that its modeler face can be read.
            IFace h_face = ((IDesignFace)highface).ModelerFace;
            IFace l_face = ((IDesignFace)lowface).ModelerFace;

            Point3D h_point = h_face.GetCenterOfMass();
            Point3D l_point = l_face.GetCenterOfMass();

            ILine h_normal = FaceGeometry.NormalLine(h_face, h_point);
            Direction h_direction = h_normal.Direction;
            // ArbitraryPerpendicular only guarantees a right angle to the normal, so the X
            // direction has no set orientation about Z.
            Direction high_dir_arby = h_normal.Direction.ArbitraryPerpendicular;

            ILine l_normal = FaceGeometry.NormalLine(l_face, l_point);
            // The low Z direction is the reversed low face normal, so the low frame stays
            // orthogonal and, for opposite faces, matches the high frame.
            Direction low_direction = -((IHasDirection)l_normal).Direction;
            Direction low_dir_arby = (-((IHasDirection)l_normal).Direction.ArbitraryPerpendicular);

            // Each output collection receives exactly three values, in X, Y, Z order.
            highCenter.Add(h_point.X);
            highCenter.Add(h_point.Y);
            highCenter.Add(h_point.Z);
            highZVZ.Add(h_direction.X);
            highZVZ.Add(h_direction.Y);
            highZVZ.Add(h_direction.Z);
            highZVX.Add(high_dir_arby.X);
            highZVX.Add(high_dir_arby.Y);
            highZVX.Add(high_dir_arby.Z);

            lowCenter.Add(l_point.X);
            lowCenter.Add(l_point.Y);
            lowCenter.Add(l_point.Z);
            lowZVZ.Add(low_direction.X);
            lowZVZ.Add(low_direction.Y);
            lowZVZ.Add(low_direction.Z);
            lowZVX.Add(low_dir_arby.X);
            lowZVX.Add(low_dir_arby.Y);
            lowZVX.Add(low_dir_arby.Z);
        }

        /// <summary>
        /// Euclidean distance between the two points; from (0,0,0) to (3,4,0) it gives 5.
        /// </summary>
        private static double GetAxisLen(Point3D endPoint, Point3D startPoint)
        {
            return Math.Sqrt(Math.Pow(endPoint.X - startPoint.X, 2) + Math.Pow(endPoint.Y - startPoint.Y, 2) + Math.Pow(endPoint.Z - startPoint.Z, 2));
        }

        /// <summary>
        /// Returns the first edge of the given faces that contains the point and is not the axis
        /// edge itself, searching faces and their edges in collection order; null means no such
        /// edge touches the point.
        /// </summary>
        private static IEdge GetAxisEdge(IEdge edge, Point3D orignPoint, ICollection<INominalFace> highfaces)
        {
            foreach(INominalFace face in highfaces)
            {
                foreach(IEdge iedge in ((IDesignFace)face).ModelerFace.Edges)
                {
                    // The reference comparison keeps the axis edge, which always contains its own
                    // end points, from matching itself.
                    if (edge != iedge && iedge.ContainsPoint(orignPoint))
                        return iedge;
                }
            }
            return null;
        }

        /// <summary>
        /// Fills Center, ZVX and ZVZ according to the runtime type of the axis selection: edge,
        /// coordinate system, coordinate-system axis, implicit coordinate system or implicit axis.
        /// Any other type, or an edge that touches none of the faces, leaves all three empty.
        /// </summary>
        private static void GetAxisInformation(IEvaluation evalAxis, 
                                        ICollection<INominalFace> faces,
                                        out Collection<double> Center, out Collection<double> ZVX, out Collection<double> ZVZ)
        {
            Center = new Collection<double>();
            ZVX = new Collection<double>();
            ZVZ = new Collection<double>();

            // For an edge, the frame sits at an end point that lies on one of the faces; the start
            // point is tested against every face before the end point is tested at all.
            if(TypeHelper.IsType<INominalEdge>((object)evalAxis))
            {
                INominalEdge nomEdge = (evalAxis as INominalEdge); 
                if (nomEdge == null)
                    return;
                Point3D startPoint = ((IDesignEdge)nomEdge).ModelerEdge.StartVertexPoint;
                Point3D endPoint = ((IDesignEdge)nomEdge).ModelerEdge.EndVertexPoint;
                IEdge axis = ((IDesignEdge)nomEdge).ModelerEdge;

                foreach(INominalFace face in faces)
                {
                    if(((IDesignFace)face).ModelerFace.ContainsPoint(startPoint))
                    {
                        Center.Add(startPoint.X);
                        Center.Add(startPoint.Y);
                        Center.Add(startPoint.Z);
                        // ZVZ is the axis edge tangent at its start vertex.
                        Direction dirZ = EdgeHelper.TangentOut(axis, axis.Start);
                        ZVZ.Add(dirZ.X);
                        ZVZ.Add(dirZ.Y);
                        ZVZ.Add(dirZ.Z);
                        //Get the IEdge at the starting point, belong to a face named highface!!
                        IEdge edgeWithStartVertex = GetAxisEdge(axis, startPoint, faces);
                        if (edgeWithStartVertex == null)
                            return;
                        Direction dirX = EdgeHelper.TangentOut(edgeWithStartVertex, axis.Start);
                        ZVX.Add(dirX.X);
                        ZVX.Add(dirX.Y);
                        ZVX.Add(dirX.Z);
                        return;
                    }
                }

                // Reached only when no face contains the start point.
                foreach (INominalFace face in faces)
                {
                    if (((IDesignFace)face).ModelerFace.ContainsPoint(endPoint))
                    {
                        Center.Add(endPoint.X);
                        Center.Add(endPoint.Y);
                        Center.Add(endPoint.Z);
                        Direction dirZ = EdgeHelper.TangentOut(axis, axis.End);
                        ZVZ.Add(dirZ.X);
                        ZVZ.Add(dirZ.Y);
                        ZVZ.Add(dirZ.Z);
                        //Get the IEdge at the end point, belong to a face named highface!!
                        IEdge edgeWithStartVertex = GetAxisEdge(axis, endPoint, faces);
                        if (edgeWithStartVertex == null)
                            return;
                        Direction dirX = EdgeHelper.TangentOut(edgeWithStartVertex, axis.End);
                        ZVX.Add(dirX.X);
                        ZVX.Add(dirX.Y);
                        ZVX.Add(dirX.Z);
                        return;
                    }
                }
            }

            // A coordinate system supplies its origin and its X and Z directions directly.
            if(TypeHelper.IsType<CoordinateSystem>((object)evalAxis))
            {
                CoordinateSystem coordinateSystem = (evalAxis as CoordinateSystem);
                if (coordinateSystem != null)
                {
                    Center.Add(coordinateSystem.Origin.X);
                    Center.Add(coordinateSystem.Origin.Y);
                    Center.Add(coordinateSystem.Origin.Z);
                    ZVX.Add(coordinateSystem.DirX.X);
                    ZVX.Add(coordinateSystem.DirX.Y);
                    ZVX.Add(coordinateSystem.DirX.Z);
                    ZVZ.Add(coordinateSystem.DirZ.X);
                    ZVZ.Add(coordinateSystem.DirZ.Y);
                    ZVZ.Add(coordinateSystem.DirZ.Z);
                    return;
                }
            }

            // An axis uses the origin and directions of its coordinate system rather than a
            // direction of its own.
            if(TypeHelper.IsType<CoordinateSystemAxis>((object)evalAxis))
            {
                CoordinateSystemAxis coordinateSystem = (evalAxis as CoordinateSystemAxis);
                if (coordinateSystem != null)
                {
                    Center.Add(coordinateSystem.CoordinateSystem.Origin.X);
                    Center.Add(coordinateSystem.CoordinateSystem.Origin.Y);
                    Center.Add(coordinateSystem.CoordinateSystem.Origin.Z);
                    ZVX.Add(coordinateSystem.CoordinateSystem.DirX.X);
                    ZVX.Add(coordinateSystem.CoordinateSystem.DirX.Y);
                    ZVX.Add(coordinateSystem.CoordinateSystem.DirX.Z);
                    ZVZ.Add(coordinateSystem.CoordinateSystem.DirZ.X);
                    ZVZ.Add(coordinateSystem.CoordinateSystem.DirZ.Y);
                    ZVZ.Add(coordinateSystem.CoordinateSystem.DirZ.Z);
                    return;
                }
            }

            if (TypeHelper.IsType<ImplicitCoordinateSystem>((object)evalAxis))
            {
                ImplicitCoordinateSystem coordinateSystem = (evalAxis as ImplicitCoordinateSystem);
                if (coordinateSystem != null)
                {
                    Center.Add(coordinateSystem.Origin.X);
                    Center.Add(coordinateSystem.Origin.Y);
                    Center.Add(coordinateSystem.Origin.Z);
                    ZVX.Add(coordinateSystem.DirX.X);
                    ZVX.Add(coordinateSystem.DirX.Y);
                    ZVX.Add(coordinateSystem.DirX.Z);
                    ZVZ.Add(coordinateSystem.DirZ.X);
                    ZVZ.Add(coordinateSystem.DirZ.Y);
                    ZVZ.Add(coordinateSystem.DirZ.Z);
                    return;
                }
            }

            if(TypeHelper.IsType<ImplicitCoordinateSystemAxis>((object)evalAxis))
            {
                ImplicitCoordinateSystemAxis coordinateSystem = (evalAxis as ImplicitCoordinateSystemAxis);
                if (coordinateSystem != null)
                {
                    // The nearest coordinate system among this axis and its parents; without one,
                    // nothing is filled.
                    ICoordinateSystem system = coordinateSystem.GetParentOrSelf<ICoordinateSystem>();
                    ICoordinateSystemAxis axis = coordinateSystem.GetParentOrSelf<ICoordinateSystemAxis>();
                    if (system == null)
                        return;
                    Center.Add(system.Origin.X);
                    Center.Add(system.Origin.Y);
                    Center.Add(system.Origin.Z);
                    ZVX.Add(system.DirX.X);
                    ZVX.Add(system.DirX.Y);
                    ZVX.Add(system.DirX.Z);
                    ZVZ.Add(system.DirZ.X);
                    ZVZ.Add(system.DirZ.Y);
                    ZVZ.Add(system.DirZ.Z);
                    return;
                }
            }
        }
   
        /// <summary>
        /// Collects, once each, the topology reference of every body that owns one of the given
        /// faces or edges and has at least one face in a match control.
        /// </summary>
        public static ICollection<IMelmedexTopologyReference> GetBodiesWithMatchControl(ICyroTra ansModelMgr, ICollection<IEvaluation> evals)
        {
            Collection<IMelmedexTopologyReference> refColl = new Collection<IMelmedexTopologyReference>();

            foreach (IEvaluation eval in evals)
            {
                INominalBody nomBody = null;

                // Evaluations that are neither faces nor edges leave nomBody null and are skipped.
                if (eval is INominalFace)
                {
                    INominalFace nomFace = (eval as INominalFace);
                    if (nomFace == null)
                        continue;
                    nomBody = nomFace.GetParent<INominalBody>();
                }
                else if (eval is INominalEdge)
                {
                    INominalEdge nomEdge = (eval as INominalEdge);
                    if (nomEdge == null)
                        continue;

                    nomBody = nomEdge.GetParent<INominalBody>();
                }

                if (nomBody == null)
                    continue;

                // The loop goes on after a hit, and AddUnique keeps a single entry per body even
                // when several of its faces are controlled.
                foreach(INominalFace f in nomBody.Faces)
                {
                    // GetControl looks at high faces only, so a body whose only link to a control
                    // is through LowFaces is not collected.
                    if(AnalysisMeshMatchControl.GetControl(f) != null)
                    {
                        //Add the body to the collection!!
                        IMelmedexTopologyReference refer =  ansModelMgr.QueryHelper.GetTopologyReferenceFromMoniker((IMoniker)nomBody.Moniker);
                        // A body the modeler cannot resolve is left out.
                        if(refer != null)
                            CollectionHelper.AddUnique<IMelmedexTopologyReference>(refColl, refer);
                    }
                }
            }
            return refColl;
        }

        public void GetMatchControlCollection(ILorlaLin ansModeler, IMatchControlCollection mapMatchColl)
        {
            // Uses this control's own resolved faces and axis selections.
            AnalysisMeshMatchControl.CommonGetMatchControlCollection(ansModeler, mapMatchColl, Faces, LowFaces, AxisCollection);
        }
        #region IAnalysisMeshMatchControl Members

        public ICollection<INominalFace> Faces
        {
            get
            {
                // Each read resolves the definition's stored face monikers again in this control's
                // context.
                return CollectionHelper.CreateNonNull<INominalFace>(EvalContext.GetEvaluations<INominalFace>(this.Context, this.Definition.Faces));
            }
        }

        public ICollection<INominalFace> LowFaces
        {
            get
            {
                return CollectionHelper.CreateNonNull<INominalFace>(EvalContext.GetEvaluations<INominalFace>(this.Context, this.Definition.LowFaces));
            }
        }
        #endregion

        public ICollection<IEvaluation> AxisCollection
        {
            get
            {
                // CommonGetMatchControlCollection uses only the first entry of this collection.
                return CollectionHelper.CreateNonNull<IEvaluation>(EvalContext.GetEvaluations<IEvaluation>(this.Context, Definition.AxisCollection));
            }
        }

        public ICollection<IEvaluation> VertexCollection
        {
            get
            {
                // Stored and exposed, but not read by the match-collection code.
                return CollectionHelper.CreateNonNull<IEvaluation>(EvalContext.GetEvaluations<IEvaluation>(this.Context, Definition.VertexCollection));
            }
        }

        #region IAnalysisMeshMatchControl Members

        public void RemoveFaces(ICollection<INominalFace> nomFaces)
        {
            // Occurrence faces are reduced to masters and then to monikers, the form the
            // definition stores.
            ICollection<INominalFace> masters = Occurrence.GetMasters<INominalFace>((IEnumerable<INominalFace>)nomFaces);
            Definition.RemoveFaces(Evaluation.GetMonikers<INominalFace>(masters));
        }

        public void Update(ICollection<INominalFace> lowFaces, ICollection<IEvaluation> axisEvals, ICollection<IEvaluation> vertexEvals)
        {
            // As in Create, inputs become master monikers, but here none of the three collections
            // is checked for null before GetMasters.
            ICollection<INominalFace> masters1 = Occurrence.GetMasters<INominalFace>((IEnumerable<INominalFace>)lowFaces);
            ICollection<IEvaluation> masters2 = Occurrence.GetMasters<IEvaluation>((IEnumerable<IEvaluation>)axisEvals);
            ICollection<IEvaluation> masters3 = Occurrence.GetMasters<IEvaluation>((IEnumerable<IEvaluation>)vertexEvals);
            Definition.Update(Evaluation.GetMonikers<INominalFace>(masters1), Evaluation.GetMonikers<IEvaluation>(masters2), Evaluation.GetMonikers<IEvaluation>(masters3));
        }

        #endregion



    }

}
