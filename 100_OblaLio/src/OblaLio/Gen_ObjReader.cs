/*
 * Wraps a native OBJ reader. ObjReader allocates and constructs a 232-byte native object with a
 * length factor and tears it down on Dispose. ObjGroup is a view of one group inside such an
 * object, and ObjCancelProxy answers whether reading has been canceled.
 */
using System;

using System.Runtime.InteropServices;


namespace OblaLio
{
    /// <summary>
    /// Never cancels as written; Canceled is virtual, so a subclass can report cancellation.
    /// </summary>
    public class ObjCancelProxy
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Canceled()
        {
            return false;
        }
 
	}
	
    public class ObjGroup : IDisposable
    {
        internal unsafe ObjNative* m_ptObj;
        internal unsafe ObjNative.Group* m_ptGroup;
        internal string m_name;

        internal unsafe ObjGroup(ObjNative* ptObj, ObjNative.Group* ptGroup)
        {
            m_ptObj = ptObj;
            m_ptGroup = ptGroup;
            // The group's name is copied into a managed string at construction, so Name does not
            // read native memory later.
            m_name = new string(ptGroup->name);
        }
        private void Release()
        {
            Destroy();
        }

        /// <summary>
        /// Only drops the references; the native group and object are not freed here.
        /// </summary>
        private unsafe void Destroy()
        {
            m_ptObj = null;
            m_ptGroup = null;
            m_name = null;
        }

        public string Name {  get { return m_name; } }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                Destroy();
            }
		}

        public void Dispose()
        {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}


    public class ObjReader : IDisposable
    {
        internal unsafe ObjNative* m_ptObj;

        public unsafe ObjReader(double lengthFactor)
        {
            ObjNative *objNative = (ObjNative*)Module1.@new(232UL);
            // Stays false only if CreateObj throws, and in that case the finally frees the raw
            // block. A null allocation leaves m_ptObj null.
            bool constructed = false;
            try
            {
                if (objNative != null)
                {
                    m_ptObj = Module1.CreateObj(objNative, lengthFactor);
                    constructed = true;
                }
                else
                {
                    m_ptObj = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*)objNative);
                }
            }
        }


        private void Release()
        {
            Destroy();
        }

        /// <summary>
        /// DestroyObj runs before the memory is freed, and the pointer is nulled so that a second
        /// call does nothing.
        /// </summary>
        private unsafe void Destroy()
        {
            ObjNative *ptemp;
            ObjNative* pObj = m_ptObj;
            if (pObj != null)
            {
                ptemp = pObj;
                Module1.DestroyObj(ptemp);

                Module1.delete((void*)ptemp);
                m_ptObj = null;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                Destroy();
            }
		}

        public void Dispose()
        {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
