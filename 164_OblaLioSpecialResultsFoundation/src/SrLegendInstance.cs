/*
 * Static facade over one process-wide LegendControlsWrapper, exposing legend style, center,
 * bandwidth, user-defined flags and per-component min and max values. Each per-component value is
 * read from or written to the Vector4 slot chosen by ApolloGraphics.Instance.DisplayComponent: X,
 * Y, Z, or W for SUM. Any other component is treated as SUM on read and is ignored on write.
 * Editing the max or min of the shown component also rescales the other three slots, and
 * PostLegendChanges hands the wrapper's state on and sets the legend draw flag.
 */
using ApolloAdapter;
using ApolloEngineManaged;
using ApolloSolutionDefinitionManaged;
using System.Collections.Generic;
using System.Numerics;
using System.Drawing;
using ApolloGraphics = ApolloAdapter.ApolloGraphics;

namespace OblaLio.SpecialResultsFoundation
{
    /// <summary>
    /// this class is for legend
    /// </summary>
    public static class SrLegendInstance
    {
        /// <summary>
        /// Built when the class is first initialized; Disposed sets it to null, the Legend getter
        /// rebuilds it on next use, and ResetInstance replaces it outright.
        /// </summary>
        private static LegendControlsWrapper legendInstance = new LegendControlsWrapper(ApolloInputManager.GetInputManager());

        #region LegendStyle
        public enum LegendStyle
        {
            Banded = 0,
            Smooth = 1
        }
        #endregion

        /// <summary>
        /// Return highest result value
        /// </summary>
        public static float ResultMax
        {
            get
            {
                // Reads the result extrema from the graphics instance, not the legend's limits, so
                // this can differ from MaxValue once limits are edited.
                ApolloResultsExtrema resultsExtrema = ApolloGraphics.Instance.GetResultsExtrema();
                switch (ApolloGraphics.Instance.DisplayComponent)
                {
                    case ComponentType.X:
                        return resultsExtrema.MaxValues.X;
                    case ComponentType.Y:
                        return resultsExtrema.MaxValues.Y;
                    case ComponentType.Z:
                        return resultsExtrema.MaxValues.Z;
                    case ComponentType.SUM:
                        return resultsExtrema.MaxValues.W;
                    default:
                        // Any component other than X, Y or Z jumps to the SUM case and returns the
                        // W slot; ResultMin falls back the same way.
                        goto case ComponentType.SUM;
                }
            }
        }

        /// <summary>
        /// return lowest result value
        /// </summary>
        public static float ResultMin
        {
            get
            {
                ApolloResultsExtrema resultsExtrema = ApolloGraphics.Instance.GetResultsExtrema();
                switch (ApolloGraphics.Instance.DisplayComponent)
                {
                    case ComponentType.X:
                        return resultsExtrema.MinValues.X;
                    case ComponentType.Y:
                        return resultsExtrema.MinValues.Y;
                    case ComponentType.Z:
                        return resultsExtrema.MinValues.Z;
                    case ComponentType.SUM:
                        return resultsExtrema.MinValues.W;
                    default:
                        goto case ComponentType.SUM;

                }
            }
        }

        /// <summary>
        /// Setup special results application wide instance
        /// </summary>
        private static LegendControlsWrapper Legend
        {
            get
            {
                // Rebuilds the wrapper after Disposed has cleared the field, so every property
                // below always has a wrapper to talk to.
                if (legendInstance == null)
                {
                    legendInstance = new LegendControlsWrapper(ApolloInputManager.GetInputManager());
                }
                return legendInstance;
            }
        }

        public static LegendStyle Style
        {
            get { return Legend.Style; }
            set { Legend.Style = value; }
        }

        public static bool IsSmooth
        {
            // Any style other than Smooth reads as false, and writing false selects Banded.
            get { return Style == LegendStyle.Smooth; }
            set { Style = value ? LegendStyle.Smooth : LegendStyle.Banded; }
        }

        public static float Center
        {
            get { return Legend.Center; }
            set { Legend.Center = value; }
        }

        public static float Bandwidth
        {
            get
            {
                return Legend.Bandwidth;
            }

            set
            {
                Legend.Bandwidth = value;
            }
        }

        public static bool IsUserDefinedMax
        {
            get { return Legend.IsUserDefinedMax; }
            set { Legend.IsUserDefinedMax = value; }
        }

        public static bool IsUserDefinedMin
        {
            get { return Legend.IsUserDefinedMin; }
            set { Legend.IsUserDefinedMin = value; }
        }

        public static float MaxValue
        {
            get
            {
                // Reads the legend's own max vector, which can hold user-edited limits, rather
                // than the result extrema behind ResultMax.
                switch (ApolloGraphics.Instance.DisplayComponent)
                {
                    case ComponentType.X:
                        return Legend.MaxValues.X;
                    case ComponentType.Y:
                        return Legend.MaxValues.Y;
                    case ComponentType.Z:
                        return Legend.MaxValues.Z;
                    case ComponentType.SUM:
                        return Legend.MaxValues.W;
                    default:
                        goto case ComponentType.SUM;
                }
            }

            set
            {
                // Starts from the current max vector so the shown component can be replaced and
                // the others scaled from their present values.
                var maxX = Legend.MaxValues.X;
                var maxY = Legend.MaxValues.Y;
                var maxZ = Legend.MaxValues.Z;
                var maxMag = Legend.MaxValues.W;

                float? ratio = null;
                switch (ApolloGraphics.Instance.DisplayComponent)
                {
                    case ComponentType.X:
                        // The ratio is where the new value falls in the old range of the shown
                        // component: max 10, min 2 and value 6 give (6 - 2) / (10 - 2) = 0.5.
                        ratio = GetMaxEditedRangeRatio(Legend.MaxValues.X, Legend.MinValues.X, value);
                        maxX = value;
                        break;
                    case ComponentType.Y:
                        ratio = GetMaxEditedRangeRatio(Legend.MaxValues.Y, Legend.MinValues.Y, value);
                        maxY = value;
                        break;
                    case ComponentType.Z:
                        ratio = GetMaxEditedRangeRatio(Legend.MaxValues.Z, Legend.MinValues.Z, value);
                        maxZ = value;
                        break;
                    case ComponentType.SUM:
                        ratio = GetMaxEditedRangeRatio(Legend.MaxValues.W, Legend.MinValues.W, value);
                        maxMag = value;
                        break;
                    default:
                        // An unknown component leaves the vector unchanged, unlike the getter,
                        // which falls back to SUM.
                        return;
                }

                if (ratio == null)
                {
                    return;
                }
                
                // Each other component's maximum is multiplied by the ratio rather than
                // interpolated within its own range: with ratio 0.5 a Y max of 20 becomes 10,
                // whatever the Y min is.
                if (ApolloGraphics.Instance.DisplayComponent != ComponentType.X)
                {
                    maxX *= ratio.Value;
                }
                if (ApolloGraphics.Instance.DisplayComponent != ComponentType.Y)
                {
                    maxY *= ratio.Value;
                }
                if (ApolloGraphics.Instance.DisplayComponent != ComponentType.Z)
                {
                    maxZ *= ratio.Value;
                }
                if (ApolloGraphics.Instance.DisplayComponent != ComponentType.SUM)
                {
                    maxMag *= ratio.Value;
                }
                // All four maxima are assigned together as one new vector.
                Legend.MaxValues = new Vector4(maxX, maxY, maxZ, maxMag);

            }
        }

        public static float MinValue
        {
            get
            {
                switch (ApolloGraphics.Instance.DisplayComponent)
                {
                    case ComponentType.X:
                        return Legend.MinValues.X;
                    case ComponentType.Y:
                        return Legend.MinValues.Y;
                    case ComponentType.Z:
                        return Legend.MinValues.Z;
                    case ComponentType.SUM:
                        return Legend.MinValues.W;
                    default:
                        goto case ComponentType.SUM;
                }
            }
            set
            {
                // These locals start as the current minimum vector, so the shown slot can be
                // replaced and the others recomputed below.
                var maxX = Legend.MinValues.X;
                var maxY = Legend.MinValues.Y;
                var maxZ = Legend.MinValues.Z;
                var maxMag = Legend.MinValues.W;

                float? ratio = null;
                switch (ApolloGraphics.Instance.DisplayComponent)
                {
                    case ComponentType.X:
                        // One minus the min ratio gives the new value's fraction of the old range
                        // measured from the bottom: max 10, min 0 and value 2 give 1 - 0.8 = 0.2.
                        ratio = 1.0f - GetMinEditedRangeRatio(Legend.MaxValues.X, Legend.MinValues.X, value);
                        maxX = value;
                        break;
                    case ComponentType.Y:
                        ratio = 1.0f - GetMinEditedRangeRatio(Legend.MaxValues.Y, Legend.MinValues.Y, value);
                        maxY = value;
                        break;
                    case ComponentType.Z:
                        ratio = 1.0f - GetMinEditedRangeRatio(Legend.MaxValues.Z, Legend.MinValues.Z, value);
                        maxZ = value;
                        break;
                    case ComponentType.SUM:
                        ratio = 1.0f - GetMinEditedRangeRatio(Legend.MaxValues.W, Legend.MinValues.W, value);
                        maxMag = value;
                        break;
                    default:
                        return;
                }
                if (ratio == null)
                {
                    return;
                }
                // Each other component's minimum moves to the same fraction of its own range while
                // its maximum stays: with ratio 0.2, a Y range of 10 to 20 gives (20 - 10) * 0.2 +
                // 10 = 12.
                if (ApolloGraphics.Instance.DisplayComponent != ComponentType.X)
                {
                    maxX = GetNewMinValue(Legend.MaxValues.X, Legend.MinValues.X, ratio.Value);
                }
                if (ApolloGraphics.Instance.DisplayComponent != ComponentType.Y)
                {
                    maxY = GetNewMinValue(Legend.MaxValues.Y, Legend.MinValues.Y, ratio.Value);
                }
                if (ApolloGraphics.Instance.DisplayComponent != ComponentType.Z)
                {
                    maxZ = GetNewMinValue(Legend.MaxValues.Z, Legend.MinValues.Z, ratio.Value);
                }
                if (ApolloGraphics.Instance.DisplayComponent != ComponentType.SUM)
                {
                    maxMag = GetNewMinValue(Legend.MaxValues.W, Legend.MinValues.W, ratio.Value);
                }
                Legend.MinValues = new Vector4(maxX, maxY, maxZ, maxMag);

            }
        }

        /// <summary>
        /// When max equals min the float division by zero yields infinity or NaN rather than
        /// throwing.
        /// </summary>
        private static float GetMaxEditedRangeRatio(float max, float min, float value)
        {
            return (value - min) / (max - min);
        }
        private static float GetMinEditedRangeRatio(float max, float min, float value)
        {
            return (max - value) / (max - min);
        }

        /// <summary>
        /// Linear interpolation within the range: ratio 0 gives min and ratio 1 gives max.
        /// </summary>
        private static float GetNewMinValue(float max, float min, float ratio)
        {
            return (max - min) * ratio + min;
        }

        /// <summary>
        /// Fixed band count; Values returns one more entry than this, one per band edge.
        /// </summary>
        public static int Blocks => 9;

        /// <summary>
        /// The actual legend control only allows getting Top and Bottom bands as properties. This Collection provides the list of the values for each band
        /// </summary>
        public static float[] Values
        {
            get
            {
                var blocks = Blocks;
                // Example: min 0 and max 9 give interval 1 and the ten edges 0, 1, ..., 9;
                // MaxValue and MinValue read the slot of the current DisplayComponent each time
                // they are used.
                var interval = (MaxValue - MinValue) / blocks;

                var ret = new float[blocks + 1];
                for (var i = 0; i < ret.Length; i++)
                {
                    ret[i] = MinValue + interval * i;
                }
                // Sets the top edge to MaxValue itself, so float rounding in MinValue + interval *
                // blocks cannot leave it off the maximum.
                ret[blocks] = MaxValue;
                return ret;
            }
        }

        /// <summary>
        /// The actual legend control only allows getting the Top and Bottom color. This Collection provides the list of colors in the legend
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Color> GetColorMap()
        {
            return Legend.GetColorMap();
        }

        public static void PostLegendChanges()
        {
            // Hands the wrapper's settings on first, then sets the Legend draw flag on the
            // graphics instance.
            Legend.PostLegendChanges();
            ApolloGraphics.Instance.SetDrawFlags(DrawFlags.Legend);
        }

        public static void Reset()
        {
            // Both flags are cleared before the single PostLegendChanges call, so the change is
            // posted once.
            IsUserDefinedMin = false;
            IsUserDefinedMax = false;
            PostLegendChanges();
        }

        //for the new Jenga Sr's legend color map. the legend may be destroyed after user closing the solution, so need to reset the legend instance
        public static void ResetInstance()
        {
            // Replaces the field unconditionally, unlike the Legend getter, which builds a wrapper
            // only when the field is null.
            legendInstance = new LegendControlsWrapper(ApolloInputManager.GetApolloGraphics());
        }

        public static void Disposed()
        {
            if (legendInstance != null)
            {
                legendInstance = null;
            }
        }

    }
}
