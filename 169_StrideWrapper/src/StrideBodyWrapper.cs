/*
 * Wraps a Stride-backed body for the modeler. Each internal method and property forwards to the
 * InternalBody held in the inherited modelerBody field, casting it on every call. The constructor
 * builds that InternalBody from a blob key and registers this wrapper with it. ISerializable
 * support throws. Dispose(true) runs the release helpers and then the base class Dispose.
 */
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

[Serializable]
public class StrideBodyWrapper : BodyWrapper, OblaLio.Modeler.IStrideBody, ISerializable
{
    /// <summary>
    /// The MarshalAs attribute marshals the result as a one-byte boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal bool HasPSAttribute()
    {
        return ((InternalBody)(object)modelerBody).HasPSAttribute();
    }

    /// <summary>
    /// The size and pointer are passed unchanged to the internal body.
    /// </summary>
    internal unsafe void SetPSAttribute(ulong size, void* data)
    {
        ((InternalBody)(object)modelerBody).SetPSAttribute(size, data);
    }

    internal ulong GetPSSize()
    {
        return ((InternalBody)(object)modelerBody).GetPSSize();
    }

    internal unsafe void* GetPSData()
    {
        return ((InternalBody)(object)modelerBody).GetPSData();
    }

    internal IMeshBody GetMeshBody()
    {
        return ((InternalBody)(object)modelerBody).GetMeshBody();
    }

    internal void ClearCaches()
    {
        ((InternalBody)(object)modelerBody).ClearCaches();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal bool Undoable()
    {
        return ((InternalBody)(object)modelerBody).Undoable();
    }

    public StrideBodyWrapper(uint blobKey)
    {
        bool constructed = false;
        // If creating or registering the body throws, constructed stays false and the finally block
        // disposes this partly built wrapper before the exception propagates.
        try
        {
            // The unsigned key is cast to int, so a key above int.MaxValue, such as 4294967295, is
            // looked up as -1.
            if ((object)InternalBody.TryGetWrapper((int)blobKey) != null)
            {
                // This only reports the case: construction goes on and another wrapper is
                // registered for the same key.
                OblaLio.Debug.UnexpectedCase();
            }
            InternalBody internalBody = new InternalBody(blobKey);
            modelerBody = internalBody;
            // modelerBody is assigned before registration, so the forwarding members already work
            // for any code that finds this wrapper through the registry.
            InternalBody.RegisterWrapper(this, internalBody);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ((IDisposable)this).Dispose();
            }
        }
    }

    /// <summary>
    /// Stride bodies are not written through ISerializable; lightweight bodies are saved as Stride
    /// items.
    /// </summary>
    public StrideBodyWrapper(SerializationInfo info, StreamingContext context)
    {
        throw new NotImplementedException("StrideBodyWrapper::.ctor" + " Not implemented for StrideBody.");
    }

    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // Any formatter that tries to serialize this wrapper gets this exception.
        throw new NotImplementedException("StrideBodyWrapper::ISerializable_GetObjectData" + " Not implemented for StrideBody.");
    }

    private void ReleaseManaged()
    {
        ReleaseUnmanaged();
    }

    private void ReleaseUnmanaged()
    {
    }

    public virtual List<ISolidBody> GetHybridInnerBodiesOnLoad()
    {
        // Returns whatever list the internal body builds.
        return ((InternalBody)(object)modelerBody).GetHybridInnerBodiesOnLoad();
    }

    public override OblaLio.ModelerImplementation ModelerImplementation
    {
        get
        {
            return OblaLio.ModelerImplementation.Stride;
        }
    }

    public virtual ulong Size
    {
        get
        {
            return ((InternalBody)(object)modelerBody).Size;
        }
    }

    public IntPtr GetStrideItem()
    {
        return ((InternalBody)(object)modelerBody).GetStrideItem();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
        // The finally block makes base.Dispose run even if ReleaseManaged throws. The false path
        // calls only ReleaseUnmanaged.
        if (A_0)
        {
            try
            {
                ReleaseManaged();
            }
            finally
            {
                base.Dispose();
            }
        }
        else
        {
            ReleaseUnmanaged();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // This is called after Dispose(true) has released resources, so a finalizer does not
        // repeat that work.
        GC.SuppressFinalize(this);
    }
}
