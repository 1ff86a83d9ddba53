/*
 * Static facade over one lazily created UnsupportedWindowMethodsStatic instance: both events and
 * all three methods forward straight to it, and each event handler is wrapped in an
 * EventHandlerShim first.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Unsupported
{
    public class WindowMethods
    {
        private static UnsupportedWindowMethodsStatic factory;

        public static event EventHandler<SubjectEventArgs<Window>> WindowMouseDoubleClick
        {
            add
            {
                Static.Add_WindowMouseDoubleClick(new EventHandlerShim<SubjectEventArgs<Window>>(value));
            }
            remove
            {
                // A new shim is built for removal, not the one created when the handler was added.
                Static.Remove_WindowMouseDoubleClick(new EventHandlerShim<SubjectEventArgs<Window>>(value));
            }
        }

        public static event EventHandler<SubjectEventArgs<DatumPlane>> WindowActiveToolDatumCreated
        {
            add
            {
                Static.Add_WindowActiveToolDatumCreated(new EventHandlerShim<SubjectEventArgs<DatumPlane>>(value));
            }
            remove
            {
                Static.Remove_WindowActiveToolDatumCreated(new EventHandlerShim<SubjectEventArgs<DatumPlane>>(value));
            }
        }

        /// <summary>
        /// Created on first use through SingleCall.Create, then kept in factory and reused for
        /// every later call.
        /// </summary>
        private static UnsupportedWindowMethodsStatic Static
        {
            get
            {
                if (factory == null)
                    factory = SingleCall.Create<UnsupportedWindowMethodsStatic>();
                return factory;
            }
        }


        /// <summary>
        /// Passes the window and the map from design body to matrix through unchanged.
        /// </summary>
        public static void SetTemporaryDesignBodyTransform(Window window,
            IDictionary<IDesignBody, Matrix> desBodyTransforms)
        {
            Static.SetTemporaryDesignBodyTransform(window, desBodyTransforms);
        }

        public static void ResetTemporaryDesignBodyTransform(Window window, ICollection<IDesignBody> desBodies)
        {
            Static.ResetTemporaryDesignBodyTransform(window, desBodies);
        }

        public static void AddLayoutCurvesToDatum(Window window, IDatumPlane datum, bool enable)
        {
            Static.AddLayoutCurvesToDatum(window, datum, enable);
        }
    }
}
