/*
 * Gathers body changes produced from edited sketch curves and then applies them to the bodies of
 * one part. TryAddChange finds a handler for the curve's type in a static extension registry. It
 * passes the handler the changes gathered so far and keeps any new change it returns. Apply sorts
 * the gathered changes into direct changes, pure face moves and face-geometry replacements. It
 * runs all moves and then all replacements inside a face-relationship watch scope, carries body
 * appearance over to resulting bodies, and trims direct changes last; it returns false at the
 * first failed modification.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio.UserInterface;
namespace OblaLio {
    public struct BodyChanges {
        /// <summary>
        /// Maps sketch curve types to the function that builds a body change for them; the static
        /// constructor registers handlers for section curves and UV sketch curves.
        /// </summary>
        public static readonly ExtensionManager<ISketchCurve, BodyChangeFunction> BodyChangeFunctions;
        public delegate IBodyChange BodyChangeFunction(ISketchCurve curve, ICollection<IBodyChange> currentChange, ICollection<ITrimmedCurve> values, IGeometryMapping pointMapping, IEnumerable<ISketchCurve> startCurves, IEnumerable<ISketchCurve> endCurves);
        static BodyChanges() {
            BodyChangeFunctions = new ExtensionManager<ISketchCurve, BodyChangeFunction>();
            BodyChangeFunctions.AddExtension(typeof(ISectionCurve), SectionChange.ChangeFunction);
            BodyChangeFunctions.AddExtension(typeof(IUVSketchCurve), UVChange.ChangeFunction);
        }
        readonly ModificationOptions options;
        /// <summary>
        /// Every handler receives this collection's List, so each one sees the changes already
        /// gathered.
        /// </summary>
        LazyList<IBodyChange> changes;
        /// <summary>
        /// Chaining to this() zero-initializes the changes field before options is assigned, as a
        /// struct constructor requires.
        /// </summary>
        public BodyChanges(ModificationOptions options) : this() {
            this.options = options;
        }
        public bool IsEmpty {
            get { return changes.Count == 0; }
        }
        public void Add(IBodyChange change) {
            changes.Add(change);
        }
        /// <summary>
        /// Returns false when the curve is null, is not generated, or has no registered handler.
        /// Otherwise it returns true, even when Modify3D is off and nothing is recorded, or when
        /// the handler returns null. A returned change that is already in the list is not added a
        /// second time.
        /// </summary>
        public bool TryAddChange(KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>> change, IGeometryMapping pointMapping, IEnumerable<ISketchCurve> startCurves, IEnumerable<ISketchCurve> endCurves) {
            if(change.Key == null) {
                return false;
            }
            if(!change.Key.IsGeneratedCurve)
                return false;
            if(!options.Modify3D)
                return true;
            BodyChangeFunction function = BodyChangeFunctions.GetExtension(change.Key);
            if(function == null)
                return false;
            IBodyChange bodyChange = function(change.Key, changes.List, change.Value, pointMapping, startCurves, endCurves);
            if(bodyChange != null) {
                if(!changes.Contains(bodyChange)) {
                    changes.Add(bodyChange);
                }
                return true;
            }
            return true;
        }
        static IPart GetFacePart(INominalFace face) {
            return ((IEvaluation)face).GetParent<IPart>();
        }
		/// <summary>
		/// An empty set of changes counts as success, so nothing is modified. The copy flag is
		/// passed only to the face-move transforms.
		/// </summary>
		public bool Apply(bool copy)
        {
            if (IsEmpty)
            {
                return true;
            }
            Set<INominalFace> affectedFaces = new Set<INominalFace>();
            foreach (IBodyChange change in changes)
            {
                affectedFaces.AddRange(change.AffectedFaces);
            }
            // Every affected face must resolve to one common non-null part; if not, Apply fails
            // before any body is modified.
            if (!CollectionHelper.TryGetCommonNonNullValue(affectedFaces, GetFacePart, out IPart part))
            {
                return false;
            }
            List<IBodyChange> directChanges = new List<IBodyChange>();
            MultiValueDictionary<INominalBody, NominalFaceGeometry> replacements = new MultiValueDictionary<INominalBody, NominalFaceGeometry>();
            MultiValueDictionary<INominalBody, KeyValuePair<INominalFace, Matrix>> moves = new MultiValueDictionary<INominalBody, KeyValuePair<INominalFace, Matrix>>();
            foreach (IBodyChange change in changes)
            {
                Matrix matrix;
                bool directModify;
                ICollection<NominalFaceGeometry> replacement = change.GetReplacement(out matrix, out directModify);
                // Each replacement geometry from a UV change has its ExtendFlag cleared before it
                // is queued.
                if (change is UVChange)
                {
                    foreach (NominalFaceGeometry geometry in replacement)
                    {
                        geometry.ExtendFlag = false;
                    }
                }

                if (directModify)
                {
                    directChanges.Add(change);
                }
                else
                {
                    // A change with no replacement geometry but with a matrix moves each of its
                    // affected faces by that matrix, grouped by body. Any other change is queued
                    // as a replacement, including one with no geometry and a null matrix.
                    if (replacement.Count == 0 && matrix != null)
                    {
                        foreach (INominalFace affectedFace in change.AffectedFaces)
                        {
                            KeyValuePair<INominalFace, Matrix> move = new KeyValuePair<INominalFace, Matrix>(affectedFace, matrix);
                            moves.Add(change.Body, move);
                        }
                    }
                    else
                    {
                        replacements.AddRange(change.Body, replacement);
                    }
                }
            }
            // Moves and replacements both run inside this scope, which watches the relationships
            // of the affected faces and honours the MaintainMirrorRelationships option.
            using (new WatchFaceRelationships(part, affectedFaces, options.MaintainMirrorRelationships))
            {
                // Snapshot of the parent's bodies, taken at the first body processed. After each
                // operation, a body new to the parent that is not among the reported results gets
                // the source body's appearance and is then recorded. For example, with A and B
                // known, transforming A creates C, which is not reported, so C takes A's
                // appearance.
                Set<INominalBody> knownBodies = null;
                foreach (KeyValuePair<INominalBody, ICollection<KeyValuePair<INominalFace, Matrix>>> bodyMoves in moves)
                {
                    if (knownBodies == null)
                    {
                        knownBodies = new Set<INominalBody>(bodyMoves.Key.Parent.Bodies);
                    }
                    BodyAppearanceHelper bodyAppearanceHelper = new BodyAppearanceHelper(bodyMoves.Key);
                    // This local options shadows the field, so the field is reached as
                    // this.options.
                    TransformCommandOptions options = new TransformCommandOptions(copy, false, true, this.options);
                    ModificationResult modificationResult = FaceRelationship.TransformFaces(bodyMoves.Key, options, bodyMoves.Value, out ICollection<INominalBody> affectedBodies);
                    Session.Current.StatusQueue.ReportStatus(modificationResult);
                    if (!modificationResult.Success)
                    {
                        return false;
                    }
                    bodyAppearanceHelper.Apply(affectedBodies);
                    foreach (INominalBody body in bodyMoves.Key.Parent.Bodies)
                    {
                        if (!knownBodies.Contains(body))
                        {
                            if (!affectedBodies.Contains(body))
                            {
                                bodyAppearanceHelper.Apply(body);
                            }
                            knownBodies.Add(body);
                        }
                    }
                }
                foreach (KeyValuePair<INominalBody, ICollection<NominalFaceGeometry>> bodyReplacements in replacements)
                {
                    if (knownBodies == null)
                    {
                        knownBodies = new Set<INominalBody>(bodyReplacements.Key.Parent.Bodies);
                    }
                    // Geometries whose faces are already deleted are skipped, for example faces
                    // removed by an earlier move or replacement.
                    List<NominalFaceGeometry> liveGeometries = new List<NominalFaceGeometry>();
                    foreach (NominalFaceGeometry geometry in bodyReplacements.Value)
                    {
                        if (!geometry.Face.IsDeleted)
                        {
                            liveGeometries.Add(geometry);
                        }
                    }
                    BodyAppearanceHelper bodyAppearanceHelper = new BodyAppearanceHelper(bodyReplacements.Key);
                    ModificationResult modificationResult = FaceRelationship.ReplaceFaceGeometry(bodyReplacements.Key, liveGeometries, true, options, out ICollection<INominalBody> replaced);
                    Session.Current.StatusQueue.ReportStatus(modificationResult);
                    if (!modificationResult.Success)
                    {
                        return false;
                    }
                    bodyAppearanceHelper.Apply(replaced);
                    foreach (INominalBody body in bodyReplacements.Key.Parent.Bodies)
                    {
                        if (!knownBodies.Contains(body))
                        {
                            if (!replaced.Contains(body))
                            {
                                bodyAppearanceHelper.Apply(body);
                            }
                            knownBodies.Add(body);
                        }
                    }
                }
            }
            // Direct changes are trimmed only after the watch scope has closed, and only when
            // every move and replacement has succeeded.
            foreach (IBodyChange directChange in directChanges)
            {
                directChange.TrimFaces();
            }

            return true;
        }
    }
}
