/*
 * Wraps one inference relation-type value, together with a category converted to the scripting
 * enum, so power selection can compare and print relation types. Instances come from two paths.
 * The internal Create overloads wrap a live inferred relation, and the nested static classes hand
 * out fixed wrappers that scripts compare against. Both paths go through the single private
 * constructor, which converts the category with PowerSelectionHelper.ConvertToScriptCategory.
 * Equality and hashing look only at the wrapped value, so a wrapper built from a relation and one
 * taken from a nested class match whenever their values are equal.
 */
using System.Linq.Expressions;
using System.Reflection;
using OblaLio.Inference;

namespace OblaLio.Api.V23.Scripting.PowerSelection
{
    /// <summary>
    /// This represents the type of relation.
    /// Please note that RelationType is read only and cannot be instantiated directly.
    /// </summary>
    public class RelationType
    {
        /// <summary>
        /// Returns the category of relation type.
        /// </summary>
        public RelationCategory Category { get; private set; }

        /// <summary>
        /// Holds the raw relation-type value of whichever relation or getter built this wrapper. It
        /// is typed as object so the one class can carry the value of any of the seven relation
        /// kinds handled by the Create overloads. Description, Equals and GetHashCode all read it,
        /// and only the constructor sets it.
        /// </summary>
        internal object Type { get; private set; }

        /// <summary>
        /// Each typed Create overload reads its class's own relation-type property and the
        /// relation's Category, and passes both to the constructor. A caller can pick the overload
        /// at compile time, or Create(IInferredRelation) below can pick it at run time by name and
        /// parameter type.
        /// </summary>
        internal static RelationType Create(BodyInferredRelation relation)
        {
            return new RelationType(relation.BodyRelationType, relation.Category);
        }

        internal static RelationType Create(EdgeInferredRelation relation)
        {
            return new RelationType(relation.EdgeRelationType, relation.Category);
        }

        internal static RelationType Create(FaceInferredRelation relation)
        {
            return new RelationType(relation.FaceRelationType, relation.Category);
        }

        internal static RelationType Create(HoleInferredRelation relation)
        {
            return new RelationType(relation.HoleRelationType, relation.Category);
        }

        internal static RelationType Create(MidsurfaceBodyInferredRelation relation)
        {
            // Midsurface body and midsurface face relations both expose a property named
            // MidsurfaceRelationType. Each overload reads it from its own relation class, so the
            // class of the argument decides which one is taken.
            return new RelationType(relation.MidsurfaceRelationType, relation.Category);
        }

        internal static RelationType Create(MidsurfaceFaceInferredRelation relation)
        {
            return new RelationType(relation.MidsurfaceRelationType, relation.Category);
        }

        internal static RelationType Create(SketchCurveInferredRelation relation)
        {
            return new RelationType(relation.SketchCurveRelationType, relation.Category);
        }

        /// <summary>
        /// The parameter is qualified with OblaLio.Inference because the public Category property
        /// uses the scripting RelationCategory. Callers pass the inference category, and it is
        /// converted here.
        /// </summary>
        private RelationType(object type, OblaLio.Inference.RelationCategory category)
        {
            Type = type;
            // Converting here means the public Category always holds the scripting
            // RelationCategory. This holds whether the inference category came from a relation
            // instance (the Create overloads) or from ResolveCategory (the nested-class getters).
            Category = PowerSelectionHelper.ConvertToScriptCategory(category);
        }


        /// <summary>
        /// Dispatches a relation known only through its interface to the typed Create overload that
        /// fits its runtime type. Scripts can then turn any inferred relation into a wrapper
        /// without a type switch. For example, a FaceInferredRelation passed here reaches
        /// Create(FaceInferredRelation) and yields a wrapper around its FaceRelationType. A null
        /// relation fails at relation.GetType() with a NullReferenceException before any lookup
        /// takes place.
        /// </summary>
        internal static RelationType Create(IInferredRelation relation)
        {
            // BindingFlags.NonPublic is required because reflection counts internal methods as
            // non-public; with Public the typed overloads would not be found. Invoke gets a null
            // target because the method is static. Any exception thrown inside the chosen overload
            // reaches the caller wrapped in a TargetInvocationException.
            return (RelationType)typeof(RelationType).GetMethod("Create", BindingFlags.Static | BindingFlags.NonPublic,
                null, new[] {relation.GetType()}, null).Invoke(null, new object[] {relation});
        }

        /// <summary>
        /// Returns the description of the relation type.
        /// </summary>
        public string Description => Type.ToString().Replace("Fillet", "Round");

        /// <summary>
        /// Returns the description of the relation type.
        /// </summary>
        /// <returns>A string value corresponding to the object description</returns>
        public override string ToString()
        {
            // Description takes the wrapped value's ToString text and replaces every "Fillet" with
            // "Round", so a name such as SmallFillet would print as SmallRound, while
            // CoaxialCylinder comes through unchanged. String.Replace is ordinal and
            // case-sensitive, so a lowercase "fillet" would stay as it is. Returning the same text
            // here means interpolating a RelationType shows the adjusted name.
            return Description;
        }

        /// <summary>
        /// Compares only the wrapped values through the static object.Equals. That call returns
        /// true when both values are the same reference or both are null, false when exactly one is
        /// null, and otherwise defers to the first value's own Equals. Category takes no part. The
        /// method assumes other is not null, which the public Equals checks before calling it.
        /// </summary>
        protected bool Equals(RelationType other)
        {
            return Equals(Type, other.Type);
        }

        /// <summary>
        ///  The method is used for comparing one RelationType object to another. Note that comparisons are done on type only, so for instance Face.CoaxialCylinder will match Face.CoaxialCylinder even if the relations are created from different InferredRelations
        /// </summary>
        /// <param name="obj">Specifies the object to compare.</param>
        /// <returns>A boolean indicating whether the two objects are equal.</returns>
        public override bool Equals(object obj)
        {
            // A null argument is never equal, so the protected overload below is never reached
            // with null.
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requiring the exact same runtime type makes an instance of a class derived from
            // RelationType unequal to a plain one, even when both wrap the same value. This keeps
            // a.Equals(b) and b.Equals(a) in agreement.
            if (obj.GetType() != GetType()) return false;
            // Every getter in the nested classes returns a new instance, so a reference check
            // fails between two reads of the same property. This value comparison is what makes
            // Face.CoaxialCylinder equal Face.CoaxialCylinder. The == operator is not overloaded
            // and stays a reference comparison, so callers must use Equals to get this behaviour.
            return Equals((RelationType)obj);
        }

        /// <summary>
        /// Returns the hash code for this object.
        /// </summary>
        /// <returns>A hash code.</returns>
        public override int GetHashCode()
        {
            // Hashes the wrapped value alone, matching Equals, so wrappers that compare equal land
            // in the same bucket of a Dictionary or HashSet. A null value hashes to 0, which is
            // consistent because object.Equals treats two nulls as equal.
            return Type != null ? Type.GetHashCode() : 0;
        }

        /// <summary>
        /// This contains available relation type for a relation with category Body.
        /// </summary>
        public static class Body
        {
            /// <summary>
            /// Each getter in the nested classes builds a fresh wrapper on every read and caches
            /// nothing. It pairs one inference relation-type value with the category that the
            /// matching inference class's ResolveCategory assigns to it, rather than a category
            /// taken from a live relation. Two reads of BodyVolume therefore give distinct objects
            /// that only Equals treats as the same.
            /// </summary>
            public static RelationType BodyVolume
            {
                get { return new RelationType(BodyInferredRelation.RelationType.BodyVolume, BodyInferredRelation.ResolveCategory(BodyInferredRelation.RelationType.BodyVolume)); }
            }

            public static RelationType BodySurfaceArea
            {
                get { return new RelationType(BodyInferredRelation.RelationType.BodySurfaceArea, BodyInferredRelation.ResolveCategory(BodyInferredRelation.RelationType.BodySurfaceArea)); }
            }

            public static RelationType AllSolidBodies
            {
                get { return new RelationType(BodyInferredRelation.RelationType.AllSolidBodies, BodyInferredRelation.ResolveCategory(BodyInferredRelation.RelationType.AllSolidBodies)); }
            }

            public static RelationType AllSurfaceBodies
            {
                get { return new RelationType(BodyInferredRelation.RelationType.AllSurfaceBodies, BodyInferredRelation.ResolveCategory(BodyInferredRelation.RelationType.AllSurfaceBodies)); }
            }

            /// <summary>
            /// Body.SameColor, Face.SameColor and Sketch.SameColor share a property name but wrap
            /// members taken from three different inference classes. Equals compares the wrapped
            /// values themselves rather than their text, so a shared name alone does not make two
            /// wrappers equal, even when their Description strings read alike.
            /// </summary>
            public static RelationType SameColor
            {
                get { return new RelationType(BodyInferredRelation.RelationType.SameColor, BodyInferredRelation.ResolveCategory(BodyInferredRelation.RelationType.SameColor)); }
            }

            public static RelationType MeshBodyElementSize
            {
                get { return new RelationType(BodyInferredRelation.RelationType.MeshBodyElementSize, BodyInferredRelation.ResolveCategory(BodyInferredRelation.RelationType.MeshBodyElementSize)); }
            }

            public static RelationType BodiesWithMeshControl
            {
                get { return new RelationType(BodyInferredRelation.RelationType.BodiesWithMeshControl, BodyInferredRelation.ResolveCategory(BodyInferredRelation.RelationType.BodiesWithMeshControl)); }
            }

            public static RelationType BodiesWithNoMidSurfaceThickness
            {
                get { return new RelationType(BodyInferredRelation.RelationType.BodiesWithNoMidSurfaceThickness, BodyInferredRelation.ResolveCategory(BodyInferredRelation.RelationType.BodiesWithNoMidSurfaceThickness)); }
            }

            public static RelationType MeshBodyMeshState
            {
                get { return new RelationType(BodyInferredRelation.RelationType.MeshBodyMeshState, BodyInferredRelation.ResolveCategory(BodyInferredRelation.RelationType.MeshBodyMeshState)); }
            }

        }

        /// <summary>
        /// This contains available relation type for a relation with category Edge.
        /// </summary>
        public static class Edge
        {
            /// <summary>
            /// Edge getters read both value and category from EdgeInferredRelation, the same class
            /// Create(EdgeInferredRelation) wraps. A wrapper from an edge relation whose
            /// EdgeRelationType is SameLengthEdges therefore equals this property.
            /// </summary>
            public static RelationType SameLengthEdges
            {
                get { return new RelationType(EdgeInferredRelation.RelationType.SameLengthEdges, EdgeInferredRelation.ResolveCategory(EdgeInferredRelation.RelationType.SameLengthEdges)); }
            }

            public static RelationType SurfaceEdgeLoops
            {
                get { return new RelationType(EdgeInferredRelation.RelationType.SurfaceEdgeLoops, EdgeInferredRelation.ResolveCategory(EdgeInferredRelation.RelationType.SurfaceEdgeLoops)); }
            }

            public static RelationType SheetMetalSharpEdges
            {
                get { return new RelationType(EdgeInferredRelation.RelationType.SheetMetalSharpEdges, EdgeInferredRelation.ResolveCategory(EdgeInferredRelation.RelationType.SheetMetalSharpEdges)); }
            }

            public static RelationType SheetMetalSharpCornerEdges
            {
                get { return new RelationType(EdgeInferredRelation.RelationType.SheetMetalSharpCornerEdges, EdgeInferredRelation.ResolveCategory(EdgeInferredRelation.RelationType.SheetMetalSharpCornerEdges)); }
            }

            public static RelationType SameLengthEdgesWithSameOrientation
            {
                get { return new RelationType(EdgeInferredRelation.RelationType.SameLengthEdgesWithSameOrientation, EdgeInferredRelation.ResolveCategory(EdgeInferredRelation.RelationType.SameLengthEdgesWithSameOrientation)); }
            }

            public static RelationType SameLengthEdgesInSameFace
            {
                get { return new RelationType(EdgeInferredRelation.RelationType.SameLengthEdgesInSameFace, EdgeInferredRelation.ResolveCategory(EdgeInferredRelation.RelationType.SameLengthEdgesInSameFace)); }
            }

            public static RelationType SameLengthEdgesOnMatchingConnectedFaces
            {
                get { return new RelationType(EdgeInferredRelation.RelationType.SameLengthEdgesOnMatchingConnectedFaces, EdgeInferredRelation.ResolveCategory(EdgeInferredRelation.RelationType.SameLengthEdgesOnMatchingConnectedFaces)); }
            }

            public static RelationType EqualOrSmallerRadiusSurfaceHole
            {
                // This hole-related entry sits among the edge types because it wraps an
                // EdgeInferredRelation value. Its Category comes from
                // EdgeInferredRelation.ResolveCategory, not from the face or hole classes that
                // define similarly named types.
                get { return new RelationType(EdgeInferredRelation.RelationType.EqualOrSmallerRadiusSurfaceHole, EdgeInferredRelation.ResolveCategory(EdgeInferredRelation.RelationType.EqualOrSmallerRadiusSurfaceHole)); }
            }

            public static RelationType EdgesWithMeshControl
            {
                get { return new RelationType(EdgeInferredRelation.RelationType.EdgesWithMeshControl, EdgeInferredRelation.ResolveCategory(EdgeInferredRelation.RelationType.EdgesWithMeshControl)); }
            }

            public static RelationType MeshEdgeElementSize
            {
                get { return new RelationType(EdgeInferredRelation.RelationType.MeshEdgeElementSize, EdgeInferredRelation.ResolveCategory(EdgeInferredRelation.RelationType.MeshEdgeElementSize)); }
            }

            public static RelationType MeshEdgeDivision
            {
                get { return new RelationType(EdgeInferredRelation.RelationType.MeshEdgeDivision, EdgeInferredRelation.ResolveCategory(EdgeInferredRelation.RelationType.MeshEdgeDivision)); }
            }
        }

        /// <summary>
        /// This contains available relation type for a relation with category Face.
        /// </summary>
        public static class Face
        {
            /// <summary>
            /// Face getters read from FaceInferredRelation, the class behind
            /// Create(FaceInferredRelation). A wrapper from a face relation matches one of these
            /// properties when its FaceRelationType equals the wrapped member.
            /// </summary>
            public static RelationType FaceAreaWithinRange
            {
                get { return new RelationType(FaceInferredRelation.RelationType.FaceAreaWithinRange, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.FaceAreaWithinRange)); }
            }

            public static RelationType CoaxialHole
            {
                get { return new RelationType(FaceInferredRelation.RelationType.CoaxialHole, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.CoaxialHole)); }
            }

            public static RelationType CoaxialProtrusion
            {
                get { return new RelationType(FaceInferredRelation.RelationType.CoaxialProtrusion, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.CoaxialProtrusion)); }
            }

            public static RelationType CoaxialCylinder
            {
                get { return new RelationType(FaceInferredRelation.RelationType.CoaxialCylinder, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.CoaxialCylinder)); }
            }

            public static RelationType CoaxialSurfaces
            {
                get { return new RelationType(FaceInferredRelation.RelationType.CoaxialSurfaces, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.CoaxialSurfaces)); }
            }

            public static RelationType Protrusion
            {
                get { return new RelationType(FaceInferredRelation.RelationType.Protrusion, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.Protrusion)); }
            }

            public static RelationType Depression
            {
                get { return new RelationType(FaceInferredRelation.RelationType.Depression, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.Depression)); }
            }

            public static RelationType InnerFaces
            {
                get { return new RelationType(FaceInferredRelation.RelationType.InnerFaces, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.InnerFaces)); }
            }

            public static RelationType Enclosure
            {
                get { return new RelationType(FaceInferredRelation.RelationType.Enclosure, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.Enclosure)); }
            }

            /// <summary>
            /// The property name and the wrapped member differ. EqualRadiusRound holds
            /// FaceInferredRelation.RelationType.Round, so its Description comes from that member
            /// rather than from the property name. It equals wrappers created from face relations
            /// whose FaceRelationType is Round.
            /// </summary>
            public static RelationType EqualRadiusRound
            {
                get { return new RelationType(FaceInferredRelation.RelationType.Round, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.Round)); }
            }

            public static RelationType EqualOrSmallerRadiusRound
            {
                get { return new RelationType(FaceInferredRelation.RelationType.EqualOrSmallerRadiusRound, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.EqualOrSmallerRadiusRound)); }
            }

            public static RelationType VariableRadiusRound
            {
                get { return new RelationType(FaceInferredRelation.RelationType.VariableRadiusRound, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.VariableRadiusRound)); }
            }

            /// <summary>
            /// The round entries wrap face values whose text is printed through Description. Any
            /// "Fillet" inside a wrapped name shows as "Round", while Equals still compares the
            /// unaltered values.
            /// </summary>
            public static RelationType RoundChain
            {
                get { return new RelationType(FaceInferredRelation.RelationType.RoundChain, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.RoundChain)); }
            }

            public static RelationType EqualOrSmallerSizedChamfer
            {
                get { return new RelationType(FaceInferredRelation.RelationType.EqualOrSmallerSizedChamfer, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.EqualOrSmallerSizedChamfer)); }
            }

            public static RelationType AdjacentThinFaces
            {
                get { return new RelationType(FaceInferredRelation.RelationType.AdjacentThinFaces, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.AdjacentThinFaces)); }
            }

            public static RelationType AdjacentThinFacesSameOffset
            {
                get { return new RelationType(FaceInferredRelation.RelationType.AdjacentThinFacesSameOffset, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.AdjacentThinFacesSameOffset)); }
            }

            public static RelationType AllThinBaselineFaces
            {
                get { return new RelationType(FaceInferredRelation.RelationType.AllThinBaselineFaces, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.AllThinBaselineFaces)); }
            }

            public static RelationType SamePlane
            {
                get { return new RelationType(FaceInferredRelation.RelationType.SamePlane, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.SamePlane)); }
            }

            public static RelationType PatternMember
            {
                get { return new RelationType(FaceInferredRelation.RelationType.PatternMember, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.PatternMember)); }
            }

            public static RelationType AllPatternMembers
            {
                get { return new RelationType(FaceInferredRelation.RelationType.AllPatternMembers, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.AllPatternMembers)); }
            }

            public static RelationType RecognizedPattern
            {
                get { return new RelationType(FaceInferredRelation.RelationType.RecognizedPattern, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.RecognizedPattern)); }
            }

            public static RelationType EqualRadiusCylinder
            {
                get { return new RelationType(FaceInferredRelation.RelationType.EqualRadiusCylinder, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.EqualRadiusCylinder)); }
            }

            public static RelationType EqualRadiusProtrusion
            {
                get { return new RelationType(FaceInferredRelation.RelationType.EqualRadiusProtrusion, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.EqualRadiusProtrusion)); }
            }

            public static RelationType SameArea
            {
                get { return new RelationType(FaceInferredRelation.RelationType.SameArea, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.SameArea)); }
            }

            public static RelationType EqualOrSmallerRadiusHole
            {
                get { return new RelationType(FaceInferredRelation.RelationType.EqualOrSmallerRadiusHole, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.EqualOrSmallerRadiusHole)); }
            }

            public static RelationType SameColor
            {
                get { return new RelationType(FaceInferredRelation.RelationType.SameColor, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.SameColor)); }
            }

            public static RelationType MeshFaceElementSize
            {
                get { return new RelationType(FaceInferredRelation.RelationType.MeshFaceElementSize, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.MeshFaceElementSize)); }
            }

            public static RelationType FacesWithMeshSizeControl
            {
                get { return new RelationType(FaceInferredRelation.RelationType.FacesWithMeshSizeControl, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.FacesWithMeshSizeControl)); }
            }

            public static RelationType FacesWithMeshStyleControl
            {
                get { return new RelationType(FaceInferredRelation.RelationType.FacesWithMeshStyleControl, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.FacesWithMeshStyleControl)); }
            }

            public static RelationType FacesWithMeshBoundaryLayersControl
            {
                get { return new RelationType(FaceInferredRelation.RelationType.FacesWithMeshBoundaryLayersControl, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.FacesWithMeshBoundaryLayersControl)); }
            }

            public static RelationType FacesWithMatchControl
            {
                get { return new RelationType(FaceInferredRelation.RelationType.FacesWithMatchControl, FaceInferredRelation.ResolveCategory(FaceInferredRelation.RelationType.FacesWithMatchControl)); }
            }
        }

        /// <summary>
        /// This contains available relation type for a relation with category Hole.
        /// </summary>
        public static class Hole
        {
            /// <summary>
            /// The only hole entry scripts can reach. Create(HoleInferredRelation) wraps whatever
            /// HoleRelationType a relation carries, so a hole relation holding any other value
            /// yields a wrapper that is not equal to this property.
            /// </summary>
            public static RelationType SameHoleDimensions
            {
                get { return new RelationType(HoleInferredRelation.RelationType.SameHoleDimensions, HoleInferredRelation.ResolveCategory(HoleInferredRelation.RelationType.SameHoleDimensions)); }
            }
        }

        /// <summary>
        /// This contains available relation type for a relation with category MidsurfaceBody.
        /// </summary>
        public static class MidsurfaceBody
        {
            public static RelationType MidsurfaceFaceThickness
            {
                // The property is named MidsurfaceFaceThickness but wraps
                // MidsurfaceBodyCommonThickness, so its Description follows that member's name. It
                // wraps a different member, from a different inference class, than
                // MidsurfaceFace.MidsurfaceFaceThickness, even though the two properties share a
                // name.
                get { return new RelationType(MidsurfaceBodyInferredRelation.RelationType.MidsurfaceBodyCommonThickness, MidsurfaceBodyInferredRelation.ResolveCategory(MidsurfaceBodyInferredRelation.RelationType.MidsurfaceBodyCommonThickness)); }
            }
        }


        /// <summary>
        /// This contains available relation type for a relation with category MidsurfaceFace.
        /// </summary>
        public static class MidsurfaceFace
        {
            public static RelationType MidsurfaceFaceThickness
            {
                // Midsurface face getters read from MidsurfaceFaceInferredRelation, the class
                // whose MidsurfaceRelationType Create(MidsurfaceFaceInferredRelation) wraps.
                get { return new RelationType(MidsurfaceFaceInferredRelation.RelationType.MidsurfaceFaceThickness, MidsurfaceFaceInferredRelation.ResolveCategory(MidsurfaceFaceInferredRelation.RelationType.MidsurfaceFaceThickness)); }
            }

            public static RelationType FacesWithNoMidSurfaceThickness
            {
                get { return new RelationType(MidsurfaceFaceInferredRelation.RelationType.FacesWithNoMidSurfaceThickness, MidsurfaceFaceInferredRelation.ResolveCategory(MidsurfaceFaceInferredRelation.RelationType.FacesWithNoMidSurfaceThickness)); }
            }
        }

        /// <summary>
        /// This contains available relation type for a relation with category Sketch.
        /// </summary>
        public static class Sketch
        {
            /// <summary>
            /// Sketch getters read from SketchCurveInferredRelation, the same class
            /// Create(SketchCurveInferredRelation) reads. A wrapper made from a sketch curve
            /// relation whose SketchCurveRelationType is SameSize therefore equals Sketch.SameSize.
            /// </summary>
            public static RelationType SameColor
            {
                get { return new RelationType(SketchCurveInferredRelation.RelationType.SameColor, SketchCurveInferredRelation.ResolveCategory(SketchCurveInferredRelation.RelationType.SameColor)); }
            }

            public static RelationType SameCurveType
            {
                get { return new RelationType(SketchCurveInferredRelation.RelationType.SameCurveType, SketchCurveInferredRelation.ResolveCategory(SketchCurveInferredRelation.RelationType.SameCurveType)); }
            }

            public static RelationType SameSize
            {
                get { return new RelationType(SketchCurveInferredRelation.RelationType.SameSize, SketchCurveInferredRelation.ResolveCategory(SketchCurveInferredRelation.RelationType.SameSize)); }
            }
        }
    }
}
