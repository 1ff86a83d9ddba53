/*
 * Creates center-point sketch curves from a 3D point or from a 2D point on the active section
 * plane, and writes script text that recreates such a point. The script generator projects the
 * origin of the first curve in the table onto the section plane and emits a call with that 2D
 * position. Both Create overloads follow the same order. They settle the plane, start constraint
 * sketching when no datum is active, find the datum's active curve container, wrap the point in a
 * trimmed point curve and hand it to CenterSketchCurve.CreateCenter.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using NotNull = JetBrains.Annotations.NotNullAttribute;
using System.Linq;
using System.Text;
using SketchHelper = OblaLio.Api.V23.Scripting.Helpers.SketchHelper;
using TrimmedCurve = OblaLio.Geometry.TrimmedCurve;
using Interval = OblaLio.Geometry.Interval;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class SketchCenterPoint
    {
        #region Internal Methods

        #region ScriptGeneration
        internal static string GenerateScriptCenterPoint(IGenerateCurveScript generator)
        {
            // Only the first table entry is read, and First throws on an empty table; a curve that
            // is not a point curve yields null instead of script.
            var point = generator.Table.Values.First().Curve as IPointCurve;
            if (point == null)
                return null;

            // The UV parameters of the projection become the 2D coordinates in the script, so
            // replaying it against the same section plane reproduces the point; any offset from
            // the plane is lost.
            var paramPoint = InteractionWindow.ActiveWindow.SectionPlane.ProjectPoint(point.Origin).Param;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format(@"point = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(paramPoint.U, paramPoint.V))));                              
            sb.AppendLine(string.Format(@"result = SketchCenterPoint.Create(point)"));

            return sb.ToString();
        }
        #endregion
        #endregion

        #region Public Methods

        /// <summary>Creates a center point at a point in space</summary>
        /// <param name="point">The point to create the center point on</param>
        [LocalizedParameter("point", "ScriptPoint")]
        public static SketchCurveResult Create([NotNull]Point point)
        {
            //Use the Points provided to calculate the Plane to be sketched on if not creating directly in 2D from a script
            ScriptSketchHelper.SketchPlaneFromPoints(new List<Point> { point}, true);

            // The flag is taken before constraint sketching starts, so it records whether a
            // sketching datum already existed.
            bool startSketchingMode = InteractionWindow.ActiveWindow.ActiveDatumForSketching == null;
            IDatum dcmContext = InteractionWindow.ActiveWindow.ActiveDatumForSketching;
            if (startSketchingMode)
                SketchHelper.StartConstraintSketching();

            // FirstOrDefault gives null when no child container of the datum is flagged as the
            // active sketch.
            var dcmContainer = dcmContext.GetChildren<IDCMSketchCurveContainer>().FirstOrDefault(p => p.ActiveSketch);

            // The point curve is trimmed to the interval 0 to 1, unlike the 2D overload, which
            // uses the single-argument TrimmedCurve.Create.
            var curve = TrimmedCurve.Create(new PointGeometryCurve(point.Unwrap("point")), new Interval(0, 1));

            var sketchCurve = CenterSketchCurve.CreateCenter(new SketchCurveCreationInfo(dcmContainer, dcmContext.Layer), curve);

            // Success depends only on CreateCenter returning non-null, yet the list always holds
            // one entry, which is null on failure.
            return new SketchCurveResult(sketchCurve != null, new List<ISketchCurve>() { sketchCurve as ISketchCurve });
        }


        /// <summary>Creates a center point at a 2D point on the active sketch plane</summary>
        /// <param name="point2d">The point to create the center point on</param>
        [LocalizedParameter("point2d", "ScriptPoint2d")]
        public static SketchCurveResult Create(Point2D point2d)
        {
            // Unlike the 3D overload, this one derives no plane from the point and needs a section
            // plane to exist already.
            IPlane sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (sketchPlane == null)
                throw new ArgumentException("Must have an active sketch plane");

            bool startSketchingMode = InteractionWindow.ActiveWindow.ActiveDatumForSketching == null;
            IDatum dcmContext = InteractionWindow.ActiveWindow.ActiveDatumForSketching;
            if (startSketchingMode)
                SketchHelper.StartConstraintSketching();

            // The 2D coordinates are read as plane parameters: a point2d of (3, 4) becomes the
            // point at U = 3, V = 4 on the section plane.
            OblaLio.Geometry.Point3D point = sketchPlane.Evaluate(new ParamUV(point2d.X, point2d.Y)).Point;
            var dcmContainer = dcmContext.GetChildren<IDCMSketchCurveContainer>().FirstOrDefault(p => p.ActiveSketch);

            var curve = TrimmedCurve.Create(new PointGeometryCurve(point));

            var sketchCurve = CenterSketchCurve.CreateCenter(new SketchCurveCreationInfo(dcmContainer, dcmContext.Layer), curve);

            return new SketchCurveResult(sketchCurve != null, new List<ISketchCurve>() { sketchCurve as ISketchCurve });
        }


        #endregion

    }
}
