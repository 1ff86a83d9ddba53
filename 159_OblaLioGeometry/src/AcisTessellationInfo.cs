/*
 * Holds the ACIS tessellation tables: eleven quality levels, each with a quality factor, a surface
 * angle deviation in degrees, an edge angle deviation and an edge factor, plus two overall
 * deviation factors. The static Default instance keeps the built-in tables, and
 * CurrentModelerTessellationInfo returns the override when one has been set and Default otherwise.
 * The per-index getters choose a table on every call: the legacy check and
 * IncubatorOptions.ACISUseR21Faceter decide which array is read, so the same instance can answer
 * differently when those switches change. The array properties pass the chosen table through
 * ArrayHelper.Create.
 */
namespace OblaLio.Geometry
{
    public sealed class AcisTessellationInfo : IModelerTessellationInfo
    {
        /// <summary>
        /// Process-wide override slot; null means callers fall back to Default.
        /// ModelerTessellationInfoProxy.Apply writes it.
        /// </summary>
        internal static AcisTessellationInfo OverrideModelerTessellationInfo
        {
            get { return overrideModelerTessellationInfo; }
            set { overrideModelerTessellationInfo = value; }
        }

        internal static AcisTessellationInfo CurrentModelerTessellationInfo
        {
            get { return overrideModelerTessellationInfo ?? Default; }
        }
        

        public AcisTessellationInfo()
        {
        }           

        /// <summary>
        /// Starts from the field defaults and overwrites them level by level from the inputs; a
        /// null array leaves its whole table at the defaults. Only the R21 quality and surface
        /// angle tables and the edge factors take input, so the R20 and legacy tables keep their
        /// built-in values in every instance. For example, a qualityFactors array of length 3
        /// replaces levels 0 to 2 of qualityFactorsR21 and leaves levels 3 to 10 as defined.
        /// </summary>
        public AcisTessellationInfo(double surfaceFactorDeviation, double curveFactorDeviation, double[] qualityFactors, double[] faceAngleDeviations, double[] edgeFactors)
        {
            this.surfaceFactorDeviation = surfaceFactorDeviation;
            this.curveFactorDeviation = curveFactorDeviation;

            // The copy length is the shorter of the two arrays, so entries past index 10 in a
            // longer input are ignored.
            if (qualityFactors != null)          
                for (int index = System.Math.Min(qualityFactorsR21.Length, qualityFactors.Length) - 1; index >= 0; index--)
                    qualityFactorsR21[index] = qualityFactors[index];        
           
            // These loops are clamped to 11 as well. A shorter input array keeps the defaults for
            // the remaining levels.
            if (faceAngleDeviations != null)         
                for (int index = System.Math.Min(surfaceAngleDeviationR21.Length, faceAngleDeviations.Length) - 1; index >= 0; index--)
                    surfaceAngleDeviationR21[index] = faceAngleDeviations[index];            
            
            if (edgeFactors != null)            
                for (int index = System.Math.Min(edgeFactor.Length, edgeFactors.Length) - 1; index >= 0; index--)    
                    edgeFactor[index] = edgeFactors[index];
        }

        public ModelerImplementation ModelerImplementation
        {
            get { return ModelerImplementation.Acis; }
        }

        public double SurfaceFactorDeviation
        {
            get { return surfaceFactorDeviation; }
        }

        public double CurveFactorDeviation
        {
            get { return curveFactorDeviation; }
        }        

        /// <summary>
        /// The index must lie in 0 to 10, or the array access throws IndexOutOfRangeException.
        /// </summary>
        public double QualityFactor(int index)
        {
            return IncubatorOptions.ACISUseR21Faceter ? qualityFactorsR21[index] : qualityFactorsR20[index];
        }
        public double[] QualityFactors
        {
            get { return Collections.ArrayHelper.Create(IncubatorOptions.ACISUseR21Faceter ? qualityFactorsR21 : qualityFactorsR20); }
        }

        /// <summary>
        /// The legacy check comes before the faceter switch, so in legacy mode the old table is
        /// returned whatever the faceter option says.
        /// </summary>
        public double SurfaceAngleDeviationDegrees(int index)
        {
            if (LegacyBehavior.IsLegacy(1.244))
                return surfaceAngleDeviationOld[index];
            return IncubatorOptions.ACISUseR21Faceter ? surfaceAngleDeviationR21[index] : surfaceAngleDeviationR20[index];            
        }
        public double[] SurfaceAngleDeviations
        {
            get 
            {
                if (LegacyBehavior.IsLegacy(1.244))
                    return Collections.ArrayHelper.Create(surfaceAngleDeviationOld);

                return Collections.ArrayHelper.Create(IncubatorOptions.ACISUseR21Faceter ? surfaceAngleDeviationR21 : surfaceAngleDeviationR20);
            }
        }

        /// <summary>
        /// Legacy mode reports no edge angle deviation and returns 0 for any index instead of
        /// reading the table.
        /// </summary>
        public double EdgeAngleDeviationDegrees(int index)
        {
            if (LegacyBehavior.IsLegacy(1.244))
                return 0.0;
           return edgeAngleDeviation[index];
        }

        public double[] EdgeAngleDeviations
        {
            get 
            {
                // Legacy mode returns eleven zeros, consistent with EdgeAngleDeviationDegrees
                // returning 0.
                if (LegacyBehavior.IsLegacy(1.244))
                    return new double[11];
                return Collections.ArrayHelper.Create(edgeAngleDeviation);
            }
        }    

        public double EdgeFactor(int index)
        {            
            return edgeFactor[index];
        }
        public double[] EdgeFactors
        {
            get { return Collections.ArrayHelper.Create(edgeFactor); }
        }

        /// <summary>
        /// maximumEdgeLengthFactors is never written after creation, so every level in range yields
        /// 0.
        /// </summary>
        public double MaximumEdgeLengthFactor(int index)
        {            
            return maximumEdgeLengthFactors[index];
        }

        public double[] MaximumEdgeLengthFactors
        {
            get { return Collections.ArrayHelper.Create(maximumEdgeLengthFactors); }
        }
        public bool IsSurfaceFactorDeviationSupported
        {
            get { return true; }
        }

        public bool IsCurveFactorDeviationSupported
        {
            get { return true; }
        }

        /// <summary>
        /// Built with the parameterless constructor, so it holds only the built-in tables and no
        /// input values.
        /// </summary>
        public static readonly AcisTessellationInfo Default = new AcisTessellationInfo();

        private static AcisTessellationInfo overrideModelerTessellationInfo = null;

        private readonly double surfaceFactorDeviation = 1.0; //extra factor
        private readonly double curveFactorDeviation = 1.0; //extra factor

        /// <summary>
        /// Each table has eleven entries, one per level from 0 to 10, and both fall from 8 at level
        /// 0 to small fractions at level 10.
        /// </summary>
        private readonly double[] qualityFactorsR20 = { 8, 7, 4, 0.9, 0.70710678, 0.5, 0.3, 0.2, 0.1, 0.1, 0.1 };
        private readonly double[] qualityFactorsR21 = { 8, 6, 4, 1.0, 1.0, 0.5, 0.2, 0.1, 0.04, 0.02, 0.02 };

        private readonly double[] surfaceAngleDeviationOld = new double[] { 60, 45, 35, 15, 10, 8, 6, 5, 2.5, 2, 1 };
        private readonly double[] surfaceAngleDeviationR20 = new double[] { 60, 45, 40, 35, 30, 15, 10, 5, 3, 2, 1 };
        /// <summary>
        /// Unlike the other angle tables, this one does not fall steadily: level 1 holds 80 against
        /// 60 at level 0.
        /// </summary>
        private readonly double[] surfaceAngleDeviationR21 = new double[] { 60, 80, 45, 37, 35, 20, 15, 15, 7, 3, 2 };
        private readonly double[] edgeAngleDeviation = new double[] { 45, 30, 25, 20, 15, 10, 7.5, 5, 1.4, 0.6, 0.2 };
        private readonly double[] maximumEdgeLengthFactors = new double[11];
        private readonly double[] edgeFactor = new double[] { 1, 0.6, 1, 0.7, 0.5, 0.5, 0.4, 0.3, 0.2, 0.2, 0.1 };
    }
}
