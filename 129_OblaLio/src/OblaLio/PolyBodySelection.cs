using OblaLio.Modeler;
using System;
using System.Timers;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Exception = System.Exception;
namespace OblaLio
{
    /// <summary>
    /// Owns a 24-byte native PolyBodySelectionImpl and frees it on disposal.
    /// </summary>
    internal class PolyBodySelection : IMeshSelection
    {
        public unsafe PolyBodySelectionImpl* impl;

        /// <summary>
        /// Takes ownership of a selection produced by the set operations. Disposing this object
        /// frees it.
        /// </summary>
        private unsafe PolyBodySelection(PolyBodySelectionImpl* imp)
        {
            impl = imp;
        }

        //
        // Overview:
        //     Constructor ensures the selection will be created properly.     
        //
        // Remarks:
        //     It is necessary for safe releasing of PolyBodySelectionImpl
        //     to avoid memory leakage.
        public unsafe PolyBodySelection(IMeshBody polyBody, int[] indices)
        {
            // If ConstructSelection throws, constructed is still false, and the finally block frees the
            // block just allocated. On success, ownership passes to this object. A failed
            // allocation leaves impl null, and ReleaseImpl skips null.
            PolyBodySelectionImpl* impl = (PolyBodySelectionImpl*)Module1.@new(24uL);
            bool constructed = false;
            PolyBodySelectionImpl* result;
            try
            {
                if (impl != null)
                {
                    // The body must be a PolyBody, or the cast throws. Its m_tid0 identifies it to
                    // the engine.
                    ulong tid = ((PolyBody)polyBody).m_tid0;
                    // indices may be null: CreateSelection(meshBody) passes null.
                    result = Module1.ConstructSelection(impl, tid, indices);
                }
                else
                {
                    result = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(impl, 24uL);
                }
            }
            this.impl = result;
        }

        ~PolyBodySelection()
        {
            Dispose(false);
        }
        
        //
        // Overview:
        //     It is necessary to get the correct destruction of this selection's object.
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseManaged();
                return;
            }
            ReleaseImpl();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void ReleaseManaged()
        {
            ReleaseImpl();
        }

        private unsafe void ReleaseImpl()
        {
            PolyBodySelectionImpl* p = impl;
            if (p != null)
            {
                // The index vector inside the block is destroyed first, and the 24-byte block is
                // freed after it.
                Module1.DestroyIndexVector((std.IndexVector*)p);
                Module1.delete(p, 24uL);
            }
        }

        //
        // Overview:
        //     True when the selection holds no index: its vector's first and last pointers (the
        //     block's first two words) are equal. A selection with no native block holds none.
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Empty()
        {
            PolyBodySelectionImpl* p = impl;
            if (p == null)
            {
                return true;
            }
            return *(long*)p == *((long*)p + 1);
        }

        //
        // Overview:
        //     Using of bool operations with Selection's objects is highly recommended.
        public virtual unsafe IMeshSelection Unite(IMeshSelection other)
        {
            // The result is a new selection with its own native data. Both operands stay with
            // their owners and still need disposing. other must be a PolyBodySelection.
            return new PolyBodySelection(Module1.UniteSelections(impl, ((PolyBodySelection)other).impl));
        }

        //
        // Overview:
        //     Using of bool operations with Selection's objects is highly recommended.
        public virtual unsafe IMeshSelection Subtract(IMeshSelection other)
        {
            return new PolyBodySelection(Module1.SubtractSelections(impl, ((PolyBodySelection)other).impl));
        }

        //
        // Overview:
        //     Using of bool operations with Selection's objects is highly recommended.
        public virtual unsafe IMeshSelection Intersect(IMeshSelection other)
        {
            return new PolyBodySelection(Module1.IntersectSelections(impl, ((PolyBodySelection)other).impl));
        }
    }
}
