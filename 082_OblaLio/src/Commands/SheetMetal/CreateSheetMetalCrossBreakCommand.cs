using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Marks a cross break on each sheet metal wall of the lines: the creases are the wall's lines.
    /// </summary>
    public class CreateSheetMetalCrossBreakCommand : ICommand
    {
        private readonly IInteractionContext context;
        private readonly GeometryCommandOptions options;
        private readonly ICollection<BendUpSheetMetalCommand.BendLine> bendLines;

        public CreateSheetMetalCrossBreakCommand(IInteractionContext context, GeometryCommandOptions options, ICollection<BendUpSheetMetalCommand.BendLine> bendLines)
        {
            Argument.IsNotNull("bendLines", bendLines);
            this.context = context;
            this.options = options;
            this.bendLines = bendLines;
        }

        /// <summary>
        /// The cross breaks the command made; empty until it has run.
        /// </summary>
        public ICollection<ISheetMetalCrossBreak> CreatedCrossBreaks { get; private set; } = new List<ISheetMetalCrossBreak>();

        public string Name
        {
            get { return Properties.NameResources.SheetMetalCrossBreak; }
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// One cross break a face, in the face's master part: its creases are the face's lines (in
        /// master space), its point the middle of the first line. Faces that are gone, or where the
        /// cross break cannot be made, are left out.
        /// </summary>
        public void Apply()
        {
            Dictionary<INominalFace, List<ITrimmedCurve>> curvesByFace = new Dictionary<INominalFace, List<ITrimmedCurve>>();
            foreach (BendUpSheetMetalCommand.BendLine line in bendLines)
            {
                ITrimmedCurve curve = BendUpSheetMetalCommand.GetCurve(line);
                if (line.Face == null || line.Face.IsDeleted || curve == null)
                    continue;
                INominalFace masterFace = Occurrence.GetMaster<INominalFace>(line.Face);
                List<ITrimmedCurve> curves;
                if (!curvesByFace.TryGetValue(masterFace, out curves))
                    curvesByFace[masterFace] = curves = new List<ITrimmedCurve>();
                curves.Add(TrimmedCurve.Create(curve, TransformOcc.GetTransformFromMaster(line.Face).Inverse));
            }

            List<ISheetMetalCrossBreak> crossBreaks = new List<ISheetMetalCrossBreak>();
            foreach (KeyValuePair<INominalFace, List<ITrimmedCurve>> pair in curvesByFace)
            {
                IPart part = pair.Key.GetParent<IPart>();
                if (part == null)
                    continue;
                ISurfaceEvaluation evaluation = ((IHasSurface)pair.Key.ModelerFace).ProjectPoint(pair.Value[0].MidPoint);
                if (evaluation == null)
                    continue;
                ISheetMetalCrossBreak crossBreak = SheetMetalCrossBreak.Create(part, pair.Key, evaluation.Param, pair.Value);
                if (crossBreak != null)
                    crossBreaks.Add(crossBreak);
            }
            CreatedCrossBreaks = crossBreaks;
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
