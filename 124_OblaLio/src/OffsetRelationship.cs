using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// An offset relationship between two faces.  The distance between faces is enforced to be a constant specified offset.
    /// </summary>
    /// <aliases><alias>Offset</alias><alias>OffsetRelationships</alias><alias>OffsetRelationship</alias></aliases>
    public class OffsetRelationship : FaceRelationship, IOffsetRelationship
    {
        /// <summary>
        /// Create a relationship between two faces based on the specified parameters.
        /// </summary>
        /// <param name="parent">The design part to parent the relationship.</param>
        /// <param name="firstFace">The first face which establishes the relationship.  This is the face which will be modified during an update.</param>
        /// <param name="secondFace">The second face being related to the first face.</param>
        /// <param name="offsetToSecond">The offset to establish from the first to the second face.</param>
        /// <param name="secondIsReversed">Instructs the relationship to reverse the direction of relationship from the first to the second face.</param>
        /// <param name="baseline">The relationship that should be maintained between the two faces.</param>
        /// <param name="type">The type of offset relationship to apply to the faces.</param>
        public static IOffsetRelationship Create(IPart parent, INominalFace firstFace, INominalFace secondFace, double offsetToSecond, bool secondIsReversed, OffsetRelationshipBaseline baseline, OffsetRelationshipType type)
        {
            // Only parent is used directly, for its definition and context; the faces contribute
            // only their monikers.
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("firstFace", firstFace);
            Argument.IsNotNull("secondFace", secondFace);

            // The faces are stored by moniker in a new definition, which is then evaluated in the
            // parent's context. The returned object is that evaluation, not the definition.
            return ((IOffsetRelationshipDef)new OffsetRelationshipDef(parent.Definition, firstFace.Moniker, secondFace.Moniker, offsetToSecond, secondIsReversed, baseline, type)).GetEvaluation(((IEvaluation)parent).Context);
        }

        /// <summary>
        /// Initialize a new instance of an OffsetRelationship evaluation for the specified context and offset relationship definition.
        /// </summary>
        protected internal OffsetRelationship(IEvalContext context, IOffsetRelationshipDef def)
            : base(context, def)
        { }

        /// <summary>
        /// Get the moniker for the current instance of the OffsetRelationship.
        /// </summary>
        /// <param name="sourceContext">The context under which the moniker exists and indicates a target moniker.</param>
        public IMoniker<IOffsetRelationship> GetTargetMoniker(IEvalContext sourceContext)
        {
            // Bound to the caller's context, whereas Moniker below is bound to this evaluation's
            // own context.
            return GetMoniker<IOffsetRelationship>(sourceContext);
        }

        /// <summary>
        /// Get a moniker to represent the OffsetRelationship that is bound without a context.
        /// This moniker can be used for anchoring, which can survive outside the context of the current part or document.
        /// If you need a moniker that can be resolved back into the current context, you should use the monikers pointer on the IDocObject interface.
        /// </summary>
        public IMoniker<IOffsetRelationship> Moniker
        {
            get
            {
                return GetMoniker<IOffsetRelationship>(Context);
            }
        }

        /// <summary>
        /// Gets the IOffsetRelationshipDef for this instance.
        /// </summary>
        /// <value>
        /// The IOffsetRelationshipDef for this object.
        /// </value>
        public IOffsetRelationshipDef Definition
        {
            get { return (IOffsetRelationshipDef)(object)base.Definition; }
        }

        /// <summary>
        /// This method is used to update a collection of FaceRelationships according to changes in the associated faces.
        /// This is typically used to sync non-driving relationships in a heterogeneous collection of relationships that are affected by changes caused by relationships that are driving.
        /// Currently this method is not recursive, so if two relationships are affected by two driving relationships, you might require multiple calls to this method to resync all of the relationships.
        /// </summary>
        /// <param name="part">The part that contains the FaceRelationships and the faces that were the target of the relationships.</param>
        /// <param name="relationships">The collection of FaceRelationships to update.</param>
        public static void UpdateOffsets(IPart part, ICollection<IFaceRelationship> relationships)
        {
            Argument.IsNotNull("relationships", relationships);

            // With an empty collection the method returns before part is touched, so the part's
            // context is not updated.
            if (relationships.Count == 0)
            {
                return;
            }

            ((IEvaluation)part).Context.Update(false);

            foreach (IFaceRelationship faceRelationship in relationships)
            {
                // The collection may hold other FaceRelationship types; they are skipped, as are
                // deleted offset relationships.
                OffsetRelationship faceRelationOnExtrude = faceRelationship as OffsetRelationship;
                if (faceRelationOnExtrude != null && !faceRelationOnExtrude.IsDeleted)
                {
                    // if the relation is still valid (we might be in the process of deleting the relationship, for example) then update the offsets
                    INominalFace firstFace = faceRelationOnExtrude.FirstFace;
                    INominalFace secondFace = faceRelationOnExtrude.SecondFace;
                    // Both faces must still resolve and share one parent. The casts to object
                    // force a reference comparison rather than any overloaded equality.
                    if (firstFace != null && secondFace != null && (object)firstFace.Parent == (object)secondFace.Parent)
                    {
                        // Resync only when either face's update state differs from the state
                        // recorded on the relationship, so unchanged pairs are not rebuilt. This
                        // is one pass, so a relationship moved by another resync may need a
                        // further call.
                        if (!faceRelationOnExtrude.FirstState.Equals(((IEvaluation)firstFace).UpdateState) || !faceRelationOnExtrude.SecondState.Equals(((IEvaluation)secondFace).UpdateState))
                        {
                            OffsetRelationshipHelper.UpdateOffsetFromFaces(faceRelationOnExtrude);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The offset between the first and second face.
        /// </summary>
        public double Offset
        {
            get { return Definition.Offset; }
            // Stored on the definition, not on this evaluation.
            set { Definition.Offset = value; }
        }

        /// <summary>
        /// True, if the relation is reversed.  False, otherwise.
        /// </summary>
        public bool IsReversed
        {
            get { return Definition.IsReversed; }
        }

        /// <summary>
        /// Describes how the relationship between the faces is maintained (automatic build plane generation).
        /// </summary>
        public OffsetRelationshipBaseline Baseline
        {
            get { return Definition.Baseline; }
            set { Definition.Baseline = value; }
        }

        /// <summary>
        /// Describes the type of offset relationship.
        /// </summary>
        public OffsetRelationshipType Type
        {
            get { return Definition.Type; }
            set { Definition.Type = value; }
        }

        /// <summary>
        /// This specifies which face the baseline plane with be parallel to, based on the Baseline property.
        /// </summary>
        public INominalFace BaselineFace
        {
            get
            {
                // None and Center are not tied to a single face, so both return null.
                switch (Baseline)
                {
                    case OffsetRelationshipBaseline.None:
                    case OffsetRelationshipBaseline.Center:
                        return null;
                    case OffsetRelationshipBaseline.First:
                        return FirstFace;
                    case OffsetRelationshipBaseline.Second:
                        return SecondFace;
                    default:
                        return null;
                }
            }
            // Any face that is neither FirstFace nor SecondFace, including null, sets Baseline to
            // None. Center cannot be set here: reading it gives null, and writing null back gives
            // None.
            set
            {
                // If FirstFace and SecondFace are the same object, First wins.
                if ((object)value == (object)FirstFace)
                {
                    Baseline = OffsetRelationshipBaseline.First;
                }
                else if ((object)value == (object)SecondFace)
                {
                    Baseline = OffsetRelationshipBaseline.Second;
                }
                else
                {
                    Baseline = OffsetRelationshipBaseline.None;
                }
            }
        }

        /// <summary>
        /// When NominalBody.Copy or NominalBody.Move are used to copy a nominal body from one part to another, the caller gets
        /// to see all the FaceRelationships which are going to be copied.  This interface allows a custom FaceRelationship type
        /// to copy correctly, if the RelationshipGroup and its cache identifiers are not sufficient.
        /// </summary>
        /// <param name="toPart">The part that the body will be copied into</param>
        /// <param name="originalBody">The original body that is being copied, for which this FaceRelationship has associated data</param>
        /// <param name="copyBody">The new copy of the nominal body, belonging to the new part, for which this FaceRelationship should reference</param>
        /// <param name="copyTracker">The tracker used to determine how the geometry on the body has changed</param>
        /// <returns>The copy of this IFaceRelationship after being copied for the copied body</returns>
        public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            ICollection<INominalFace> newFaces;
            // If either face has no counterpart on the copied body, nothing is copied and null is
            // returned.
            if (!NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, Walk.Over<INominalFace>(FirstFace, SecondFace), out newFaces))
            {
                return null;
            }

            // First() and Last() are taken as the copies of FirstFace and SecondFace, so newFaces
            // must keep the order of the walk passed in.
            INominalFace firstFace = newFaces.First();
            INominalFace secondFace = newFaces.Last();
            return Create(toPart, firstFace, secondFace, Offset, IsReversed, Baseline, Type);
        }

        // The cache ids for first and second match the cache ids for first and second on face
        public override Matrix GetFirstFaceTransform(Matrix secondFaceTransform)
        {
            return secondFaceTransform;
        }

        public override Matrix GetSecondFaceTransform(Matrix firstFaceTransform)
        {
            return firstFaceTransform;
        }

        // Methods to assist with face projection caching, since that is based on cached geometry for IDesignFace
        public override FaceGeometry GetFirstFaceGeometry(FaceGeometry secondFaceGeometry)
        {
            // Works back from the second face to the first, so the offset is negated. The XOR
            // flips the surface sense when the relationship is reversed. For example, with Offset
            // 5 the first face is built at -5 from the second face's surface.
            return FaceGeometry.CreateOffsetGeometry(((IDesignFace)FirstFace).ModelerFace,
                                                     secondFaceGeometry.Surface,
                                                     secondFaceGeometry.IsReversed ^ IsReversed,
                                                     -Offset);
        }

        public override FaceGeometry GetSecondFaceGeometry(FaceGeometry firstFaceGeometry)
        {
            // Get to the 'other' offset
            double secondFaceOffset = IsReversed ? -Offset : Offset;
            // With Offset 5 the second face is built at +5 from the first face's surface, or at -5
            // when IsReversed is true.
            return FaceGeometry.CreateOffsetGeometry(((IDesignFace)SecondFace).ModelerFace,
                                                     firstFaceGeometry.Surface,
                                                     firstFaceGeometry.IsReversed ^ IsReversed,
                                                     secondFaceOffset);
        }

        /// <summary>
        /// Same rule as the FaceGeometry overload, but on nominal geometry, without going through
        /// the modeler face.
        /// </summary>
        public override NominalFaceGeometry GetFirstFaceGeometry(NominalFaceGeometry secondFaceGeometry)
        {
            return NominalFaceGeometry.CreateOffsetGeometry(FirstFace,
                                                            secondFaceGeometry.Surface,
                                                            secondFaceGeometry.IsReversed ^ IsReversed,
                                                            -Offset);
        }

        public override NominalFaceGeometry GetSecondFaceGeometry(NominalFaceGeometry firstFaceGeometry)
        {
            // Get to the 'other' offset
            double secondFaceOffset = IsReversed ? -Offset : Offset;
            return NominalFaceGeometry.CreateOffsetGeometry(SecondFace,
                                                            firstFaceGeometry.Surface,
                                                            firstFaceGeometry.IsReversed ^ IsReversed,
                                                            secondFaceOffset);
        }

        /// <summary>
        ///  Gets the offset to the first face given the offset to the second face.
        /// </summary>
        /// <param name="secondFaceOffset">The offset to the second face.</param>
        /// <returns>The offset to the first face.</returns>
        public double GetFirstOffset(double secondFaceOffset)
        {
            // Negation is its own inverse, so this matches GetSecondOffset. With IsReversed true,
            // 3 becomes -3, and converting again gives 3.
            return IsReversed ? -secondFaceOffset : secondFaceOffset;
        }

        /// <summary>
        ///  Gets the offset to the second face given the offset to the first face.
        /// </summary>
        /// <param name="firstFaceOffset">The offset to the first face.</param>
        /// <returns>The offset to the second face.</returns>
        public double GetSecondOffset(double firstFaceOffset)
        {
            return IsReversed ? -firstFaceOffset : firstFaceOffset;
        }

        internal NominalFaceGeometry GetFirstFaceGeometry(INominalFace firstFace, INominalFace secondFace)
        {
            // Starts from the live modeler geometry of secondFace, not a cached FaceGeometry.
            // secondFace must be an IDesignFace or the cast throws.
            IFaceGeometry geometry       = ((IDesignFace)secondFace).ModelerFace.Geometry;
            NominalFaceGeometry geometry2 = new NominalFaceGeometry(secondFace, geometry.Surface, geometry.IsReversed);
            return GetFirstFaceGeometry(firstFace, geometry2);
        }

        internal NominalFaceGeometry GetFirstFaceGeometry(INominalFace firstFace, NominalFaceGeometry faceGeometry2)
        {
            // Faces are passed in explicitly, so the caller can compute geometry for faces other
            // than the stored FirstFace and SecondFace, using the same offset rule.
            return NominalFaceGeometry.CreateOffsetGeometry(firstFace, faceGeometry2.Surface, faceGeometry2.IsReversed ^ IsReversed, -Offset);
        }

        internal NominalFaceGeometry GetSecondFaceGeometry(INominalFace firstFace, INominalFace secondFace)
        {
            // Starts from the live modeler geometry of firstFace, which must be an IDesignFace.
            IFaceGeometry geometry       = ((IDesignFace)firstFace).ModelerFace.Geometry;
            NominalFaceGeometry geometry2 = new NominalFaceGeometry(firstFace, geometry.Surface, geometry.IsReversed);
            return GetSecondFaceGeometry(geometry2, secondFace);
        }

        internal NominalFaceGeometry GetSecondFaceGeometry(NominalFaceGeometry faceGeometry1, INominalFace secondFace)
        {
            // Get to the 'other' offset
            double secondFaceOffset = IsReversed ? -Offset : Offset;
            // Same sign rule as GetSecondFaceGeometry above: +Offset normally, -Offset when
            // reversed.
            return NominalFaceGeometry.CreateOffsetGeometry(secondFace, faceGeometry1.Surface, faceGeometry1.IsReversed ^ IsReversed, secondFaceOffset);
        }
    }
}
