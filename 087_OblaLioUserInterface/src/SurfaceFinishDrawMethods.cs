/*
 * Draws a surface finish annotation and selects it through its note box. Draw renders the child
 * notes in the finish color, then the symbol curves as polylines, then the child leaders. The
 * symbol curves are drawn as one annotation-line group styled by the annotation line style from
 * the detail settings. When the item is dimmed, each color is passed through the line-style color
 * adjustment first. Selection tests only the note box.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Annotations;

#endregion

namespace OblaLio.UserInterface
{
    [Extension(typeof(ISurfaceFinish))]
    class SurfaceFinishDrawMethods : IDrawMethods
    {
        #region IDrawMethods members

        public void Draw(DrawMethodsParams data)
        {
            ISurfaceFinish surfaceFinish = (ISurfaceFinish)data.Master;
            IDetailSettings settings = DetailSettingsHelper.GetSettings(surfaceFinish);
            Boolean isLineWeightEnabled = data.Scene.IsLineWeightEnabled;
            Double lineWeight;
            Double? viewScaleStrokeLength;
            Double pixelSize;
            IHasVisualOverride overrides = data.Scene.VisualOverrides;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, surfaceFinish, overrides, null, false, out lineWeight, out viewScaleStrokeLength, out pixelSize);

            //notes
            ColorHls parentColor = (ColorHls)AppearanceHelper.GetColor(surfaceFinish, overrides);
            if (data.IsDimmed)
                parentColor = (ColorHls)LineStyle.TryAdjustColor(parentColor.Color);
            using (data.Scene.GraphicsTextSetup)
            {
                foreach (var note in surfaceFinish.GetChildren<INote>())
                    data.Scene.DrawNote(note, data.SelectionStyle, parentColor);
            }

            //symbol
            Color annotationColor = AppearanceHelper.GetColor(surfaceFinish, overrides);
            if (data.IsDimmed)
                annotationColor = LineStyle.TryAdjustColor(annotationColor);

            // A disabled scene setting or a near-zero weight turns weighting off, so the symbol is
            // drawn with weight 0.0.
            if (!isLineWeightEnabled || Accuracy.LengthIsZero(lineWeight))
            {
                lineWeight = 0.0;
                isLineWeightEnabled = false;
            }

            List<Point3D[]> list = new List<Point3D[]>();
            foreach (ITrimmedCurve trimmedCurve in surfaceFinish.SymbolCurves)
                list.Add(trimmedCurve.GetPolyline(PolylineAccuracy.Default));

            LineStyleId id;
            LineStyleHelper.TryGetLineStyleFromObjectType(settings, UserDetailSettings.AnnotationType, out id);

            // All symbol polylines are passed as one group in a single outer array.
            data.Scene.DrawAnnotationLines(
                id,
                new Point3D[][][]
 				{
 					list.ToArray()
 				},
                false,
                isLineWeightEnabled,
                lineWeight,
                null,
                annotationColor,
                data.SelectionStyle);

            //leaders
            foreach (var leader in surfaceFinish.GetChildren<ILeader>())
                AnnotationLeaderDrawMethods.DrawLeader(leader, data.Scene, SelectionStyle.None, parentColor);
        }

        // Returns the SelectionHit of the item in this IDrawMethods that's being selected, along with some info about the style with which to highlight it.
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            if (subject.IsDeleted)
                return null;
            ISurfaceFinish surfaceFinish = (ISurfaceFinish)subject;
            Point3D intersectionPoint;
            // Only a hit on the note box selects the finish, and the parameter is the intersection
            // point's projection onto the ray.
            if (NoteDrawMethods.TrySelectNoteBox(surfaceFinish, cursorRay, 0.0, out intersectionPoint))
            {
                double param = cursorRay.Ray.ProjectPoint(intersectionPoint).Param;
                return new SelectionHit(surfaceFinish, intersectionPoint, param);
            }
            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }

        #endregion
    }
}
