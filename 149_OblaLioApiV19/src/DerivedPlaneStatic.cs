/*
 * Creates DerivedPlane wrappers from a datum plane or from a drawing view plus a derived point.
 * Argument checks run on the caller's thread before any remote call; unwrapping the public
 * wrappers and building the plane happen inside a RemoteObject read that may run on any thread.
 * Each new plane takes its evaluation context from the unwrapped datum or view.
 */
using System;
using System.Linq;
using OblaLio.Geometry;
using DatumPlaneGeometry = OblaLio.Drawing.DatumPlaneGeometry;
using SketchPlaneGeometry = OblaLio.Drawing.ViewPlaneGeometry;
using IDrawingView = OblaLio.Drawing.IDrawingView;

namespace OblaLio.Api.V19
{
    internal class DerivedPlaneStatic : RemoteStatic
    {
        #region Private Fields

        private static DerivedPlaneStatic instance;
        #endregion

        #region Public Properties
        /// <summary>
        /// Created through SingleCall.Create on first use and then reused from the static field for
        /// all later calls.
        /// </summary>
        public static DerivedPlaneStatic Instance
        {
            get { return instance ?? (instance = SingleCall.Create<DerivedPlaneStatic>()); }
        }
        #endregion
        #region Public Methods
        public DerivedPlane CreateDatumPlane(IDatumPlane datum)
        {

            // A null datum throws here, before any remote call is made.
            Argument.ObjectIsNotNull("datum", datum);

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () =>
                    {
                        var nominalDatum = DatumPlaneGeneral.Unwrap("datum", datum);
                        // The plane's context comes from the unwrapped datum, so the plane is
                        // evaluated in that datum's document.
                        return new DerivedPlane(nominalDatum.Context, new DatumPlaneGeometry(nominalDatum));
                    });
        }

        public DerivedPlane CreateViewPlane(DrawingView view, DerivedPoint point)
        {
            Argument.ObjectIsNotNull("view", view);
            Argument.ObjectIsNotNull("point", point);

            // The new plane keeps only the view's context, so the point must come from the same
            // document; a mismatch throws ArgumentException before any remote call.
            if (view.Document != point.Document)
            {
                throw new ArgumentException("The view and point do not belong to the same document.");
            }

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    var nominalView = DrawingView.Unwrap("view", view);
                    // Combines the unwrapped view with point.Subject, the raw derived-point
                    // geometry, rather than with a wrapper.
                    return new DerivedPlane(nominalView.Context, new SketchPlaneGeometry(nominalView, point.Subject));
                });
        }
        #endregion
    }
}
