/*
 * Parasolid counterpart of the ACIS tessellation tables, with a single table set and no faceter or
 * legacy switches. A static Default keeps the built-in values, an internal override slot replaces
 * them when set, and CurrentModelerTessellationInfo returns the override or Default. Only the
 * quality factors and surface angle deviations can be supplied through the constructor; the edge
 * factor and maximum edge length queries return fixed values of 1.0 and 0.0 for every index.
 */
using System;

namespace OblaLio.Geometry
{
    public sealed class ParasolidTessellationInfo : IModelerTessellationInfo
    {
        internal static ParasolidTessellationInfo OverrideModelerTessellationInfo
        {
            get { return overrideModelerTessellationInfo; }
            set { overrideModelerTessellationInfo = value; }
        }

        internal static ParasolidTessellationInfo CurrentModelerTessellationInfo
        {
            get { return overrideModelerTessellationInfo ?? Default; }
        }
 
        public ParasolidTessellationInfo()
        {
        }

        /// <summary>
        /// Overwrites only as many levels as the shorter array allows; a null or short input keeps
        /// the built-in values for the remaining levels. For example, a five-entry
        /// faceAngleDeviations replaces levels 0 to 4 and leaves levels 5 to 10 at 20, 15, 15, 7, 3
        /// and 2.
        /// </summary>
        public ParasolidTessellationInfo(double surfaceFactorDeviation, double curveFactorDeviation, double[] qualityFactors, double[] faceAngleDeviations)
        {
            this.surfaceFactorDeviation = surfaceFactorDeviation;
            this.curveFactorDeviation = curveFactorDeviation;

            if (qualityFactors != null)
                for (int index = Math.Min(this.qualityFactors.Length, qualityFactors.Length) - 1; index >= 0; index--)
                    this.qualityFactors[index] = qualityFactors[index];

            if (faceAngleDeviations != null)
                for (int index = Math.Min(surfaceAngleDeviation.Length, faceAngleDeviations.Length) - 1; index >= 0; index--)
                    surfaceAngleDeviation[index] = faceAngleDeviations[index];
        }

        public ModelerImplementation ModelerImplementation
        {
            get { return ModelerImplementation.Parasolid; }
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
        /// The index must lie in 0 to 10, or the array access throws.
        /// </summary>
        public double QualityFactor(int index)
        {
            return qualityFactors[index];
        }
        public double[] QualityFactors { get { return Collections.ArrayHelper.Create(qualityFactors); } }

        public double SurfaceAngleDeviationDegrees(int index)
        {
            return surfaceAngleDeviation[index];
        }
        public double[] SurfaceAngleDeviations { get { return new double[11]; } }


        public double EdgeAngleDeviationDegrees(int index)
        {
            return edgeAngleDeviation[index];
        }

        public double[] EdgeAngleDeviations { get { return new double[11]; } }
             

        /// <summary>
        /// Ignores the index, so no range check applies.
        /// </summary>
        public double EdgeFactor(int index)
        {
            return 1.0;
        }

        public double[] EdgeFactors
        {
            get { throw new NotImplementedException();  }
        }      

        public double MaximumEdgeLengthFactor(int index)
        {
            return 0.0;
        }
        public double[] MaximumEdgeLengthFactors { get { return new double[11]; } }        

        public bool IsSurfaceFactorDeviationSupported
        {
            get { return true; }
        }

        public bool IsCurveFactorDeviationSupported
        {
            get { return true; }
        }

        public static readonly ParasolidTessellationInfo Default = new ParasolidTessellationInfo();        
        
        private static ParasolidTessellationInfo overrideModelerTessellationInfo = null;

        private readonly double surfaceFactorDeviation = 1.0; //extra factor
        /// <summary>
        /// Defaults to 0.25, where the ACIS class uses 1.0.
        /// </summary>
        private readonly double curveFactorDeviation = 0.25; //extra factor

        /// <summary>
        /// Eleven levels, falling from 8 at level 0 to 0.05 at level 10.
        /// </summary>
        private readonly double[] qualityFactors = { 8, 7, 4, 1.1, 0.70710678, 0.5, 0.3, 0.2, 0.15, 0.1, 0.05 };
        private readonly double[] surfaceAngleDeviation = new double[] { 60, 80, 45, 37, 35, 20, 15, 15, 7, 3, 2 };
        /// <summary>
        /// The constructor cannot set this table, so every instance returns these values from
        /// EdgeAngleDeviationDegrees.
        /// </summary>
        private readonly double[] edgeAngleDeviation = new double[] { 45, 30, 25, 20, 15, 10, 7.5, 5, 1.4, 0.6, 0.2 };           
    }
}
