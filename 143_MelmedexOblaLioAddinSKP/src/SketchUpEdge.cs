/*
 * Wraps a native SketchUp edge reference as an IForeignEdge and ties its native teardown to the
 * dispose pattern. Explicit disposal runs the shared teardown with a per-thread flag raised.
 * Finalization runs the same teardown without the flag. Dispose() then suppresses the finalizer so
 * the teardown does not run twice. Equality is by object identity.
 */
using OblaLio.AddInLibrary;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Geometry.GeneralServices;
using OblaLio.Modeler;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Melmedex.OblaLio.Addin.SKP
{
    /// <summary>
    /// This class contains the implementation of the foreign edges
    /// </summary>
    internal partial class SketchUpEdge : SketchUpTopology, IForeignEdge, IDisposable
    {
        private unsafe SUEdgeRef* m_edgePtr;
        private ITrimmedCurve m_trimmedCurve;
        private NonUniformScale m_nuScale;
        private Set<IForeignFin> m_fins;
        /// <summary>
        /// Static, so one table is shared by every edge instance on every thread, keyed by int.
        /// </summary>
        private static WeakDictionary<int, SketchUpEdge> m_edgeTable = new WeakDictionary<int, SketchUpEdge>(CompactionPolicy.Periodic, 100);
        /// <summary>
        /// Per-thread, so a dispose in progress on one thread is never seen as in progress on
        /// another.
        /// </summary>
        [ThreadStatic]
        static bool inDispose;

        void DisposeImplementation()
        {
            // Restoring the saved value instead of clearing it keeps the flag true for an outer
            // dispose when disposals nest on the same thread, and the finally resets it even if
            // teardown throws.
            bool inDisposeSave = inDispose;
            try
            {
                inDispose = true;
                DisposeFinalizeImplementation();
            }
            finally
            {
                inDispose = inDisposeSave;
            }
        }
#pragma warning disable 1591

        public virtual bool IsReversed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Always false in this class; a subclass may override it.
                return false;
            }
        }

        public virtual ITrimmedCurve TrimmedCurve
        {
            set
            {
                throw new NotImplementedException("Not implemented");
            }
        }

        public virtual IForeignVertex Start
        {
            set
            {
                throw new NotImplementedException("Not implemented");
            }
        }

        public virtual IForeignVertex End
        {
            set
            {
                throw new NotImplementedException("Not implemented");
            }
        }

        public virtual void AddFin(IForeignFin fin)
        {
            throw new NotImplementedException("Not implemented");
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Equals(IForeignEdge other)
        {
            // Identity only: any other object, or null, compares unequal.
            return ReferenceEquals(this, other);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // When disposing is true, teardown runs with the flag raised; when false, the same
            // teardown runs and the flag is left as it is.
            if (disposing)
            {
                DisposeImplementation();
                return;
            }
            DisposeFinalizeImplementation();
        }

#pragma warning restore 1591

        /// <summary>Destroys the cloaked object</summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Teardown has already run, so the finalizer is suppressed to avoid a second pass over
            // the native reference.
            GC.SuppressFinalize(this);
        }
    }
}
