using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using Modeler = OblaLio.Modeler;
using System.Runtime.Serialization;

namespace OblaLio
{
    /// <summary>
    /// An OffsetRelationshipDef maintains an offset relationship between two face monikers
    /// </summary>
    [Serializable]
    public class OffsetRelationshipDef : FaceRelationshipDef, IOffsetRelationshipDef, ISerializable
    {
        #region Static Fields
        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;
        #endregion
        
        #region Fields
        double offset;
        bool isReversed;
        OffsetRelationshipBaseline baseline;
        ExtensibleEnum<OffsetRelationshipType> type;
        #endregion
        
        #region Constructors
        static OffsetRelationshipDef()
        {
            definitionUpdateWorkerKey = OffsetRelationshipUpdateWorker.StaticKey;
        }

        /// <summary>
        /// Constructs an OffsetRelationshipDef
        /// </summary>
        /// <param name="parent">
        /// The part def that owns the def
        /// </param>
        /// <param name="firstFace">
        /// The nominal face moniker of the first face
        /// </param>
        /// <param name="secondFace">
        /// the nominal face moniker of the second face
        /// </param>
        /// <param name="offsetToSecond">
        /// the distance from the first face to the second face.
        /// </param>
        /// <param name="secondIsReversed">
        /// if true, the second face normal is pointing into the first face.
        /// </param>
        /// <param name="baseline">
        /// where to measure the offset from.
        /// </param>
        public OffsetRelationshipDef(
            IPartDef parent,
            IMoniker<INominalFace> firstFace,
            IMoniker<INominalFace> secondFace,
            double offsetToSecond,
            bool secondIsReversed,
            OffsetRelationshipBaseline baseline,
            OffsetRelationshipType type)
            : base(parent, firstFace, secondFace)
        {
            this.offset = offsetToSecond;
            this.isReversed = secondIsReversed;
            this.baseline = baseline;
            this.type = type;
        }
        
        /// <summary>
        /// Constructs an OffsetRelationshipDef.  Clone Constructor.
        /// </summary>
        /// <param name="other">
        /// The def to clone.
        /// </param>
        protected OffsetRelationshipDef(OffsetRelationshipDef other)
            :base(other)
        {
            offset = other.offset;
            isReversed = other.isReversed;
            baseline = other.baseline;
            type = other.type;
        }        
        #endregion
        
        #region Public Properties
        /// <summary>
        /// The offset distance from the first face.  The sense here is the same as for Measure Distance when you
        /// select two faces.
        /// </summary>
        public double Offset
        {
            get { return offset; }
            set
            {
                // Setting the same value returns before Backup, so no undo state is recorded.
                if (offset == value)
                    return;
                Backup();
                offset = value;
            }
        }

        /// <summary>
        /// Is the second face reversed?
        /// </summary>
        /// <seealso cref="SecondFaceRoleType"/>
        public bool IsReversed
        {
            get { return isReversed; }
        }
        
        /// <summary>
        /// Specifies the baseline the offset is being measured from
        /// </summary>
        public OffsetRelationshipBaseline Baseline
        {
            get { return baseline; }
            set
            {
                // Setting the same value returns before Backup, so no undo state is recorded.
                if (value == baseline)
                    return;
                Backup();
                baseline = value;
            }
        }
        
        /// <summary>
        /// Specifies the type of the offset relationship
        /// </summary>
        public OffsetRelationshipType Type
        {
            get { return type; }
            set
            {
                // Setting the same value returns before Backup, so no undo state is recorded.
                if (Type == value)
                    return;
                Backup();
                type = value;
            }
        }
        #endregion
        
        #region Public Methods

        /// <summary>
        /// Get the evaluation of the def.
        /// </summary>
        /// <param name="context">
        /// The context
        /// </param>
        /// <returns>
        /// A <see cref="IOffsetRelationship"/> that represents the evaluated def
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// context is null
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// The def is a live def not attached to the document tree
        /// </exception>
        public new IOffsetRelationship GetEvaluation(IEvalContext context)
        {
            return (IOffsetRelationship) base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates the evaluation.  This method is provided only for transient defs.  We create a
        /// per-context transient evaluation graph.   Normal evaluation graphs clone defs as soon as they're evaluated
        /// and have a persistent evaluation cache.  <see cref="IEvalContext"/>
        /// </summary>
        /// <param name="context">
        /// The context
        /// </param>
        /// <returns>
        /// A <see cref="IEvaluation"/> that represents the evaluated def
        /// </returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new OffsetRelationship(context, this);
        }
        
        /// <summary>
        /// Clones the def
        /// </summary>
        /// <returns>
        /// An <see cref="IDefinition"/> that represents the cloned def
        /// </returns>
        /// <exception cref="InvalidOperationException">
        /// The def is not transient and so can't be cloned outside the document.
        /// </exception>
        public sealed override IDefinition Clone()
        {
            return new OffsetRelationshipDef(this);     
        }
        
        /// <summary>
        /// Creates a <see cref="DefinitionUpdateWorker"/> that is used to regenerate the object
        /// after something in the document changes (for example a monikor resolves to a new
        /// object
        /// </summary>
        /// <returns>
        /// A <see cref="DefinitionUpdateWorker"/> that represents the worker to update the def
        /// </returns>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return OffsetRelationshipUpdateWorker.CreateWorker();
        }

        /// <summary>
        /// The key of the definition update worker to be performed on the target def before definition update.
        /// The key is <see cref="DefinitionUpdateWorkerKey.Default"/> when there is no need.
        /// </summary>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Tries to update the monikers, return false if unable to resolve a moniker.
        /// </summary>
        /// <returns>
        /// False unable to resolve a moniker
        /// </returns>
        /// <exception cref="InvalidOperationException">
        /// The def is not attached to the document
        /// </exception>
        public override bool Update()
        {
            // CurrentDefs holds this part's offset defs only while the update worker runs. Outside
            // that it may be null, and the thickness branch then gathers the part's defs itself.
            return Update(OffsetRelationshipUpdateWorker.CurrentDefs);
        }

        bool Update(ICollection<OffsetRelationshipDef> otherOffsetDefs)
        {
            BasicMoniker<INominalFace> nomFaceMoniker1 = FirstFace as BasicMoniker<INominalFace>;
            BasicMoniker<INominalFace> nomFaceMoniker2 = SecondFace as BasicMoniker<INominalFace>;
            if (nomFaceMoniker1 == null || nomFaceMoniker2 == null)
                return true;

            IDocument doc = Document;
            IPartDef partDef = (IPartDef)((IDefinition)this).Parent;

            ICollection<INominalFaceDef> survivors1 = GetOriginalOrSurvivors(doc, nomFaceMoniker1);
            ICollection<INominalFaceDef> survivors2 = GetOriginalOrSurvivors(doc, nomFaceMoniker2);

            // Thickness links are handled separately from the other types. They are kept in step
            // with the actual wall distance and can be re-found by ray tracing, rather than
            // dropped when a face splits.
            if (Type == OffsetRelationshipType.Thickness)
            {
                // Fast path: each face still maps to exactly one face. The pair is re-measured and
                // the stored distance follows the model.
                if (survivors1.Count == 1 && survivors2.Count == 1)
                {
                    INominalFaceDef nomFace = survivors1.GetFirstMember<INominalFaceDef>();
                    INominalFaceDef otherNomFace = survivors2.GetFirstMember<INominalFaceDef>();
                    // Both faces must be on the same body. Otherwise the relation cannot hold and
                    // the def reports failure.
                    if (nomFace.Parent != otherNomFace.Parent)
                        return false;
                    
                    IFace nomRawFace = nomFace.Parent.RawFormTemplate.GetModelerFace(nomFace.Id);
                    // Both faces are looked up on nomFace.Parent's template. This is valid only
                    // because the line above has already confirmed both faces share that parent.
                    IFace otherNomRawFace = nomFace.Parent.RawFormTemplate.GetModelerFace(otherNomFace.Id);
                    double faceDist;
                    if (FaceOffsets.TryGetOffsetValue(nomRawFace, otherNomRawFace, Accuracy.FitTolerance, out faceDist))
                    {                    
                        double signedDist = offset;
                        // The measured distance takes the sign of the stored offset, so the side
                        // the offset points to is preserved. For example, a stored offset of -2.0
                        // and a measured 2.5 give -2.5.
                        faceDist = Accuracy.LengthIsPositive(signedDist) ? faceDist : -faceDist;
                        // The offset value should be updated
                        if (Math.Abs(signedDist - faceDist) > Accuracy.LengthAccuracy)
                            offset = faceDist;
                        // Reaching here with a measured value keeps this def, even when the offset
                        // was not rewritten.
                        return true;
                    }
                }
                
                MultiValueDictionary<INominalFaceDef, INominalFaceDef> newOffsetRelations = new MultiValueDictionary<INominalFaceDef, INominalFaceDef>();
                Dictionary<INominalFaceDef, INominalFaceDef> processedNomFaces = new Dictionary<INominalFaceDef, INominalFaceDef>();
                // Set to true only when the ray trace finds a pair that this def already
                // describes. It becomes the return value, so a def whose pair is no longer found
                // reports failure.
                bool bKeepItSelf = false;
                
                // A null collection means no update worker is running. All sibling offset defs of
                // the part are then searched instead, so existing thickness links are not
                // duplicated.
                if (otherOffsetDefs == null)
                {
                    // When creating thickness relations from SM, need to get all
                    // offset relationship defs from SM.
                    otherOffsetDefs = ((IDefinition)GetParent<IPartDef>()).GetChildren<OffsetRelationshipDef>();
                }

                // Both sides are traced. A split on either face can then yield new wall pairs, and
                // processedNomFaces keeps a pair found from both sides from being added twice.
                TryCreateThicknessRelation(
                    otherOffsetDefs, survivors1, true,  processedNomFaces, ref bKeepItSelf, newOffsetRelations);
                TryCreateThicknessRelation(
                    otherOffsetDefs, survivors2, false, processedNomFaces, ref bKeepItSelf, newOffsetRelations);

                // Each pair not already covered gets its own def, which copies this def's offset,
                // reversal, baseline and type.
                if (partDef != null && newOffsetRelations.KeyCount > 0)
                {
                    foreach (INominalFaceDef nomFace1 in newOffsetRelations.Keys)
                    {
                        foreach (INominalFaceDef nomFace2 in newOffsetRelations.GetValues(nomFace1))
                        {
                            new OffsetRelationshipDef(
                                partDef,
                                new BasicMoniker<INominalFace>(nomFace1),
                                new BasicMoniker<INominalFace>(nomFace2),
                                Offset,
                                IsReversed,
                                Baseline,
                                Type);
                        }
                    }
                }

                return bKeepItSelf;
            }

            // Non-thickness types: the base class resolves the monikers first, and its failure
            // ends the update.
            if (!base.Update())
                return false;

            if (partDef == null)
                return false;                

            // A split face produces one new def per survivor pair that lies on the same body. This
            // def then reports failure, since the new defs take its place.
            if (survivors1.Count > 1 || survivors2.Count > 1)
            {
                foreach (IDefinition nomFaceDef1 in survivors1)
                {
                    foreach (IDefinition nomFaceDef2 in survivors2)
                    {
                        if (nomFaceDef1.Parent == nomFaceDef2.Parent)
                        {
                            new OffsetRelationshipDef(
                                partDef,
                                new BasicMoniker<INominalFace>(nomFaceDef1),
                                new BasicMoniker<INominalFace>(nomFaceDef2),
                                Offset,
                                IsReversed,
                                Baseline,
                                Type);
                        }
                    }
                }

                return false;
            }

            // With at most one survivor per side, the def holds only if every pair shares a body.
            // If either side has no survivors, the loops do not run and true is returned.
            foreach (IDefinition nomFaceDef1 in survivors1)
            {
                foreach (IDefinition nomFaceDef2 in survivors2)
                {
                    if (nomFaceDef1.Parent != nomFaceDef2.Parent)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Matches a live thickness def on either face order, so A-B and B-A count as the same
        /// relation. Returns null if there is none.
        /// </summary>
        OffsetRelationshipDef FindExistOffsetThicknessRelationShip(
            IEnumerable<OffsetRelationshipDef> offsetRelationshipDefs, 
            IMoniker<INominalFace> nomFace, 
            IMoniker<INominalFace> otherNomFace)
        {
            foreach (var offsetRelationshipDef in offsetRelationshipDefs)
            {
                if (offsetRelationshipDef.IsDeleted ||
                    offsetRelationshipDef.Type != OffsetRelationshipType.Thickness)
                    continue;
                
                if ((offsetRelationshipDef.FirstFace.Equals(nomFace) && 
                     offsetRelationshipDef.SecondFace.Equals(otherNomFace)) ||
                    (offsetRelationshipDef.SecondFace.Equals(nomFace) &&
                     offsetRelationshipDef.FirstFace.Equals(otherNomFace)))
                {
                    return offsetRelationshipDef;
                }
            }
            
            return null;
        }
        
        /// <summary>
        /// For each surviving face, ray traces opposite to its normal to find the face across the
        /// wall at |offset|. A hit counts only when the distance equals |Offset| within accuracy.
        /// </summary>
        void TryCreateThicknessRelation(ICollection<OffsetRelationshipDef> offsetRelationshipDefs, IEnumerable<INominalFaceDef> survivors, bool firstFace, 
            Dictionary<INominalFaceDef, INominalFaceDef> processedNomFaces, ref bool bKeepItSelf, MultiValueDictionary<INominalFaceDef, INominalFaceDef> newOffsetRelations )
        {
            foreach (INominalFaceDef nomFaceYou in survivors)
            {
                INominalBodyDef partYou = nomFaceYou.Parent;

                double faceDist;
                FacePairSearchCriteria searchCri = new FacePairSearchCriteria(FaceOffsetSide.OppositeToNormal, Math.Abs(offset));
                
                IFace me = OffsetRelationshipHelper.RayTraceThicknessFace(
                    partYou.RawFormTemplate.GetModelerFace(nomFaceYou.Id), 
                    searchCri, out faceDist);
                if (me != null && Accuracy.EqualLengths(Math.Abs(Offset), faceDist))
                {
                    ObjectId modelerFaceId = partYou.RawFormTemplate.GetDesignFaceId(me);
                    // The hit face has no design face behind it, so no relation can be made for
                    // it.
                    if (modelerFaceId.IsEmpty)
                        continue;
                    
                    INominalFaceDef nomFaceMe = (INominalFaceDef)Document.GetDefinition(modelerFaceId);

                    INominalFaceDef other;
                    // Skips a pair already recorded in either direction from an earlier survivor
                    // or from the other side's pass.
                    if (processedNomFaces.TryGetValue(nomFaceYou, out other) && other == nomFaceMe)
                        continue;

                    if (processedNomFaces.TryGetValue(nomFaceMe, out other) && other == nomFaceYou)
                        continue;

                    processedNomFaces[nomFaceYou] = nomFaceMe;                        
                    OffsetRelationshipDef offsetThicknessRelation = 
                        FindExistOffsetThicknessRelationShip(offsetRelationshipDefs, 
                            new BasicMoniker<INominalFace>(nomFaceYou), new BasicMoniker<INominalFace>(nomFaceMe));
                    if (offsetThicknessRelation != null)
                    {
                        // Finding this def itself means its own pair still exists.
                        if (offsetThicknessRelation == this)
                        {
                            // Nothing changed
                            bKeepItSelf = true;
                        }
                        // An existing def already covers the pair, so no new def is made.
                        continue;
                    }
                    
                    // Keys are always the face on the first-face side, so the new defs keep this
                    // def's face order.
                    if (firstFace)
                    {
                        newOffsetRelations.Add(nomFaceYou, nomFaceMe);
                    }
                    else
                    {
                        newOffsetRelations.Add(nomFaceMe, nomFaceYou);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the face itself while it is alive. Otherwise it returns only the explicit
        /// survivors that are face defs. The result can be empty when nothing survives.
        /// </summary>
        static ICollection<INominalFaceDef> GetOriginalOrSurvivors(IDocument doc, BasicMoniker<INominalFace> nomFaceMoniker)
        {
            ObjectId faceId = doc.GetObjectId(nomFaceMoniker.Id);
            List<INominalFaceDef> target = new List<INominalFaceDef>();

            INominalFaceDef nomFaceDef = doc.GetDefinition(faceId) as INominalFaceDef;
            if (nomFaceDef != null && !nomFaceDef.IsDeleted)
            {
                target.Add(nomFaceDef);
            }
            else
            {
                foreach (var survivorId in doc.GetExplicitSurvivorsOnly(faceId))
                {
                    INominalFaceDef nomFace = doc.GetDefinition(survivorId) as INominalFaceDef;
                    if (nomFace != null) target.Add(nomFace);
                }
            }
            
            return target;
        }
        #endregion

        #region Serialization
        
        /// <summary>
        /// Fields are left unset here and are filled later through SetObjectData.
        /// </summary>
        protected internal OffsetRelationshipDef(IDeserializationProxy proxy)
            :base(proxy)
        {
        }
        
        /// <summary> Serializes the object </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public new void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("offset", offset);
            info.AddValue("isReversed", isReversed);
            info.AddValue("baseline", baseline);
            info.AddValue("type", type);
            // Data is written under the OffsetRelationshipDef_v2 type. Reading it back goes
            // through that type and SetObjectData, and the field names here must match what it
            // reads.
            DeserializationProxy.SetType(info, typeof(OffsetRelationshipDef_v2));
        }
        
        internal void SetObjectData(OffsetRelationshipDef_v2 data)
        {
            offset = data.offset;
            isReversed = data.isReversed;
            baseline = data.baseline;
            type = data.type;
        }
        
        #endregion

        /// <summary>
        /// Runs all offset defs of a document update as one batch, so that each def can see its
        /// siblings while it is updated.
        /// </summary>
        sealed class OffsetRelationshipUpdateWorker : DefaultDefinitionUpdateWorker
        {
            static readonly DefinitionUpdateWorkerKey staticKey;

            /// <summary>
            /// Static and shared. It is valid only during Update below and is reset to null after
            /// each part group.
            /// </summary>
            public static ICollection<OffsetRelationshipDef> CurrentDefs;

            public static DefinitionUpdateWorkerKey StaticKey
            {
                get { return staticKey; }
            }

            static OffsetRelationshipUpdateWorker()
            {
                staticKey = GetKey<OffsetRelationshipUpdateWorker>();
            }
            
            static OffsetRelationshipUpdateWorker Instance
            {
                get { return Singleton<OffsetRelationshipUpdateWorker>.Instance; }
            }

            /// <summary>
            /// Always reports Starting, so this worker runs before defs use the default worker.
            /// </summary>
            public override DefinitionUpdateWorkerStatus GetStatus(IDocument doc)
            {
                return DefinitionUpdateWorkerStatus.Starting;
            }

            /// <summary>
            /// Every def shares the same singleton worker.
            /// </summary>
            public static OffsetRelationshipUpdateWorker CreateWorker()
            {
                return Instance;
            }
           
            OffsetRelationshipUpdateWorker() : base(staticKey)
            {
            }


            public override void PostUpdate(Document doc, IEnumerable<IDefinitionWithUpdate> defs)
            {

            }

            public override void Update(Document doc, ICollection<IDefinitionWithUpdate> defs)
            {
                // Defs are grouped per parent part. Thickness lookups then compare only against
                // defs of the same part.
                var offsetRelationshipDefsGroupedByPartDef = defs.OfType<OffsetRelationshipDef>().GroupBy(def => def.ParentId);
                
                foreach(var offsetRelationshipDefsGroup in offsetRelationshipDefsGroupedByPartDef)
                {
                    CurrentDefs = offsetRelationshipDefsGroup.ToArray();
                    lock (CurrentDefs)
                    {
                        foreach (OffsetRelationshipDef allBandDef in CurrentDefs)
                        {
                            // Defs deleted earlier in the batch, for example ones replaced by new
                            // split defs, are not updated.
                            if (allBandDef.IsDeleted)
                                continue;
                            CallUpdate(doc, allBandDef);
                        }                        
                        CurrentDefs = null;
                    }
                }
            }
        
        }
    }
}
