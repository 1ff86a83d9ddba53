using System.Collections.Generic;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;

namespace OblaLio
{
    public partial class NominalBody
    {
        public ICollection<INominalFace> Faces
        {
            get { return GetChildren<INominalFace>(); }
        }

        public ICollection<INominalEdge> Edges
        {
            get { return GetChildren<INominalEdge>(); }
        }

        public INominalForm Form
        {
            get
            {
                // For a deleted body Definition will be null so we can't access Form.  This is 
                // a common case when handling an event generated when an operation that deletes
                // a body completes.

                IRawFormTemplate rawFormTemplate = (Definition != null) ? Definition.RawFormTemplate : null;

                // Check for null before constructing so that we don't continue to return
                // a new NominalForm with null RawFormTemplate. 
                if (rawFormTemplate == null)
                    return null;

                // A new wrapper is returned on each access, so a caller should hold it when it
                // needs it more than once.
                return new TemplateToNominal(Context, rawFormTemplate);
            }
        }


        public void LabelFace(OblaLio.Modeler.IFace modFace, INominalFace nomFace)
        {
            Argument.IsNotNull("modFace", modFace);
            // Passing a null nominal face labels the modeler face with the empty id, which clears
            // the label.
            Definition.LabelFace(modFace, GetObjectId(nomFace), true);
        }

        public void LabelEdge(OblaLio.Modeler.IEdge modEdge, INominalEdge nomEdge)
        {
            Argument.IsNotNull("modEdge", modEdge);
            Definition.LabelEdge(modEdge, GetObjectId(nomEdge), true);
        }

        private static ObjectId GetObjectId(IEvaluation obj)
        {
            if (obj == null)
                return ObjectId.Empty;
            return obj.Id;
        }
        // Faces removed from a nominal body remain associated with the
        // master nominal body for undo/redo purposes.  When copying a 
        // nominal body it's necessary to clean up the faces that weren't
        // removed so that they aren't re-created in the copied body.
        public INominalBody SeparateFaces(ICollection<INominalFace> nomFaces, bool heal, CopyTracker copyTracker)
        {
            INominalBodyDef separatedBodyDef = Definition.SeparateFaces(Evaluation.GetDefinitions<INominalFaceDef, INominalFace>(nomFaces), heal, copyTracker);

            if (separatedBodyDef == null)
            {
                return null;
            }

            INominalBody separatedBody = separatedBodyDef.GetEvaluation(Context);

            OnFacesSeparated(CollectionHelper.Collection<INominalBody>(separatedBody), null);

            return separatedBody;
        }

        public virtual INominalBody CreateNewBody(IPart parent, ISolidBody modelerBody, LabelOptions labelOptions)
        {
            return Create(parent, modelerBody, labelOptions);
        }

        public virtual void OnFacesSeparated(ICollection<INominalBody> createdBodies, IDictionary<INominalFace, INominalFace> faceToOriginal)
        {
        }

        public virtual void TransferFaceProperties(
            INominalBody targetBody,
            INominalFace targetFace,
            IDictionary<INominalFace, INominalFace> faceToOriginal)
        {
            // Nothing to do here because NominalBody instances don't have any attributes.
        }

        public INominalBodyMaster GetMaster(out Matrix trans)
        {
            trans = Matrix.Identity;
            return this;
        }

        public bool TryGetVolume(out double volume)
        {
            return Definition.TryGetVolume(out volume);
        }

        private bool TransformPinnedPoints(Matrix trans)
        {
            bool changed = false;
            foreach (IDatumPoint datumPoint in Parent.GetChildren<IDatumPoint>())
            {
                if (datumPoint.Pinned)
                {
                    foreach (IEvaluation eval in datumPoint.PinReferences)
                    {
                        if (eval.Parent == this)
                        {
                            datumPoint.Transform(trans);
                            changed = true;
                            break;
                        }
                    }
                }
            }
            return changed;
        }

        public bool IsLightweight { get { return Definition.IsLightweight; } }

        public bool TryGetTransformChange(ChangeState sinceState, out Matrix trans)
        {
            return Definition.TryGetTransformChange(sinceState, out trans);
        }

        /// <summary>
        /// Takes over the source body's geometry and keeps this body's face and edge identities
        /// where they map. Faces and edges left without geometry are deleted. Unlabelled geometry
        /// takes the source's face or edge, or a new one. The source body is always deleted at the
        /// end.
        /// </summary>
        public void ReplaceContents(INominalBody sourceNomBody, IDictionary<INominalFace, INominalFace> sourceToThisFaces, IDictionary<INominalEdge, INominalEdge> sourceToThisEdges)
        {
            // Get the mapping from modeler face in the master to face in the instance
            Dictionary<INominalFace, OblaLio.Modeler.IFace> thisFaceIdToFace = new Dictionary<INominalFace, OblaLio.Modeler.IFace>();
            foreach (KeyValuePair<INominalFace, INominalFace> faceAssoc in sourceToThisFaces)
            {
                // If older version of document, will not have correct mapping
                if (faceAssoc.Value.IsDeleted || faceAssoc.Value.Parent == this)
                {
                    thisFaceIdToFace[faceAssoc.Value] = faceAssoc.Key.ModelerFace;
                }
            }

            Dictionary<INominalEdge, OblaLio.Modeler.IEdge> thisEdgeIdToEdge = new Dictionary<INominalEdge, OblaLio.Modeler.IEdge>();
            foreach (KeyValuePair<INominalEdge, INominalEdge> edgeAssoc in sourceToThisEdges)
            {
                if (edgeAssoc.Value.IsDeleted || edgeAssoc.Value.Parent == this)
                {
                    thisEdgeIdToEdge[edgeAssoc.Value] = edgeAssoc.Key.ModelerEdge;
                }
            }

            Dictionary<OblaLio.Modeler.IFace, INominalFace> faceIdToSourceFace = new Dictionary<OblaLio.Modeler.IFace, INominalFace>();
            foreach (INominalFace sourceFace in sourceNomBody.Faces)
            {
                faceIdToSourceFace[sourceFace.ModelerFace] = sourceFace;
            }

            Dictionary<OblaLio.Modeler.IEdge, INominalEdge> edgeIdToSourceEdge = new Dictionary<OblaLio.Modeler.IEdge, INominalEdge>();
            foreach (INominalEdge sourceEdge in sourceNomBody.Edges)
            {
                edgeIdToSourceEdge[sourceEdge.ModelerEdge] = sourceEdge;
            }

            // Replace the underlying master nominal body def with the source def
            // Faces that are (or were) in the master-space will be transferred
            Definition.ReplaceContents(sourceNomBody.Definition);

            // re-label the faces that weren't deleted
            foreach (KeyValuePair<INominalFace, OblaLio.Modeler.IFace> kvp in thisFaceIdToFace)
            {
                LabelFace(kvp.Value, kvp.Key);
                kvp.Key.SetModified();
            }
            foreach (KeyValuePair<INominalEdge, OblaLio.Modeler.IEdge> kvp in thisEdgeIdToEdge)
            {
                LabelEdge(kvp.Value, kvp.Key);
                kvp.Key.SetModified();
            }

            // Delete faces that were left over
            foreach (INominalFace nomFace in new List<INominalFace>(Faces))
            {
                if (nomFace.ModelerFace == null)
                {
                    nomFace.Delete();
                }
            }
            foreach (INominalEdge nomEdge in new List<INominalEdge>(Edges))
            {
                if (nomEdge.ModelerEdge == null)
                {
                    nomEdge.Delete();
                }
            }

            // Make sure all faces and edges are labeled
            foreach (OblaLio.Modeler.IFace face in Form.Body.Faces)
            {
                INominalFace nomFace = Form.GetDesignFace(face);

                // Because source face could've already been taken on by the target, we specifically ask to make sure the parent is the target body
                if (nomFace == null)
                {
                    // This can occur if adding a face to the sketch plane
                    INominalFace sourceFaceNomFace;
                    if (faceIdToSourceFace.TryGetValue(face, out sourceFaceNomFace))
                    {
                        sourceFaceNomFace.Parent = this;
                        LabelFace(face, sourceFaceNomFace);
                    }
                    else
                    {
                        INominalFace newFace = NominalFace.Create(this);
                        LabelFace(face, newFace);
                    }
                }
                else if (nomFace.Parent != this)
                {
                    INominalFace newFace = NominalFace.Create(this);
                    LabelFace(face, newFace);
                }
            }
            foreach (OblaLio.Modeler.IEdge edge in Form.Body.Edges)
            {
                INominalEdge nomEdge = Form.GetDesignEdge(edge);

                // Because source edge could've already been taken on by the target, we specifically ask to make sure the parent is the target body
                if (nomEdge == null)
                {
                    // This can occur if adding a face to the sketch plane
                    INominalEdge sourceEdgeNomEdge;
                    if (edgeIdToSourceEdge.TryGetValue(edge, out sourceEdgeNomEdge))
                    {
                        sourceEdgeNomEdge.Parent = this;
                        LabelEdge(edge, sourceEdgeNomEdge);
                    }
                    else
                    {
                        INominalEdge newEdge = NominalEdge.Create(this);
                        LabelEdge(edge, newEdge);
                    }
                }
                else if (nomEdge.Parent != this)
                {
                    INominalEdge newEdge = NominalEdge.Create(this);
                    LabelEdge(edge, newEdge);
                }
            }

            // Regardless of whether labeled (transferred) or copied, delete everything in the source
            sourceNomBody.Delete();
        }

        ICollection<IDesignFace> IDesignBody.Faces
        {
            get { return GetChildren<IDesignFace>(); }
        }

        ICollection<IDesignEdge> IDesignBody.Edges
        {
            get { return GetChildren<IDesignEdge>(); }
        }

        public DesignBodyType Type
        {
            get { return (DesignBodyType)Definition.Type; }
            set { Definition.Type = value; }
        }

        IBodyForm IDesignBody.Form
        {
            get { return Form; }
        }

        public Box GetBoundingBox(Matrix trans)
        {
            INominalBodyDef def = Definition;
            // Only axis permutations are served from the cached identity box. Transforming an
            // axis-aligned box by a permutation gives the exact box. Any other transform asks the
            // modeler for an exact box.
            if (trans.IsAxialPermutationOf(Matrix.Identity))
            {
                ObjectId updateState = def.UpdateState;
                if (updateState != this.lastBoundingBoxUpdateState)
                {
                    this.lastBoundingBox = def.RawFormTemplate.Body.GetBoundingBox(Matrix.Identity);
                    this.lastBoundingBoxUpdateState = updateState;
                }
                else if (this.lastBoundingBox.IsEmpty && def.RawFormTemplate.Body is ISubDivBody)
                {
                    // This will force the sub-d modeler to actually calculate the bounding box if it
                    // has instead been returning an empty because we haven't built the edge control net.
                    this.lastBoundingBox = def.RawFormTemplate.Body.GetBoundingBox(Matrix.Identity);
                }
                return trans * this.lastBoundingBox;
            }
            else
            {
                return def.RawFormTemplate.Body.GetBoundingBox(trans);
            }
        }

        public void Transform(Matrix trans)
        {
            // quick out when no transformation is necessary
            if (trans.IsIdentity)
            {
                return;
            }

            // Transform the nominal body geometry
            Definition.RawFormTemplate.Body.Transform(trans);
            PatternBaseHelper.TransformPatternData(this, trans);
            SheetMetalBead.TransformSheetMetalBeadPath(this, trans);
            SheetMetalObject.TransformFrameOfSheetMetalObject(this, trans);
            Fillet3DHelper.TransformVariableFilletInfo(this, trans);
            TransformPinnedPoints(trans);
            if (Parent.Type == PartType.SheetMetalFolded)   //if the body is valid sheetmetal folded body
            {
                foreach (ISheetMetalText metalText in SheetMetalText.GetSheetMetalText(Parent, this))  //transform the mark data with the body
                {
                    metalText.Transform(trans);
                }
            }

            CompositeRelationshipHelper.TransformBodyRelationships(this, trans);

            // Mark the body as modified
            SetModified(new TransformBodyChange(trans));
            foreach (INominalFace face in Faces)
            {
                face.SetModified();
            }
            foreach (INominalEdge edge in Edges)
            {
                edge.SetModified();
            }
        }
        public void Scale(NonUniformScale scale)
        {
            // A null scale or a unit scale does nothing and marks nothing modified.
            if (scale == null || scale.IsUnity)
                return;
            // Scale the nominal body geometry            
            Definition.RawFormTemplate.Body.Scale(scale, new BodyTracker(this));

            SetModified();
            foreach (INominalFace face in Faces)
            {
                face.SetModified();
            }
            foreach (INominalEdge edge in Edges)
            {
                edge.SetModified();
            }
        }
        ModificationLockType IHasModificationLock.ModificationLock
        {
            get
            {
                return this.Definition.ModificationLock;
            }
            set
            {
                this.Definition.ModificationLock = value;
            }
        }
    }
}
