/*
 * Turns the result of each sketch, datum and facet command into a list of objects by overloading
 * AddUI on the result type. A failed result always yields an empty list. Results that report
 * modified meshes, and facet conversion, add each unwrapped mesh to the list directly. Results
 * that report created geometry send each unwrapped item through another AddUI overload, and its
 * output becomes part of the returned list.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;

namespace OblaLio.Api.V23.Scripting.Internal
{
    public partial class FlyoutData : OblaLio.Api.Scripting.IFlyoutData
    {
        #region Facet Resuslt Commands

        /// <summary>
        /// Each created curve is unwrapped and passed through AddUI, and the lists that come back
        /// are joined with AddRange into one flat list, so three curves that each yield one object
        /// give three entries.
        /// </summary>
        private IEnumerable<Object> AddUI(SketchCurveResult result)
        {
            List<object> returnValue = new List<object>();
            if (result.Success)
            {
                foreach (IWireCurve curve in result.CreatedCurve)
                {
                    returnValue.AddRange(AddUI(RemoveWrapper(curve)));
                }
            }
            return returnValue;
        }

        /// <summary>
        /// The empty list is returned only on failure; on success the nested AddUI result is
        /// returned as is, not copied into returnValue.
        /// </summary>
        private IEnumerable<Object> AddUI(DatumOriginResult result)
        {
            List<object> returnValue = new List<object>();

            if (result.Success)
            {
                return AddUI(RemoveWrapper(result.CreatedOrigin));
            }

            return returnValue;
        }


        /// <summary>
        /// Modified meshes are unwrapped and added as they are, with no further AddUI pass, so two
        /// modified meshes give exactly two entries.
        /// </summary>
        private IEnumerable<Object> AddUI(FacetAutoFixResult result)
        {
            List<object> returnValue = new List<object>();
            if (result.Success)
            {
                foreach (IDesignMesh mesh in result.ModifiedMeshes)
                {
                    returnValue.Add(RemoveWrapper(mesh));
                }
            }
            return returnValue;
        }

        private IEnumerable<Object> AddUI(FacetFixIntersectionsResult result)
        {
            List<object> returnValue = new List<object>();
            if (result.Success)
            {
                foreach (IDesignMesh mesh in result.ModifiedMeshes)
                {
                    returnValue.Add(RemoveWrapper(mesh));
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Although these are created meshes, they are added directly like the modified meshes of
        /// the fix results, unlike the shell and shrinkwrap results, which recurse.
        /// </summary>
        private IEnumerable<Object> AddUI(FacetConvertResult result)
        {
            List<object> returnValue = new List<object>();
            if (result.Success)
            {
                foreach (IDesignMesh mesh in result.CreatedMeshes)
                {
                    returnValue.Add(RemoveWrapper(mesh));
                }
            }
            return returnValue;
        }

        /// <summary>
        /// A successful result with no plane still yields an empty list, because both conditions
        /// must hold before the plane is passed on.
        /// </summary>
        private IEnumerable<Object> AddUI(CalculateProjectedAreaResult result)
        {
            if (result.Success && result.Plane != null)
                return AddUI(RemoveWrapper(result.Plane));
            return new List<object>();
        }

        /// <summary>
        /// A single created mesh is unwrapped and its AddUI output is returned directly; merge and
        /// subtract follow the same path.
        /// </summary>
        private IEnumerable<Object> AddUI(FacetIntersectResult result)
        {
            List<object> returnValue = new List<object>();
            if (result.Success)
            {
                return AddUI(RemoveWrapper(result.CreatedMesh));
            }
            return returnValue;
        }

        private IEnumerable<Object> AddUI(FacetMergeResult result)
        {
            List<object> returnValue = new List<object>();
            if (result.Success)
            {
                return AddUI(RemoveWrapper(result.CreatedMesh));
            }
            return returnValue;
        }

        /// <summary>
        /// Each created mesh goes through AddUI and the outputs are joined, so one mesh may add
        /// zero or several entries.
        /// </summary>
        private IEnumerable<Object> AddUI(FacetShellResult result)
        {
            List<object> returnValue = new List<object>();
            if (result.Success)
            {
                foreach (IDesignMesh mesh in result.CreatedMeshes)
                {
                    returnValue.AddRange(AddUI(RemoveWrapper(mesh)));
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Same flattening as the shell result, applied to each mesh the shrinkwrap created.
        /// </summary>
        private IEnumerable<Object> AddUI(ShrinkwrapResult result)
        {
            List<object> returnValue = new List<object>();
            if (result.Success)
            {
                foreach (IDesignMesh mesh in result.CreatedMeshes)
                {
                    returnValue.AddRange(AddUI(RemoveWrapper(mesh)));
                }
            }
            return returnValue;
        }

        private IEnumerable<Object> AddUI(FacetSubtractResult result)
        {
            List<object> returnValue = new List<object>();
            if (result.Success)
            {
                return AddUI(RemoveWrapper(result.CreatedMesh));
            }
            return returnValue;
        }

        /// <summary>
        /// Same direct-add rule as the auto-fix result: one entry per modified mesh.
        /// </summary>
        private IEnumerable<Object> AddUI(FacetFixOverConnectionsResult result)
        {
            List<object> returnValue = new List<object>();
            if (result.Success)
            {
                foreach (IDesignMesh mesh in result.ModifiedMeshes)
                {
                    returnValue.Add(RemoveWrapper(mesh));
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Holes fixes follow the direct-add rule, so the list length equals the number of modified
        /// meshes.
        /// </summary>
        private IEnumerable<Object> AddUI(FacetFixHolesResult result)
        {
            List<object> returnValue = new List<object>();
            if (result.Success)
            {
                foreach (IDesignMesh mesh in result.ModifiedMeshes)
                {
                    returnValue.Add(RemoveWrapper(mesh));
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Sharps fixes also add each unwrapped modified mesh directly; on failure the list stays
        /// empty.
        /// </summary>
        private IEnumerable<Object> AddUI(FacetFixSharpsResult result)
        {
            List<object> returnValue = new List<object>();
            if (result.Success)
            {
                foreach (IDesignMesh mesh in result.ModifiedMeshes)
                {
                    returnValue.Add(RemoveWrapper(mesh));
                }
            }
            return returnValue;
        }
        #endregion
    }
}
