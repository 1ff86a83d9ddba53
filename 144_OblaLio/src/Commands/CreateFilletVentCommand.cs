using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Nominal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Cuts a vent into a round: the round face beside the picked edge is split by two cross
    /// sections of the round, half the vent width either side of the picked point along the edge,
    /// so that the strip between them stays when the round is removed.
    /// </summary>
    public class CreateFilletVentCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> edges;
        private readonly Point3D point;
        private readonly ICollection<IEvaluation> filletFaces;
        private readonly double width;

        public CreateFilletVentCommand(IInteractionWindow window, ICollection<IEvaluation> edges, Point3D point, ICollection<IEvaluation> filletFaces, double width)
            : base(window)
        {
            Argument.IsNotNull("edges", edges);
            Argument.IsNotNull("filletFaces", filletFaces);
            this.edges = edges;
            this.point = point;
            this.filletFaces = filletFaces;
            this.width = width;
        }

        /// <summary>The faces the round was split into, once the command has run.</summary>
        public ICollection<INominalFace> ResultFaces { get; private set; }

        public string Name
        {
            get { return "Create Vent"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            INominalEdge edge = edges.OfType<INominalEdge>().FirstOrDefault();
            INominalFace filletFace = filletFaces.OfType<INominalFace>().FirstOrDefault();
            if (edge == null || filletFace == null)
                throw CommandException.Create(Name);

            INominalFace masterFace = Occurrence.GetMaster(filletFace);
            Point3D masterPoint = TransformOcc.GetTransformFromMaster(filletFace).Inverse * point;
            ICollection<ITrimmedCurve> curves = GetMasterCrossSections(Occurrence.GetMaster(edge), masterPoint, masterFace, width);
            if (curves.Count == 0)
                throw CommandException.Create(Name, filletFace);

            ICollection<INominalFace> resultFaces;
            SplitFaceHelper.SplitFaceWithCurves(masterFace, curves, null, out resultFaces);
            ResultFaces = resultFaces;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The cross sections of the round that bound a vent of the given width at the point, in
        /// the space of the round face given (empty when the face is no round or there is no point).
        /// </summary>
        public static ICollection<ITrimmedCurve> GetAllPreviewCurves(INominalEdge edge, Point3D? point, INominalFace filletFace, double width)
        {
            if (edge == null || filletFace == null || !point.HasValue)
                return new List<ITrimmedCurve>();
            Matrix fromMaster = TransformOcc.GetTransformFromMaster(filletFace);
            ICollection<ITrimmedCurve> curves = GetMasterCrossSections(Occurrence.GetMaster(edge), fromMaster.Inverse * point.Value, Occurrence.GetMaster(filletFace), width);
            return curves.Select(c => TrimmedCurve.Create(c, fromMaster)).ToList();
        }

        /// <summary>
        /// The round's cross sections at the point's place along the round, less and more half the
        /// width (measured along the edge, which runs along the round); those that fall off the
        /// round's ends are left out.
        /// </summary>
        private static ICollection<ITrimmedCurve> GetMasterCrossSections(INominalEdge masterEdge, Point3D masterPoint, INominalFace masterFace, double width)
        {
            var curves = new List<ITrimmedCurve>();
            FilletFace round;
            if (!FilletFace.GetFilletFace(masterFace.ModelerFace, out round) || round == null)
                return curves;

            double radius, proportion;
            if (!round.TryGetRadiusAtMid(masterPoint, out radius, out proportion))
                return curves;

            double length = masterEdge.ModelerEdge.Length;
            if (length <= 0 || width <= 0)
                return curves;
            double halfWidth = width / 2 / length;

            foreach (double at in new[] { proportion - halfWidth, proportion + halfWidth })
            {
                if (at <= 0 || at >= 1)
                    continue;
                ITrimmedCurve section;
                if (FilletFace.TryCreateCrossSection(round, at, out section, out radius) && section != null)
                    curves.Add(section);
            }
            return curves;
        }
    }
}
