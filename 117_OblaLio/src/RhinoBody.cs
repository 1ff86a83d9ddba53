/*
 * Wraps a native ON_Brep pointer as a foreign body for the translator and caches one wrapper per
 * pointer. GetBody looks the pointer up in a shared table under a lock and builds and stores a new
 * wrapper only on a miss, so repeated calls with one pointer return one object. The wrapper
 * exposes its lumps, index maps of 2D curves, 3D curves and surfaces, and translation settings.
 * Dispose runs the cleanup with a per-thread flag set.
 */
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Collections;
using System.Diagnostics.CodeAnalysis;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using OblaLio.Geometry;



partial class RhinoBody : RhinoTopology, IForeignBody, IDisposable
{
    private unsafe ON_Brep* m_brep = null;

    private Dictionary<int, ITrimmedCurve> m_curve2dIndexMapCurve;
    private Dictionary<int, ITrimmedCurve> m_curve3dIndexMapCurve;
    private Dictionary<int, ISurface> m_surfaceIndexMapSurface;

    private ICollection<RhinoLump> m_lumps;
    private double m_scale = 0;
    private bool m_improveGeometry = false;
    private double m_precision;
    private bool m_bUseParasolidModeler = false;

    /// <summary>
    /// True while onDispose runs onFinalize; it is saved and restored rather than cleared, so
    /// nested disposals on one thread keep the outer value.
    /// </summary>
    [ThreadStatic] private static Boolean inDispose;

    private void onDispose()
    {
          Boolean wasInDispose = inDispose;

        try
        {
              inDispose = true;
              onFinalize();
        }
        finally
        {
            inDispose = wasInDispose;
        }
    }


    /// <summary>
    /// Shared by both GetBody overloads, which lock on it, so concurrent calls for one pointer
    /// still get a single wrapper.
    /// </summary>
    private static WeakDictionary<IntPtr, RhinoBody> m_bodyTable = new WeakDictionary<IntPtr, RhinoBody>(CompactionPolicy.Automatic, 100);

    public static unsafe RhinoBody GetBody(ON_Brep* brep, double scale, bool improveGeometry, double precision, bool useParasolidModeler)
    {
        RhinoBody body = null;
        if (brep == null) return null;

        // The finally block releases the lock even when the constructor throws.
        System.Threading.Monitor.Enter(m_bodyTable);

        try
        {
            body = null;
            IntPtr ptr = new IntPtr(brep);   

            // On a hit the cached wrapper is returned and these arguments are ignored, so the
            // settings from the first call for a pointer win.
            if (m_bodyTable.TryGetValue(ptr, out body) == false)
            {
                body = new RhinoBody(brep, scale, improveGeometry, precision, useParasolidModeler);
                m_bodyTable[ptr] = body;
            }
        }
        finally
        {
            System.Threading.Monitor.Exit(m_bodyTable);
        }
        return body;
    }

    /// <summary>
    /// A cache hit here may return a wrapper built by the other overload, with its settings.
    /// </summary>
    public static unsafe RhinoBody GetBody(ON_Brep* brep)
    {
        RhinoBody body = null;
        if (brep == null) return null;

        System.Threading.Monitor.Enter(m_bodyTable);
        try
        {
            body = null;
            IntPtr ptr = new IntPtr(brep);


            if (m_bodyTable.TryGetValue(ptr, out body) == false)
            {
                body = new RhinoBody(brep);
                m_bodyTable[ptr] = body;
            }
        }
        finally
        {
            System.Threading.Monitor.Exit(m_bodyTable);
        }
        return body;
    }

    public virtual ICollection<IForeignLump> Lumps
    {
        get
        {
            return CollectionHelper.ConvertAll<RhinoLump, IForeignLump>(m_lumps);
        }

        set
        {
            throw new NotImplementedException("Not implemented");
        }
    }

    public virtual Boolean Equals(IForeignBody other)
    {
        // Reference equality; with the per-pointer cache, equal means the same native brep.
        return this == other;
    }

    public IDictionary<int, ITrimmedCurve> Curve2dIndexMapCurve
    {
        get
        {
            return m_curve2dIndexMapCurve;
        }
    }

    public IDictionary<int, ITrimmedCurve> Curve3dIndexMapCurve
    {
        get
        {
            return m_curve3dIndexMapCurve;
        }
    }

    public IDictionary<int, ISurface> SurfaceIndexMapSurface
    {
        get
        {
            return m_surfaceIndexMapSurface;
        }
    }

    public double Scale
    {
        get
        {
            return m_scale;
        }
        set
        {
            m_scale = value;
        }
    }

    public bool ImproveGeometry
    {
        get
        {
            return m_improveGeometry;
        }
        set
        {
            m_improveGeometry = value;
        }
    }

    public double Precision
    {
        get
        {
            return m_precision;
        }
        set
        {
            m_precision = value;
        }
    }

    public bool UseParasolidModeler
    {
        get
        {
            return m_bUseParasolidModeler;
        }
        set
        {
            m_bUseParasolidModeler = value;
        }
    }


    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(Boolean disposing)
    {
        // Calls from Dispose go through onDispose, which sets the per-thread flag; otherwise
        // onFinalize runs without it.
        if (disposing)
        {
            //management code (called by user)
            onDispose();
        }
        else
        {
            //unmanaged code (called by garbage collector in another thread)
            onFinalize();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
