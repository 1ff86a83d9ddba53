/*
 * Wraps one shell of the Stride kernel for the OblaLio modeler interfaces, identified by a modeler
 * key and by the blob key of the body that holds it. The keys from IShell_Key and Key carry the
 * modeler key tagged as a Stride implementation, and Body turns the blob key back into a body
 * wrapper. StrideShape keeps a value computed from the kernel shell in _cachedShape until
 * ClearCaches resets it. Resolve looks shells up by key in a static dictionary shared by all
 * instances. Reading the kernel shell, its type or its faces throws NotSupportedException.
 */
using System;
using System.Collections.Generic;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;


[Serializable]
public partial class StrideShell : OblaLio.Modeler.IStrideShell, System.Runtime.Serialization.ISerializable, IDisposable
{
    /// <summary>
    /// Number used for this shell's keys; it is cast to Int32 each time a key is built.
    /// </summary>
    uint _modelerKey;
    /// <summary>
    /// Key of the body that holds the shell, handed to InternalBody.GetWrapper by Body.
    /// </summary>
    uint _blobKey;

    uint _shellIndex;

    /// <summary>
    /// 0 means nothing is cached, so a computed value of 0 is stored but is never returned from the
    /// cache and is fetched again on every call.
    /// </summary>
    uint _cachedShape; 

    internal unsafe UInt32 StrideShape()
    {
    	uint function_result;
    	function_result = this._cachedShape;
    	if (function_result != 0u) {
    		return(function_result);
    	}
    	// On a cache miss the value comes from Module1.cdi applied to the kernel shell. GetShell
    	// throws NotSupportedException, so the call throws here and nothing is cached.
    	function_result = Module1.cdi(this.GetShell());
    	_cachedShape = function_result;
    	return(function_result);
        
    }

    /// <summary>
    /// The kernel shell this wraps.
    /// </summary>
    internal unsafe Stride.Shell* GetShell()
    {
        throw new NotSupportedException("The Stride kernel is not available to read a shell.");
    }

    /// <summary>
    /// Resetting to 0 makes the next StrideShape call compute the value again instead of returning
    /// the stored one.
    /// </summary>
    internal  void ClearCaches()
    {
        _cachedShape = 0u;
    }

    static Dictionary<UInt64, UInt32> modelerKeyDictionary = new Dictionary<UInt64, UInt32>();
    /// <summary>
    /// Static, so one table serves every shell; Resolve reads it and returns null for any key it
    /// does not hold.
    /// </summary>
    static WeakDictionary<UInt32, StrideShell> shellDictionary = new WeakDictionary<uint, StrideShell>(CompactionPolicy.Low, 100);
    //--------------------------------------------------------------------
    // Static Method: resolve
    //--------------------------------------------------------------------
    public static OblaLio.Modeler.IShell Resolve(int key)
    {
        StrideShell function_result;

        // The int key is cast to UInt32, so a negative key such as -1 looks up 4294967295.
        if ( shellDictionary.TryGetValue((UInt32)key, out function_result) )
            return function_result;

        return null;
    }

    void ReleaseManagedResources()
    {
    }

    void ReleaseUnmanagedResources()
    {

    }


    //--------------------------------------------------------------------
    // Property: IShell_Key
    //--------------------------------------------------------------------
    public virtual Key<IShell> IShell_Key
    {
        get
        {
    		Key<IShell> function_result;
    		// A new Key is built on each call. A modeler key above Int32.MaxValue wraps in the
    		// cast, so 2147483648 becomes -2147483648.
    		function_result = new Key<IShell>((Int32)(this._modelerKey), ModelerImplementation.Stride);
    		return(function_result);
        }
    }

    //--------------------------------------------------------------------
    // Property: Key
    //--------------------------------------------------------------------
    public virtual Key<ITopology> Key
    {
        get
        {
    		Key<ITopology> function_result;
    		function_result = new Key<ITopology>((Int32)(this._modelerKey), ModelerImplementation.Stride);
    		return(function_result);
        }
    }

    /// <summary>
    /// The explicit IShell.Key forwards to IShell_Key, so callers using IShell and callers using
    /// ITopology get the same number under different key types.
    /// </summary>
    Key<IShell> IShell.Key
    {
        get { return IShell_Key; }
    }

    /// <summary>
    /// The body that holds the shell: the wrapper registered under its blob key.
    /// </summary>
    public virtual IBody Body
    {
        // The blob key is cast to int before the lookup, so a blob key above Int32.MaxValue is
        // looked up as a negative number.
        get { return InternalBody.GetWrapper((int)_blobKey); }
    }

    /// <summary>
    /// The shell type, its faces and the kernel shell itself can't be read here; each of them
    /// throws NotSupportedException.
    /// </summary>
    public virtual ShellType Type
    {
        get { throw new NotSupportedException("The Stride kernel is not available to read a shell."); }
    }

    public virtual ICollection<IFace> Faces
    {
        get { throw new NotSupportedException("The Stride kernel is not available to read a shell's faces."); }
    }

    //--------------------------------------------------------------------
    // Method: ITopology_GetExtreme
    //--------------------------------------------------------------------
    public virtual ITopologyExtreme GetExtreme(IFrame frame)
    {
        throw new NotImplementedException("StrideShell::ITopology_GetExtreme" + " Not implemented for StrideShell");
    }

    //--------------------------------------------------------------------
    // Property: Model
    //--------------------------------------------------------------------
    public virtual IModel Model
    {
        get { throw new NotImplementedException("StrideShell::Model::get" + " Not implemented for StrideShell"); }
    }

    //--------------------------------------------------------------------
    // Property: IsDeleted
    //--------------------------------------------------------------------
    public virtual bool IsDeleted
    {
        // Every instance reports itself as not deleted; no state is checked.
        get { return false; }
    }

    //--------------------------------------------------------------------
    // Method: IShell_TryGetExtremePoint
    //--------------------------------------------------------------------
    public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
        throw new NotImplementedException("StrideShell::IShell_TryGetExtremePoint" + " Not implemented for StrideShell");
    }

    //--------------------------------------------------------------------
    // Method: IShell_TryGetExtremePoint
    //--------------------------------------------------------------------
    public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
    {
        throw new NotImplementedException("StrideShell::IShell_TryGetExtremePoint" + " Not implemented for StrideShell");
    }

    //--------------------------------------------------------------------
    // Method: IBoundedSpatial_GetBoundingBox
    //--------------------------------------------------------------------
    public virtual Box GetBoundingBox(Matrix trans)
    {
        throw new NotImplementedException("StrideShell::IBoundedSpatial_GetBoundingBox" + " Not implemented for StrideShell");
    }

    //--------------------------------------------------------------------
    // Method: ISpatial_ContainsPoint
    //--------------------------------------------------------------------
    public virtual bool ContainsPoint(Point3D point)
    {
        throw new NotImplementedException("StrideShell::ISpatial_ContainsPoint" + " Not implemented for StrideShell");
    }

    //--------------------------------------------------------------------
    // Method: ISpatial_ProjectPoint
    //--------------------------------------------------------------------
    public virtual Point3D ProjectPoint(Point3D point)
    {
        throw new NotImplementedException("StrideShell::ISpatial_ProjectPoint" + " Not implemented for StrideShell");
    }


    //--------------------------------------------------------------------
    // Method: IDebugPrint_DebugToString
    //--------------------------------------------------------------------
    public virtual String DebugToString()
    {
        throw new NotImplementedException("StrideShell::IDebugPrint_DebugToString" + " Not implemented for StrideShell");
    }

    //--------------------------------------------------------------------
    // Method: IDebugPrint_DebugWrite
    //--------------------------------------------------------------------
    public virtual void DebugWrite()
    {
        throw new NotImplementedException("StrideShell::IDebugPrint_DebugWrite" + " Not implemented for StrideShell");
    }

    //--------------------------------------------------------------------
    // Method: ISerializable_GetObjectData
    //--------------------------------------------------------------------
    public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
        throw new NotImplementedException("StrideShell::ISerializable_GetObjectData" + " Not implemented for StrideShell.");
    }

    //***********************************************************************
    // Standard declarations for the .dispose() method for IDisposable objects
    //***********************************************************************

    //--------------------------------------------------------------------
    // Method: Dispose
    //--------------------------------------------------------------------
    protected virtual void Dispose(bool disposing)
    {
    }

    /// <summary>
    /// Dispose(bool) releases nothing here, so disposing only suppresses finalization.
    /// </summary>
    public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
