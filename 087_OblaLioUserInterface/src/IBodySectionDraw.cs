/*
 * Declares a line drawer and a drawing proxy. The line drawer has Begin, which sets width, minimum
 * width, pattern, pattern scale and a screen flag, then Draw calls and End. The proxy walks a
 * document's reference images and views.
 */
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;

namespace OblaLio.UserInterface
{
    public interface ICustomLine
    {
        float Width { get; }
        void Begin(float lineWidth, float minWidth, int linePattern, float patternScale, bool screen);
        void End();
        void Draw(Vector3[] vertexList, Color color);
        /// <summary>
        /// Draws count vertices starting at index start of the array.
        /// </summary>
        void Draw(Vector3[] vertexList, int start, int count, Color color);
        void Draw(Vector2[] vertexList, Color color);
    }
  
    public interface IDrawingProxy
    {
        IEnumerable<IRefImage> WalkRefImages(IDocument document);
        IEnumerable<IAbstractView> WalkViews(IDocument document);
  
        IAbstractView TryGetView(IEvaluation eval);
    }
}
