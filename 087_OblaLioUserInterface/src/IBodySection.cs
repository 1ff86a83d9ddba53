/*
 * Declares one body's cut by a section plane. It covers drawing the section, its edges, faces and
 * hatching in a scene; returning its curves; finding a connected face loop and the cross-section;
 * and hit testing with a cursor ray.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.UserInterface
{
    public interface IBodySection : ISelectable
    {
        INominalBody Body { get; }
        void Draw(GraphicsScene view, Color color);
        /// <summary>
        /// The generic constraint lets a struct provider be passed without boxing; the provider
        /// supplies the explicit curves to draw.
        /// </summary>
        void Draw<TBodySectionRenderingCurveExplicitProvider>(GraphicsScene view, Color color
            , TBodySectionRenderingCurveExplicitProvider renderingProvider) 
            where TBodySectionRenderingCurveExplicitProvider : IBodySectionRenderingCurveExplicitProvider;
        /// <summary>
        /// DrawEdges and DrawFaces each have a params array form and an ICollection form with
        /// otherwise identical arguments.
        /// </summary>
        void DrawEdges(GraphicsScene view, SelectionStyle selectionStyle, Color color, params INominalEdge[] nomEdges);
        void DrawEdges(GraphicsScene view, SelectionStyle selectionStyle, Color color, ICollection<INominalEdge> nomEdges);
        void DrawFaces(GraphicsScene view, ICustomLine customLine, Color color, ICollection<INominalFace> nomFaces);
        void DrawFaces(GraphicsScene view, ICustomLine customLine, Color color, params INominalFace[] nomFaces);
        void DrawHatching(GraphicsScene view, bool drawSolidHatchLines, bool drawSurfaceHatchLines, Color color, SelectionStyle style);
        ICollection<RenderingCurveExplicit> GetRendering(Color color);
        ICollection<RenderingCurveExplicit> GetHatchRendering(Color color);
  
        ICollection<INominalFace> GetConnectedFaceLoop(INominalFace startFace);
        ICollection<ITrimmedCurve> GetCrossSection();
        IHatchSettings HatchSettings { get; }
        bool IsEmpty { get; }
        bool ExcludeBodyFromHatching { get; }
  
        bool IsOutOfDate(IPlane newSectionPlane);
        /// <summary>
        /// Both take the plane the section would now be cut with. GetStatus returns one of
        /// DeadDeleted, DeadPlaneChanged, DeadModified or Alive.
        /// </summary>
        BodySectionStatus GetStatus(IPlane newSectionPlane);
        int TessellationQuality { get; }
  
        int SurfaceHatchLinesAlpha { get; }
        int SolidHatchLinesAlpha { get; }
        
        bool TrySelectEntireIntersection(ICursorRay modelRay, out Point3D hitPoint);
        /// <summary>
        /// Needs the renderer and the body display alongside the ray; the result is a
        /// SelectionHitList.
        /// </summary>
        SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay, IBodyDisplay bodyDisplay);
    }
}
