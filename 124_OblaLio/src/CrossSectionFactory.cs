using OblaLio.Geometry;
using System;
using System.Linq;

namespace OblaLio
{
    public static class CrossSectionFactory
    {
        /// <summary>
        /// Retrieves the section from the underlying parent evaluation if it can - each section can only 
        /// exist once for the same plane (so there is no need to recreate it if it already exists).
        /// </summary>
        public static ICrossSection DemandCrossSection(IEvaluation parent, IDerivedPlanarGeometry cuttingPlane)
        {
            Argument.IsNotNull("null parent", parent);
            Argument.IsNotNull("null cutting plane", cuttingPlane);

            // Reuse keeps a single section per derived plane under a parent; a second Create for
            // the same plane would duplicate it.
            var crossSection = GetCrossSection(parent, cuttingPlane);
            if (crossSection != null)
                return crossSection;

            crossSection = PlanarCrossSection.Create(parent, cuttingPlane);

            return crossSection;
        }

        /// <summary>
        /// Unlike DemandCrossSection, null arguments return null here instead of throwing.
        /// </summary>
        public static ICrossSection GetCrossSection(IEvaluation parent, IDerivedPlanarGeometry cuttingPlane)
        {
            if (parent == null || cuttingPlane == null)
                return null;

            foreach (var crossSection in parent.GetChildren<IPlanarCrossSection>())
            {
                // Matching uses Equals on the plane derivation, so two separately built but equal
                // derivations find the same section.
                if (crossSection.SectionPlaneDerivation.Equals(cuttingPlane))
                    return crossSection;
            }

            return null;
        }
    }
}
