/*
 * Renders a special results calculation in the scene and hit-tests its point marker and face
 * sprites. Draw stores the draw parameters in a field because GetSelectionHit needs the scene, so
 * hit testing returns Empty until Draw has run once. The primary evaluations are drawn first, then
 * the difference evaluations when the master also implements the difference interface, and last
 * the region sphere. The private Draw overload chooses what to draw from the calculation domain
 * type. For named selections it calls itself on the selection's primary selection.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{

    [Extension(typeof(ISpecialResultsCalculation))]

    public class SpecialResultsCalculationDrawMethods : IDrawMethods

    {

        /// <summary>
        /// Set on every Draw call and read by GetSelectionHit. It holds the most recent scene
        /// passed in.
        /// </summary>
        private DrawMethodsParams drawMethodsParamsData;

        #region IDrawMethods Members

        public void Draw(DrawMethodsParams data)

        {

            drawMethodsParamsData = data;

            ISpecialResultsCalculation srCalc = data.Master as ISpecialResultsCalculation;

            if (srCalc == null || !NominalHelper.IsAlive(srCalc)) return;

            Draw(srCalc.DomainType, srCalc.Evals, srCalc.Location, data, false);

            // The same master may also be a difference calculation. In that case its difference
            // domain, evaluations and location are drawn again with the secondary colours.
            ISpecialResultsDiffCalculation srDiffCalc = data.Master as ISpecialResultsDiffCalculation;

            if (srDiffCalc != null)
                Draw(srDiffCalc.DiffDomainType, srDiffCalc.DiffEvals, srDiffCalc.DiffLocation, data, true);

            // Draw a transparent sphere for the SR calc.
            if (data.SelectionStyle != SelectionStyle.None && srCalc.Region != null)
            {
                // The region sphere has alpha 60 and is drawn only while the calculation carries a
                // selection style. It is dark orange for the primary selection and light sky blue
                // otherwise.
                Color sphereColor = Color.FromArgb(60, Color.LightSkyBlue);
                if (data.SelectionStyle.IsPrimary)
                    sphereColor = Color.FromArgb(60, Color.DarkOrange);
                data.Scene.DrawSphere(srCalc.Region.RegionFrame.Origin, srCalc.Region.Radius, sphereColor);
            }
        }



        private void Draw(CalculationDomainType domainType, ICollection<IEvaluation> evals, Point3D? location, DrawMethodsParams data, bool isDiffEvals)
        {
            // Difference evaluations use the user's secondary face highlight colour and primary
            // ones use dark orange. Alpha is 245 when highlighted and 125 otherwise, so an
            // unselected calculation looks fainter.
            Color highlightColor = isDiffEvals
                ? Color.FromArgb(245, UserSettings.Default.FaceSecondaryHighlightColor)
                : Color.FromArgb(245, Color.DarkOrange);
            Color selectionColor = isDiffEvals
                ? Color.FromArgb(125, UserSettings.Default.FaceSecondaryHighlightColor)
                : Color.FromArgb(125, Color.DarkOrange);
            var highlight = data.SelectionStyle != SelectionStyle.None;
            var color = highlight ? highlightColor : selectionColor;
            var selStyle = new SelectionStyle(data.SelectionStyle.Type, color);

            // Location alert sphere
            if (domainType == CalculationDomainType.Point && location.HasValue)
                data.Scene.DrawSphere(location.Value, data.Scene.PixelSize * 4, color, DepthBuffer.Ahead, true, true, true);
            // Whole body - outline
            if (domainType == CalculationDomainType.Volume)
            {
                // In the volume domain only the first evaluation is drawn, and only if it is a
                // datum.
                IDatum mFrame = evals.FirstOrDefault() as IDatum;
                
                if (mFrame != null)
                {
                    data.Scene.DrawDatum(mFrame, selStyle);
                }
            }

            if (domainType == CalculationDomainType.Line)
            {
                foreach (var eval in evals)
                    data.Scene.DrawObject(eval, selStyle);
                // Normal Side Appendix
                data.Scene.DrawSphere(location.Value, data.Scene.PixelSize * 4, color, DepthBuffer.Ahead, true, true, true);
            }
            // For element-based domains, alive bodies take priority. If any exist and the
            // calculation is highlighted, only the bodies are drawn. Otherwise each alive
            // evaluation gets a sprite at a representative point.
            if ((domainType == CalculationDomainType.SelectedElements) || 
                (domainType == CalculationDomainType.Body ) ||
                (domainType == CalculationDomainType.Face) ||
                (domainType == CalculationDomainType.Edge))
            {
                if (evals != null && evals.Count > 0)
                {
                    var bodies =
                        evals.Where(e => NominalHelper.IsAlive(e))
                            .Select(o => o as INominalBody)
                            .Where(f => f != null).ToList();

                    if (bodies.Any() & highlight)
                    {
                        foreach (var body in bodies)
                        {
                            data.Scene.DrawObject(body, new SelectionStyle(data.SelectionStyle.Type, highlightColor));
                        }
                    }
                    else
                    {
                        foreach (var eval in evals.Where(e => NominalHelper.IsAlive(e)))
                        {

                            if (highlight)
                                data.Scene.DrawObject(eval, new SelectionStyle(data.SelectionStyle.Type, highlightColor));

                            // Let's generate drawing points
                            Point3D? spritePoint = null;

                            // Faces place the sprite at their midpoint, and mesh points place it
                            // at their facets' centre when one can be computed. Named selections
                            // draw nothing themselves and recurse with the same domain and
                            // colours.
                            if (eval is INominalFace face)
                                spritePoint = FaceGeometry.MidPoint(face.ModelerFace);
                            else if (eval is IMeshPoint point)
                            {
                                if(point.TryGetFacetsCenter(false, out var center, out Vector normal))
                                    spritePoint = center;
                            }
                            else if (eval is INamedSelection selection) //Proceeding selection
                                this.Draw(domainType, selection.PrimarySelection, location, data, isDiffEvals);
                            if (spritePoint.HasValue)
                            {
                                data.Scene.DrawSpecialResultsSprite(spritePoint.Value, color, GraphicsSceneContext.Surface16, 8, 8);
                            }
                        }
                    }
                }
            }
        // This is an optional overlay, enabled by an incubator option and shown only in the face
        // domain. It draws the calculation plane's origin as a yellow sphere and its X, Y and Z
        // axes in red, green and blue, each 80 pixels long.
        if(IncubatorOptions.RenderCalcPolygonPoints && domainType == CalculationDomainType.Face)
        {
            if(data.Master is ISpecialResultsCalculation calculation)
            {
                var polygons = SpecialResultsCalculation.GetPolygonPoints(calculation, isDiffEvals, out var plane);
                data.Scene.DrawSphere(plane.Origin, data.Scene.PixelSize * 4, Color.Yellow, DepthBuffer.Ahead, true, true, true);
                var lineLength = data.Scene.PixelSize * 80;
                
                data.Scene.DrawLine(new []{plane.Origin, plane.Origin + plane.DirX * lineLength}, (float)data.Scene.PixelSize, Color.Red);
                data.Scene.DrawLine(new []{plane.Origin, plane.Origin + plane.DirY * lineLength}, (float)data.Scene.PixelSize, Color.Green);
                data.Scene.DrawLine(new []{plane.Origin, plane.Origin + plane.DirZ * lineLength}, (float)data.Scene.PixelSize, Color.Blue);
                
                if(polygons != null)
                {
                    foreach(var pVert in polygons)
                    {
                        // Each polygon is red or blue depending on its boolean flag.
                        var polygonColor = pVert.Second ? Color.Red : Color.Blue; 
                        data.Scene.DrawPolyline(pVert.First, false, polygonColor, (float)data.Scene.PixelSize);
                        var n = 0;
                        // The green channel ramps across the polygon's points in integer steps of
                        // 255 divided by the point count. For example, 5 points give a step of 51
                        // and greens of 0, 51, 102, 153 and 204. With more than 255 points the
                        // step is 0.
                        var s = 255 / pVert.First.Length;
                        foreach (var point in pVert.First)
                        {
                            var spriteColor = Color.FromArgb(255, polygonColor.R, n, polygonColor.B);
                            n = (int)(n + s);
                            if(n > 255) n = 255;
                            data.Scene.DrawSphere(point, data.Scene.PixelSize * 4, spriteColor, DepthBuffer.Ahead, true, true, true);
                        }
                    }
                }
            }
        }
        }




    public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)

    {

        ISpecialResultsCalculation srCalc = subject as ISpecialResultsCalculation;

        // Bit of a hack here as we need to be able to access the scene, so we save away what we've passed to Draw

        if (drawMethodsParamsData == null) return SelectionHit.Empty;

        // The point marker is hit-tested as a sphere of 4 pixels, the same radius Draw uses for
        // it.
        if ((srCalc != null) && (srCalc.DomainType == CalculationDomainType.Point) && srCalc.Location.HasValue)
        {
            if (drawMethodsParamsData.Scene.GetSphereIntersection(srCalc.Location.Value, drawMethodsParamsData.Scene.PixelSize * 4, cursorRay.Ray, out var hitOffset))
                return new SelectionHit(srCalc, srCalc.Location.Value, cursorRay.Ray.ProjectPoint(srCalc.Location.Value).Param);
        }

        if (srCalc != null && srCalc.DomainType == CalculationDomainType.SelectedElements)
        {
            bool select__face = true;
            var bodies = srCalc.Evals.Where(
                e => NominalHelper.IsAlive(e)).Select(o => o as INominalBody).Where(f => f != null).ToList();
            if (bodies.Any())
                select__face = false;
            var facesIDesign = (bodies.Any() 
                    ? bodies.Where(e => NominalHelper.IsAlive(e)).SelectMany(b => b.Faces) 
                    : srCalc.Evals.Where(e => NominalHelper.IsAlive(e)).Select(o => o as INominalFace).Where(f => f != null)).ToList();
            // Sprite hit testing uses the face midpoint and the Surface16 sprite, matching where
            // and how Draw places face sprites.
            foreach (var face in facesIDesign)
            {
                if(select__face)
                {
                    var spritePoint = FaceGeometry.MidPoint(face.ModelerFace);
                    if (drawMethodsParamsData.Scene.HitTestSpecialResultsSprite(spritePoint, cursorRay.CursorPoint, GraphicsSceneContext.Surface16))
                        return new SelectionHit(srCalc, spritePoint, cursorRay.Ray.ProjectPoint(spritePoint).Param);
                }
            }
        }
        return SelectionHit.Empty;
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
