/*
 * Wraps one vertex of the Stride kernel for the OblaLio modeler interfaces, identified by a
 * modeler key, a vertex key and the blob key of the body that holds it. Body turns the blob key
 * into the owning body wrapper. Resolve finds vertices by key in a static dictionary shared by all
 * instances. Position, deletion state, edges and faces can't be read and throw
 * NotSupportedException. Precision is a fixed constant returned without consulting the kernel.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;


public class StrideVertex : OblaLio.Modeler.IStrideVertex, ISerializable, IDisposable
{
    uint _modelerKey;
    /// <summary>
    /// Key of the body that holds the vertex; Body casts it to int for InternalBody.GetWrapper.
    /// </summary>
    uint _blobKey;
    uint _vertexKey;
    static Dictionary<UInt64, UInt32> modelerKeyDictionary = new Dictionary<UInt64, UInt32>();
    /// <summary>
    /// Static table shared by all vertices and read by Resolve. It is separate from the shell
    /// table, so a vertex and a shell may sit under the same number without clashing.
    /// </summary>
    static WeakDictionary<UInt32, StrideVertex> vertexDictionary = new WeakDictionary<uint, StrideVertex>(CompactionPolicy.Low, 100);

    //--------------------------------------------------------------------
    // Static Method: resolve
    //--------------------------------------------------------------------
    public static OblaLio.Modeler.IVertex Resolve(int key)
    {
        StrideVertex function_result;
        // The int key is cast to UInt32, so negative keys map to large unsigned values, for
        // example -2 to 4294967294. A key with no entry yields null.
        if (vertexDictionary.TryGetValue((UInt32)key, out function_result))
        {
            return function_result;
        }
        return null;
    }


    void ReleaseManagedResources()
    {
    }

    void ReleaseUnmanagedResources()
    {

    }


    public virtual Box GetBoundingBox(Matrix transf)
    {
        throw new NotImplementedException();
    }

    //--------------------------------------------------------------------
    // Method: ProjectPoint
    //--------------------------------------------------------------------
    public virtual Point3D ProjectPoint(Point3D point)
    {
        throw new NotImplementedException();
    }

    //--------------------------------------------------------------------
    // Method: ContainsPoint
    //--------------------------------------------------------------------
    public virtual bool ContainsPoint(Point3D point)
    {
        throw new NotImplementedException();
    }

    //--------------------------------------------------------------------
    // Method: TryGetExtremePoint
    //--------------------------------------------------------------------
    public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
        throw new NotImplementedException();
    }

    //--------------------------------------------------------------------
    // Method: TryGetExtremePoint
    //--------------------------------------------------------------------
    public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
    {
        throw new NotImplementedException();
    }

    //--------------------------------------------------------------------
    // Method: DebugToString
    //--------------------------------------------------------------------
    public virtual String DebugToString()
    {
        throw new NotImplementedException();
    }

    //--------------------------------------------------------------------
    // Method: DebugWrite
    //--------------------------------------------------------------------
    public virtual void DebugWrite()
    {
        throw new NotImplementedException();
    }

    //--------------------------------------------------------------------
    // Property: ITopology_Key
    //--------------------------------------------------------------------
    public virtual Key<ITopology> ITopology_Key
    {
        get { throw new NotImplementedException(); }
    }

    //--------------------------------------------------------------------
    // Property: Key
    //--------------------------------------------------------------------
    Key<ITopology> ITopology.Key
    {
        get { return ITopology_Key; }
    }

    /// <summary>
    /// The body that holds the vertex: the wrapper registered under its blob key.
    /// </summary>
    public virtual IBodyWithVertices Body
    {
        // GetWrapper's result is handed out as IBodyWithVertices. A blob key above Int32.MaxValue
        // wraps to a negative number in the cast.
        get { return InternalBody.GetWrapper((int)_blobKey); }
    }

    /// <summary>
    /// The explicit ITopology.Body forwards to the typed Body, so both views return the same
    /// wrapper, and an override of Body changes both.
    /// </summary>
    IBody ITopology.Body
    {
        get { return Body; }
    }

    public virtual bool IsDeleted
    {
        // Deletion state, like position, edges and faces, needs the kernel vertex, so it throws
        // NotSupportedException.
        get { throw new NotSupportedException("The Stride kernel is not available to read a vertex."); }
    }

    public virtual Point3D Position
    {
        get { throw new NotSupportedException("The Stride kernel is not available to read a vertex."); }
    }

    public virtual ICollection<IEdge> Edges
    {
        get { throw new NotSupportedException("The Stride kernel is not available to read a vertex's edges."); }
    }

    public virtual ICollection<IFace> Faces
    {
        get { throw new NotSupportedException("The Stride kernel is not available to read a vertex's faces."); }
    }

    public virtual Key<IVertex> Key
    {
        get { throw new NotImplementedException(); }
    }

    //--------------------------------------------------------------------
    // Property: Model
    //--------------------------------------------------------------------
    public virtual IModel Model
    {
        get { throw new NotImplementedException(); }
    }

    //--------------------------------------------------------------------
    // Method: GetExtreme
    //--------------------------------------------------------------------
    public virtual ITopologyExtreme GetExtreme(IFrame frame)
    {
        throw new NotImplementedException();
    }

    //--------------------------------------------------------------------
    // Property: HasPrecision
    //--------------------------------------------------------------------
    public virtual bool HasPrecision
    {
        get { throw new NotImplementedException(); }
    }

    //--------------------------------------------------------------------
    // Method: ComputePrecision
    //--------------------------------------------------------------------
    public virtual double ComputePrecision()
    {
        // Returns the Precision property rather than the constant, so a subclass that overrides
        // Precision changes this result too.
        return Precision;
    }

    //--------------------------------------------------------------------
    // Property: Precision
    //--------------------------------------------------------------------
    public virtual double Precision
    {
        // Fixed at 5e-9 for every vertex; nothing is computed from the vertex geometry.
        get { return 5e-009; }
        set { throw new NotImplementedException(); }
    }

    //--------------------------------------------------------------------
    // Property: Geometry
    //--------------------------------------------------------------------
    public virtual IVertexGeometry Geometry
    {
        get { throw new NotImplementedException(); }
    }

    //--------------------------------------------------------------------
    // Method: GetAverageNormal
    //--------------------------------------------------------------------
    public virtual Vector GetAverageNormal()
    {
        throw new NotImplementedException();
    }

    //--------------------------------------------------------------------
    // Method: ISerializable_GetObjectData
    //--------------------------------------------------------------------
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        throw new NotImplementedException();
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
    /// Dispose(bool) releases nothing here, so disposing only suppresses finalization, and calling
    /// Dispose more than once has no further effect.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
