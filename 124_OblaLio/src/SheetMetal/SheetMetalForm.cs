namespace OblaLio.SheetMetal
{
    using Geometry;
    using Modeler;
    using Serialization;
    using System;
    using System.Collections.Generic;
    using Collections;

    /// <summary>
    /// Interface for the sheet metal form object, which describes a form feature
    /// on a sheet metal model.
    /// </summary>
    /// <interface_lock>enforcement=manual; mode=requestlocked; name=SheetMetalForm</interface_lock>
    public partial interface ISheetMetalForm : ISheetMetalObjectWithParameters<SheetMetalFormParameterType>, ICompositeFaceObject, ISheetMetalHasFrame
    {
    }

    /// <summary>
    /// Sheet metal form object type.  This represents a specific form feature under a part of SheetMetalFolded type.  This object is immutable.
    /// </summary>
    public class SheetMetalForm :
        SheetMetalObjectWithParameters<SheetMetalFormParameterType>, ISheetMetalForm
    {
        #region construction and destruction

        /// <summary>
        /// Protected constructor for SheetMetalForm.
        /// </summary>
        /// <param name="context">Evaluation context</param>
        /// <param name="def">SheetMetalForm definition</param>
        protected internal SheetMetalForm(IEvalContext context, ISheetMetalFormDef def) : base(context, def) { }

        #endregion

        #region IEvaluation Members

        /// <summary>
        /// Creates an occurrence of the sheet metal form.
        /// </summary>
        /// <param name="instance">Instance being occurred</param>
        /// <returns>ISheetMetalFormOcc object</returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance; any other kind throws an
            // InvalidCastException here.
            return new SheetMetalFormOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Returns a moniker to this evaluation that is transformed into a different context.
        /// </summary>
        /// <param name="sourceContext"></param>
        /// <returns></returns>
        public IMoniker<ISheetMetalForm> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is built against the given source context rather than this evaluation's
            // own context.
            return GetMoniker<ISheetMetalForm>(sourceContext);
        }

        /// <summary>
        /// Moniker for this evaluation.
        /// </summary>
        public new IMoniker<ISheetMetalForm> Moniker { get { return GetMoniker<ISheetMetalForm>(this.Context); } }

        #endregion

        #region ISheetMetalBase Members

        /// <summary>
        /// Definition of the sheet metal form.
        /// </summary>
        public new ISheetMetalFormDef Definition { get { return (ISheetMetalFormDef) base.Definition; } }

        /// <summary>
        /// Setting the parent is a design move; the rules on the interface apply, such as same
        /// design, no outside references, no shared component and no null parent.
        /// </summary>
        public new IPart Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        #endregion

        #region ISheetMetalForm members

        /// <summary>
        /// Creates a new <see cref="ISheetMetalForm"/> in the part as a design move operation.
        /// </summary>
        /// <param name="parent">Part where the form will be. This must be a part of type <see cref="PartType.SheetMetalFolded"/></param>
        /// <param name="formType"> Form type. </param>
        /// <param name="shape"> Shape of the cutter portion of the form (See <see cref="ISheetMetalForm.Shape"/>)</param>
        /// <param name="frame">Frame indicating the direction and scope of the form creation.</param>
        /// <param name="formFaces">Nominal faces that the form will be made from. These must be faces of the sheet metal body of <paramref name="parent"/>. This cannot be empty.</param>
        /// <param name="parameters">Named size parameters for the form.</param>
        /// <returns>The newly created form</returns>
        /// <seealso cref="IPart.Move"/>
        /// <seealso cref="OblaLio.Api.V19.NamedSelection.Copy"/>
        /// <seealso cref="OblaLio.Api.V19.NamedSelection.Move"/>
        /// <seealso cref="OblaLio.Api.V19.DesignBody.CopySelectionTo"/>
        /// <seealso cref="OblaLio.Api.V19.DesignBody.MoveSelectionTo"/>
        public static ISheetMetalForm Create(
            IPart parent,
            SheetMetalFormType formType,
            SheetMetalFormShape shape,
            IFrame frame,
            ICollection<INominalFace> formFaces,
            IDictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue> parameters)
        {
            // The definition is stored against the master part, so every occurrence of the part
            // shares one form.
            IPart master = parent.GetMaster<IPart>();
            // The frame arrives in the occurrence's space; the inverse brings it back into master
            // space. For example, an occurrence offset by +10 on X stores a frame point at X=15 as
            // X=5.
            Matrix trans = parent.GetTransformFromMaster().Inverse;

            IFrame transformedFrame;
            // This call's result is not used, so it has no effect on the path taken below.
            LegacyBehavior.IsLegacy(1.283);
            // A null frame stays null; the definition accepts forms without a frame.
            transformedFrame = frame != null ? frame.CreateTransformedCopy(trans) : null;

            // Faces are reduced to their masters so that the stored monikers do not depend on the
            // context they were picked in.
            ICollection<INominalFace> faceMastersCol = formFaces.GetMasters<INominalFace>();
                        
            // we store the masters so we don't have to deal with changing context.
            var def = new SheetMetalFormDef(
                master.Definition,
                formType,
                shape,
                transformedFrame,
                Evaluation.GetMonikers(faceMastersCol),
                parameters);
            // The returned evaluation is in the caller's context, while its definition lives on
            // the master part.
            return new SheetMetalForm(parent.Context, def);
        }

        /// <summary>
        /// Gets the SheetMetalForm that is associated with a nominalFace, if there is one.
        /// </summary>
        /// <param name="nomFace">The nominal face to get the SheetMetalForm of.</param>
        /// <returns>The SheetMetalForm associated with a nominal face.</returns>
        public static ISheetMetalForm GetForm(INominalFace nomFace)
        {
            // Deleted or null faces have no form, so callers get null rather than an exception.
            if (nomFace == null || nomFace.IsDeleted)
                return null;
            // Forms store master face monikers, so the lookup must use the master face.
            INominalFace nomFaceMaster = nomFace.GetMaster<INominalFace>();
            // Only forms on the face's own master part are searched; the first one that holds the
            // face wins.
            ICollection<ISheetMetalForm> sheetMetalForms = nomFaceMaster.GetParent<IPart>().GetChildren<ISheetMetalForm>();
            foreach (ISheetMetalForm form in sheetMetalForms)
            {
                if (form.Faces.Contains(nomFaceMaster))
                {
                    // The form is mapped back into the same occurrence context as the face that
                    // was passed in.
                    return Occurrence.GetEquivalentOccurrence<ISheetMetalForm>(nomFace, form);
                }
            }
            // Null means no form on the part claims this face.
            return null;
        }

        /// <summary>
        /// Gets the form type of the form.
        /// </summary>
        public SheetMetalFormType Type { get { return this.Definition.Type; } }

        /// <summary>
        /// Gets the form shape of the form.
        /// </summary>
        public SheetMetalFormShape Shape { get { return this.Definition.Shape; } }

        /// <summary>
        /// Gets or sets the frame of the form.
        /// </summary>
        public IFrame Frame
        {
            // This returns the stored frame itself, not a copy, so changes to the returned object
            // reach the definition.
            get
            {
                return this.Definition.Frame;
            }
            set
            {
                // The definition's setter takes a backup and keeps its own copy of the value.
                this.Definition.Frame = value;
            }
        }

        #endregion

        /// <summary>
        /// This method transforms the frame of its SheetMetalForm with a passed-in transform.
        /// </summary>
        /// <param name="trans">transform passed-in</param>
        /// <param name="seedNomFace">Seed NominalFace that is passed-in which is used to make sure its a valid frame.</param>
        //This method is used when we are transforming body which two forms share single body
        //Then we only need to transform one form's frame, then the other one will be handled
        public void TransformFrame(Matrix trans, INominalFace seedNomFace)
        {
            // An identity transform is skipped, so no backup or new frame is made.
            if (trans.IsIdentity)
                return;
            //This making sure that we only transform correct SheetMetalForm's frame
            if (seedNomFace == null || this.Faces.Contains(seedNomFace))
            {
                // Forms without a frame are left untouched, and no frame is created for them.
                if (this.Frame != null)
                {
                    // Reading Frame and assigning it again goes through the definition setter, so
                    // undo state is recorded.
                    this.Frame = new Frame(this.Frame, trans);
                }
            }
        }

        /// <summary>
        /// CopyForCopiedBody
        /// </summary>
        /// <param name="toPart"></param>
        /// <param name="originalBody"></param>
        /// <param name="copyBody"></param>
        /// <returns></returns>
        public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            // Forms can only live on folded sheet-metal parts; copying to any other part type
            // drops the form.
            if (toPart.Type != PartType.SheetMetalFolded)
                return null;

            ICollection<INominalFace> newFormFaces;
            // The copy is made only if every form face has a counterpart in the copied body; a
            // partial face set returns null.
            bool allFacesExist = NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, this.Faces, out newFormFaces);
            if(allFacesExist)
                return SheetMetalForm.Create(
                        toPart,
                        this.Type,
                        this.Shape,
                        this.Frame,
                        newFormFaces,
                        this.Parameters.AsReadOnlyDictionary);
            return null;
        }

        /// <summary>
        /// SameGeometry
        /// </summary>
        /// <param name="smf1"></param>
        /// <param name="smf2"></param>
        /// <returns></returns>
        public static bool SameGeometry(ISheetMetalForm smf1, ISheetMetalForm smf2)
        {
            // A null on either side counts as not equal, even when both are null.
            if (smf1 == null || smf2 == null)
                return false;

            // An identical object is equal by definition, so the face comparison is skipped.
            if (smf1.Equals(smf2))
                return true;

            if (smf1.Type != smf2.Type)
                return false;

            if (smf1.Shape != smf2.Shape)
                return false;

            // Faces are matched as multisets, so a different count fails early.
            if (smf1.Faces.Count != smf2.Faces.Count)
                return false;

            var forward_nf1 = CollectionHelper.ToList(smf1.Faces);
            var forward_nf2 = CollectionHelper.ToList(smf2.Faces);

            var face_areas_1 = new List<double>();
            var face_areas_2 = new List<double>();

            var edge_counts_1 = new List<int>();
            var edge_counts_2 = new List<int>();

            foreach (var nf in forward_nf1)
            {
                // Area and edge count are taken from the master face, so occurrence transforms do
                // not change them.
                var rforward_face = Occurrence.GetMaster<INominalFace>(nf).ModelerFace;
                face_areas_1.Add(rforward_face.Area);
                edge_counts_1.Add(rforward_face.Edges.Count);
            }
            foreach (var nf in forward_nf2)
            {
                var rforward_face = Occurrence.GetMaster<INominalFace>(nf).ModelerFace;
                face_areas_2.Add(rforward_face.Area);
                edge_counts_2.Add(rforward_face.Edges.Count);

            }
            // Sorting makes the comparison independent of face order. For example, areas {2,1} and
            // {1,2} both become [1,2].
            face_areas_1.Sort();
            edge_counts_1.Sort();

            face_areas_2.Sort();
            edge_counts_2.Sort();

            // The counts are already known to be equal, so the parallel walk covers every pair.
            foreach (var x in Walk.InParallel(edge_counts_1, edge_counts_2))
            {
                if (x.First != x.Second)
                    return false;
            }
            foreach (var x in Walk.InParallel(face_areas_1, face_areas_2))
            {
                // Areas are compared with a tolerance; edge counts above are compared exactly.
                if (!Accuracy.EqualDoubles(x.First, x.Second))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// EqualParameters
        /// </summary>
        /// <param name="smf1"></param>
        /// <param name="smf2"></param>
        /// <returns></returns>
        public static bool EqualParameters(ISheetMetalForm smf1, ISheetMetalForm smf2)
        {
            // A null on either side counts as not equal; unlike SameGeometry, identity is not
            // short-cut.
            if (smf1 == null || smf2 == null)
                return false;

            if (smf1.Type != smf2.Type)
                return false;

            if (smf1.Shape != smf2.Shape)
                return false;

            // With equal counts, a lookup of every key of smf1 in smf2 is enough to prove the key
            // sets match.
            if (smf1.Parameters.Count != smf2.Parameters.Count)
                return false;

            foreach (var x in smf1.Parameters.AsReadOnlyDictionary)
            {
                var theKey = x.Key;
                var theOtherValue = x.Value;
                ISheetMetalObjectParameterValue thisValue;
                if (!smf2.TryGetParameter(theKey, out thisValue))
                    return false;
                // Values are compared with their own Equals; value type and stored number both
                // count.
                if (!theOtherValue.Equals(thisValue))
                    return false;
            }
            return true;
        }
    }
}
