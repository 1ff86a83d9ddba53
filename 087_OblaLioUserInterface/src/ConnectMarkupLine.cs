/*
 * A markup line between two 3D points, with a color, a float width and an Int16 arrow code at each
 * end, all as public fields.
 */
using System;
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class ConnectMarkupLine : OblaLio.UserInterface.ConnectMarkUpObject
    {
        public Color Color;
        public float Width;
        public Point3D Start;
        public Point3D End;
        public Int16  StartArrow;
        public Int16  EndArrow;
    }
}
