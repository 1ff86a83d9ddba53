/*
 * Editable snapshot of one modeler's tessellation settings, changed through its properties and
 * rows and then pushed back with Apply. InitializeFrom copies the overall factors, support flags
 * and modeler kind from an IModelerTessellationInfo and builds one ModelerTessellationInfoRow per
 * quality level, dividing each quality factor by ten on the way in. Apply multiplies by ten again
 * and installs a new AcisTessellationInfo or ParasolidTessellationInfo as that modeler's static
 * override, or clears the override when IsOverridden is false. Switching IsOverridden off reloads
 * the modeler's Default values and discards row edits.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public sealed class ModelerTessellationInfoProxy : IEquatable<ModelerTessellationInfoProxy>
    {
        /// <summary>
        /// IsOverridden is set from whether GetOverrideModelerTessellationInfo returns non-null for
        /// the modeler, and the rows are read from GetCurrentModelerTessellationInfo.
        /// </summary>
        public static ModelerTessellationInfoProxy Create(ModelerImplementation modeler)
        {
            return new ModelerTessellationInfoProxy(TessellationInfo.GetOverrideModelerTessellationInfo(modeler) != null,
                TessellationInfo.GetCurrentModelerTessellationInfo(modeler));
        }

        /// <summary>
        /// Same as Create, for the modeler type of OblaLio.Modeler.DefaultModeler.
        /// </summary>
        public ModelerTessellationInfoProxy()
            : this(TessellationInfo.GetOverrideModelerTessellationInfo(OblaLio.Modeler.DefaultModeler.Type) != null,
                TessellationInfo.GetCurrentModelerTessellationInfo(OblaLio.Modeler.DefaultModeler.Type))
        {
        }

        /// <summary>
        /// IsOverridden is assigned before InitializeFrom, while modeler still holds its default
        /// enum value. Because the backing field starts false, assigning false returns early and
        /// assigning true only sets the flag, so the setter never reloads defaults during
        /// construction.
        /// </summary>
        public ModelerTessellationInfoProxy(bool isOverridden, IModelerTessellationInfo modelerTessellationInfo)

        {
            IsOverridden = isOverridden;

            InitializeFrom(modelerTessellationInfo);
        }

        public void InitializeFrom(IModelerTessellationInfo modelerTessellationInfo)
        {
            // A null source leaves every field and the rows as they were, so a null passed to the
            // constructor keeps the 1.0 factors, both support flags true, and no rows.
            if (modelerTessellationInfo == null) return;

            isCurveFactorDeviationSupported = modelerTessellationInfo.IsCurveFactorDeviationSupported;
            isSurfaceFactorDeviationSupported = modelerTessellationInfo.IsSurfaceFactorDeviationSupported;

            curveFactorDeviation = modelerTessellationInfo.CurveFactorDeviation;
            surfaceFactorDeviation = modelerTessellationInfo.SurfaceFactorDeviation;
            modeler = modelerTessellationInfo.ModelerImplementation;

            // The rows are rebuilt from scratch, so repeated calls never hold more than eleven.
            rows.Clear();
            // If any getter throws, the loop stops and only the rows built before it remain. Apply
            // then passes shorter arrays, and the tessellation constructors keep their defaults
            // for the missing levels.
            try
            {
                for (int i = 0; i < 11; i++)
                {
                    // Example: ACIS level 0 with quality factor 8 becomes a row value of 0.8, and
                    // Apply turns it back into 8.
                    rows.Add(new ModelerTessellationInfoRow(i,
                        modelerTessellationInfo.QualityFactor(i)/10.0,
                        modelerTessellationInfo.SurfaceAngleDeviationDegrees(i),
                        modelerTessellationInfo.EdgeFactor(i)));
                }
            }
            catch (Exception)
            {
            }
        }

        public void Apply()
        {
            // Without an override, the modeler's slot is nulled so its
            // CurrentModelerTessellationInfo returns Default. Modeler kinds other than these two
            // cases are left untouched here and in the switch below.
            if (!IsOverridden)
            {
                switch (modeler)
                {
                    case ModelerImplementation.Parasolid:
                        ParasolidTessellationInfo.OverrideModelerTessellationInfo = null;
                        break;
                    case ModelerImplementation.Acis:
                        AcisTessellationInfo.OverrideModelerTessellationInfo = null;
                        break;
                }
                return;
            }

            var quality = new List<double>(rows.Count);
            var faceAngleDeviations = new List<double>(rows.Count);
            var edgeFactors = new List<double>(rows.Count);

            // Rows are read in list order, so row i feeds level i of each array; the row's Quality
            // number is not consulted.
            foreach (ModelerTessellationInfoRow row in rows)
            {
                quality.Add(row.MaxDeviationAsPercentOfBodySize*10.0);
                faceAngleDeviations.Add(row.FaceAngleDeviation);
                edgeFactors.Add(row.EdgeFactor);
            }

            switch (modeler)
            {
                case ModelerImplementation.Parasolid:
                    // The Parasolid constructor takes no edge factors, so edge factor edits on its
                    // rows are dropped.
                    ParasolidTessellationInfo.OverrideModelerTessellationInfo = new ParasolidTessellationInfo(
                        surfaceFactorDeviation, curveFactorDeviation, quality.ToArray(), faceAngleDeviations.ToArray());
                    break;
                case ModelerImplementation.Acis:
                    AcisTessellationInfo.OverrideModelerTessellationInfo = new AcisTessellationInfo(
                        surfaceFactorDeviation, curveFactorDeviation, quality.ToArray(), faceAngleDeviations.ToArray(),
                        edgeFactors.ToArray());
                    break;
            }
        }

        public bool IsOverridden
        {
            get { return isOverridden; }
            set
            {
                if (isOverridden == value) return;

                isOverridden = value;
                // Turning the override off reloads the rows and factors from the modeler's Default
                // and loses edits; any modeler other than Parasolid reloads from the ACIS Default.
                // Turning it on keeps the current values.
                if (!isOverridden)
                {
                    if (modeler == ModelerImplementation.Parasolid)
                        InitializeFrom(ParasolidTessellationInfo.Default);
                    else
                        InitializeFrom(AcisTessellationInfo.Default);
                }
            }
        }

        public double SurfaceFactorDeviation
        {
            get { return surfaceFactorDeviation; }
            set
            {
                // A negative value is ignored without error, leaving the previous factor; the same
                // rule holds for CurveFactorDeviation.
                if (value < 0) return;
                surfaceFactorDeviation = value;
            }
        }

        public double CurveFactorDeviation
        {
            get { return curveFactorDeviation; }
            set
            {
                if (value < 0) return;
                curveFactorDeviation = value;
            }
        }

        /// <summary>
        /// Exposes the live list, so edits to its rows are what Apply reads.
        /// </summary>
        public IList<ModelerTessellationInfoRow> Rows
        {
            get { return rows; }
        }

        public ModelerImplementation ModelerImplementation
        {
            get { return modeler; }
        }

        public bool IsSurfaceFactorDeviationSupported
        {
            get { return isSurfaceFactorDeviationSupported; }
        }

        public bool IsCurveFactorDeviationSupported
        {
            get { return isCurveFactorDeviationSupported; }
        }

        /// <summary>
        /// Two proxies are equal when the override flag, the modeler, both factors (via
        /// Accuracy.EqualDoubles) and every row match pairwise; the support flags are not compared.
        /// </summary>
        public bool Equals(ModelerTessellationInfoProxy other)
        {
            if (ReferenceEquals(this, other)) return true;
            if (other == null) return false;
            if (isOverridden != other.isOverridden) return false;
            if (modeler != other.modeler) return false;
            if (!Accuracy.EqualDoubles(curveFactorDeviation, other.curveFactorDeviation)) return false;
            if (!Accuracy.EqualDoubles(surfaceFactorDeviation, other.surfaceFactorDeviation)) return false;

            if (ReferenceEquals(rows, other.rows)) return true;
            if (rows == null || other.rows == null) return false;
            if (rows.Count != other.rows.Count) return false;

            for (int i = rows.Count - 1; i >= 0; i--)
            {
                if (!rows[i].Equals(other.Rows[i])) return false;
            }

            return true;
        }

        private bool isOverridden;

        private double surfaceFactorDeviation = 1.0;
        private double curveFactorDeviation = 1.0;

        private readonly List<ModelerTessellationInfoRow> rows = new List<ModelerTessellationInfoRow>(11);
        private ModelerImplementation modeler;
        private bool isSurfaceFactorDeviationSupported = true;
        private bool isCurveFactorDeviationSupported = true;
    }
}
