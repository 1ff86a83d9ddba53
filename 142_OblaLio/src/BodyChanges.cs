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
        public static readonly ExtensionManager<ISketchCurve, BodyChangeFunction> BodyChangeFunctions;
        public delegate IBodyChange BodyChangeFunction(ISketchCurve curve, ICollection<IBodyChange> currentChange, ICollection<ITrimmedCurve> values, IGeometryMapping pointMapping, IEnumerable<ISketchCurve> startCurves, IEnumerable<ISketchCurve> endCurves);
        /// <summary>
        /// Maps sketch curve types to the functions that turn their edits into body changes.
        /// </summary>
        static BodyChanges() {
            BodyChangeFunctions = new ExtensionManager<ISketchCurve, BodyChangeFunction>();
            BodyChangeFunctions.AddExtension(typeof(ISectionCurve), SectionChange.ChangeFunction);
            BodyChangeFunctions.AddExtension(typeof(IUVSketchCurve), UVChange.ChangeFunction);
        }
        readonly ModificationOptions options;
        LazyList<IBodyChange> changes;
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
        /// Returns false only for a null or non-generated curve, or for a curve type with no
        /// registered change function.
        /// </summary>
        public bool TryAddChange(KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>> change, IGeometryMapping pointMapping, IEnumerable<ISketchCurve> startCurves, IEnumerable<ISketchCurve> endCurves) {
            if(change.Key == null) {
                return false;
            }
            if(!change.Key.IsGeneratedCurve)
                return false;
            // With 3D modification turned off the curve is accepted as handled, but no body change
            // is recorded.
            if(!options.Modify3D)
                return true;
            BodyChangeFunction function = BodyChangeFunctions.GetExtension(change.Key);
            if(function == null)
                return false;
            // The function receives the live change list, so it can return a change that is
            // already collected; that change is then not added a second time.
            IBodyChange bodyChange = function(change.Key, changes.List, change.Value, pointMapping, startCurves, endCurves);
            if(bodyChange != null) {
                if(!changes.Contains(bodyChange)) {
                    changes.Add(bodyChange);
                }
                return true;
            }
            // A null change from a registered function still counts as handled.
            return true;
        }
        static IPart GetFacePart(INominalFace face) {
            return ((IEvaluation)face).GetParent<IPart>();
        }
		public bool Apply(bool copy)
        {
            // An empty batch counts as success.
            if (IsEmpty)
            {
                return true;
            }
            Set<INominalFace> set = new Set<INominalFace>();
            foreach (IBodyChange change in changes)
            {
                set.AddRange(change.AffectedFaces);
            }
            // All affected faces must share one non-null part; otherwise nothing is applied and
            // false is returned.
            if (!CollectionHelper.TryGetCommonNonNullValue(set, GetFacePart, out IPart part))
            {
                return false;
            }
            List<IBodyChange> list = new List<IBodyChange>();
            MultiValueDictionary<INominalBody, NominalFaceGeometry> multiValueDictionary = new MultiValueDictionary<INominalBody, NominalFaceGeometry>();
            MultiValueDictionary<INominalBody, KeyValuePair<INominalFace, Matrix>> multiValueDictionary2 = new MultiValueDictionary<INominalBody, KeyValuePair<INominalFace, Matrix>>();
            foreach (IBodyChange change2 in changes)
            {
                Matrix matrix;
                bool directModify;
                ICollection<NominalFaceGeometry> replacement = change2.GetReplacement(out matrix, out directModify);
                // Replacement faces from UV sketch curves are not extended.
                if (change2 is UVChange)
                {
                    foreach (NominalFaceGeometry item in replacement)
                    {
                        item.ExtendFlag = false;
                    }
                }

                // Directly modified changes are set aside and only trimmed once the batch has been
                // applied.
                if (directModify)
                {
                    list.Add(change2);
                }
                else
                {
                    // A change with no replacement geometry but a matrix is a rigid move of its
                    // affected faces; any other result, even an empty one without a matrix, goes
                    // to geometry replacement.
                    if (replacement.Count == 0 && matrix != null)
                    {
                        foreach (INominalFace affectedFace in change2.AffectedFaces)
                        {
                            KeyValuePair<INominalFace, Matrix> value = new KeyValuePair<INominalFace, Matrix>(affectedFace, matrix);
                            multiValueDictionary2.Add(change2.Body, value);
                        }
                    }
                    else
                    {
                        multiValueDictionary.AddRange(change2.Body, replacement);
                    }
                }
            }
            // Face relationships are watched only while the moves and replacements below run;
            // trimming of directly modified faces happens after this scope closes.
            using (new WatchFaceRelationships(part, set, options.MaintainMirrorRelationships))
            {
                Set<INominalBody> set2 = null;
                foreach (KeyValuePair<INominalBody, ICollection<KeyValuePair<INominalFace, Matrix>>> item2 in multiValueDictionary2)
                {
                    // The body snapshot is taken once, from the first body's parent, before any
                    // edit, so bodies created by any later transform or replacement count as new.
                    if (set2 == null)
                    {
                        set2 = new Set<INominalBody>(item2.Key.Parent.Bodies);
                    }
                    BodyAppearanceHelper bodyAppearanceHelper = new BodyAppearanceHelper(item2.Key);
                    TransformCommandOptions options = new TransformCommandOptions(copy, false, true, this.options);
                    ModificationResult modificationResult = FaceRelationship.TransformFaces(item2.Key, options, item2.Value, out ICollection<INominalBody> affectedBodies);
                    Session.Current.StatusQueue.ReportStatus(modificationResult);
                    // Each result is reported before it is checked; on the first failure the
                    // method returns false, leaving earlier edits in place and later ones
                    // unapplied.
                    if (!modificationResult.Success)
                    {
                        return false;
                    }
                    bodyAppearanceHelper.Apply(affectedBodies);
                    // A body missing from the snapshot was created by this edit; it gets the
                    // source body's appearance unless the command already listed it as affected,
                    // and is then recorded so a later edit does not restyle it.
                    foreach (INominalBody body in item2.Key.Parent.Bodies)
                    {
                        if (!set2.Contains(body))
                        {
                            if (!affectedBodies.Contains(body))
                            {
                                bodyAppearanceHelper.Apply(body);
                            }
                            set2.Add(body);
                        }
                    }
                }
                foreach (KeyValuePair<INominalBody, ICollection<NominalFaceGeometry>> item3 in multiValueDictionary)
                {
                    if (set2 == null)
                    {
                        set2 = new Set<INominalBody>(item3.Key.Parent.Bodies);
                    }
                    List<NominalFaceGeometry> list2 = new List<NominalFaceGeometry>();
                    foreach (NominalFaceGeometry item4 in item3.Value)
                    {
                        // Faces deleted by the earlier transforms are dropped, so only live faces
                        // reach the replacement call.
                        if (!item4.Face.IsDeleted)
                        {
                            list2.Add(item4);
                        }
                    }
                    BodyAppearanceHelper bodyAppearanceHelper2 = new BodyAppearanceHelper(item3.Key);
                    ModificationResult modificationResult2 = FaceRelationship.ReplaceFaceGeometry(item3.Key, list2, true, options, out ICollection<INominalBody> replaced);
                    Session.Current.StatusQueue.ReportStatus(modificationResult2);
                    if (!modificationResult2.Success)
                    {
                        return false;
                    }
                    bodyAppearanceHelper2.Apply(replaced);
                    foreach (INominalBody body2 in item3.Key.Parent.Bodies)
                    {
                        if (!set2.Contains(body2))
                        {
                            if (!replaced.Contains(body2))
                            {
                                bodyAppearanceHelper2.Apply(body2);
                            }
                            set2.Add(body2);
                        }
                    }
                }
            }
            foreach (IBodyChange directChange in list)
            {
                directChange.TrimFaces();
            }

            return true;
        }
    }
}
