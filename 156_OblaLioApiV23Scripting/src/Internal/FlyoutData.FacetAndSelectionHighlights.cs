/*
 * These AddUI overloads turn the outcome of a facet, datum, extraction or selection operation into
 * a flat sequence of objects for the UI. The result overloads give nothing when the operation
 * failed. On success they unwrap each created item with RemoveWrapper and either add it directly
 * or pass it on to another AddUI overload. The selection overloads keep only evaluations that are
 * alive and whose context document is the active interaction window's document, so items from any
 * other open document are dropped.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using OblaLio.Api.V23.Scripting;
    using OblaLio.Api.V23.Scripting.Commands.CommandResults;
    using OblaLio.Api.V23.Scripting.PowerSelection;
    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Api.V23.Unsupported;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using SelectionPoint = OblaLio.Api.V23.Scripting.Selection.SelectionPoint;

    public partial class FlyoutData : OblaLio.Api.Scripting.IFlyoutData
    {
        /// <summary>
        /// A failed result gives an empty list. A successful one adds one unwrapped entry per
        /// created mesh, in the order CreatedMeshes enumerates them. The reduce, split and thicken
        /// overloads below work the same way.
        /// </summary>
        private IEnumerable<object> AddUI(FacetSmoothResult result)
        {
            List<object> list = new List<object>();
            if (result.Success)
            {
                foreach (IDesignMesh mesh in result.CreatedMeshes)
                {
                    list.Add(RemoveWrapper(mesh));
                }
            }
            return list;
        }

        private IEnumerable<object> AddUI(FacetReduceResult result)
        {
            List<object> list = new List<object>();
            if (result.Success)
            {
                foreach (IDesignMesh mesh in result.CreatedMeshes)
                {
                    list.Add(RemoveWrapper(mesh));
                }
            }
            return list;
        }

        private IEnumerable<object> AddUI(FacetSplitResult result)
        {
            List<object> list = new List<object>();
            if (result.Success)
            {
                foreach (IDesignMesh mesh in result.CreatedMeshes)
                {
                    list.Add(RemoveWrapper(mesh));
                }
            }
            return list;
        }

        /// <summary>
        /// A join yields a single mesh, so the list holds at most one entry.
        /// </summary>
        private IEnumerable<object> AddUI(FacetJoinResult result)
        {
            List<object> list = new List<object>();
            if (result.Success)
            {
                list.Add(RemoveWrapper(result.CreatedMesh));
            }
            return list;
        }

        /// <summary>
        /// Separation reports its output through CreatedBodies rather than CreatedMeshes, but each
        /// one is still enumerated as an IDesignMesh.
        /// </summary>
        private IEnumerable<object> AddUI(FacetSeparateResult result)
        {
            List<object> list = new List<object>();
            if (result.Success)
            {
                foreach (IDesignMesh mesh in result.CreatedBodies)
                {
                    list.Add(RemoveWrapper(mesh));
                }
            }
            return list;
        }

        private IEnumerable<object> AddUI(FacetThickenResult result)
        {
            List<object> list = new List<object>();
            if (result.Success)
            {
                foreach (IDesignMesh mesh in result.CreatedMeshes)
                {
                    list.Add(RemoveWrapper(mesh));
                }
            }
            return list;
        }

        /// <summary>
        /// On success the result is whatever the AddUI overload for the unwrapped line returns. The
        /// local list is only returned on failure.
        /// </summary>
        private IEnumerable<object> AddUI(DatumLineResult result)
        {
            List<object> list = new List<object>();
            if (result.Success)
            {
                return AddUI(RemoveWrapper(result.CreatedLine));
            }
            return list;
        }

        private IEnumerable<object> AddUI(DatumPointResult result)
        {
            new List<object>();
            if (result.Success)
            {
                return AddUI(RemoveWrapper(result.CreatedPoint));
            }
            return new List<object>();
        }

        /// <summary>
        /// Each selected item is unwrapped and expanded through AddUI, and the expansions are
        /// concatenated in item order. The cast requires the power selection to also be an
        /// IScriptSelection; otherwise it throws InvalidCastException.
        /// </summary>
        private IEnumerable<object> AddUI(IPowerSelection powerSelection)
        {
            List<object> list = new List<object>();
            foreach (IDocObject item in ((IScriptSelection)powerSelection).Items)
            {
                list.AddRange(AddUI(RemoveWrapper(item)));
            }
            return list;
        }

        /// <summary>
        /// The curve is wrapped over its full parameter range. The cast to object makes overload
        /// resolution pick an overload taking object, so this ICurve overload does not call itself.
        /// </summary>
        private IEnumerable<object> AddUI(ICurve curve)
        {
            return AddUI((object)new TrimmedCurve(curve, curve.Parameterization.Range));
        }

        /// <summary>
        /// This is an iterator, so the validity and active-window checks run only when the caller
        /// enumerates the sequence, not when the method is called.
        /// </summary>
        private IEnumerable<object> AddUI(ISelection selection)
        {
            if (selection.IsValid())
            {
                foreach (IEvaluation item in SelectionMethods.GetEvaluations(selection))
                {
                    if (NominalHelper.IsAlive(item) && (item.Context.Document == InteractionWindow.ActiveWindow.Document))
                    {
                        yield return item;
                    }
                }
            }
        }

        private IEnumerable<object> AddUI(SelectionPoint selection)
        {
            if (selection.IsValid())
            {
                foreach (IEvaluation item in SelectionMethods.GetEvaluations(selection))
                {
                    if (NominalHelper.IsAlive(item) && (item.Context.Document == InteractionWindow.ActiveWindow.Document))
                    {
                        yield return item;
                    }
                }
            }
            // This check sits outside the IsValid block, so a selection that is invalid but has a
            // point still yields that point, after any evaluations.
            if (selection.HasPoint)
            {
                yield return RemoveWrapper(selection.Point);
            }
        }

        private IEnumerable<object> AddUI(VolumeExtractResult result)
        {
            var list = new List<object>();
            // A null CreatedVolumes is treated like a failure, giving an empty list instead of a
            // NullReferenceException. The midsurface and beam overloads below apply the same guard
            // to their own collections.
            if (!result.Success || result.CreatedVolumes == null)
                return list;
            foreach (IDesignBody volume in result.CreatedVolumes)
            {
                list.AddRange(AddUI(RemoveWrapper(volume)));
            }
            return list;
        }

        private IEnumerable<object> AddUI(MidsurfaceResult result)
        {
            var list = new List<object>();
            if (!result.Success || result.CreatedMidsurfaces == null)
                return list;
            foreach (IDesignBody midsurface in result.CreatedMidsurfaces)
            {
                list.AddRange(AddUI(RemoveWrapper(midsurface)));
            }
            return list;
        }

        private IEnumerable<object> AddUI(ExtractBeamResult result)
        {
            var list = new List<object>();
            if (!result.Success || result.CreatedBeams == null)
                return list;
            foreach (IBeam beam in result.CreatedBeams)
            {
                list.AddRange(AddUI(RemoveWrapper(beam)));
            }
            return list;
        }
    }
}
