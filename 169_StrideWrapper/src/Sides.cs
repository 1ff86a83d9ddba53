/*
 * Gives kernel loops and fins their ILoop and IFin wrappers, with each loop known by a modeler
 * key. Resolve(blob, face, loop) finds the loop's position in its face and joins it with the face
 * key into a 64-bit key. It then looks that key up in modelerKeyDictionary and the modeler key in
 * loopDictionary, so that the same loop keeps the same wrapper or at least the same Key.
 * Resolve(int) reads only the keyed dictionary and returns null when nothing is stored. The fin
 * type holds its body, model, deletion flag and precision in plain settable fields.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

internal partial class StrideLoop : ILoop, IDisposable
{
    /// <summary>
    /// Maps the composite key built in Resolve (face key in the high 32 bits, loop position in the
    /// low 32) to the modeler key already given to that loop.
    /// </summary>
    private static Dictionary<ulong, uint> modelerKeyDictionary = new Dictionary<ulong, uint>();

    /// <summary>
    /// Wrappers by modeler key; both Resolve overloads read it, and a hit returns the stored
    /// instance instead of a new one.
    /// </summary>
    private static WeakDictionary<uint, StrideLoop> loopDictionary = new WeakDictionary<uint, StrideLoop>(CompactionPolicy.Manual, 100);

    /// <summary>
    /// Identity that Key and ITopology.Key both expose, cast to int.
    /// </summary>
    private uint _modelerKey;

    private uint _blobKey;

    private uint _faceKey;

    private uint _loopIndex;

    /// <summary>
    /// The loop of a kernel face, under a new modeler key or under modelerKey.
    /// </summary>
    internal unsafe StrideLoop(Stride.Blob* blob, Stride.Face* face, Stride.Loop* loop)
    {
        throw new NotSupportedException("The Stride kernel is not available to read a face's loop.");
    }

    /// <summary>
    /// Resolve calls this overload when modelerKeyDictionary already records a modeler key for the
    /// face and loop position but no wrapper is found for it.
    /// </summary>
    internal unsafe StrideLoop(Stride.Blob* blob, Stride.Face* face, Stride.Loop* loop, uint modelerKey)
    {
        throw new NotSupportedException("The Stride kernel is not available to read a face's loop.");
    }

    /// <summary>
    /// The body that holds the loop: the wrapper registered under its blob key.
    /// </summary>
    public IBody Body
    {
        get
        {
            // The uint blob key is cast to int for the lookup, so keys above int.MaxValue reach
            // GetWrapper as negative numbers.
            return InternalBody.GetWrapper((int)_blobKey);
        }
    }

    public IFace Face
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read a loop's face.");
        }
    }

    public ICollection<IEdge> Edges
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read a loop's edges.");
        }
    }

    public bool EdgeIsReversed(IEdge edge)
    {
        throw new NotSupportedException("The Stride kernel is not available to read a loop's edges.");
    }

    public ICollection<IFin> Fins
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read a loop's fins.");
        }
    }

    public ICollection<IVertex> Vertices
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read a loop's vertices.");
        }
    }

    public bool IsOuter
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read a loop.");
        }
    }

    /// <summary>
    /// The int is cast back to uint, so a negative key such as -1 looks up 4294967295, matching the
    /// cast done in Key. Returns null when no wrapper is stored under that key.
    /// </summary>
    public static ILoop Resolve(int modelerKey)
    {
        StrideLoop value = null;
        if (loopDictionary.TryGetValue((uint)modelerKey, out value))
        {
            return value;
        }
        return null;
    }

    /// <summary>
    /// The face key comes from the face's wrapper, and the loop index is the number of Module1.bzr
    /// steps needed to go from Module1.cbv(face, 0u) to loop. These two parts make the composite
    /// key used for lookup.
    /// </summary>
    internal static unsafe ILoop Resolve(Stride.Blob* blob, Stride.Face* face, Stride.Loop* loop)
    {
        uint faceKey = (uint)StrideFace.Resolve(blob, face).Key.Value;
        uint loopIndex = 0u;
        Stride.Loop* current = Module1.cbv(face, 0u);
        // If Module1.cbv returns null, the walk is skipped and the index stays 0, the same index
        // the first loop gets.
        if (current != null)
        {
            while ((nint)current != (nint)loop)
            {
                current = Module1.bzr(current);
                loopIndex++;
                // Stops when the chain ends before reaching loop; the index is then the number of
                // steps taken, not a match.
                if (current == null)
                {
                    break;
                }
            }
        }
        // Example: face key 5 and loop index 2 give (5 << 32) | 2 = 21474836482. Each part keeps
        // its own 32 bits, so distinct pairs never collide.
        ulong key = ((ulong)faceKey << 32) | loopIndex;
        // Three outcomes: the stored wrapper, a new wrapper under the recorded modeler key, or a
        // new wrapper with a new key when the pair was never recorded.
        if (modelerKeyDictionary.TryGetValue(key, out var loopKey))
        {
            if (loopDictionary.TryGetValue(loopKey, out var existing))
            {
                return existing;
            }
            // Reusing loopKey keeps the loop's Key the same as before even though the wrapper
            // object is new.
            return new StrideLoop(blob, face, loop, loopKey);
        }
        return new StrideLoop(blob, face, loop);
    }

    public bool IsDeleted
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// The uint key is cast to int. For example, 3000000000 becomes -1294967296, and Resolve(int)
    /// casts it back to 3000000000.
    /// </summary>
    public Key<ILoop> Key
    {
        get
        {
            Key<ILoop> result = new Key<ILoop>((int)_modelerKey, ModelerImplementation.Stride);
            return result;
        }
    }

    public IModel Model
    {
        get
        {
            throw new NotImplementedException();
        }
    }

    public ITopologyExtreme GetExtreme(IFrame frame)
    {
        throw new NotImplementedException();
    }

    public IEdge GetNextEdge(IEdge edge)
    {
        throw new NotImplementedException();
    }

    public IFin GetNextFin(IFin fin)
    {
        throw new NotImplementedException();
    }

    public Box GetBoundingBox(Matrix transf)
    {
        Box result = default(Box);
        return result;
    }

    public Point3D ProjectPoint(Point3D point)
    {
        Point3D result = default(Point3D);
        return result;
    }

    public bool ContainsPoint(Point3D point)
    {
        return false;
    }

    public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
        extremePoint = default(Point3D);
        return false;
    }

    public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
    {
        extremePoint = default(Point3D);
        return false;
    }

    public string DebugToString()
    {
        throw new NotImplementedException();
    }

    public void DebugWrite()
    {
        throw new NotImplementedException();
    }

    Key<ITopology> ITopology.Key
    {
        get
        {
            // Built from the same field and implementation as Key<ILoop>, so the typed and
            // topology views of a loop report the same number.
            Key<ITopology> result = new Key<ITopology>((int)_modelerKey, ModelerImplementation.Stride);
            return result;
        }
    }

    /// <summary>
    /// Override point for subclasses; the public Dispose passes true to it.
    /// </summary>
    protected virtual void Dispose(bool isDisposing)
    {
    }

    public void Dispose()
    {
        // Calls the virtual hook first, then tells the runtime that no finalizer run is needed for
        // this instance.
        Dispose(isDisposing: true);
        GC.SuppressFinalize(this);
    }
}
internal partial class StrideFin : IFin, IDisposable
{
    /// <summary>
    /// Same composite-key to modeler-key scheme as the loop type's dictionary, kept separately for
    /// fins.
    /// </summary>
    private static Dictionary<ulong, uint> modelerKeyDictionary = new Dictionary<ulong, uint>();

    /// <summary>
    /// Fin wrappers by modeler key, read by Resolve(int).
    /// </summary>
    private static WeakDictionary<uint, StrideFin> finDictionary = new WeakDictionary<uint, StrideFin>(CompactionPolicy.Manual, 100);

    private uint _modelerKey;

    private uint _blobKey;

    private uint _faceKey;

    private uint _edgeKey;

    private double _precision;

    private bool _hasPrecision;

    private IBody _body;

    private bool _isDeleted;

    private IModel _model;

    public IFin Next
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read a loop's fins.");
        }
    }

    public IFin Previous
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read a loop's fins.");
        }
    }

    public ILoop Loop
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read a fin's loop.");
        }
    }

    public IFace Face
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read a fin's face.");
        }
    }

    public IEdge Edge
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read a fin's edge.");
        }
    }

    public IVertex Start
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read a fin's vertices.");
        }
    }

    public IVertex End
    {
        get
        {
            throw new NotSupportedException("The Stride kernel is not available to read a fin's vertices.");
        }
    }

    /// <summary>
    /// Stored as given; setting it does not change HasPrecision, so callers set the two separately.
    /// </summary>
    public double Precision
    {
        get
        {
            return _precision;
        }
        set
        {
            _precision = value;
        }
    }

    public bool HasPrecision
    {
        get
        {
            return _hasPrecision;
        }
        set
        {
            _hasPrecision = value;
        }
    }

    public double ComputePrecision()
    {
        return 0.0;
    }

    public Key<IFin> Key
    {
        get
        {
            Key<IFin> result = new Key<IFin>(0, ModelerImplementation.Stride);
            return result;
        }
    }

    Key<ITopology> ITopology.Key
    {
        get
        {
            Key<ITopology> result = new Key<ITopology>(0, ModelerImplementation.Stride);
            return result;
        }
    }

    public BoxUV BoxUV
    {
        get
        {
            return ((ITrimmedSurface)Face).BoxUV;
        }
    }

    public bool IsReversed
    {
        get
        {
            return false;
        }
        set
        {
            throw new NotImplementedException();
        }
    }

    public ISurface LostSupport
    {
        get
        {
            throw new NotImplementedException();
        }
        set
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// As with loops, the int is cast to uint before lookup, and the result is null when no fin is
    /// stored.
    /// </summary>
    public static IFin Resolve(int modelerKey)
    {
        StrideFin value = null;
        if (finDictionary.TryGetValue((uint)modelerKey, out value))
        {
            return value;
        }
        return null;
    }

    public BSplineData GetPcurve()
    {
        throw new NotImplementedException();
    }

    public ITrimmedCurve GetTrimmedCurveCopy()
    {
        throw new NotImplementedException();
    }

    public bool Create2DCurve()
    {
        return false;
    }

    public Direction EvaluateOutwardNormalAtProportion(double proportion)
    {
        Direction result = default(Direction);
        return result;
    }

    public Direction EvaluateOutwardNormalAtParameter(double parameter)
    {
        Direction result = default(Direction);
        return result;
    }

    public Box GetBoundingBox(Matrix transf)
    {
        Box result = default(Box);
        return result;
    }

    public Point3D ProjectPoint(Point3D point)
    {
        Point3D result = default(Point3D);
        return result;
    }

    public bool ContainsPoint(Point3D point)
    {
        return false;
    }

    public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
        extremePoint = default(Point3D);
        return false;
    }

    public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
    {
        extremePoint = default(Point3D);
        return false;
    }

    public string DebugToString()
    {
        throw new NotImplementedException();
    }

    public void DebugWrite()
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Held directly in _body and assigned from outside, unlike the loop type, which looks its body
    /// up by blob key on each read.
    /// </summary>
    public IBody Body
    {
        get
        {
            return _body;
        }
        set
        {
            _body = value;
        }
    }

    /// <summary>
    /// Settable flag, where the loop type always reports false.
    /// </summary>
    public bool IsDeleted
    {
        get
        {
            return _isDeleted;
        }
        set
        {
            _isDeleted = value;
        }
    }

    /// <summary>
    /// Plain stored reference; reads return whatever was last assigned, or null before any
    /// assignment.
    /// </summary>
    public IModel Model
    {
        get
        {
            return _model;
        }
        set
        {
            _model = value;
        }
    }

    public ITopologyExtreme GetExtreme(IFrame frame)
    {
        throw new NotImplementedException();
    }

    protected virtual void Dispose(bool isDisposing)
    {
    }

    public void Dispose()
    {
        // Same order as in the loop type: the virtual hook, then finalizer suppression.
        Dispose(isDisposing: true);
        GC.SuppressFinalize(this);
    }
}
