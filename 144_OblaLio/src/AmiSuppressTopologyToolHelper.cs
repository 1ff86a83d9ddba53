/*
 * Finds the short edges of a body that could be suppressed, and lists the edges already marked as
 * defeatured. The size limit is resolved in order: the caller's tolerance, then the body's mesh
 * settings, then a per-master cache, and finally a value computed from the default mesh settings,
 * which is then stored in the cache. Edges already in the settings' SuppressedEdges are left out
 * of both results. The cache dictionary is shared by the caller across calls, so occurrences of
 * one master body compute their default only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio
{
    using BriveVik = OblaLio.ElroNia;

    public static class AmiSuppressTopologyToolHelper
    {
        public static ICollection<INominalEdge> GetSuppressibleEdges(
            INominalBody body,
            ref IDictionary<INominalBody, double> cachedDefeatureSizes,
            double? tolerance = null)
        {
            var result = new HashSet<INominalEdge>();

            var bodySettings = AnalysisMeshBodySettings.GetSettings(body);
            if (!tolerance.HasValue)
            {
                double? calculatedDefeaturing;
                if (bodySettings != null)
                {
                    calculatedDefeaturing = bodySettings.DefeaturingTolerance;
                }
                else
                {
                    // The cache is keyed by the master body rather than the occurrence, so every
                    // occurrence of the same master reuses one computed tolerance.
                    var bodyMaster = Occurrence.GetMaster<INominalBody>(body);
                    if (cachedDefeatureSizes.ContainsKey(bodyMaster))
                    {
                        calculatedDefeaturing = cachedDefeatureSizes[bodyMaster];
                    }
                    else
                    {
                        calculatedDefeaturing = CalculateDefaultDefeatureSize(body, bodyMaster, ref cachedDefeatureSizes);
                    }
                }

                // When no tolerance can be resolved (no defaults, or no parseable value), the
                // result is an empty set and no edge is tested.
                if (!calculatedDefeaturing.HasValue)
                {
                    return result;
                }
                tolerance = calculatedDefeaturing;
            }

            foreach (INominalEdge edge in body.Edges)
            {
                // Length is read from the master edge's modeler curve, so occurrences measure the
                // same as their master. Example: with tolerance 0.5, an edge of length 0.3
                // compares below zero and is added unless it is in SuppressedEdges.
                var edgeLength = ((ITrimmedCurve)((IDesignEdge)Occurrence.GetMaster<INominalEdge>(edge)).ModelerEdge).Length;
                if (Accuracy.CompareLength(edgeLength, tolerance.Value) < 0 &&
                    (bodySettings == null || !bodySettings.SuppressedEdges.Contains(edge)))
                {
                    result.Add(edge);
                }
            }
            return result;
        }

        public static ICollection<INominalEdge> GetDefeaturedEdges(INominalBody body)
        {
            var result = new List<INominalEdge>();
            var bodySettings = AnalysisMeshBodySettings.GetSettings(body);
            if (bodySettings == null)
            {
                return result;
            }
            // Entities with the Defeatured state are taken from the body's children and cast to
            // edges.
            foreach (var edge in AmiMeshHelper.GetChildEntitiesWithState(body, MelmedexMeshState.Defeatured, BriveVik.ComponentReferences.eTopologyType.Edge)
                                    .Select(item => item as INominalEdge))
            {
                // The parent check keeps only edges that belong to this body.
                if (edge.GetParent<INominalBody>() == body &&
                    !bodySettings.SuppressedEdges.Contains(edge))
                {
                    result.Add(edge);
                }
            }
            return result;
        }
        /// <summary>
        /// Builds the body's default mesh settings, adjusts them for a solid or sweepable body with
        /// no overrides, and parses the "DefeaturingTolerance" string. Returns null when there are
        /// no defaults.
        /// </summary>
        private static double? CalculateDefaultDefeatureSize(INominalBody body, INominalBody bodyMaster, ref IDictionary<INominalBody, double> cachedDefeatureSizes)
        {
            double? remove = null;
            double regionOfInfluence;
            var defaultsForBody = AmiMeshHelper.CalculateMeshSettingsDefaultsForBody(body, out regionOfInfluence, true);
            if (defaultsForBody.Count == 0)
            {
                return remove;
            }
            bool isSolidBody = AmiMeshSettingsHelper.IsSolidBody(body);
            var inputs = AnalysisMeshDataContainer.GetInputs(bodyMaster.Definition.Document);
            bool isSweepable = inputs.IsBodySweepable(body);
            AmiMeshSettingsHelper.AdjustDefaultsForBody(isSolidBody, isSweepable, EmptyDictionary<string, string>.Default, ref defaultsForBody);
            double defaultDefeaturingTolerance = 0.0;
            // The value is cached only when the key exists and parses, so a missing or unparseable
            // value is recomputed on every call and yields null.
            if (defaultsForBody.ContainsKey("DefeaturingTolerance") && double.TryParse(defaultsForBody["DefeaturingTolerance"], out defaultDefeaturingTolerance))
            {
                remove = defaultDefeaturingTolerance;
                cachedDefeatureSizes[bodyMaster] = defaultDefeaturingTolerance;
            }
            return remove;
        }
    }
}
