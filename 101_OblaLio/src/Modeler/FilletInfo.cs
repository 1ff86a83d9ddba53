/*
 * Describes one fillet region of a face: its UV box, a blend radius that is either a single value
 * or built from a list of fillet points, a fillet type and a full-round flag. It also remembers
 * the left and right spring fins, not as references but as integer keys for the fin, its edge and
 * the face across that edge. SetCachedSpringFins writes those keys and TryGetCachedSpringFins
 * turns them back into fins through the modeler's key lookup. For a fillet, the lookup reports a
 * cached answer only after the setter has run. SectionArcInfo is a plain holder for four numbers
 * set in its constructor.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Seam.Geometry;

namespace OblaLio.Modeler
{
    struct SectionArcInfo
    {
        public SectionArcInfo(double proportion, double radius, double angleSpan, double deviation)
        {
            this.proportion = proportion;
            this.radius = radius;
            this.angleSpan = angleSpan;
            this.deviation = deviation;
        }

        public double Radius { get { return radius; } }
        public double AngleSpan { get { return angleSpan; } }
        public double Proportion { get { return proportion; } }
        public double Deviation { get { return deviation; } }

        double proportion, radius, angleSpan, deviation;
    }

    public class FilletInfo : IFilletInfo
    {
        /// <summary>
        /// Built by the parameterless constructor: radius 0, type NonFillet, default UV box and not
        /// full round.
        /// </summary>
        public static readonly FilletInfo NonFillet = new FilletInfo();

        /// <summary>
        /// Goes through the three-argument constructor, so it is not full round; IsFillet and
        /// IsFullRound are both false for it.
        /// </summary>
        public static readonly FilletInfo UserDefinedNone = new FilletInfo(BoxUV.Empty, 0, FilletType.UserDefinedNone);

        private FilletInfo()
        {
            blendRadius = new BlendRadius(0);
            type = FilletType.NonFillet;
            isFullRound = false;
        }

        public FilletInfo(BoxUV boxUV, double radius, FilletType type, bool isFullRound)
        {
            blendRadius = new BlendRadius(radius);
            this.type = type;
            this.boxUV = boxUV;
            this.isFullRound = isFullRound;
        }

        public FilletInfo(BoxUV boxUV, double radius, FilletType type) : this(boxUV, radius, type, false) { }

        /// <summary>
        /// Here the blend radius is built from the point list instead of one value, and the info is
        /// never full round.
        /// </summary>
        public FilletInfo(BoxUV boxUV, List<IFilletPoint> filletPoints, FilletType type)
        {
            blendRadius = new BlendRadius(filletPoints);
            this.type = type;
            this.boxUV = boxUV;
            this.isFullRound = false;
        }

        public bool HasCachedSpringFins
        {
            get { return this.springFinKeysInitialized; }
        }

        /// <summary>
        /// Returns true whenever the answer is known. That covers any non-fillet, which reports no
        /// fins, and any fillet once SetCachedSpringFins has run. Each side is resolved in three
        /// steps: the stored fin key, then the stored edge's fin on this face, and then the single
        /// common edge with the stored neighbour face. The face argument picks the modeler that
        /// owns the keys and the fin on a recovered edge.
        /// </summary>
        public bool TryGetCachedSpringFins(IFace face, out IFin leftFin, out IFin rightFin, out bool hasSpringFins)
        {
            // This check comes first, so face is not touched when the info is not a fillet.
            if (!IsFillet)
            {
                leftFin = null;
                rightFin = null;
                hasSpringFins = false;
                return true;
            }
            if (this.springFinKeysInitialized)
            {
                leftFin = this.leftSpringFinKey == 0 ? null : DefaultModeler.Modeler.GetByKey<IFin>(this.leftSpringFinKey, face.Key.Modeler);
                if (leftFin == null && this.leftSpringEdgeKey != 0)
                {
                    IEdge edge = DefaultModeler.Modeler.GetByKey<IEdge>(this.leftSpringEdgeKey, face.Key.Modeler);
                    if (edge == null && this.leftSpringFaceKey != 0)
                    {
                        // during a recompute that causes the geometry to disappear, we can temporarily have an edge
                        // that has no fins. To save the fins we get the neighbour face and look for a common edge
                        IFace neighbourFace = DefaultModeler.Modeler.GetByKey<IFace>(this.leftSpringFaceKey, face.Key.Modeler);
                        if (neighbourFace != null)
                            neighbourFace.GetCommonEdges(face).TryGetSingleMember(out edge);
                    }
                    // If the edge could not be recovered in any of these ways, leftFin stays null.
                    if (edge != null)
                        leftFin = edge.GetFin(face);
                }
                rightFin = this.rightSpringFinKey == 0 ? null : DefaultModeler.Modeler.GetByKey<IFin>(this.rightSpringFinKey, face.Key.Modeler);
                if (rightFin == null && this.rightSpringEdgeKey != 0)
                {
                    IEdge edge = DefaultModeler.Modeler.GetByKey<IEdge>(this.rightSpringEdgeKey, face.Key.Modeler);
                    if (edge == null && this.rightSpringFaceKey != 0)
                    {
                        // during a recompute that causes the geometry to disappear, we can temporarily have an edge
                        // that has no fins. To save the fins we get the neighbour face and look for a common edge
                        IFace neighbourFace = DefaultModeler.Modeler.GetByKey<IFace>(this.rightSpringFaceKey, face.Key.Modeler);
                        if (neighbourFace != null)
                            neighbourFace.GetCommonEdges(face).TryGetSingleMember(out edge);
                    }
                    if (edge != null)
                        rightFin = edge.GetFin(face);
                }
                // This is the flag as stored, so it can be true even when neither fin could be
                // resolved.
                hasSpringFins = this.cachedHasSpringFins;
                return true;
            }
            else
            {
                leftFin = null;
                rightFin = null;
                hasSpringFins = false;
                return false;
            }
        }

        /// <summary>
        /// A key of 0 stands for a missing fin, edge or face, and TryGetCachedSpringFins skips that
        /// lookup. Passing a null fin stores 0 for all three keys of that side.
        /// </summary>
        internal void SetCachedSpringFins(IFin leftFin, IFin rightFin, bool hasSpringFins)
        {
            this.springFinKeysInitialized = true;
            this.leftSpringFinKey = leftFin == null ? 0 : leftFin.Key.Value;
            this.leftSpringEdgeKey = leftFin == null ? 0 : leftFin.Edge.Key.Value;
            IFace leftNeighbourFace = null;
            // The neighbour face is only asked for when the edge has at most two faces. An edge
            // with more faces stores 0, which turns off the common-edge fallback for that side.
            if (leftFin != null && leftFin.Edge.Faces.Count <= 2)
                leftNeighbourFace = leftFin.Edge.GetNeighborFace(leftFin.Face);
            this.leftSpringFaceKey = leftNeighbourFace == null ? 0 : leftNeighbourFace.Key.Value;
            this.rightSpringFinKey = rightFin == null ? 0 : rightFin.Key.Value;
            this.rightSpringEdgeKey = rightFin == null ? 0 : rightFin.Edge.Key.Value;
            IFace rightNeighbourFace = null;
            if (rightFin != null && rightFin.Edge.Faces.Count <= 2)
                rightNeighbourFace = rightFin.Edge.GetNeighborFace(rightFin.Face);
            this.rightSpringFaceKey = rightNeighbourFace == null ? 0 : rightNeighbourFace.Key.Value;
            this.cachedHasSpringFins = hasSpringFins;
        }

        public IBlendRadius BlendRadius { get { return blendRadius; } }
        /// <summary>
        /// AlongUandV counts as both along U and along V, and it is the only type treated as a
        /// corner.
        /// </summary>
        public bool IsAlongU { get { return this.Type == FilletType.AlongU || this.Type == FilletType.AlongUandV; } }
        public bool IsAlongV { get { return this.Type == FilletType.AlongV || this.Type == FilletType.AlongUandV; } }
        public bool IsUserDefinedNone { get { return this.Type == FilletType.UserDefinedNone; } }
        public bool IsCorner { get { return this.Type == FilletType.AlongUandV; } }
        /// <summary>
        /// A full-round fillet is not a fillet here. For example, an AlongU info with isFullRound
        /// set gives IsFillet false and IsFullRound true.
        /// </summary>
        public bool IsFillet { get { return this.Type != FilletType.UserDefinedNone && this.Type != 0 && !this.isFullRound; } }
        /// <summary>
        /// The setter can change the flag after construction. Setting it to true makes IsFillet
        /// false, so TryGetCachedSpringFins then reports no spring fins.
        /// </summary>
        public bool IsFullRound { get { return Type != FilletType.UserDefinedNone && isFullRound; } set { isFullRound = value; } }
        public FilletType FilletType { get { return this.type; } }
        FilletType Type { get { return this.type; } }
        private readonly BlendRadius blendRadius;
        private readonly FilletType type;

        public BoxUV BoxUV { get { return this.boxUV; } }
        readonly BoxUV boxUV;
        bool isFullRound;

        /// <summary>
        /// Modeler keys for the cached spring fins, set only by SetCachedSpringFins; 0 means none.
        /// </summary>
        int leftSpringFinKey;
        int leftSpringEdgeKey;
        int leftSpringFaceKey;
        int rightSpringFinKey;
        int rightSpringEdgeKey;
        int rightSpringFaceKey;
        /// <summary>
        /// Stays false until SetCachedSpringFins runs, and TryGetCachedSpringFins returns false for
        /// fillets while it is false.
        /// </summary>
        bool springFinKeysInitialized;
        bool cachedHasSpringFins;

    }
}
