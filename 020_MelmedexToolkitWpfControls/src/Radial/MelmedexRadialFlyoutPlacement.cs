/*
 * Works out where a flyout rectangle sits next to one radial wedge, and the pointed outline drawn
 * around it. GetLocation pushes the wedge midpoint outward along the ray from the arc center, by
 * half the wedge depth plus a fixed standoff, to get an anchor point. It then offsets the
 * rectangle's top-left corner from that anchor according to the location given at construction.
 * GetShape follows the same ray but stops at half the depth, so the outline's point lies a
 * standoff short of the flyout anchor.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Controls.Geometry;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// The radial flyout placement.
    /// </summary>
    /// <seealso cref="IMelmedexRadialFlyoutPlacement" />
    public class MelmedexRadialFlyoutPlacement : IMelmedexRadialFlyoutPlacement
    {
        /// <summary>
        /// Gap beyond half the wedge depth between the wedge midpoint and the flyout anchor, so the
        /// flyout does not touch the wedge.
        /// </summary>
        private const double _standoff = 20;
        private readonly MelmedexRadialFlyoutLocation _location;

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRadialFlyoutPlacement"/> class.
        /// </summary>
        /// <param name="location">The location.</param>
        public MelmedexRadialFlyoutPlacement(MelmedexRadialFlyoutLocation location)
        {
            _location = location;
        }

        /// <summary>
        /// Gets the location.
        /// </summary>
        /// <param name="wedge">The wedge.</param>
        /// <param name="size">The flyout size.</param>
        /// <returns></returns>
        public Rect GetLocation(RadialWedgeDefinition wedge, Size size)
        {
            var baseMid = wedge.WedgeCenter;
            var center = wedge.ArcCenter;

            // move base point out away from container center
            var vector = baseMid - center;
            // Normalizing first makes the push exactly Depth/2 + 20, whatever the original
            // distance from the arc center.
            vector.Normalize();
            vector *= (wedge.Depth / 2.0) + _standoff;
            var offsetBaseMid = baseMid + vector;

            // Back to a unit direction, so the Auto case below gets components in [-1, 1].
            vector.Normalize();
            
            Vector sizeVector;
            switch (_location)
            {
                // Auto puts the anchor on the rectangle edge that faces the wedge. Pointing right
                // (1, 0): adjWidth = 1.414, clipped to 1, gives X offset 0, and adjHeight = 0
                // gives -h/2, so the rect extends right and is centered vertically. Pointing up
                // (0, -1) gives (-w/2, -h), a rect centered above. The diagonal (0.707, 0.707)
                // gives (0, 0), a rect below and to the right.
                case MelmedexRadialFlyoutLocation.Auto:
                    // scale X each 22.5 deg zone to [-1, 1]
                    const double diagonal = Math.PI / 4.0;
                    var adjWidth = vector.X / Math.Cos(diagonal);
                    adjWidth = adjWidth.ClipToRange(-1, 1);
                    var alignedWidth = -(size.Width / 2.0) + ((size.Width / 2.0) * adjWidth);

                    // scale Y each 22.5 deg zone to [1, -1]
                    var adjHeight = vector.Y / Math.Sin(diagonal);
                    adjHeight = adjHeight.ClipToRange(-1, 1);
                    var alignedHeight = -(size.Height / 2.0) + ((size.Height / 2.0) * adjHeight);

                    sizeVector = new Vector(alignedWidth, alignedHeight);
                    break;
                // Each fixed location puts the anchor at the matching point of the rectangle. For
                // Top the anchor is the bottom-middle, so the rect sits above it, centered.
                case MelmedexRadialFlyoutLocation.Top:
                {
                    sizeVector = new Vector(-size.Width / 2.0, -size.Height);
                    break;
                }
                case MelmedexRadialFlyoutLocation.Left:
                {
                    sizeVector = new Vector(-size.Width, -size.Height / 2.0);
                    break;
                }
                case MelmedexRadialFlyoutLocation.Right:
                {
                    sizeVector = new Vector(0, -size.Height / 2.0);
                    break;
                }
                case MelmedexRadialFlyoutLocation.Bottom:
                {
                    sizeVector = new Vector(-size.Width / 2.0, 0);
                    break;                        
                }
                case MelmedexRadialFlyoutLocation.TopLeft:
                {
                    sizeVector = new Vector(-size.Width, -size.Height);
                    break;
                }
                case MelmedexRadialFlyoutLocation.TopRight:
                {
                    sizeVector = new Vector(0, -size.Height);
                    break;
                }
                case MelmedexRadialFlyoutLocation.BottomLeft:
                {
                    sizeVector = new Vector(-size.Width, 0);
                    break;                        
                }
                case MelmedexRadialFlyoutLocation.BottomRight:
                {
                    sizeVector = new Vector(0, 0);
                    break;                        
                }
                default:
                    // Any value outside these nine locations throws.
                    throw new NotSupportedException();
            }
            // The top-left corner is the anchor plus the chosen offset, and the size is kept
            // unchanged.
            return new Rect(offsetBaseMid + sizeVector, size);
        }

        /// <summary>
        /// Gets the shape of the flyout geometry (as a filled shape with a 'point' near the base).
        /// </summary>
        /// <param name="wedge">The wedge.</param>
        /// <param name="content">The content.</param>
        /// <param name="padding">The padding.</param>
        /// <param name="cornerRadius">The corner radius.</param>
        /// <returns></returns>
        public System.Windows.Media.Geometry GetShape(RadialWedgeDefinition wedge, Rect content, Thickness padding, CornerRadius cornerRadius)
        {
            var wedgeMid = wedge.WedgeCenter;
            var center = wedge.ArcCenter;
            var vector = wedgeMid - center;
            vector.Normalize();

            // The outline wraps the content plus its padding, not the bare content.
            var inflate = content.Inflate(padding);
            // The point of the outline sits at half the depth outward from the wedge midpoint, 20
            // units short of the anchor that GetLocation uses.
            var baseMid = wedgeMid + (vector * (wedge.Depth / 2.0));

            return MelmedexFlyoutShape.GetGeometry(inflate, cornerRadius, baseMid, 1.0);
        }
    }
}
