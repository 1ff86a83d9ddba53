using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Tests, removes and re-expresses sets of <see cref="Transformations"/> flags. The six axis
    /// flags are relative to a frame: TranslateX moves along the frame's X axis, RotateZ turns
    /// about its Z axis.
    /// </summary>
    public static class TransformationsHelper
    {
        /// <summary>
        /// True when any flag of <paramref name="flags"/> is set, so Rotate is contained as soon as
        /// one of RotateX, RotateY or RotateZ is.
        /// </summary>
        public static bool Contains(this Transformations transformations, Transformations flags)
        {
            return (transformations & flags) != 0;
        }

        public static Transformations Remove(Transformations transformations, Transformations flags)
        {
            return transformations & ~flags;
        }

        /// <summary>
        /// Re-expresses flags given along the axes of <paramref name="from"/> along the axes of
        /// <paramref name="to"/>: an axis of <paramref name="to"/> may translate (or rotate) when it
        /// lies in the span of the axes of <paramref name="from"/> that may. Translation in the XY
        /// plane of one frame stays translation in that plane whichever way the other frame's X and
        /// Y axes turn in it. Flags other than the six axis flags are kept as they are.
        /// </summary>
        public static Transformations Update(Transformations transformations, IFrame from, IFrame to)
        {
            Direction[] fromAxes = { from.DirX, from.DirY, from.DirZ };
            Direction[] toAxes = { to.DirX, to.DirY, to.DirZ };
            Transformations[] translate = { Transformations.TranslateX, Transformations.TranslateY, Transformations.TranslateZ };
            Transformations[] rotate = { Transformations.RotateX, Transformations.RotateY, Transformations.RotateZ };

            Transformations result = Remove(transformations, Transformations.Translate3DOnly | Transformations.Rotate);
            for (int i = 0; i < 3; i++)
            {
                if (InSpan(toAxes[i], fromAxes, translate, transformations))
                    result |= translate[i];
                if (InSpan(toAxes[i], fromAxes, rotate, transformations))
                    result |= rotate[i];
            }
            return result;
        }

        // The axes are orthonormal, so the squared projections onto the allowed ones sum to 1
        // exactly when the direction lies in their span.
        static bool InSpan(Direction dir, Direction[] axes, Transformations[] flags, Transformations transformations)
        {
            double projected = 0;
            for (int i = 0; i < 3; i++)
            {
                if (transformations.Contains(flags[i]))
                {
                    double dot = dir * axes[i];
                    projected += dot * dot;
                }
            }
            double offSpan = Math.Sqrt(Math.Max(0, 1 - projected));
            return Accuracy.AngleIsZero(Math.Asin(Math.Min(1, offSpan)));
        }
    }
}
