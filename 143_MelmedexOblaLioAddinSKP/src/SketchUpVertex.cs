/*
 * Wraps a native SketchUp vertex reference as an IForeignVertex and ties its native teardown to
 * the dispose pattern. Explicit disposal raises a per-thread flag around the shared teardown,
 * finalization runs it without the flag, and Dispose() suppresses the finalizer afterwards.
 * Equality is by object identity, and the reported tolerance is zero.
 */
using OblaLio.AddInLibrary;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Melmedex.OblaLio.Addin.SKP
{
    /// <summary>
    /// This class contains the implementation of the foreign vertex
    /// </summary>
    internal partial class SketchUpVertex : SketchUpTopology, IForeignVertex, IDisposable
    {
        private unsafe SUVertexRef* m_vtxPtr;
        private NonUniformScale m_nuScale;
        /// <summary>
        /// Static, so one table is shared by every vertex instance on every thread, keyed by int.
        /// </summary>
        private static WeakDictionary<int, SketchUpVertex> m_vertexTable = new WeakDictionary<int, SketchUpVertex>(CompactionPolicy.Periodic, 100);
        [ThreadStatic]
        static bool inDispose;

        void DisposeImplementation()
        {
            // Saving and restoring keeps an outer dispose on this thread flagged when disposals
            // nest, and the finally resets the flag even if teardown throws.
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

        public virtual Point3D Position
        {
            set
            {
                throw new System.NotImplementedException("Not implemented");
            }
        }

        public virtual double Tolerance
        {
            get
            {
                // Always zero in this class unless a subclass overrides it.
                return 0.0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Equals(IForeignVertex other)
        {
            // Identity only: any other object, or null, compares unequal.
            return ReferenceEquals(this, other);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The true path comes from Dispose() and raises the flag; the false path runs the same
            // teardown with the flag left untouched.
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
            // Called after teardown so the finalizer cannot repeat it.
            GC.SuppressFinalize(this);
        }
    }
}
