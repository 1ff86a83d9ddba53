/*
 * Translates between nominal design objects (bodies, faces, edges) and the modeler geometry behind
 * them, in both directions. Each conversion goes through a body's Form: GetModelerFace and
 * GetDesignFace (or their edge forms) cross between the two sides, and
 * Occurrence.GetEquivalentOccurrence then re-targets the design object to the occurrence body the
 * caller passed in. The other methods filter out null or deleted objects, find a parent body
 * shared by a group, hit-test a cursor ray against one face or edge, rename objects subject to a
 * definition lock, follow deleted objects to their survivors, and group faces or edges by body. No
 * state is kept between calls; each method works only on its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio
{
    public static class NominalHelper
    {
        /// <summary>
        /// Takes the caption's name first and falls back to IHasName.Name; an object with neither
        /// gets an empty string. A null obj is handed to Argument.IsNotNull before any lookup.
        /// </summary>
        public static string GetName(IEvaluation obj)
        {
            Argument.IsNotNull("obj", obj);
            ICaption caption = CaptionHelper.GetCaption(obj);
            if (caption != null)
            {
                return caption.Name;
            }
            IHasName hasName = obj as IHasName;
            if (hasName != null)
            {
                return hasName.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// A definition-locked object raises a CommandException before anything is changed; the
        /// message is the body-specific one for INominalBody and the generic one for everything
        /// else.
        /// </summary>
        public static void SetName(IEvaluation obj, string oldName, string name)
        {
            if (IsLockedForPresentationModification(obj))
            {
                string text = (!(obj is INominalBody)) ? Resources.CannotRenameLockedObject : Resources.CannotRenameLockedBody;
                throw CommandException.Create(text, obj);
            }
            // TrimEnd with an empty character array removes trailing white space, so "Bracket  "
            // is stored as "Bracket".
            name = name.TrimEnd(new char[0]);
            ICaption caption = CaptionHelper.GetCaption(obj);
            // Parts whose caption is a root caption are renamed by writing to the caption itself,
            // and the part's master is consulted. Every other object goes through
            // CaptionHelper.SetName.
            if (caption is IRootCaption && obj is IPart)
            {
                IRootCaption iRootCaption = caption as IRootCaption;
                IPart master = Occurrence.GetMaster(obj as IPart);
                IRootCaption iRootCaption2 = CaptionHelper.GetCaption(master) as IRootCaption;
                // The name lock on the part's root caption is cleared once the master's document
                // has been saved.
                if (DocManager.Instance.HasDocumentBeenSaved(master.Context.Document))
                {
                    iRootCaption.IsNameLocked = false;
                }
                // The new name is written only when the master part also has a root caption;
                // otherwise this branch leaves the name as it was.
                if (iRootCaption2 != null)
                {
                    caption.Name = name;
                }
            }
            else
            {
                CaptionHelper.SetName(obj, name, false, true);
            }
        }

        /// <summary>
        /// A null body counts as unlocked, and only ModificationLockType.DefinitionLocked counts as
        /// locked; any other lock value returns false.
        /// </summary>
        public static bool IsLocked(INominalBody nomBody)
        {
            if (nomBody == null)
            {
                return false;
            }
            return nomBody.ModificationLock == ModificationLockType.DefinitionLocked;
        }

        /// <summary>
        /// Objects that do not implement IHasModificationLock are treated as unlocked, as is null.
        /// </summary>
        public static bool IsLocked(IEvaluation eval)
        {
            if (eval == null)
            {
                return false;
            }
            IHasModificationLock hasModificationLock = eval as IHasModificationLock;
            return hasModificationLock != null && hasModificationLock.ModificationLock == ModificationLockType.DefinitionLocked;
        }

        /// <summary>
        /// Runs the same DefinitionLocked test as IsLocked(IEvaluation), in extension-method form;
        /// SetName uses it as its guard.
        /// </summary>
        public static bool IsLockedForPresentationModification(this IEvaluation eval)
        {
            if (eval == null)
            {
                return false;
            }
            IHasModificationLock hasModificationLock = eval as IHasModificationLock;
            return hasModificationLock != null && hasModificationLock.ModificationLock == ModificationLockType.DefinitionLocked;
        }

        /// <summary>
        /// Maps each body to Form.Body with no filtering. The lambda dereferences every element, so
        /// null entries are not allowed.
        /// </summary>
        public static ICollection<ISolidBody> GetModelerBodies(ICollection<INominalBody> nomBodies)
        {
            return CollectionHelper.ConvertAll<INominalBody, ISolidBody>(nomBodies, (INominalBody nomBody) => nomBody.Form.Body);
        }

        /// <summary>
        /// List form of the conversion above; the order of the input is kept.
        /// </summary>
        public static IList<ISolidBody> GetModelerBodies(IList<INominalBody> nomBodies)
        {
            return ListHelper.ConvertAll<INominalBody, ISolidBody>(nomBodies, (INominalBody nomBody) => nomBody.Form.Body);
        }

        public static IList<IFace> GetModelerFaces(INominalBody nomBody, IList<INominalFace> nomFaces)
        {
            // Null faces, deleted faces and faces whose modeler face is deleted are dropped before
            // mapping, so the result can be shorter than nomFaces and indices need not line up.
            IList<INominalFace> list = ListHelper.Filter(nomFaces, (INominalFace nomFace) => nomFace != null && !nomFace.IsDeleted && !((ITopology)nomFace.ModelerFace).IsDeleted);
            // The form is read once and reused for every face in the conversion below.
            INominalForm form = nomBody.Form;
            return ListHelper.ConvertAll(list, delegate (INominalFace nomFace)
            {
                if (nomFace == null)
                {
                    return null;
                }
                return form.GetModelerFace(nomFace);
            });
        }

        /// <summary>
        /// Each modeler face is mapped to its design face and then to the matching occurrence
        /// within nomBody. A null face yields a null entry, so positions match the input list.
        /// </summary>
        public static IList<INominalFace> GetNominalFaces(this INominalBody nomBody, IList<IFace> faces)
        {
            INominalForm form = nomBody.Form;
            return ListHelper.ConvertAll(faces, delegate (IFace face)
            {
                if (face == null)
                {
                    return null;
                }
                INominalFace occurrence = form.GetDesignFace(face);
                return Occurrence.GetEquivalentOccurrence(nomBody, occurrence);
            });
        }

        /// <summary>
        /// Does no filtering: deleted faces still contribute their ModelerFace, and a null element
        /// would throw.
        /// </summary>
        public static ICollection<IFace> GetModelerFaces(this ICollection<INominalFace> nomFaces)
        {
            return CollectionHelper.ConvertAll<INominalFace, IFace>(nomFaces, (INominalFace nomFace) => nomFace.ModelerFace);
        }

        /// <summary>
        /// Null or deleted faces become null entries instead of being removed, so the count matches
        /// the input.
        /// </summary>
        public static ICollection<IFace> GetModelerFacesOrNull(ICollection<INominalFace> nomFaces)
        {
            return CollectionHelper.ConvertAll<INominalFace, IFace>(nomFaces, delegate (INominalFace nomFace)
            {
                if (nomFace == null || nomFace.IsDeleted)
                {
                    return null;
                }
                return nomFace.ModelerFace;
            });
        }

        /// <summary>
        /// modFaces is always assigned a new Set, even when the result is false. Duplicates
        /// collapse in the Set, and the method returns true only if at least one face was live. The
        /// loop dereferences each item, so null items are not allowed.
        /// </summary>
        public static bool TryGetModelerFaces(ICollection<INominalFace> nomFaces, out ICollection<IFace> modFaces)
        {
            modFaces = new Set<IFace>();
            foreach (INominalFace item in nomFaces)
            {
                if (!item.IsDeleted)
                {
                    modFaces.Add(item.ModelerFace);
                }
            }
            return modFaces.Count > 0;
        }

        /// <summary>
        /// Maps each edge straight to ModelerEdge with no deleted or null filtering.
        /// </summary>
        public static IList<IEdge> GetModelerEdges(IList<INominalEdge> nomEdges)
        {
            return ListHelper.ConvertAll<INominalEdge, IEdge>(nomEdges, (INominalEdge nomEdge) => nomEdge.ModelerEdge);
        }

        public static ICollection<IEdge> GetModelerEdges(ICollection<INominalEdge> nomEdges)
        {
            return CollectionHelper.ConvertAll<INominalEdge, IEdge>(nomEdges, (INominalEdge nomEdge) => nomEdge.ModelerEdge);
        }

        /// <summary>
        /// Same pattern as TryGetModelerFaces: a fresh Set is always assigned, deleted edges are
        /// skipped, and the result is true when at least one edge remains.
        /// </summary>
        public static bool TryGetModelerEdges(ICollection<INominalEdge> nomEdges, out ICollection<IEdge> modEdges)
        {
            modEdges = new Set<IEdge>();
            foreach (INominalEdge item in nomEdges)
            {
                if (!item.IsDeleted)
                {
                    modEdges.Add(item.ModelerEdge);
                }
            }
            return modEdges.Count > 0;
        }

        /// <summary>
        /// The design face found on the body's form is passed to GetEquivalentOccurrence, so the
        /// face comes back in the context of nomBody rather than wherever the form's design face
        /// lives.
        /// </summary>
        public static INominalFace GetNominalFace(this INominalBody nomBody, IFace face)
        {
            INominalFace occurrence = nomBody.Form.GetDesignFace(face);
            return Occurrence.GetEquivalentOccurrence(nomBody, occurrence);
        }

        /// <summary>
        /// Collection counterpart of the list overload; null faces map to null.
        /// </summary>
        public static ICollection<INominalFace> GetNominalFaces(this INominalBody nomBody, ICollection<IFace> faces)
        {
            INominalForm form = nomBody.Form;
            return CollectionHelper.ConvertAll(faces, delegate (IFace face)
            {
                if (face == null)
                {
                    return null;
                }
                INominalFace occurrence = form.GetDesignFace(face);
                return Occurrence.GetEquivalentOccurrence(nomBody, occurrence);
            });
        }

        public static INominalEdge GetNominalEdge(this INominalBody nomBody, IEdge edge)
        {
            INominalEdge occurrence = nomBody.Form.GetDesignEdge(edge);
            return Occurrence.GetEquivalentOccurrence(nomBody, occurrence);
        }

        /// <summary>
        /// Unlike the face versions, deleted edges also map to null here, not only null edges.
        /// </summary>
        public static ICollection<INominalEdge> GetNominalEdges(this INominalBody nomBody, ICollection<IEdge> edges)
        {
            INominalForm form = nomBody.Form;
            return CollectionHelper.ConvertAll(edges, delegate (IEdge edge)
            {
                if (edge == null || edge.IsDeleted)
                {
                    return null;
                }
                INominalEdge occurrence = form.GetDesignEdge(edge);
                return Occurrence.GetEquivalentOccurrence(nomBody, occurrence);
            });
        }

        /// <summary>
        /// Along with the null and deleted checks, a TransformedEdge is replaced by its Master
        /// before the design lookup. The collection overload above does not do this replacement.
        /// </summary>
        public static IList<INominalEdge> GetNominalEdges(this INominalBody nomBody, IList<IEdge> edges)
        {
            INominalForm form = nomBody.Form;
            return ListHelper.ConvertAll(edges, delegate (IEdge edge)
            {
                if (edge == null || edge.IsDeleted)
                {
                    return null;
                }
                TransformedEdge transformedEdge = edge as TransformedEdge;
                if (transformedEdge != null)
                {
                    edge = transformedEdge.Master;
                }
                INominalEdge occurrence = form.GetDesignEdge(edge);
                return Occurrence.GetEquivalentOccurrence(nomBody, occurrence);
            });
        }

        /// <summary>
        /// Scans the live evaluations in order and takes the body from each one: the body itself,
        /// or the Parent of a face or edge. Other types give no body and are skipped, and the first
        /// non-null face match is returned. For example, [deleted body, face F on body B] skips the
        /// first item and searches B.
        /// </summary>
        public static INominalFace TryGetNominalFace(ICollection<IEvaluation> nominalEvals, IFace face)
        {
            if (face == null || face.IsDeleted)
            {
                return null;
            }
            foreach (IEvaluation nominalEval in nominalEvals)
            {
                if (nominalEval.IsAlive())
                {
                    INominalBody nominalBody = nominalEval as INominalBody;
                    if (nominalEval is INominalFace)
                    {
                        nominalBody = (nominalEval as INominalFace).Parent;
                    }
                    else if (nominalEval is INominalEdge)
                    {
                        nominalBody = (nominalEval as INominalEdge).Parent;
                    }
                    if (nominalBody != null)
                    {
                        INominalFace nominalFace = NominalHelper.GetNominalFace(nominalBody, face);
                        if (nominalFace != null)
                        {
                            return nominalFace;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Edge counterpart of TryGetNominalFace, with the same order and the same way of choosing
        /// a body; the first body that yields an edge wins.
        /// </summary>
        public static INominalEdge TryGetNominalEdge(ICollection<IEvaluation> nominalEvals, IEdge edge)
        {
            if (edge == null || edge.IsDeleted)
            {
                return null;
            }
            foreach (IEvaluation nominalEval in nominalEvals)
            {
                if (nominalEval.IsAlive())
                {
                    INominalBody nominalBody = nominalEval as INominalBody;
                    if (nominalEval is INominalFace)
                    {
                        nominalBody = (nominalEval as INominalFace).Parent;
                    }
                    else if (nominalEval is INominalEdge)
                    {
                        nominalBody = (nominalEval as INominalEdge).Parent;
                    }
                    if (nominalBody != null)
                    {
                        INominalEdge nominalEdge = NominalHelper.GetNominalEdge(nominalBody, edge);
                        if (nominalEdge != null)
                        {
                            return nominalEdge;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Passes the faces to TryGetCommonParent with INominalBody as the parent type, so only
        /// direct parents are compared.
        /// </summary>
        public static bool TryGetCommonNominalBody(this ICollection<INominalFace> nomFaces, out INominalBody nomBody)
        {
            return TryGetCommonParent<INominalFace, INominalBody>(nomFaces, out nomBody);
        }

        /// <summary>
        /// Unlike the face overload, each object's body comes from GetNominalBody, which also
        /// follows IHasIndirectParentBody. The shared-value test itself is done by
        /// CollectionHelper.TryGetCommonNonNullValue.
        /// </summary>
        public static bool TryGetCommonNominalBody<TEvaluation>(ICollection<TEvaluation> objects, out INominalBody nomBody) where TEvaluation : class, IEvaluation
        {
            return CollectionHelper.TryGetCommonNonNullValue(objects, new Converter<TEvaluation, INominalBody>(NominalHelper.GetNominalBody), out nomBody);
        }

        /// <summary>
        /// Takes the direct INominalBody parent first, then the ParentBody of an
        /// IHasIndirectParentBody, and otherwise returns null.
        /// </summary>
        public static INominalBody GetNominalBody(IEvaluation obj)
        {
            INominalBody parent = obj.GetParent<INominalBody>();
            if (parent != null)
            {
                return parent;
            }
            IHasIndirectParentBody hasIndirectParentBody = obj as IHasIndirectParentBody;
            if (hasIndirectParentBody != null)
            {
                return hasIndirectParentBody.ParentBody;
            }
            return null;
        }

        /// <summary>
        /// Each object's parent is found with GetParent&lt;TParent&gt;, and CollectionHelper
        /// decides whether those parents agree.
        /// </summary>
        public static bool TryGetCommonParent<TEvaluation, TParent>(this IEnumerable<TEvaluation> objects, out TParent parent) where TEvaluation : class, IEvaluation where TParent : class, IEvaluation
        {
            return CollectionHelper.TryGetCommonNonNullValue(objects, (TEvaluation o) => o.GetParent<TParent>(), out parent);
        }

        /// <summary>
        /// Sends faces and edges to their own overloads. Any other type returns false, with hit
        /// left at the origin.
        /// </summary>
        public static bool HitTest(IEvaluation obj, ILine ray, double hitRadius, out Point3D hit)
        {
            hit = Point3D.Origin;
            INominalFace nomFace = obj as INominalFace;
            if (nomFace != null)
            {
                return HitTest(nomFace, ray, hitRadius, out hit);
            }
            INominalEdge nomEdge = obj as INominalEdge;
            return nomEdge != null && HitTest(nomEdge, ray, hitRadius, out hit);
        }

        /// <summary>
        /// After the fixup, nomFace may be the master face and ray and hitRadius may be in master
        /// space. The body's selection is limited to this one face, and a hit counts only when the
        /// selected face maps back to that same design face.
        /// </summary>
        public static bool HitTest(INominalFace nomFace, ILine ray, double hitRadius, out Point3D hit)
        {
            Matrix transToMaster = Matrix.Identity;
            FixupCursorRayForHitTest(ref nomFace, ref ray, ref hitRadius, ref transToMaster);
            INominalForm form = nomFace.Parent.Form;
            foreach (ISelectedGeometry selectedGeometry in ((IBodyWithFacesInternal)form.Body).SelectGeometry(ray, CollectionHelper.Create(nomFace.ModelerFace), hitRadius, false))
            {
                if (selectedGeometry != null)
                {
                    IFace face = selectedGeometry.Target as IFace;
                    if (face != null)
                    {
                        INominalFace designFace = form.GetDesignFace(face);
                        if (designFace == nomFace)
                        {
                            // The comparison against Identity skips the inverse multiply for
                            // objects that are not occurrences or whose transform is identity.
                            // Otherwise the point goes back from master space to the occurrence's
                            // space.
                            hit = ((transToMaster == Matrix.Identity) ? selectedGeometry.Point : (transToMaster.Inverse * selectedGeometry.Point));
                            return true;
                        }
                    }
                }
            }
            // No matching face was selected, so failure is reported through TryGetHelper.Failed.
            return TryGetHelper.Failed(out hit);
        }

        /// <summary>
        /// For an occurrence, transToMaster becomes the inverse of its transform from the master,
        /// which maps occurrence space into master space, and the evaluation is swapped for its
        /// master. An identity transform returns early and leaves ray and radius as they were;
        /// otherwise both are transformed. Non-occurrences change nothing, and transToMaster stays
        /// Identity.
        /// </summary>
        private static void FixupCursorRayForHitTest<TEval>(ref TEval nomFace, ref ILine ray, ref double hitRadius, ref Matrix transToMaster) where TEval : class, IEvaluation
        {
            if (nomFace is IOccurrence)
            {
                transToMaster = TransformOcc.GetTransformFromMaster(nomFace).Inverse;
                nomFace = Occurrence.GetMaster(nomFace);
                if (transToMaster.IsIdentity)
                {
                    return;
                }
                ray = ray.CreateTransformedCopy(transToMaster);
                hitRadius = transToMaster * hitRadius;
            }
        }

        /// <summary>
        /// No face filter is passed to SelectGeometry, so every selected target is checked until an
        /// edge maps to nomEdge (the master after fixup).
        /// </summary>
        public static bool HitTest(INominalEdge nomEdge, ILine ray, double hitRadius, out Point3D hit)
        {
            Matrix transToMaster = Matrix.Identity;
            FixupCursorRayForHitTest(ref nomEdge, ref ray, ref hitRadius, ref transToMaster);
            INominalForm form = nomEdge.Parent.Form;
            foreach (ISelectedGeometry selectedGeometry in ((IBodyWithFacesInternal)form.Body).SelectGeometry(ray, null, hitRadius, false))
            {
                IEdge edge = selectedGeometry.Target as IEdge;
                if (edge != null)
                {
                    INominalEdge designEdge = form.GetDesignEdge(edge);
                    if (designEdge == nomEdge)
                    {
                        // The selected point can lie off the edge, up to hitRadius away, so it is
                        // projected onto the edge curve. As in the face case, this point is then
                        // mapped back by the inverse of transToMaster.
                        Point3D projected = edge.ProjectPoint(selectedGeometry.Point).Point;
                        hit = ((transToMaster == Matrix.Identity) ? projected : (transToMaster.Inverse * projected));
                        return true;
                    }
                }
            }
            return TryGetHelper.Failed(out hit);
        }

        /// <summary>
        /// Null counts as not alive, so callers need no separate null check.
        /// </summary>
        public static bool IsAlive(this IEvaluation eval)
        {
            return eval != null && !eval.IsDeleted;
        }

        public static bool IsNotAlive(this IEvaluation eval)
        {
            return !eval.IsAlive();
        }

        /// <summary>
        /// An empty sequence returns true. The loop stops at the first null or deleted item.
        /// </summary>
        public static bool AreAlive<TEvaluation>(this IEnumerable<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
            foreach (TEvaluation item in evals)
            {
                if (item == null || item.IsDeleted)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A null sequence gives the shared empty collection. Otherwise a new List is built from
        /// the live items.
        /// </summary>
        public static ICollection<TEvaluation> GetAliveObjects<TEvaluation>(this IEnumerable<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
            if (evals == null)
            {
                return EmptyCollection<TEvaluation>.Default;
            }
            return evals.Where((TEvaluation eval) => eval != null && !eval.IsDeleted).ToList();
        }

        public static ICollection<INominalEdge> GetAliveNomEdges(this IEnumerable<INominalEdge> nomEdges)
        {
            return GetAliveObjects(nomEdges);
        }

        public static ICollection<INominalFace> GetAliveNomFaces(this IEnumerable<INominalFace> nomFaces)
        {
            return GetAliveObjects(nomFaces);
        }

        /// <summary>
        /// Returns the default for an empty sequence, and also null when no item is alive.
        /// </summary>
        public static TEvaluation GetFirstAliveObject<TEvaluation>(IEnumerable<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
            if (!evals.Any()) return default(TEvaluation);
            return evals.FirstOrDefault((TEvaluation eval) => eval.IsAlive());
        }

        /// <summary>
        /// Removals are recorded on the modifier rather than on evals, which is being enumerated at
        /// the time; the using block disposes the modifier after the loop.
        /// </summary>
        public static void RemoveDeletedObjects<TEvaluation>(ICollection<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
            using (CollectionModifier<TEvaluation> modifier = CollectionHelper.GetModifier(evals))
            {
                foreach (TEvaluation evaluation in evals)
                {
                    if (evaluation == null || evaluation.IsDeleted)
                    {
                        modifier.Remove(evaluation);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every live item; null and already deleted items are skipped.
        /// </summary>
        public static void DeletedObjects<TEvaluation>(ICollection<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
            foreach (TEvaluation evaluation in evals)
            {
                if (evaluation != null && !evaluation.IsDeleted)
                {
                    evaluation.Delete();
                }
            }
        }

        /// <summary>
        /// When every item is alive, the same collection instance is returned. Otherwise a new list
        /// keeps the live items and replaces each deleted one with its resolved survivors, mapped
        /// back to the deleted item's occurrence. For example, [A, B deleted and split into B1 and
        /// B2] gives [A, B1', B2']. A deleted item with no survivors drops out.
        /// </summary>
        public static ICollection<TEvaluation> GetSurvivors<TEvaluation>(ICollection<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
            // AreAlive is false if any item is null, so the loop below skips null entries before
            // reading IsDeleted on each item.
            if (AreAlive(evals)) return evals;
            LazyList<TEvaluation> survivors = new LazyList<TEvaluation>();
            foreach (TEvaluation eval2 in evals)
            {
                if (eval2 == null) continue;
                if (!eval2.IsDeleted) { survivors.Add(eval2); continue; }
                // Survivors are looked up on the master, through its document and moniker, and
                // resolved in the master's context.
                TEvaluation master = Occurrence.GetMaster(eval2);
                foreach (IMoniker moniker in master.Context.Document.GetSurvivors(master.Moniker))
                {
                    // Monikers that resolve to nothing, or to a type other than TEvaluation, are
                    // skipped.
                    TEvaluation survivor = moniker.Resolve(master.Context) as TEvaluation;
                    if (survivor != null)
                    {
                        TEvaluation equivalent = Occurrence.GetEquivalentOccurrence(eval2, survivor);
                        survivors.Add(equivalent);
                    }
                }
            }
            return survivors.List;
        }

        /// <summary>
        /// Reads both deleted flags itself, counting null as not deleted.
        /// </summary>
        public static bool AreSameOrDescendants(IEvaluation this1, IEvaluation other1)
        {
            return AreSameOrDescendants(this1, this1 != null && this1.IsDeleted, other1, other1 != null && other1.IsDeleted);
        }

        /// <summary>
        /// The same reference, including two nulls, is true, and a single null is false. Otherwise
        /// the result is true only when exactly one side is deleted and that side IsOriginalOf the
        /// live one. Two distinct objects that are both live, or both deleted, give false.
        /// </summary>
        public static bool AreSameOrDescendants(IEvaluation this1, bool this1deleted, IEvaluation other1, bool other1deleted)
        {
            if (this1 == other1)
            {
                return true;
            }
            if (this1 == null || other1 == null)
            {
                return false;
            }
            if (this1deleted && !other1deleted && EvaluationHelper.IsOriginalOf(this1, other1))
            {
                return true;
            }
            if (!this1deleted && other1deleted && EvaluationHelper.IsOriginalOf(other1, this1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first of the edge's faces that is not nomFace, using a reference comparison
        /// through the IEvaluation cast. A null nomFace returns the edge's first face, and a dead
        /// edge or one with no other face returns null.
        /// </summary>
        public static INominalFace GetAdjacentFace(this INominalEdge nomEdge, INominalFace nomFace)
        {
            if (nomEdge == null || nomEdge.IsDeleted)
            {
                return null;
            }
            foreach (INominalFace item in nomEdge.Faces)
            {
                if ((IEvaluation)item != nomFace)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Only each message's ModelerMessage text is passed on to the application, in the same
        /// order.
        /// </summary>
        public static void ReportBodyErrors(INominalBody nomBody, IList<CheckMessage> checkMessages)
        {
            List<string> list = new List<string>();
            foreach (CheckMessage checkMessage in checkMessages)
            {
                list.Add(checkMessage.ModelerMessage);
            }
            ApplicationHelperBase.Instance.ReportBodyErrors(nomBody, list);
        }

        /// <summary>
        /// A dead or non-geometric object gives null. When bounded geometry can be obtained, it is
        /// returned only if it is IHasGeometry and IsGeometry&lt;TGeometry&gt;; otherwise the
        /// result is null, with no fallback to GetGeometry. The final explicit cast throws if the
        /// geometry is not IHasGeometry.
        /// </summary>
        public static IHasGeometry GetHasGeometry<TGeometry>(this IEvaluation eval) where TGeometry : class, IGeometry
        {
            if (!eval.IsAlive())
            {
                return null;
            }
            IGeometric geometric = eval as IGeometric;
            if (geometric == null)
            {
                return null;
            }
            IBoundedGeometric boundedGeometric = eval as IBoundedGeometric;
            IBoundedSpatialWithExtremePointsAndSpan boundedGeometry;
            if (boundedGeometric != null && boundedGeometric.TryGetBoundedGeometry(out boundedGeometry))
            {
                IHasGeometry hasGeometry = boundedGeometry as IHasGeometry;
                if (hasGeometry != null && hasGeometry.IsGeometry<TGeometry>())
                {
                    return hasGeometry;
                }
                return null;
            }
            return (IHasGeometry)geometric.GetGeometry<TGeometry>();
        }

        /// <summary>
        /// Groups faces by their Parent body, leaving out deleted faces and TransformedFace
        /// instances. A null set gives an empty dictionary.
        /// </summary>
        public static MultiValueDictionary<INominalBody, INominalFace> GroupFacesByBody(Set<INominalFace> nomFaces)
        {
            MultiValueDictionary<INominalBody, INominalFace> multiValueDictionary = new MultiValueDictionary<INominalBody, INominalFace>();
            if (nomFaces != null)
            {
                foreach (INominalFace nomFace in nomFaces)
                {
                    if (!nomFace.IsDeleted && !(nomFace is TransformedFace))
                    {
                        multiValueDictionary.Add(nomFace.Parent, nomFace);
                    }
                }
            }
            return multiValueDictionary;
        }

        /// <summary>
        /// Edge counterpart of GroupFacesByBody: deleted edges and TransformedEdge instances are
        /// left out, and a null set gives an empty dictionary.
        /// </summary>
        public static MultiValueDictionary<INominalBody, INominalEdge> GroupEdgesByBody(Set<INominalEdge> nomEdges)
        {
            MultiValueDictionary<INominalBody, INominalEdge> multiValueDictionary = new MultiValueDictionary<INominalBody, INominalEdge>();
            if (nomEdges != null)
            {
                foreach (INominalEdge nomEdge in nomEdges)
                {
                    if (!nomEdge.IsDeleted && !(nomEdge is TransformedEdge))
                    {
                        multiValueDictionary.Add(nomEdge.Parent, nomEdge);
                    }
                }
            }
            return multiValueDictionary;
        }
    }
}
