/*
 * Implements the evaluated sheet-metal bead. A bead definition kept on the master part is
 * evaluated in a context, and the bead's type, path curves and parameters are read through that
 * definition. Static helpers create beads by resolving the parent and faces to their masters,
 * building the definition there and mapping the result back to the caller's occurrence. Other
 * helpers transform bead paths when a body moves, copy a bead onto a copied body, and compare two
 * beads by face geometry or by parameter values. Occurrences of a bead are created as
 * SheetMetalBeadOcc objects, which read back through the master.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.SheetMetal
{
    public class SheetMetalBead : SheetMetalObjectWithParameters<SheetMetalBeadParameterType>, ISheetMetalBead
    {
        protected internal SheetMetalBead(IEvalContext context, ISheetMetalBeadDef def) : base(context, def) { }

        #region Overrides

        /// <summary>
        /// The instance must be an ITransformInstance, because the cast throws for any other
        /// instance kind; the new occurrence wraps this bead as its original.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) { return new SheetMetalBeadOcc((ITransformInstance)instance, this); }

        public IMoniker<ISheetMetalBead> GetTargetMoniker(IEvalContext sourceContext) { return base.GetMoniker<ISheetMetalBead>(sourceContext); }
        /// <summary>
        /// Resolved in the bead's own evaluation context, whereas GetTargetMoniker takes the source
        /// context from the caller.
        /// </summary>
        public IMoniker<ISheetMetalBead> Moniker { get { return base.GetMoniker<ISheetMetalBead>(base.Context); } }

        public new ISheetMetalBeadDef Definition { get { return (ISheetMetalBeadDef)base.Definition; } }

        public new IPart Parent { get { return base.Parent; } set { base.Parent = value; } }

        #endregion

        #region Helper methods to easily create and modify

        /// <summary>
        /// Builds the parameter map for a circular bead and passes it to Create. Radius and Height
        /// are always stored, and RoundRadius only when a value is given, so the map has two or
        /// three entries.
        /// </summary>
        public static ISheetMetalBead CreateCircular(IPart parent, ICollection<ITrimmedCurve> path, ICollection<INominalFace> faces, double radius, double height, double? roundRadius)
        {
            Dictionary<SheetMetalBeadParameterType, ISheetMetalObjectParameterValue> dict = new Dictionary<SheetMetalBeadParameterType, ISheetMetalObjectParameterValue>();
            dict.Add(SheetMetalBeadParameterType.Radius, new SheetMetalObjectLengthParameterValue(radius));
            dict.Add(SheetMetalBeadParameterType.Height, new SheetMetalObjectLengthParameterValue(height));
            if (roundRadius != null)
                dict.Add(SheetMetalBeadParameterType.RoundRadius, new SheetMetalObjectLengthParameterValue(roundRadius.Value));

            return Create(parent, SheetMetalBeadType.Circular, path, faces, dict);
        }

        //Extra actions if body is moved mirrored etc
        public static void TransformSheetMetalBeadPath(INominalBody masterBody, OblaLio.Geometry.Matrix transform)
        {
            // Beads are children of the part that owns the body, so that part is found first and
            // every bead under it is scanned.
            IPart masterPart = ((IEvaluation)masterBody).GetParent<IPart>();

            // A set stops a bead that references several faces of the moved body from having its
            // path transformed more than once.
            Set<ISheetMetalBead> bendsToTransform = new Set<ISheetMetalBead>();
            foreach(ISheetMetalBead bead in ((IEvaluation)masterPart).GetChildren<ISheetMetalBead>())
            {
                foreach(INominalFace face in bead.Faces)
                {
                    // Only live faces that belong to the moved body count; null or deleted face
                    // references are skipped.
                    if (face != null && !face.IsDeleted && face.Parent == masterBody)
                        bendsToTransform.Add(bead);
                }
               
            }

            foreach(ISheetMetalBead bead in bendsToTransform)
            {
                List<OblaLio.Geometry.ITrimmedCurve> newPath = new List<OblaLio.Geometry.ITrimmedCurve>();
                foreach(OblaLio.Geometry.ITrimmedCurve curve in bead.Path)
                    newPath.Add(OblaLio.Geometry.TrimmedCurve.Create(curve, transform));
                bead.Path = newPath;
            }
        }

        /// <summary>
        /// The work is done on masters. The parent and faces are resolved to their master objects,
        /// and the definition is built on the master part's definition with monikers of the master
        /// faces. It is then evaluated in the master part's context. The returned bead is the
        /// equivalent of that master within the given parent, so a caller that passes an occurrence
        /// gets an occurrence back.
        /// </summary>
        public static ISheetMetalBead Create(IPart parent, SheetMetalBeadType type, ICollection<ITrimmedCurve> path, ICollection<INominalFace> faces, IDictionary<SheetMetalBeadParameterType, ISheetMetalObjectParameterValue> parameters)
        {
            IPart masterParent = Occurrence.GetMaster(parent);
            ICollection<INominalFace> masterFaces = Occurrence.GetMasters(faces);
            ISheetMetalBeadDef def = new SheetMetalBeadDef(masterParent.Definition, type, path, Evaluation.GetMonikers(masterFaces), parameters);
            ISheetMetalBead master = def.GetEvaluation(masterParent.Context);

            return Occurrence.GetEquivalentOccurrence((IEvaluation)parent, master);
        }

        /// <summary>
        /// A bead counts as full when none of its master faces has a cylindrical surface, so a bead
        /// with no faces is full.
        /// </summary>
        public static bool IsFullBead(ISheetMetalBead bead)
        {
            foreach(INominalFace f in Occurrence.GetMasters(bead.Faces))
            {
                if (f.ModelerFace.SurfaceType == OblaLio.Geometry.SurfaceType.Cylinder)
                    return false;
            }

            return true;
        }

        #endregion

        #region Accessors and basic implementation

        public SheetMetalBeadType Type { get { return Definition.Type; } }
       
        public ICollection<ITrimmedCurve> Path { get { return Definition.Path; } set { Definition.Path = value; } }


        public double? OverrideBendAllowance
        {
            get
            {
                // Only full beads give an override; for any other bead this returns null.
                if (!IsFullBead(this))
                    return null;

                // Thickness comes from the sheet-metal behavior of the master part, because Parent
                // may be an occurrence.
                double thickness = SheetMetalBehavior.GetBehavior(Occurrence.GetMaster<IPart>(Parent)).Thickness;
                ISheetMetalObjectParameterValue parameterValue;
                TryGetParameter(SheetMetalBeadParameterType.Radius, out parameterValue);
                double radius = (parameterValue as SheetMetalObjectLengthParameterValue).Value;

                // This computes sqrt((r + t)^2 - t^2). With a radius of 3 and a thickness of 1,
                // that is sqrt(16 - 1), about 3.873.
                return Math.Sqrt((radius + thickness) * (radius + thickness) - thickness * thickness);
            }
        }

        #endregion

        #region Copying

        // this method finds faces that have been copied
        // and makes a copy of itself targeting those faces
        public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, OblaLio.Modeler.CopyTracker copyTracker)
        {
            // Beads are copied only into folded sheet-metal parts; for any other target type no
            // copy is made.
            if (toPart.Type != PartType.SheetMetalFolded)
                return null;

            ICollection<INominalFace> newFaces;
            // A copy is created only when the copy tracker yields new faces on the copied body for
            // this bead's faces; otherwise null is returned. The path is copied into a new list,
            // and the type and parameters are reused unchanged.
            if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, Faces, out newFaces))
            {
                return SheetMetalBead.Create(toPart, this.Type, new List<ITrimmedCurve>(Path), newFaces, Parameters.AsReadOnlyDictionary);
            }
            return null;
        }
        #endregion
        #region Comparasion

        
        /// <summary>
        /// This method compares the faces that this bead was created from
        /// by their areas and edge counts.
        /// Does not consider parameters.
        /// </summary>
        public static bool SameGeometry(ISheetMetalBead obj1, ISheetMetalBead obj2)
        {
            if (obj1 == null || obj2 == null)
                return false;

            // Equal objects return early, before any face data is read.
            if (obj1.Equals(obj2))
                return true;

            if (obj1.Type != obj2.Type)
                return false;

            // Equal face counts also mean the sorted lists built below have the same length when
            // they are walked in parallel.
            if (obj1.Faces.Count != obj2.Faces.Count)
                return false;


            IList<INominalFace> faces1 = CollectionHelper.ToList(obj1.Faces);
            IList<INominalFace> faces2 = CollectionHelper.ToList(obj2.Faces);

            List<double> faceAreas1 = new List<double>();
            List<double> faceAreas2 = new List<double>();

            List<int> edgeCounts1 = new List<int>();
            List<int> edgeCounts2 = new List<int>();

            foreach (var f in faces1)
            {
                // Area and edge count are read from the master's modeler face, so beads reached
                // through occurrences are measured on their master geometry.
                OblaLio.Modeler.IFace face = Occurrence.GetMaster(f).ModelerFace;
                faceAreas1.Add(face.Area);
                edgeCounts1.Add(face.Edges.Count);
            }
            foreach (var f in faces2)
            {
                OblaLio.Modeler.IFace face = Occurrence.GetMaster(f).ModelerFace;
                faceAreas2.Add(face.Area);
                edgeCounts2.Add(face.Edges.Count);
            }

            // Sorting each list makes the comparison independent of face order: areas [5, 2] and
            // [2, 5] both become [2, 5]. Areas and edge counts are matched as two separate sorted
            // lists.
            faceAreas1.Sort();
            edgeCounts1.Sort();

            faceAreas2.Sort();
            edgeCounts2.Sort();

            foreach (var p in OblaLio.Collections.Walk.InParallel(edgeCounts1, edgeCounts2))
            {
                if (p.First != p.Second)
                    return false;
            }

            foreach (var p in OblaLio.Collections.Walk.InParallel(faceAreas1, faceAreas2))
            {
                // Areas are compared within the geometry accuracy tolerance rather than exactly.
                if (!OblaLio.Geometry.Accuracy.EqualDoubles(p.First, p.Second))
                    return false;
            }


            return true;
        }

        /// <summary>
        /// Returns true if all values are the same.
        /// </summary>
        public static bool EqualParameters(ISheetMetalBead obj1, ISheetMetalBead obj2)
        {
            if (obj1 == null || obj2 == null)
                return false;

            if (obj1.Type != obj2.Type)
                return false;

            // The counts are checked first because the loop below walks only obj1's entries and
            // would not notice extra parameters in obj2.
            if (obj1.Parameters.Count != obj2.Parameters.Count)
                return false;

            // Each of obj1's parameters must exist in obj2 and compare equal through the value's
            // own Equals.
            foreach (KeyValuePair<SheetMetalBeadParameterType, ISheetMetalObjectParameterValue> pair in obj1.Parameters.AsReadOnlyDictionary)
            {
                SheetMetalBeadParameterType parameterType = pair.Key;
                ISheetMetalObjectParameterValue value1 = pair.Value;
                ISheetMetalObjectParameterValue value2;

                // if parameters differ -> return false
                if (!obj2.TryGetParameter(parameterType, out value2) || !value1.Equals(value2))
                    return false;
            }
            return true;
        }
        #endregion

    }
}
