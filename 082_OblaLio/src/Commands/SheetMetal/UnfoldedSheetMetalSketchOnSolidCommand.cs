using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Sketches a curve on a body of an unfolded (flat) sheet metal part, as the sketch-on-solid
    /// tool does on such a part: the curve through the picked points becomes a sketch curve of the
    /// flat part (SketchOnSolidCommand, never closed: the flat sheet's curve is open).
    /// </summary>
    public class UnfoldedSheetMetalSketchOnSolidCommand : ICommand
    {
        private readonly SketchOnSolidCommand sketchCommand;

        public UnfoldedSheetMetalSketchOnSolidCommand(IInteractionWindow window, ITrimmedCurve curve, IList<KeyValuePair<Point3D, IEvaluation>> vertices,
            INominalBody nomBody)
        {
            Argument.IsNotNull("window", window);
            sketchCommand = new SketchOnSolidCommand(window, curve, vertices, nomBody, false);
        }

        /// <summary>The sketch curves made, once the command has run.</summary>
        public ICollection<Sketch.ISketchCurve> CreatedCurves
        {
            get { return sketchCommand.CreatedCurves; }
        }

        public string Name
        {
            get { return sketchCommand.Name; }
        }

        public bool IsAborted
        {
            get { return sketchCommand.IsAborted; }
        }

        public void Prepare()
        {
            sketchCommand.Prepare();
        }

        public void Apply()
        {
            sketchCommand.Apply();
        }

        public void Complete()
        {
            sketchCommand.Complete();
        }

        public void Finally(bool succeeded)
        {
            sketchCommand.Finally(succeeded);
        }
    }
}
