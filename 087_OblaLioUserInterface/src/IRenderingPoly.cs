using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Triangle item drawn by registering a callback on the scene
    /// </summary>
    public interface IRenderingPoly
    {
        /// <summary>
        /// IsVisible and Visibility are separate members, so a callback can check either one.
        /// </summary>
        bool         IsVisible { get; }
        Visibility   Visibility { get; }
        Color        Color { get; }
        /// <summary>
        /// Vertices of one polygon in model space; the interface doc names it a triangle item.
        /// </summary>
        Point3D[]    Poly {get; }
        ILayer       Layer {get;}
    }
}
