using System;
using System.Windows;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.ColorPicker
{
    /// <summary>
    /// Outer surface of the colour cube seen along its grey diagonal from the white corner: white at the centre, the
    /// three faces where one channel is 255 around it, and the pure and mixed colours (red, yellow, green, cyan, blue,
    /// magenta) at the hexagon's corners. A channel falls from 255 at the centre to 0 at the corner its axis points to
    /// (red down, green up-right, blue up-left), so the colour at the cut-out's rim (<see
    /// cref="MelmedexRedGreenBluePickerHexagonCutoutDefinition"/>, where the smallest channel is its offset) goes on
    /// over this surface.
    /// </summary>
    public class MelmedexRedGreenBluePickerHexagonSurfaceDefinition : MelmedexRedGreenBluePickerHexagonDefinition
    {
        private static readonly double Sin60 = Math.Sin(Math.PI / 3);

        /// <summary>
        /// The screen directions (y down) along which red, green and blue fall, each one radius long for the full 255.
        /// </summary>
        private static readonly Vector[] Axes =
        {
            new Vector(0, 1),
            new Vector(Sin60, -0.5),
            new Vector(-Sin60, -0.5)
        };

        public MelmedexRedGreenBluePickerHexagonSurfaceDefinition(double radius) : base(radius)
        {
        }

        public override Color GetColor(Point point)
        {
            var fall = new double[3];
            if (Radius > 0)
            {
                var d = (point - Center) / Radius;
                // The point lies between two neighbouring axes: the pair whose weights are both
                // non-negative holds it; the third channel stays at 255.
                for (var i = 0; i < 3; i++)
                {
                    var a = Axes[i];
                    var b = Axes[(i + 1) % 3];
                    var det = (a.X * b.Y) - (a.Y * b.X);
                    var wa = ((d.X * b.Y) - (d.Y * b.X)) / det;
                    var wb = ((a.X * d.Y) - (a.Y * d.X)) / det;
                    if (wa >= -1e-9 && wb >= -1e-9)
                    {
                        fall[i] = Math.Min(1.0, Math.Max(0.0, wa));
                        fall[(i + 1) % 3] = Math.Min(1.0, Math.Max(0.0, wb));
                        break;
                    }
                }
            }

            return Color.FromRgb(ToChannel(fall[0]), ToChannel(fall[1]), ToChannel(fall[2]));
        }

        public override Point GetPosition(Color color)
        {
            // Moving all three channels down together leaves the point where it is (the axes add up to nothing), so a
            // colour with no channel at 255 is placed where its brightest version lies.
            var offset = ((1.0 - (color.R / 255.0)) * Axes[0]) + ((1.0 - (color.G / 255.0)) * Axes[1]) + ((1.0 - (color.B / 255.0)) * Axes[2]);
            return Center + (offset * Radius);
        }

        private static byte ToChannel(double fall)
        {
            return Convert.ToByte(Math.Round(255.0 * (1.0 - fall)));
        }
    }
}
