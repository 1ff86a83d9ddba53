using System.Windows;
using System.Windows.Media;

using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Controls.Geometry;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// <see cref="PathGeometry"/> resource keys.
    /// </summary>
    [AssociatedValue(typeof(PathGeometry))]
    public static class PathGeometryKeys
    {
        /// <summary>
        /// Key for the normal path.
        /// </summary>
        [AssociatedControls(
            typeof(MelmedexLine)
        )]
        public static readonly ComponentResourceKey MelmedexLineDefaultNormalPathGeometryKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexLineDefaultNormalPathGeometryKey));

        /// <summary>
        /// Key for the zigzag path.
        /// </summary>
        [AssociatedControls(
            typeof(MelmedexLine)
        )]
        public static readonly ComponentResourceKey MelmedexLineDefaultZigZagPathGeometryKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexLineDefaultZigZagPathGeometryKey));

        /// <summary>
        /// Key for the shorter path.
        /// </summary>
        [AssociatedControls(
            typeof(MelmedexLine)
        )]
        public static readonly ComponentResourceKey MelmedexLineDefaultShorterPathGeometryKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexLineDefaultShorterPathGeometryKey));

        /// <summary>
        /// Key for the normal path.
        /// </summary>
        [AssociatedControls(
            typeof(MelmedexLine)
        )]
        public static readonly ComponentResourceKey MelmedexLineSmallNormalPathGeometryKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexLineSmallNormalPathGeometryKey));

        /// <summary>
        /// Key for the zigzag path.
        /// </summary>
        [AssociatedControls(
            typeof(MelmedexLine)
        )]
        public static readonly ComponentResourceKey MelmedexLineSmallZigZagPathGeometryKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexLineSmallZigZagPathGeometryKey));

        /// <summary>
        /// Key for the shorter path.
        /// </summary>
        [AssociatedControls(
            typeof(MelmedexLine)
        )]
        public static readonly ComponentResourceKey MelmedexLineSmallShorterPathGeometryKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexLineSmallShorterPathGeometryKey));

        /// <summary>
        /// Key for the normal path.
        /// </summary>
        [AssociatedControls(
            typeof(MelmedexLine)
        )]
        public static readonly ComponentResourceKey MelmedexLineMediumNormalPathGeometryKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexLineMediumNormalPathGeometryKey));

        /// <summary>
        /// Key for the zigzag path.
        /// </summary>
        [AssociatedControls(
            typeof(MelmedexLine)
        )]
        public static readonly ComponentResourceKey MelmedexLineMediumZigZagPathGeometryKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexLineMediumZigZagPathGeometryKey));

        /// <summary>
        /// Key for the shorter path.
        /// </summary>
        [AssociatedControls(
            typeof(MelmedexLine)
        )]
        public static readonly ComponentResourceKey MelmedexLineMediumShorterPathGeometryKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexLineMediumShorterPathGeometryKey));

        /// <summary>
        /// Key for the normal path.
        /// </summary>
        [AssociatedControls(
            typeof(MelmedexLine)
        )]
        public static readonly ComponentResourceKey MelmedexLineLargeNormalPathGeometryKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexLineLargeNormalPathGeometryKey));

        /// <summary>
        /// Key for the zigzag path.
        /// </summary>
        [AssociatedControls(
            typeof(MelmedexLine)
        )]
        public static readonly ComponentResourceKey MelmedexLineLargeZigZagPathGeometryKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexLineLargeZigZagPathGeometryKey));

        /// <summary>
        /// Key for the shorter path.
        /// </summary>
        [AssociatedControls(
            typeof(MelmedexLine)
        )]
        public static readonly ComponentResourceKey MelmedexLineLargeShorterPathGeometryKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexLineLargeShorterPathGeometryKey));
    }
}
