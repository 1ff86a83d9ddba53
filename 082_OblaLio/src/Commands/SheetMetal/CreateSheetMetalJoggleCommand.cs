using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Makes a joggle along each line of a sheet metal wall: two bends of opposite angle, the
    /// second on the line offset by the joggle's run toward the joggle side, joined into a joggle.
    /// </summary>
    public class CreateSheetMetalJoggleCommand : ICommand
    {
        private readonly IInteractionContext context;
        private readonly JoggleParams joggleParams;
        private readonly ICollection<ISketchCurve> curvesToMove;
        private readonly GeometryCommandOptions options;
        private readonly PullResults results;

        /// <summary>
        /// The side of <paramref name="joggleParams"/>'s anchor stays in place; the sketch curves of
        /// <paramref name="curvesToMove"/> that lie on a moved side move with it. The faces of the
        /// bends made go into <paramref name="results"/>.
        /// </summary>
        public CreateSheetMetalJoggleCommand(IInteractionContext context, JoggleParams joggleParams, ICollection<ISketchCurve> curvesToMove, GeometryCommandOptions options, PullResults results)
        {
            Argument.IsNotNull("joggleParams", joggleParams);
            this.context = context;
            this.joggleParams = joggleParams;
            this.curvesToMove = curvesToMove;
            this.options = options;
            this.results = results;
        }

        /// <summary>
        /// The joggles the command made; empty until it has run.
        /// </summary>
        public ICollection<ISheetMetalJoggle> CreatedJoggles { get; private set; } = new List<ISheetMetalJoggle>();

        public string Name
        {
            get { return Properties.NameResources.SheetMetalJoggle; }
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// For each face of the lines: each line and its offset line (toward the joggle-side point,
        /// or with none, away from the anchor) are bent by the angle and its opposite, and the two
        /// bends of each line become one joggle. A line whose offset cannot be made is left out.
        /// </summary>
        public void Apply()
        {
            IPart part = joggleParams.AnchorFace == null ? null : joggleParams.AnchorFace.GetParent<IPart>();
            ISheetMetalBehavior behavior = part == null ? null : SheetMetalBehavior.GetBehavior(part);
            if (behavior == null || joggleParams.BendLines == null)
                return;
            bool towardPoint = joggleParams.JoggleSideAnchorPoint != null;
            Point3D sidePoint = joggleParams.JoggleSideAnchorPoint ?? joggleParams.AnchorPoint;
            double angle = joggleParams.Angle;

            Dictionary<INominalFace, List<BendSpecification[]>> pairsByFace = new Dictionary<INominalFace, List<BendSpecification[]>>();
            foreach (BendUpSheetMetalCommand.BendLine line in joggleParams.BendLines)
            {
                ITrimmedCurve curve = BendUpSheetMetalCommand.GetCurve(line);
                if (line.Direction == BendUpSheetMetalCommand.BendDirection.None || line.Face == null || curve == null)
                    continue;
                List<ITrimmedCurve> nearLines = new List<ITrimmedCurve>();
                List<ITrimmedCurve> offsetLines = new List<ITrimmedCurve>();
                bool isCorrectSide;
                double yInset;
                if (!ComputeOffsetLine(behavior, joggleParams, joggleParams.Height, sidePoint, line.Face, curve, towardPoint, nearLines, offsetLines, out isCorrectSide, out yInset))
                    continue;
                List<BendSpecification[]> pairs;
                if (!pairsByFace.TryGetValue(line.Face, out pairs))
                    pairsByFace[line.Face] = pairs = new List<BendSpecification[]>();
                foreach (ITrimmedCurve offsetLine in offsetLines)
                {
                    pairs.Add(new[]
                    {
                        new BendSpecification(curve, angle, joggleParams.Radius, joggleParams.BendAllowanceOverride, joggleParams.VeeDieWidth),
                        new BendSpecification(offsetLine, -angle, joggleParams.Radius, joggleParams.BendAllowanceOverride, joggleParams.VeeDieWidth)
                    });
                }
            }

            List<ISheetMetalJoggle> joggles = new List<ISheetMetalJoggle>();
            foreach (KeyValuePair<INominalFace, List<BendSpecification[]>> pair in pairsByFace)
            {
                List<BendSpecification> specs = new List<BendSpecification>();
                foreach (BendSpecification[] bendPair in pair.Value)
                    specs.AddRange(bendPair);
                IDictionary<BendSpecification, ISheetMetalJunction> junctions = BendUpSheetMetalCommand.CreateBends(pair.Key, joggleParams.AnchorPoint, specs, curvesToMove, true);
                if (junctions == null)
                    continue;
                foreach (BendSpecification[] bendPair in pair.Value)
                {
                    ISheetMetalJunction first, second;
                    if (!junctions.TryGetValue(bendPair[0], out first) || !junctions.TryGetValue(bendPair[1], out second))
                        continue;
                    List<INominalFace> faces = new List<INominalFace>(first.Faces);
                    faces.AddRange(second.Faces);
                    ISheetMetalJoggle joggle = CreateSheetMetalJoggleFromJunctionsCommand.CreateJoggle(first, second);
                    if (joggle == null)
                        continue;
                    joggles.Add(joggle);
                    if (results != null)
                    {
                        foreach (INominalFace face in faces)
                        {
                            if (!face.IsDeleted)
                                results.AddFace(face.Parent, face.ModelerFace);
                        }
                    }
                }
            }
            CreatedJoggles = joggles;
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

        /// <summary>
        /// The line of a joggle's second bend: the bend line moved across the face by the joggle's
        /// run (<paramref name="yInset"/>), toward <paramref name="point"/> with
        /// <paramref name="towardPoint"/>, else away from it. The run is what the two bends of the
        /// angle take on the face (the first of the inner radius, the second of the inner radius and
        /// the thickness, as the face is inside the one and outside the other) and the straight
        /// slope between them that makes up the height. <paramref name="bendLines"/> gets the bend
        /// line, <paramref name="offsetLines"/> the offset line; <paramref name="isCorrectSide"/>
        /// tells whether the point lies past the offset line, on the flat after the joggle. False,
        /// with nothing added, when the angle is not between 0 and 180 degrees, the line is not
        /// straight or lies off the face's plane, or the height is less than the two bends rise.
        /// </summary>
        public static bool ComputeOffsetLine(ISheetMetalBehavior behavior, BendParams bendParams, double height, Point3D point, INominalFace face,
            ITrimmedCurve bendLine, bool towardPoint, ICollection<ITrimmedCurve> bendLines, ICollection<ITrimmedCurve> offsetLines,
            out bool isCorrectSide, out double yInset)
        {
            isCorrectSide = false;
            yInset = 0;
            if (behavior == null || bendParams == null || face == null || face.IsDeleted || bendLine == null)
                return false;
            ILine line = bendLine.GetCurve<ILine>();
            double angle = Math.Abs(bendParams.Angle);
            if (line == null || angle < Accuracy.AngleAccuracy || angle > Math.PI - Accuracy.AngleAccuracy)
                return false;

            // The run of the joggle across the face.
            double bendsRadius = 2 * bendParams.Radius + behavior.Thickness;
            double bendsRise = bendsRadius * (1 - Math.Cos(angle));
            if (height < bendsRise)
                return false;
            double slope = (height - bendsRise) / Math.Sin(angle);
            yInset = bendsRadius * Math.Sin(angle) + slope * Math.Cos(angle);

            Matrix fromMaster = TransformOcc.GetTransformFromMaster(face);
            Matrix toMaster = fromMaster.Inverse;
            ITrimmedCurve masterLine = TrimmedCurve.Create(bendLine, toMaster);
            Direction normal = FaceGeometry.Normal(Occurrence.GetMaster<INominalFace>(face).ModelerFace, masterLine.MidPoint);
            Vector across = Vector.Cross(normal, masterLine.GetCurve<ILine>().Direction);
            if (across.Magnitude < Accuracy.LengthAccuracy)
                return false;
            Direction side = across.Direction;
            double pointDistance = Vector.Dot(toMaster * point - masterLine.MidPoint, side);
            if (pointDistance < 0)
            {
                side = -side;
                pointDistance = -pointDistance;
            }
            if (!towardPoint)
                side = -side;
            isCorrectSide = towardPoint && pointDistance > yInset;

            ITrimmedCurve offsetLine = TrimmedCurve.Create(masterLine, Matrix.CreateTranslation(yInset * side));
            bendLines.Add(bendLine);
            offsetLines.Add(TrimmedCurve.Create(offsetLine, fromMaster));
            return true;
        }
    }
}
