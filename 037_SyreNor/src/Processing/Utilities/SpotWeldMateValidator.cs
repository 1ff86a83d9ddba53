using System.Collections.Generic;
using System.Linq;
using SyreNor.TransferComponents;
using SyreNor.TransferObjects;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;

namespace SyreNor.Processing.Utilities
{
    /// <summary>
    /// Validates whether spot weld hardpoint data matches upon other body information.
    /// </summary>
    internal static class SpotWeldMateValidator
    {
        /// <summary>
        /// For each transfer spot weld that contains a mate, determines whether other transfer spot welds
        /// in the hierarchy contain data that confirms that the mate is real.
        /// </summary>
        /// <param name="rootAssembly">The assembly containing all transfer components.</param>
        public static void Validate(TransferAssemblyComponent rootAssembly)
        {
            // Welds are keys of a dictionary, so each weld must be held by only one body. A
            // duplicate makes Dictionary.Add throw.
            Dictionary<TransferSpotWeld, TransferStandardBodyComponent> weldToParent = GetAllSpotWelds(rootAssembly);

            foreach (KeyValuePair<TransferSpotWeld, TransferStandardBodyComponent> outerEntry in weldToParent)
            {
                TransferSpotWeld tsw = outerEntry.Key;
                bool thisWeldIsMated = false;
                foreach (KeyValuePair<TransferSpotWeld, TransferStandardBodyComponent> innerEntry in weldToParent)
                {
                    TransferSpotWeld other = innerEntry.Key;

                    // A weld is never counted as its own mate.
                    if (ReferenceEquals(tsw, other))
                    {
                        // Equal references, go to next iteration.
                        continue;
                    }

                    // A weld is mated when its MasterSpotWeld map has an entry for another weld's
                    // owner face, and that entry's point equals the other weld's HardPoint
                    // exactly. No tolerance is applied.
                    if (tsw.WeldPoint.MasterSpotWeld.TryGetValue(other.OwnerFace, out SurfaceEvaluation surfaceEval))
                    {
                        if (surfaceEval != null && surfaceEval.Point == other.HardPoint)
                        {
                            thisWeldIsMated = true;
                        }
                    }
                }

                if (!thisWeldIsMated)
                {
                    // Remove this unmated spot weld from the parent transfer body component.
                    outerEntry.Value.SpotWelds.Remove(tsw);
                }
            }
        }

        /// <summary>
        /// Collects all transfer spot welds in the assembly and maps them to their parent body component.
        /// </summary>
        /// <param name="rootAssembly">The assembly containing all transfer component.</param>
        /// <returns>A dictionary of spot welds to their parent body components.</returns>
        private static Dictionary<TransferSpotWeld, TransferStandardBodyComponent> GetAllSpotWelds(TransferAssemblyComponent rootAssembly)
        {
            Dictionary<TransferSpotWeld, TransferStandardBodyComponent> allSpotWelds = new Dictionary<TransferSpotWeld, TransferStandardBodyComponent>();

            List<TransferPartComponent> parts = TransferAssemblyComponent
                .GetAllPartComponents(rootAssembly).OfType<TransferPartComponent>().ToList();

            foreach (TransferPartComponent transferPart in parts)
            {
                // Only direct children of each part are searched. Welds on bodies nested deeper
                // are not collected.
                foreach (ITransferComponent child in transferPart.ChildComponents)
                {
                    if (child is TransferStandardBodyComponent transferBody)
                    {
                        foreach (TransferSpotWeld weld in transferBody.SpotWelds)
                        {
                            allSpotWelds.Add(weld, transferBody);
                        }
                    }
                }
            }

            return allSpotWelds;
        }
    }
}
