using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A sketch curve whose end stops short of another sketch curve, shown as the two curves. Its
    /// fix extends the first up to the second with the change found
    /// (<see cref="FixExtendableSketchCurvesCommand"/>).
    /// </summary>
    internal class ExtendSketchCurveProblemArea : SketchCurveProblemArea, IProvideFixCommand
    {
        public ExtendSketchCurveProblemArea(UIObject parent, ISketchCurve sketchCurve1, ISketchCurve sketchCurve2, Point3D curvePoint, ModifiedCurveTable curveTable,
            Point3D refPoint1, Point3D refPoint2, IControlProblemAreaSelection selectionController)
            : base(parent, new List<ISketchCurve> { sketchCurve1, sketchCurve2 }, selectionController)
        {
            SketchCurve1 = sketchCurve1;
            SketchCurve2 = sketchCurve2;
            CurvePoint = curvePoint;
            CurveTable = curveTable;
            RefPoint1 = refPoint1;
            RefPoint2 = refPoint2;
        }

        public ISketchCurve SketchCurve1 { get; private set; }

        public ISketchCurve SketchCurve2 { get; private set; }

        /// <summary>The end of the first curve that stops short.</summary>
        public Point3D CurvePoint { get; private set; }

        public ModifiedCurveTable CurveTable { get; private set; }

        public Point3D RefPoint1 { get; private set; }

        public Point3D RefPoint2 { get; private set; }

        public IFixCommand Fix()
        {
            return new FixExtendableSketchCurvesCommand(InteractionWindow.ActiveWindow, new List<ISketchCurve> { SketchCurve1, SketchCurve2 }, CurveTable);
        }

        public override IProblemArea Clone()
        {
            return new ExtendSketchCurveProblemArea(null, SketchCurve1, SketchCurve2, CurvePoint, CurveTable, RefPoint1, RefPoint2, SelectionController);
        }
    }
}
