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
    internal partial class PolyBody : IMeshBody
    {
        /// <summary>
        /// Native solid handle. Zero means there is no body: IsDisposed is true, and every query
        /// below takes its fallback value.
        /// </summary>
        internal ulong m_ptSolid;

        /// <summary>
        /// This is the id passed to the engine when a selection is built on this body.
        /// CompleteSolid swaps it with the model's counter.
        /// </summary>
        internal ulong m_tid0;

        //
        // Overview:
        //     Query parameter.
        internal ulong m_query;

        //
        //
        // Overview:
        //     Boolean variable showing whether the precision is set for this mesh.
        internal bool m_precisionIsSet;

        //
        //
        // Overview:
        //     This constructor can be useful in case of inheriting.
        internal PolyBody()
        {
            m_ptSolid = 0uL;
            m_query = 0uL;
            m_precisionIsSet = false;
        }

        //
        //
        // Overview:
        //     This constructor can be useful in case of inheriting.
        public PolyBody(ulong ptSolid)
        {
            m_ptSolid = ptSolid;
            m_query = 0uL;
            m_precisionIsSet = false;
        }

        ~PolyBody()
        {
            Dispose(false);
        }

        /// <summary>
        /// Explicit disposal and finalization both end in ReleaseSolid, so the native solid is
        /// released either way.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseManaged();
                return;
            }
            ReleaseSolid();
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization stops the finalizer from running ReleaseSolid a second time
            // after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        private void ReleaseManaged()
        {
            ReleaseSolid();
        }


        //
        // Overview:
        //     Destroys the body's query and its native solid. Each handle is cleared before it is
        //     destroyed, so a second call finds zero and does nothing, and IsDisposed turns true.
        private void ReleaseSolid()
        {
            ulong query = m_query;
            if (query != 0)
            {
                m_query = 0uL;
                Module1.PFDirectSolidQueryDestroy(query);
            }
            ulong solid = m_ptSolid;
            if (solid != 0)
            {
                m_ptSolid = 0uL;
                Module1.PFSolidDestroy(solid);
            }
        }

        public ulong GetBody()
        {
            return m_ptSolid;
        }


        public virtual IMeshModelerError GetMesh(out float[] vertices, out int[] facets, [MarshalAs(UnmanagedType.U1)] bool setPrecision)
        {
            int[] ranges = null;
            // Face ranges are not wanted here, so they are requested with selection off and then
            // discarded.
            return GetMeshWithSelection(out vertices, out facets, out ranges, false, setPrecision);
        }

        public virtual IMeshModelerError GetMesh(out float[] vertices, out int[] facets)
        {
            int[] ranges = null;
            // This overload always sets precision.
            return GetMeshWithSelection(out vertices, out facets, out ranges, false, true);
        }


        //
        // Value:
        //     True if body has wrongly oriented shell.
        public virtual bool BadOrientation
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The handle is read once, so the zero check and the query use the same value.
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    return Module1.PFEntityGetBooleanProperty(body, 514u) == 1;
                }
                // With no solid this reports true, the opposite of the other checks, which report
                // false for a released body.
                return true;
            }
        }

        //
        // Value:
        //     True if body is disposed.
        public virtual bool IsDisposed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_ptSolid == 0;
            }
        }

        public virtual bool IsClosed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    return Module1.PFEntityGetBooleanProperty(body, 517u) == 1;
                }
                return false;
            }
        }

        //
        // Value:
        //     True if this body is convex.
        public virtual bool IsConvex
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    return Module1.PFEntityGetBooleanProperty(body, 520u) == 1;
                }
                return false;
            }
        }

        public virtual bool IsSelfIntersecting
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    return Module1.PFEntityGetBooleanProperty(body, 532u) == 1;
                }
                return false;
            }
        }

        //
        // Value:
        //     True if this body is manifold.
        public virtual bool IsManifold
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    return Module1.PFEntityGetBooleanProperty(body, 526u) == 1;
                }
                return false;
            }
        }

        //
        //
        // Overview:
        //     Number of shells in this body.
        //
        // Value:
        //     A number of shells in this part.
        public virtual int ShellCount
        {
            get
            {
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    // The engine count is unsigned. A value above int.MaxValue wraps to a negative
                    // number in this cast.
                    return (int)Module1.PFEntityGetNat32Property(body, 528u);
                }
                // -1 means there is no solid, which keeps it apart from a real count of zero.
                return -1;
            }
        }

        //
        // Overview:
        //     Number of faces in this body.
        //
        // Value:
        //     A number of faces in this part.
        public virtual int FaceCount
        {
            get
            {
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    return (int)Module1.PFEntityGetNat32Property(body, 527u);
                }
                return -1;
            }
        }

        public virtual int TriangleCount
        {
            get
            {
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    return (int)Module1.PFEntityGetNat32Property(body, 529u);
                }
                return -1;
            }
        }

        public ulong tid0 { get => m_tid0; set => m_tid0 = value; }

        

    }
}
