/*
 * Models a bend relief, the cut-out at a sheet-metal bend, as an evaluated object built from a
 * persistent definition. SheetMetalBendReliefDef stores the relief type, its length parameters and
 * a map from face monikers to a width or depth role. SheetMetalBendRelief evaluates that
 * definition in a part's context and exposes the parameters as properties. Static helpers create
 * reliefs from user input, find the reliefs on a face, copy them to copied bodies, and remove them
 * from a body's geometry by deleting or reshaping faces. SheetMetalBendReliefPostReadContainer
 * holds definitions collected during file reading until they are taken once for later processing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// Every property and face query here reads from or writes to the definition, so this object
    /// holds no relief state of its own beyond its context.
    /// </summary>
    public class SheetMetalBendRelief : SheetMetalRelief<SheetMetalBendReliefParameterType>, ISheetMetalBendRelief
    {
        /// <summary>
        /// Returns null when the type is missing or a parameter the type needs is missing: Open,
        /// Closed and SquareNotch need Width and Depth, while RoundedNotch and MinimalClosed need
        /// Radius. For example, a SquareNotch with Width 2 and no Depth yields null rather than a
        /// relief with one parameter.
        /// </summary>
        public static ISheetMetalBendRelief Create(IPart parent, IFrame frame, SheetMetalBendReliefInfo creationInfo, ICollection<INominalFace> widthNomFaces, ICollection<INominalFace> depthNomFaces)
        {
            if (creationInfo.ReliefType == null) return null;

            var parameterMap = new Dictionary<SheetMetalBendReliefParameterType, ISheetMetalObjectParameterValue>();
            if (creationInfo.ReliefType != null)
            {
                // A type not listed in the switch passes through with an empty parameter map and
                // is still created.
                switch (creationInfo.ReliefType.Value)
                {
                    case SheetMetalBendReliefType.Open:
                    case SheetMetalBendReliefType.Closed:
                    case SheetMetalBendReliefType.SquareNotch:
                        // The early return comes before any Add, so a relief is never built from
                        // half a parameter set.
                        if (creationInfo.Width == null || creationInfo.Depth == null) return null;
                        parameterMap.Add(SheetMetalBendReliefParameterType.Width, new SheetMetalObjectLengthParameterValue(creationInfo.Width.Value));
                        parameterMap.Add(SheetMetalBendReliefParameterType.Depth, new SheetMetalObjectLengthParameterValue(creationInfo.Depth.Value));
                        break;
                    case SheetMetalBendReliefType.RoundedNotch:
                    case SheetMetalBendReliefType.MinimalClosed:
                        if (creationInfo.Radius == null) return null;
                        parameterMap.Add(SheetMetalBendReliefParameterType.Radius, new SheetMetalObjectLengthParameterValue(creationInfo.Radius.Value));
                        break;
                }
            }
            // ReliefType.Value cannot throw here because a null type already returned at the top.
            return Create(parent, frame, creationInfo.ReliefType.Value, parameterMap, widthNomFaces, depthNomFaces);
        }

        /// <summary>
        /// The parent and the frame must be non-null, or Argument throws. A null parameter map
        /// returns null. The two face collections are enumerated directly, so they must be
        /// non-null, but null entries in them are skipped.
        /// </summary>
        public static ISheetMetalBendRelief Create(IPart parent, IFrame frame, SheetMetalBendReliefType bendReliefType,
            IDictionary<SheetMetalBendReliefParameterType, ISheetMetalObjectParameterValue> parameterMap, ICollection<INominalFace> widthNomFaces, ICollection<INominalFace> depthNomFaces)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(frame), frame);

            if (parameterMap == null) return null;

            // Faces are kept as monikers because the definition resolves them again in its Update
            // to follow faces that the modeler has changed.
            IList<IMoniker<INominalFace>> widthFacesMoniker = new List<IMoniker<INominalFace>>();
            foreach (INominalFace nomFace in widthNomFaces)
            {
                if (nomFace != null) widthFacesMoniker.Add(nomFace.Moniker);
            }

            IList<IMoniker<INominalFace>> depthFacesMoniker = new List<IMoniker<INominalFace>>();
            foreach (INominalFace nomFace in depthNomFaces)
            {
                if (nomFace != null) depthFacesMoniker.Add(nomFace.Moniker);
            }

            // Reliefs created through this path always use SheetMetalScalingOptions.None.
            SheetMetalScalingOptions scaling = SheetMetalScalingOptions.None;

            SheetMetalBendReliefDef def = new SheetMetalBendReliefDef(parent.Definition, bendReliefType, parameterMap, scaling, widthFacesMoniker, depthFacesMoniker);
            
            // The definition hangs off the parent part's definition and is evaluated in the
            // parent's context; CreateEvaluation makes that evaluation a SheetMetalBendRelief.
            return  def.GetEvaluation(parent.Context);
        }

        protected internal SheetMetalBendRelief(IEvalContext context, ISheetMetalBendReliefDef def) : base(context, def)
        {
        }

        public IMoniker<ISheetMetalBendRelief> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISheetMetalBendRelief>(sourceContext);
        }
        public IMoniker<ISheetMetalBendRelief> Moniker => this.GetMoniker<ISheetMetalBendRelief>(Context);
        public new ISheetMetalBendReliefDef Definition => (ISheetMetalBendReliefDef)base.Definition;
        public new ISheetMetalJunction Parent => (ISheetMetalJunction)base.Parent;

        /// <summary>
        /// Adds each non-null face's update state after the base state, so a change to any relief
        /// face also shows in the relief's recorded state.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            foreach (var face in Faces)
            {
                if (face != null)
                    state.AddState(face.UpdateState);
            }
        }
        /// <summary>
        /// The instance is cast to ITransformInstance, so any other kind of instance throws
        /// InvalidCastException.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SheetMetalBendReliefOcc((ITransformInstance)instance, this);
        }
        public new void Update()
        {
             base.Update();
        }
        
        /// <summary>
        /// Returns null for a null or deleted face. Otherwise it maps an occurrence to its master
        /// face, scans every bend relief of the master's part for one that lists that face, and,
        /// when the input was an occurrence, returns the matching occurrences instead of the
        /// masters. The Set keeps each relief once, and no match gives an empty set.
        /// </summary>
        public static ICollection<ISheetMetalBendRelief> GetBendReliefs(INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted) return null;

            INominalFaceOcc faceOcc = nomFace as INominalFaceOcc;
            INominalFace face = Occurrence.GetMaster(nomFace);
            IPart parentPart = face.GetParent<IPart>();

            Set<ISheetMetalBendRelief> bendReliefs = new Set<ISheetMetalBendRelief>();
            foreach (var bendRelief in parentPart.GetChildren<ISheetMetalBendRelief>())
            {
                if (bendRelief.Faces.Contains(face))
                {
                    bendReliefs.Add(faceOcc == null ? bendRelief : Occurrence.GetEquivalentOccurrence(faceOcc, bendRelief));
                }
            }

            return bendReliefs;
        }

        /// <summary>
        /// Removes a relief by reshaping faces instead of deleting them, and does not delete the
        /// relief object. It returns true when the master is already dead, and false unless there
        /// is exactly one width face and exactly two depth faces. Otherwise it returns the result
        /// of ReplaceFaceGeometry.
        /// </summary>
        public static bool DeleteBendReliefsByReplace(ISheetMetalBendRelief bendRelief, ITracker tracker)
        {
            ISheetMetalBendRelief master = Occurrence.GetMaster(bendRelief);
            if (!NominalHelper.IsAlive(master)) return true;

            ICollection<INominalFace> widthNomFaces = master.GetFaces(SheetMetalBendReliefFaceType.Width);
            if (widthNomFaces.Count != 1) return false;
            
            ICollection<INominalFace> depthNomFaces = master.GetFaces(SheetMetalBendReliefFaceType.Depth);
            if (depthNomFaces.Count != 2) return false;

            INominalFace widthNomFace = widthNomFaces.GetFirstMember();
            INominalBody widthNomBody = widthNomFace.Parent;

            ICollection<IFaceGeometry> faceGeoms = new List<IFaceGeometry>();

            // Only a RoundedNotch has its width face flattened; for other types only the depth
            // faces are reshaped.
            if (master.Type == SheetMetalBendReliefType.RoundedNotch)
            {
                IFace widthModelerFace = widthNomFace.ModelerFace;
                ICylinder cylinder = widthModelerFace.Surface as ICylinder;
                IPlane newPlane = null;
                foreach (IEdge edge in widthModelerFace.Edges)
                {
                    IFace neighborFace = EdgeHelper.GetNeighborFace(edge, widthModelerFace);
                    if (neighborFace != null)
                    {
                        Geometry.Point3D startPoint = edge.StartPoint;
                        Geometry.Point3D endPoint = edge.EndPoint;
                        // The edge must have distinct end points, so closed or degenerate edges
                        // are skipped, and its neighbour must be a sheet face. The first edge that
                        // meets both tests sets the plane.
                        if ((!startPoint.IsInVicinity(endPoint, Accuracy.LengthAccuracy)) &&
                            SheetMetalHelper.IsSheetFace(widthNomBody.Form.GetDesignFace(neighborFace)))
                        {
                            // The normal is the cross product of the edge direction and the
                            // cylinder axis, so the plane contains both. For example, an edge
                            // along X with an axis along Z gives X × Z = −Y, which is the XZ plane
                            // through the edge's start point.
                            Geometry.Direction planeNormal = Geometry.Direction.Cross(
                                (endPoint - startPoint).Direction, cylinder.Axis.Direction);
                            newPlane = new Plane(startPoint, planeNormal);
                            break;
                        }
                    }
                }

                // When no edge qualifies, the width face keeps its surface and only the depth
                // change is applied.
                if (newPlane != null)
                {
                    faceGeoms.Add(new FaceGeometry(widthModelerFace, newPlane, null));
                }
            }

            IFace depthFace1 = (depthNomFaces.GetFirstMember() as IDesignFace).ModelerFace;
            IFace depthFace2 = (depthNomFaces.GetLastMember() as IDesignFace).ModelerFace;      
            // The first depth face takes the surface of the second, so both depth faces lie on one
            // surface.
            faceGeoms.Add(new FaceGeometry(depthFace1, depthFace2.Surface, null));

            // When the caller passes no tracker, a new one is made for the width face's body.
            if (tracker == null) tracker = new BodyTracker(widthNomBody);
            return widthNomBody.Form.Body.ReplaceFaceGeometry(faceGeoms, null/*edgeGeoms*/, null /*vertGeoms*/,null/*hints*/, null/*repairOptions*/, tracker, new ModelerStatus(false));
        }

        /// <summary>
        /// Tries three removals in order: delete all relief faces at once, delete the width faces
        /// together with each manifold-connected group of depth faces, and finally reshape through
        /// DeleteBendReliefsByReplace. The relief object is deleted when a face deletion succeeds,
        /// and also when it has no faces or they have no modeler faces; the final reshape path
        /// leaves the object in place.
        /// </summary>
        public static bool DeleteBendReliefs(ISheetMetalBendRelief bendRelief, ITracker tracker)
        {
            ISheetMetalBendRelief master = Occurrence.GetMaster(bendRelief);
            if (!NominalHelper.IsAlive(master)) return true;

            if (master.Faces.IsEmpty())
            {
                master.Delete();
                return true;
            }
            // The body of the first face is the body whose faces every delete attempt removes.
            INominalFace nomFace = master.Faces.GetFirstMember();

            ICollection<OblaLio.Modeler.IFace> removeFaces = null;
            if (!NominalHelper.TryGetModelerFaces(master.Faces, out removeFaces))
            {
                master.Delete();
                return true;
            }

            // Attempt 1: simple case with Delete
            if (tracker == null) tracker = new BodyTracker(nomFace.Parent);
            if (nomFace.Parent.Form.Body.DeleteFaces(removeFaces, HealAction.Default, tracker, null))
            {
                master.Delete();
                return true;
            }

            // Attempt 2: analog to deleting pockets
            ICollection<IFace> depthModelerFaces = CollectionHelper.ConvertAll(master.GetFaces(SheetMetalBendReliefFaceType.Depth), depthNomFace => depthNomFace.ModelerFace);
            ICollection<IEdge> boundaryEdges = CombineHelper.FindBoundaryEdges(depthModelerFaces);
            foreach (ICollection<IFace> subset in CombineHelper.FindManifoldConnectedFacesWithSplitEdges(depthModelerFaces, boundaryEdges))
            {
                // The list is rebuilt for each subset, so faces from a failed subset are not
                // carried into the next attempt; the old count only sets the capacity.
                removeFaces = new List<IFace>(removeFaces.Count);
                foreach (INominalFace nomWidthFace in master.GetFaces(SheetMetalBendReliefFaceType.Width))
                {
                    removeFaces.Add(nomWidthFace.ModelerFace);
                }
                foreach (IFace depthModelerFace in subset)
                    removeFaces.Add(depthModelerFace);
                if (nomFace.Parent.Form.Body.DeleteFaces(removeFaces, HealAction.Default, tracker, null))
                {
                    master.Delete();
                    return true;
                }
            }

            // The original argument is passed on, and the replace path maps it to the master
            // again.
            return DeleteBendReliefsByReplace(bendRelief, tracker);
        }

        /// <summary>
        /// The setter goes through the definition, which backs itself up only when the type
        /// actually changes.
        /// </summary>
        public SheetMetalBendReliefType Type
        {
            get { return Definition.Type; }
            set { Definition.Type = value; }
        }
        /// <summary>
        /// Reads 0.0 when no Width parameter exists or it is not numeric. For example, a
        /// RoundedNotch made by Create holds only Radius, so its Width reads 0.0. Radius and
        /// ReliefDepth follow the same rule for their own keys.
        /// </summary>
        public double Width
        {
            get
            {
                if (TryGetParameter(SheetMetalBendReliefParameterType.Width, out var param) &&
                    param is ISheetMetalObjectNumericParameterValue numericParameter)
                    return numericParameter.Value;

                return 0.0;
            }
            set
            {
                SetParameter(SheetMetalBendReliefParameterType.Width, new SheetMetalObjectLengthParameterValue(value)); }
        }
        public double Radius
        {
            get
            {
                if (TryGetParameter(SheetMetalBendReliefParameterType.Radius, out var param) &&
                    param is ISheetMetalObjectNumericParameterValue numericParameter)
                    return numericParameter.Value;

                return 0.0;
            }
            set
            {
                SetParameter(SheetMetalBendReliefParameterType.Radius, new SheetMetalObjectLengthParameterValue(value));
            }
        }
        public double ReliefDepth
        {
            get
            {
                if (TryGetParameter(SheetMetalBendReliefParameterType.Depth, out var param) &&
                    param is ISheetMetalObjectNumericParameterValue numericParameter)
                    return numericParameter.Value;

                return 0.0;
            }

            set
            {
                SetParameter(SheetMetalBendReliefParameterType.Depth, new SheetMetalObjectLengthParameterValue(value));
            }
        }
        public bool ReplaceFace(INominalFace oldNomFace, INominalFace newNomFace)
        {
            return Definition.ReplaceFace(oldNomFace, newNomFace);
        }
        /// <summary>
        /// Evaluates, in this relief's context, the definition's monikers whose role shares a bit
        /// with faceType.
        /// </summary>
        public ICollection<INominalFace> GetFaces(SheetMetalBendReliefFaceType faceType)
        {
            return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(base.Context, this.Definition.GetFaces(faceType)));
        }

        /// <summary>
        /// Copies only into SheetMetalFolded parts, and only when the relief's geometry is found.
        /// Both the depth faces and the width faces must map to faces of the copied body through
        /// the tracker, or null is returned. The copy keeps the same type and parameters.
        /// </summary>
        public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            if (toPart.Type != PartType.SheetMetalFolded) return null;

            SheetMetalBendReliefGeometry geometry = SheetMetalBendReliefGeometry.Find(this);
            if (geometry == null) return null;

            if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, geometry.DepthFaces, out var depthFacesMoniker) &&
                NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, geometry.WidthFaces, out var widthFacesMoniker))
            {
                return Create(toPart, geometry.Frame, Type, Parameters.AsReadOnlyDictionary, widthFacesMoniker, depthFacesMoniker);
            }

            return null;
        }
        
        /// <summary>
        /// Returns false if either relief is null. After the type and the three named values match,
        /// equal counts plus every key of obj1 being found in obj2 with an Equals value mean both
        /// reliefs hold the same parameter set.
        /// </summary>
        public static bool EqualParameters(ISheetMetalBendRelief obj1, ISheetMetalBendRelief obj2)
        {
            if (obj1 == null || obj2 == null) return false;
            if (obj1.Type != obj2.Type) return false;
            if (obj1.Radius != obj2.Radius) return false;
            if (obj1.Width != obj2.Width) return false;
            if (obj1.ReliefDepth != obj2.ReliefDepth) return false;
            if (obj1.Parameters.Count != obj2.Parameters.Count) return false;
            foreach (var pair in obj1.Parameters.AsReadOnlyDictionary)
            {
               var param1Key = pair.Key;
               var param1Value = pair.Value;

               if (!obj2.TryGetParameter(param1Key, out var param2Value) || !param1Value.Equals(param2Value)) return false;
            }

            return true;
        }
    }
    /// <summary>
    /// Persistent state of a bend relief. Every mutator calls Backup before it changes a field.
    /// </summary>
    [Serializable]
    public class SheetMetalBendReliefDef : SheetMetalReliefDef<SheetMetalBendReliefParameterType>, ISheetMetalBendReliefDef 
    {
        ExtensibleEnum<SheetMetalBendReliefType> type;
        /// <summary>
        /// Each moniker holds one role. A moniker passed both as width and as depth ends up Depth,
        /// because depth faces are assigned second.
        /// </summary>
        Dictionary<IMoniker<INominalFace>, ExtensibleEnum<SheetMetalBendReliefFaceType>> faces;

        public SheetMetalBendReliefDef(IPartDef parent, SheetMetalBendReliefType type, IDictionary<SheetMetalBendReliefParameterType, ISheetMetalObjectParameterValue> parameterMap, SheetMetalScalingOptions scaling, ICollection<IMoniker<INominalFace>> widthFaces, ICollection<IMoniker<INominalFace>> depthFaces) : base(parent, parameterMap,scaling)
        {
            this.type = type;
            this.faces = new Dictionary<IMoniker<INominalFace>, ExtensibleEnum<SheetMetalBendReliefFaceType>>();
            foreach (var face in widthFaces) { this.faces[face] = SheetMetalBendReliefFaceType.Width; }
            foreach (var face in depthFaces) { this.faces[face] = SheetMetalBendReliefFaceType.Depth; }
        }

        /// <summary>
        /// Makes a new dictionary holding the same moniker keys and roles, so later role edits on
        /// the clone leave the source's map unchanged.
        /// </summary>
        protected SheetMetalBendReliefDef(SheetMetalBendReliefDef other) : base(other)
        {
            this.type = other.type;
            this.faces = new Dictionary<IMoniker<INominalFace>, ExtensibleEnum<SheetMetalBendReliefFaceType>>();
            foreach (var keyValuePair in other.faces)
            {
                this.faces[keyValuePair.Key] = keyValuePair.Value;
            }
        }

        public override void CopyContents(IDefinitionWithCopyContents other)
        {
            SheetMetalBendReliefDef otherDef = other as SheetMetalBendReliefDef;
            // A definition of another type is ignored without a backup.
            if (otherDef == null) return;
            Backup();
            this.type = otherDef.type;
            // The faces dictionary is copied from the other definition, so later edits on either
            // one do not affect the other.
            this.faces = new Dictionary<IMoniker<INominalFace>, ExtensibleEnum<SheetMetalBendReliefFaceType>>(otherDef.faces);
            base.CopyContents(other);
        }

        public new ISheetMetalBendRelief GetEvaluation(IEvalContext context) { return (ISheetMetalBendRelief)base.GetEvaluation(context); }
        public sealed override IEvaluation CreateEvaluation(IEvalContext context) { return new SheetMetalBendRelief(context, this); }
        public sealed override IDefinition Clone() { return new SheetMetalBendReliefDef(this); }

        /// <summary>
        /// Runs after the base update succeeds. It requires exactly one width moniker that resolves
        /// to a surviving face and exactly two depth survivors adjacent to that face, and otherwise
        /// returns false. Depth monikers whose adjacent survivor has a different moniker are
        /// re-keyed to the survivor's moniker. For example, depth A surviving as A′ and depth B
        /// surviving as itself give two corners and remap A to A′.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update()) return false;

            IDocument Doc = base.Document;
            IEvalContext context = DocManager.Instance.GetContext(Doc);
            INominalFace width = null;
            foreach (var moniker in GetFaces(SheetMetalBendReliefFaceType.Width))
            {
                // A second width moniker fails at once, before it is resolved.
                if (width != null) return false;
                if (moniker is BasicMoniker<INominalFace> basicFaceMoniker)
                {
                    var resolvedFaces = basicFaceMoniker.ResolveSurvivors(context);
                    if (resolvedFaces.Count == 0) return false;

                    width = resolvedFaces.GetFirstMember();
                }
            }
            // Width also stays null when no width moniker is a BasicMoniker, since other moniker
            // kinds are skipped.
            if (width == null) return false;

            int notchCornersCount = 0;
            IDictionary<IMoniker<INominalFace>, IMoniker<INominalFace>> monikerMap = new Dictionary<IMoniker<INominalFace>, IMoniker<INominalFace>>();
            foreach (var moniker in GetFaces(SheetMetalBendReliefFaceType.Depth))
            {
                if (moniker is BasicMoniker<INominalFace> basicFaceMoniker)
                {
                    var resolvedFaces = basicFaceMoniker.ResolveSurvivors(context);
                    if (resolvedFaces.Count == 0) return false;

                    foreach (var depth in resolvedFaces)
                    {
                        if (depth.AdjacentFaces.Contains(width))
                        {
                            notchCornersCount++;
                            // A single depth moniker whose survivors touch the width face twice
                            // fails the update.
                            if (monikerMap.ContainsKey(moniker)) return false;
                            else if (!faces.ContainsKey(depth.Moniker)) monikerMap.Add(moniker, depth.Moniker);
                        }
                    }
                }
            }
            if (notchCornersCount != 2) return false;

            // The backup is taken only when at least one moniker will be re-keyed.
            if (monikerMap.Keys.Count > 0) base.Backup();

            foreach (var pair in monikerMap)
            {
                faces.Remove(pair.Key);
                faces.Add(pair.Value, SheetMetalBendReliefFaceType.Depth);
            }

            return true;
        }

        /// <summary>
        /// No fields are set in this constructor; SetObjectData is the member here that fills them
        /// from saved data.
        /// </summary>
        protected internal SheetMetalBendReliefDef(IDeserializationProxy proxy) : base(proxy)
        {

        }


        /// <summary>
        /// Saves the faces map as an array of key/value pairs and names SheetMetalBendReliefDef_v1
        /// as the type used to read it back.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("type", type);
            info.AddValue("faces", faces.ToArray());
            DeserializationProxy.SetType(info, typeof(SheetMetalBendReliefDef_v1));
        }
        internal void SetObjectData(SheetMetalBendReliefDef_v1 data)
        {
            this.type = data.type;
            this.faces = new Dictionary<IMoniker<INominalFace>, ExtensibleEnum<SheetMetalBendReliefFaceType>>();
            // If the saved array repeats a moniker, the later entry's role overwrites the earlier
            // one.
            for(int i=0; i < data.faces.Length; ++i)
            {
                this.faces[data.faces[i].Key] = data.faces[i].Value;
            }
        }

        public SheetMetalBendReliefType Type
        {
            get { return (SheetMetalBendReliefType)type; }
            set
            {
                // Assigning the current type is a no-op, so it takes no backup.
                if (this.type == value) return;
                base.Backup();
                this.type = value;
            }
        }
        
        /// <summary>
        /// Finds the stored moniker for the old face: first by its own moniker, then by the first
        /// stored moniker whose survivors in the new face's context include it. The role moves to
        /// the new face's moniker. Returns false when no moniker is found or the new face already
        /// has that same moniker.
        /// </summary>
        public bool ReplaceFace(INominalFace oldFace, INominalFace newFace)
        {
            IMoniker<INominalFace> old = null;
            if (faces.ContainsKey(oldFace.Moniker)) old = oldFace.Moniker;
            else
            {
                foreach (var mon in faces.Keys)
                {
                    if (mon.ResolveSurvivors(newFace.Context).Contains(oldFace))
                    {
                        old = mon;
                        break;
                    }
                }
            }
            if (old == null) return false;
            if (old == newFace.Moniker) return false;

            base.Backup();
            SheetMetalBendReliefFaceType facePos = (SheetMetalBendReliefFaceType)faces[old];
            faces.Remove(old);
            if (faces.ContainsKey(newFace.Moniker)) return false;
            faces.Add(newFace.Moniker, facePos);
            return true;
        }

        public ICollection<IMoniker<INominalFace>> GetFaces(SheetMetalBendReliefFaceType faceType)
        {
            var result = new List<IMoniker<INominalFace>>();
            foreach (var pair in faces)
            {
                // Roles are tested as bit flags, so Width | Depth returns both roles, as Faces
                // does. Results follow the dictionary's enumeration order.
                if (((SheetMetalBendReliefFaceType)pair.Value & faceType) != 0) result.Add(pair.Key);
            }
            return result;
        }

        public override ICollection<IMoniker<INominalFace>> Faces
        {
            get
            {
                return GetFaces(SheetMetalBendReliefFaceType.Width | SheetMetalBendReliefFaceType.Depth);
            }
        }

        /// <summary>
        /// A face already held keeps its role; a new face is the width face while none of the
        /// given faces holds that role, else a depth face.
        /// </summary>
        public override void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces)
        {
            Backup();
            var newFaces = new Dictionary<IMoniker<INominalFace>, ExtensibleEnum<SheetMetalBendReliefFaceType>>();
            foreach (var face in faces)
            {
                // Faces absent from the given collection lose their role and are dropped from the
                // map.
                if (this.faces.TryGetValue(face, out var role)) newFaces[face] = role;
            }
            foreach (var face in faces)
            {
                if (newFaces.ContainsKey(face)) continue;
                bool hasWidth = false;
                // Recomputed for each new face, so only the first new face can take Width. For
                // example, {A held as Depth, B new, C new} gives A Depth, B Width and C Depth.
                foreach (var role in newFaces.Values) hasWidth |= (SheetMetalBendReliefFaceType)role == SheetMetalBendReliefFaceType.Width;
                newFaces[face] = hasWidth ? SheetMetalBendReliefFaceType.Depth : SheetMetalBendReliefFaceType.Width;
            }
            this.faces = newFaces;
        }
    }

    public static class SheetMetalBendReliefPostReadContainer
    {
        /// <summary>
        /// Static and shared by every reader; it stays null until the first definition is added.
        /// </summary>
        private static IList<ISheetMetalBendReliefDef> oldReliefDefsForPostRead = null;
        internal static object oldReliefDefsForPostReadLock = new object();

        /// <summary>
        /// Adds the old relief def that were read from a file and will be processed after read operation is complete
        /// </summary>
        public static void AddOldReliefForPostReadProcessing(ISheetMetalBendReliefDef reliefDef)
        {
            lock(oldReliefDefsForPostReadLock)
            {
                if (oldReliefDefsForPostRead == null)
                {
                    oldReliefDefsForPostRead = new List<ISheetMetalBendReliefDef>();
                }

                oldReliefDefsForPostRead.Add(reliefDef);
            }
        }

        /// <summary>
        /// Hands over the collected list and clears the field, so each definition is delivered
        /// once. When nothing was collected it returns false and leaves oldDefs as an empty list.
        /// </summary>
        public static bool TryGetOldBendReliefDefs(out IList <ISheetMetalBendReliefDef> oldDefs)
        {
            oldDefs = EmptyList<ISheetMetalBendReliefDef>.Default;
            if (oldReliefDefsForPostRead == null) return false;
            oldDefs = oldReliefDefsForPostRead;
            oldReliefDefsForPostRead = null;
            return oldDefs.Count > 0;
        }
    }
}
