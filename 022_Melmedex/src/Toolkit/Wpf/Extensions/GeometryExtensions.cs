using System.Windows;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Extensions
{
    /// <summary>
    /// Provides extension methods for the <see cref="Geometry"/> class.
    /// </summary>
    /// <seealso href="https://stackoverflow.com/a/332844"/>
    /// <seealso href="https://stackoverflow.com/a/14528535"/>
    public static class GeometryExtensions
    {
        /// <summary>
        /// Translates a <see cref="Geometry"/> object by the vector provided.
        /// </summary>
        /// <param name="geometry"><see cref="Geometry"/> to be translated.</param>
        /// <param name="translation">Translation vector.</param>
        /// <returns>Translated <see cref="Geometry"/>.</returns>
        public static Geometry Translate(this Geometry geometry, Vector translation)
        {
            // A null geometry gives null here; the other methods wrap whatever is passed in.
            if (geometry is null)
            {
                return null;
            }

            // The transform sits on a wrapping group, so the input geometry and its own Transform
            // are left as they are.
            return new GeometryGroup()
            {
                Transform = new TranslateTransform(translation.X, translation.Y),
                Children = { geometry },
            };
        }

        /// <summary>
        /// Rotates a <see cref="Geometry"/> object by the provided transform.
        /// </summary>
        /// <param name="geometry"><see cref="Geometry"/> to be rotated.</param>
        /// <param name="rotateTransform"><see cref="RotateTransform"/>.</param>
        /// <returns>Rotated <see cref="Geometry"/>.</returns>
        public static Geometry Rotate(this Geometry geometry, RotateTransform rotateTransform)
        {
            return new GeometryGroup()
            {
                Transform = rotateTransform,
                Children = { geometry },
            };
        }

        /// <summary>
        /// Flips a <see cref="Geometry"/> object vertically relative to a <see cref="Point"/> center.
        /// </summary>
        /// <param name="geometry"><see cref="Geometry"/> object to be flipped.</param>
        /// <param name="center"><see cref="Point"/> center to be flipped about.</param>
        /// <returns>Flipped <see cref="Geometry"/>.</returns>
        public static Geometry FlipVertically(this Geometry geometry, Point center)
        {
            // A Y scale of -1 about center mirrors across the horizontal line through center.Y.
            var output = new GeometryGroup
            {
                Children = new GeometryCollection(new[] { geometry }),
                Transform = new ScaleTransform(1, -1)
                {
                    CenterX = center.X,
                    CenterY = center.Y,
                },
            };

            return output;
        }
    }
}
