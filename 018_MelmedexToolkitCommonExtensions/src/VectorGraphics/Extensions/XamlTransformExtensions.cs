/*
 * Turns XAML transforms into SVG transform-list text. Each concrete transform type has its own
 * Convert, which inserts the XAML property text into the matching SVG function without
 * reformatting it. The group and single-transform overloads dispatch to these by runtime type. A
 * group converts its children, recursing into nested groups, and reverses their order so that SVG
 * applies them in the same sequence as XAML. Any unsupported transform type throws
 * NotImplementedException.
 */
namespace Melmedex.Toolkit.Common.Extensions.VectorGraphics.Extensions
{
    using System;
    using System.Collections.Generic;

    using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml;

    /// <summary>
    /// VectorGraphics XamlTransform Class extension.
    /// </summary>
    public static class XamlTransformExtensions
    {
        /// <summary>
        /// XamlTransformGroup Convert extension.
        /// </summary>
        /// <param name="self">XamlTransformGroup.</param>
        /// <returns>Svg transform definition.</returns>
        public static string Convert(this XamlTransformGroup self)
        {
            var transformList = new List<string>();

            // Children are converted in XAML order. A nested group returns its own
            // already-reversed string, which becomes one entry here.
            foreach (var transform in self.Items)
            {
                if (transform is XamlMatrixTransform matrix)
                {
                    transformList.Add(matrix.Convert());
                }
                else if (transform is XamlRotateTransform rotate)
                {
                    transformList.Add(rotate.Convert());
                }
                else if (transform is XamlScaleTransform scale)
                {
                    transformList.Add(scale.Convert());
                }
                else if (transform is XamlSkewTransform skew)
                {
                    transformList.Add(skew.Convert());
                }
                else if (transform is XamlTranslateTransform translate)
                {
                    transformList.Add(translate.Convert());
                }
                else if (transform is XamlTransformGroup transformGroup)
                {
                    transformList.Add(transformGroup.Convert());
                }
                else
                {
                    throw new NotImplementedException();
                }
            }

            /* Make order correct */
            transformList.Reverse();

            return string.Join(" ", transformList);
        }

        /// <summary>
        /// XamlTransform Convert extension.
        /// </summary>
        /// <param name="self">XamlTransform.</param>
        /// <returns>Svg transform definition.</returns>
        public static string Convert(this XamlTransform self)
        {
            // The wrapper holds a single transform, so no reordering is needed, unlike a group.
            var transform = self.Item;

            if (transform is XamlMatrixTransform matrix)
            {
                return matrix.Convert();
            }

            if (transform is XamlRotateTransform rotate)
            {
                return rotate.Convert();
            }

            if (transform is XamlScaleTransform scale)
            {
                return scale.Convert();
            }

            if (transform is XamlSkewTransform skew)
            {
                return skew.Convert();
            }

            if (transform is XamlTranslateTransform translate)
            {
                return translate.Convert();
            }

            if (transform is XamlTransformGroup transformGroup)
            {
                return transformGroup.Convert();
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// XamlMatrixTransform Convert extension.
        /// </summary>
        /// <param name="self">XamlMatrixTransform.</param>
        /// <returns>SvgMatrixTransform.</returns>
        public static string Convert(this XamlMatrixTransform self)
        {
            // The Matrix text is inserted verbatim, so "1,0,0,1,10,20" gives
            // "matrix(1,0,0,1,10,20)". SVG accepts both comma and space separators.
            return $"matrix({self.Matrix})";
        }

        /// <summary>
        /// XamlRotateTransform Convert extension.
        /// </summary>
        /// <param name="self">XamlRotateTransform.</param>
        /// <returns>SvgRotateTransform.</returns>
        public static string Convert(this XamlRotateTransform self)
        {
            // Only the angle is written, so the rotation is about the origin. An Angle of 45 gives
            // "rotate(45)".
            return $"rotate({self.Angle})";
        }

        /// <summary>
        /// XamlScaleTransform Convert extension.
        /// </summary>
        /// <param name="self">XamlScaleTransform.</param>
        /// <returns>SvgScaleTransform.</returns>
        public static string Convert(this XamlScaleTransform self)
        {
            // Both factors are always written, so ScaleX 2 and ScaleY 3 give "scale(2, 3)".
            return $"scale({self.ScaleX}, {self.ScaleY})";
        }

        /// <summary>
        /// XamlSkewTransform Convert extension.
        /// </summary>
        /// <param name="self">XamlSkewTransform.</param>
        /// <returns>SvgSkewTransform.</returns>
        public static string Convert(this XamlSkewTransform self)
        {
            // SVG has no combined skew, so two functions are emitted even when one angle is zero.
            // AngleX 30 and AngleY 0 give "skewX(30) skewY(0)".
            return $"skewX({self.AngleX}) skewY({self.AngleY})";
        }

        /// <summary>
        /// XamlTranslateTransform Convert extension.
        /// </summary>
        /// <param name="self">XamlTranslateTransform.</param>
        /// <returns>SvgTranslateTransform.</returns>
        public static string Convert(this XamlTranslateTransform self)
        {
            /* Build translate */
            return $"translate({self.X}, {self.Y})";
        }
    }
}
