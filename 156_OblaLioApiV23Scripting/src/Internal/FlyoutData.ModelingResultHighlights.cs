/*
 * Turns the result of a modeling command into the objects a flyout shows for the entities that
 * command created. Each overload first checks the result's Success flag and returns an empty list
 * on failure, so callers can always enumerate the return value. On success, each created entity is
 * passed through RemoveWrapper and then cast to dynamic, so the AddUI overload for that entity is
 * picked at run time from its actual type. The overloads in this file only collect and concatenate
 * what those per-entity overloads return.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;

namespace OblaLio.Api.V23.Scripting.Internal
{
    public partial class FlyoutData : OblaLio.Api.Scripting.IFlyoutData
    {
        /// <summary>
        /// Visits created bodies in the order CreatedBodies yields them and appends each body's
        /// items, so two bodies giving one item each produce a two-item list.
        /// </summary>
        private IEnumerable<object> AddUI(ExtrudeFacesResult result)
        {
            List<object> list = new List<object>();
            List<object> returned;
            if (result.Success)
            {
                foreach (IDesignBody designBody in result.CreatedBodies)
                {
                    // Because the argument is dynamic, overload resolution happens at run time
                    // against the unwrapped object's type, and the binder throws a
                    // RuntimeBinderException if no AddUI overload accepts that type.
                    list.AddRange(this.AddUI(RemoveWrapper(designBody) as dynamic));
                }
                returned = list;
            }
            else
            {
                // A failed command still returns the fresh empty list, never null.
                returned = list;
            }

            return returned;
        }

        /// <summary>
        /// Same pattern as the face extrusion, but it walks the faces the round created instead of
        /// bodies.
        /// </summary>
        private IEnumerable<object> AddUI(ConstantRoundResult result)
        {
            List<object> list = new List<object>();
            List<object> returned;
            if (result.Success)
            {
                foreach (IDesignFace designFace in result.CreatedFaces)
                {
                    list.AddRange(this.AddUI(RemoveWrapper(designFace) as dynamic));
                }
                returned = list;
            }
            else
            {
                returned = list;
            }

            return returned;
        }

        /// <summary>
        /// Collects items for the bodies split off by the detach, in their enumeration order.
        /// </summary>
        private IEnumerable<object> AddUI(DetachFacesResult result)
        {
            List<object> list = new List<object>();
            List<object> returned;
            if (result.Success)
            {
                foreach (IDesignBody designBody in result.CreatedBodies)
                {
                    list.AddRange(this.AddUI(RemoveWrapper(designBody) as dynamic));
                }
                returned = list;
            }
            else
            {
                returned = list;
            }

            return returned;
        }

        /// <summary>
        /// Appends all body items before any sketch curve items, so the flyout order follows that
        /// sequence rather than creation order.
        /// </summary>
        private IEnumerable<object> AddUI(SetViewModeCommandResult result)
        {
            List<object> list = new List<object>();
            if (result.Success)
            {
                foreach (IDesignBody designBody in result.CreatedBodies)
                {
                    list.AddRange(this.AddUI(RemoveWrapper(designBody) as dynamic));
                }

                foreach (IDesignCurve designCurve in result.CreatedSketches)
                {
                    list.AddRange(this.AddUI(RemoveWrapper(designCurve) as dynamic));
                }
            }

            return list;
        }

        /// <summary>
        /// On success the nested call's sequence is returned as is and the local list is used only
        /// for the failure case.
        /// </summary>
        private IEnumerable<object> AddUI(ExtrudeSolidBodyResult result)
        {
            List<object> list = new List<object>();
            IEnumerable<object> enumerable;
            if (result.Success)
            {
                enumerable = this.AddUI(RemoveWrapper(result.CreatedBody) as dynamic);
            }
            else
            {
                enumerable = list;
            }

            return enumerable;
        }

        /// <summary>
        /// Same single-body pattern as the solid extrusion: one created body, dispatched at run
        /// time.
        /// </summary>
        private IEnumerable<object> AddUI(PlanarBodyResult result)
        {
            List<object> list = new List<object>();
            IEnumerable<object> enumerable;
            if (result.Success)
            {
                enumerable = this.AddUI(RemoveWrapper(result.CreatedBody) as dynamic);
            }
            else
            {
                enumerable = list;
            }

            return enumerable;
        }

        /// <summary>
        /// The rectangular surface gives one created body, which is handled the same way.
        /// </summary>
        private IEnumerable<object> AddUI(RectangularSurfaceResult result)
        {
            List<object> list = new List<object>();
            IEnumerable<object> enumerable;
            if (result.Success)
            {
                enumerable = this.AddUI(RemoveWrapper(result.CreatedBody) as dynamic);
            }
            else
            {
                enumerable = list;
            }

            return enumerable;
        }

        /// <summary>
        /// A failed surface result again yields the empty local list.
        /// </summary>
        private IEnumerable<object> AddUI(SurfaceBodyResult result)
        {
            List<object> list = new List<object>();
            IEnumerable<object> enumerable;
            if (result.Success)
            {
                enumerable = this.AddUI(RemoveWrapper(result.CreatedBody) as dynamic);
            }
            else
            {
                enumerable = list;
            }

            return enumerable;
        }

        /// <summary>
        /// Each created datum plane is dispatched on its own, and the results are joined in
        /// CreatedPlanes order.
        /// </summary>
        private IEnumerable<object> AddUI(DatumPlaneResult result)
        {
            List<object> list = new List<object>();
            List<object> returned;
            if (result.Success)
            {
                foreach (IDatumPlane datumPlane in result.CreatedPlanes)
                {
                    list.AddRange(this.AddUI(RemoveWrapper(datumPlane) as dynamic));
                }
                returned = list;
            }
            else
            {
                returned = list;
            }

            return returned;
        }
    }
}
