using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Pulls edges of a folded sheet metal part: the end face at each edge (the face with no
    /// thickness partner) is moved by the part of the pull that runs along its normal, so the
    /// sheet grows or shrinks at that edge. The sheet metal options of the pull (hem, junction,
    /// reliefs, miter, side, angle, radius) travel with the command in its <see cref="Info"/>.
    /// </summary>
    public class ExtrudeSheetMetalEdgesCommand : ICommand
    {
        /// <summary>
        /// The sheet metal options a pull of sheet metal edges is made with. The angle, bend radius
        /// and vee die width are given only for the new sheet metal (null for the legacy one); the
        /// start and end points, when given, are where the edge's extent handles were left.
        /// </summary>
        public class Info
        {
            public Info(DisplaySheetMetalHemType hemType, SheetMetalJunctionType junctionType, SheetMetalBendReliefType bendReliefType,
                SheetMetalCornerReliefType cornerReliefType, SheetMetalMiterType miterType, SheetMetalSheetSide sheetSide,
                HemCreationOption hemCreationOption, SheetMetalPullEdgeOption pullEdgeOption, SheetMetalJoggleCreationOption joggleCreationOption,
                double? angle, double? bendRadius, double? veeDieWidth, Point3D? startPoint, Point3D? endPoint, bool bothSide = false)
            {
                HemType = hemType;
                JunctionType = junctionType;
                BendReliefType = bendReliefType;
                CornerReliefType = cornerReliefType;
                MiterType = miterType;
                SheetSide = sheetSide;
                HemCreationOption = hemCreationOption;
                PullEdgeOption = pullEdgeOption;
                JoggleCreationOption = joggleCreationOption;
                Angle = angle;
                BendRadius = bendRadius;
                VeeDieWidth = veeDieWidth;
                StartPoint = startPoint;
                EndPoint = endPoint;
                BothSide = bothSide;
            }

            public DisplaySheetMetalHemType HemType { get; private set; }

            public SheetMetalJunctionType JunctionType { get; private set; }

            public SheetMetalBendReliefType BendReliefType { get; private set; }

            public SheetMetalCornerReliefType CornerReliefType { get; private set; }

            public SheetMetalMiterType MiterType { get; private set; }

            public SheetMetalSheetSide SheetSide { get; private set; }

            public HemCreationOption HemCreationOption { get; private set; }

            public SheetMetalPullEdgeOption PullEdgeOption { get; private set; }

            public SheetMetalJoggleCreationOption JoggleCreationOption { get; private set; }

            /// <summary>The flange angle (radians); the pullers fold it for negative pulls.</summary>
            public double? Angle { get; set; }

            public double? BendRadius { get; private set; }

            public double? VeeDieWidth { get; private set; }

            public Point3D? StartPoint { get; private set; }

            public Point3D? EndPoint { get; private set; }

            /// <summary>Whether the pull goes to both sides (a symmetric pull).</summary>
            public bool BothSide { get; private set; }

            /// <summary>How far the new wall's left side is set in from the edge's end; 0 unless set.</summary>
            public double LeftOffset { get; set; }

            /// <summary>How far the new wall's right side is set in from the edge's end; 0 unless set.</summary>
            public double RightOffset { get; set; }
        }

        private readonly IRootContext context;
        private readonly ICollection<INominalEdge> edges;
        private readonly INominalEdge selectedEdge;
        private readonly Direction direction;
        private readonly double distance;
        private readonly Info info;
        private readonly GeometryCommandOptions options;
        private readonly bool preferBend;
        private readonly bool create2DCorner;
        private readonly PullResults pullResults;
        private readonly bool singleEdge;

        /// <summary>
        /// Pulls the one edge (the pull limited to it, as when its extent handles were moved).
        /// </summary>
        public ExtrudeSheetMetalEdgesCommand(IRootContext context, INominalEdge edge, Direction direction, double distance, Info info,
            GeometryCommandOptions options, bool create2DCorner, PullResults pullResults)
            : this(context, new List<INominalEdge> { edge }, edge, direction, distance, info, options, false, create2DCorner, pullResults, true)
        {
        }

        /// <summary>
        /// Pulls the edges; selectedEdge is the edge whose handle is dragged (null when none),
        /// preferBend asks for a bend rather than a flat extension.
        /// </summary>
        public ExtrudeSheetMetalEdgesCommand(IRootContext context, ICollection<INominalEdge> edges, INominalEdge selectedEdge, Direction direction,
            double distance, Info info, GeometryCommandOptions options, bool preferBend, bool create2DCorner, PullResults pullResults)
            : this(context, edges, selectedEdge, direction, distance, info, options, preferBend, create2DCorner, pullResults, false)
        {
        }

        private ExtrudeSheetMetalEdgesCommand(IRootContext context, ICollection<INominalEdge> edges, INominalEdge selectedEdge, Direction direction,
            double distance, Info info, GeometryCommandOptions options, bool preferBend, bool create2DCorner, PullResults pullResults, bool singleEdge)
        {
            Argument.IsNotNull("edges", edges);
            Argument.IsNotNull("info", info);
            this.context = context;
            this.edges = new List<INominalEdge>(edges);
            this.selectedEdge = selectedEdge;
            this.direction = direction;
            this.distance = distance;
            this.info = info;
            this.options = options;
            this.preferBend = preferBend;
            this.create2DCorner = create2DCorner;
            this.pullResults = pullResults;
            this.singleEdge = singleEdge;
        }

        /// <summary>
        /// The same pull as command, to the new distance, with or without 2D corners.
        /// </summary>
        public static ExtrudeSheetMetalEdgesCommand GetNewCommandWithNewDragDistance(ExtrudeSheetMetalEdgesCommand command, double distance, bool create2DCorner)
        {
            return new ExtrudeSheetMetalEdgesCommand(command.context, command.edges, command.selectedEdge, command.direction, distance, command.info,
                command.options, command.preferBend, create2DCorner, command.pullResults, command.singleEdge);
        }

        /// <summary>
        /// True when the edge lies on a sheet metal junction (or is the other end of one) and has an
        /// end face; endFace is that face.
        /// </summary>
        public static bool IsJunctionEdgeAndAdjacentEndFace(INominalEdge edge, out INominalFace endFace)
        {
            endFace = null;
            if (edge == null || edge.IsDeleted)
                return false;
            if (SheetMetalHelper.GetJunctionFromGivenOrOtherEndEdge(edge) == null)
                return false;
            endFace = SheetMetalGeometry.GetEndFace(edge);
            return endFace != null;
        }

        /// <summary>
        /// True when the edge runs between a bend face and an end face, so pulling it changes the
        /// bend; bendFace is that bend face.
        /// </summary>
        public static bool IsUsedForModifyBend(INominalEdge edge, out INominalFace bendFace)
        {
            bendFace = null;
            if (edge == null || edge.IsDeleted)
                return false;
            INominalFace bend = null;
            bool hasEndFace = false;
            foreach (INominalFace face in edge.Faces)
            {
                if (face.IsBendFace())
                    bend = face;
                else if (face.IsEndFace())
                    hasEndFace = true;
            }
            if (bend == null || !hasEndFace)
                return false;
            bendFace = bend;
            return true;
        }

        /// <summary>
        /// True for two or more edges that make one connected chain, each edge at a sheet face: a
        /// pull of them makes flanges that meet in miters.
        /// </summary>
        public static bool IsMiterChain(ICollection<INominalEdge> edges)
        {
            if (edges == null || edges.Count < 2)
                return false;
            if (NominalEdgeChain.CreateChains(edges, false).Count != 1)
                return false;
            foreach (INominalEdge edge in edges)
            {
                if (SheetMetalGeometry.GetSheetFace(edge) == null)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True for two or more edges that make one connected chain, every edge one a hem can be
        /// made on.
        /// </summary>
        public static bool IsContinuousHemChain(IEnumerable<IEvaluation> items)
        {
            List<INominalEdge> edges = new List<INominalEdge>();
            if (items == null)
                return false;
            foreach (IEvaluation item in items)
            {
                INominalEdge edge = item as INominalEdge;
                if (edge == null)
                    return false;
                edges.Add(edge);
            }
            if (edges.Count < 2 || !CreateSheetMetalHemCommand.IsValidSelection(items))
                return false;
            return NominalEdgeChain.CreateChains(edges, false).Count == 1;
        }

        /// <summary>
        /// Which side of the sheet the pulled edge's new wall goes, and the direction it is offset
        /// in. The sheet side of the info decides it when it names one; an automatic side follows
        /// the pull: toward the outward normal of the sheet face (in master space, by transToMaster)
        /// is outside, against it inside, and a pull in the sheet's plane gives None.
        /// </summary>
        public static void DeterminePullModeAndOffsetDirection(INominalEdge edge, INominalFace sheetFace, Matrix transToMaster, Info info,
            double dragDistance, Direction dragDirection, out Direction offsetDir, out SheetMetalPullMode mode)
        {
            Direction normal = FaceGeometry.Normal(sheetFace.ModelerFace);
            Direction pull = transToMaster * dragDirection;
            if (Accuracy.LengthIsNegative(dragDistance))
                pull = -pull;
            double along = pull * normal;

            offsetDir = along < 0 ? -normal : normal;
            switch (info.SheetSide)
            {
                case SheetMetalSheetSide.FromInside:
                    mode = SheetMetalPullMode.Inside;
                    break;
                case SheetMetalSheetSide.FromOutside:
                    mode = SheetMetalPullMode.Outside;
                    break;
                case SheetMetalSheetSide.Automatic:
                    if (Math.Abs(along) < Math.Sin(Accuracy.AngleAccuracy))
                        mode = SheetMetalPullMode.None;
                    else
                        mode = along > 0 ? SheetMetalPullMode.Outside : SheetMetalPullMode.Inside;
                    break;
                default:
                    mode = SheetMetalPullMode.None;
                    break;
            }
        }

        /// <summary>
        /// For a pull to both sides: each chain of the edges is pulled along the drag direction
        /// turned toward the outward normal of its sheet face. False when a chain has no sheet face.
        /// </summary>
        public static bool DeterminePullDirectionByBothSide(ICollection<INominalEdge> edges, Direction dragDirection, Dictionary<NominalEdgeChain, Direction> pullDirDict)
        {
            IList<NominalEdgeChain> chains = NominalEdgeChain.CreateChains(edges, false);
            if (chains.Count == 0)
                return false;
            foreach (NominalEdgeChain chain in chains)
            {
                INominalFace sheetFace = SheetMetalGeometry.GetSheetFace(chain.FirstNominalEdge);
                if (sheetFace == null)
                    return false;
                Direction normal = FaceGeometry.Normal(sheetFace.ModelerFace);
                pullDirDict[chain] = dragDirection * normal < 0 ? -dragDirection : dragDirection;
            }
            return true;
        }

        public string Name
        {
            get { return "Extrude Sheet Metal Edges"; }
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// Moves the end face at each edge by the distance times the part of the pull direction
        /// along the face's normal, body by body; the moved faces go into the pull results.
        /// </summary>
        public void Apply()
        {
            var offsetsByBody = new Dictionary<INominalBody, List<KeyValuePair<INominalFace, double>>>();
            var movedFaces = new List<INominalFace>();
            foreach (INominalEdge edge in edges)
            {
                if (edge == null || edge.IsDeleted)
                    continue;
                INominalFace endFace = SheetMetalGeometry.GetEndFace(edge);
                if (endFace == null || movedFaces.Contains(endFace))
                    continue;
                double amount = distance * (direction * FaceGeometry.Normal(endFace.ModelerFace, edge.ModelerEdge.MidPoint));
                if (Accuracy.LengthIsZero(amount))
                    continue;

                List<KeyValuePair<INominalFace, double>> offsets;
                if (!offsetsByBody.TryGetValue(endFace.Parent, out offsets))
                    offsetsByBody[endFace.Parent] = offsets = new List<KeyValuePair<INominalFace, double>>();
                offsets.Add(new KeyValuePair<INominalFace, double>(endFace, amount));
                movedFaces.Add(endFace);
            }
            if (offsetsByBody.Count == 0)
                throw CommandException.Create(Name);

            foreach (KeyValuePair<INominalBody, List<KeyValuePair<INominalFace, double>>> pair in offsetsByBody)
            {
                ICollection<INominalBody> additionalBodies;
                if (!FaceRelationship.OffsetFaces(pair.Key, OffsetMode.IgnoreRelationships, false, false, pair.Value, out additionalBodies).Success)
                    throw CommandException.Create(Name);
            }

            if (pullResults != null)
                pullResults.AddFaces(movedFaces.FindAll(face => !face.IsDeleted));
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
