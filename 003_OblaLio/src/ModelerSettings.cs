/*
 * Presents the modeler options as an IModelerSettings object that keeps no state of its own. Each
 * getter and setter calls AcisModeler.ActiveInstance() at the moment of access and reads or writes
 * the matching option on that instance. What a property returns or changes therefore depends on
 * which instance ActiveInstance returns at that call. Precision is the one member that does not
 * forward to the active modeler.
 */
using System.Runtime.InteropServices;
using OblaLio.Modeler;

class ModelerSettings : IModelerSettings
{
  /// <summary>
  /// Nothing to initialise, because every property looks up the active modeler on each access.
  /// </summary>
  public ModelerSettings()
  {
  }

  public virtual bool CheckArguments
  {
    // U1 marshals the bool as a single byte when the property is called through interop, rather
    // than the default wider Boolean form; the same pattern repeats on every flag below.
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      return AcisModeler.ActiveInstance().CheckArguments;
    }
    [param: MarshalAs(UnmanagedType.U1)]
    set
    {
      AcisModeler.ActiveInstance().CheckArguments = value;
    }
  }

  public virtual bool CheckContinuity
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      return AcisModeler.ActiveInstance().CheckContinuity;
    }
    [param: MarshalAs(UnmanagedType.U1)]
    set
    {
      AcisModeler.ActiveInstance().CheckContinuity = value;
    }
  }

  public virtual bool CheckSelfIntersection
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      return AcisModeler.ActiveInstance().CheckSelfIntersection;
    }
    [param: MarshalAs(UnmanagedType.U1)]
    set
    {
      AcisModeler.ActiveInstance().CheckSelfIntersection = value;
    }
  }

  public virtual bool AllowNonManifoldVertex
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      return AcisModeler.ActiveInstance().AllowNonManifoldVertex;
    }
    [param: MarshalAs(UnmanagedType.U1)]
    set
    {
      AcisModeler.ActiveInstance().AllowNonManifoldVertex = value;
    }
  }

  public virtual bool AllowNonManifoldEdge
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      return AcisModeler.ActiveInstance().AllowNonManifoldEdge;
    }
    [param: MarshalAs(UnmanagedType.U1)]
    set
    {
      AcisModeler.ActiveInstance().AllowNonManifoldEdge = value;
    }
  }

  public virtual bool ReturnTightBoundingBoxes
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      return AcisModeler.ActiveInstance().ReturnTightBoundingBoxes;
    }
    [param: MarshalAs(UnmanagedType.U1)]
    set
    {
      AcisModeler.ActiveInstance().ReturnTightBoundingBoxes = value;
    }
  }

  public virtual bool JournalCalls
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      return AcisModeler.ActiveInstance().JournalCalls;
    }
    [param: MarshalAs(UnmanagedType.U1)]
    set
    {
      AcisModeler.ActiveInstance().JournalCalls = value;
    }
  }

  /// <summary>
  /// Unlike the flags, this int property needs no marshalling attribute.
  /// </summary>
  public virtual int ModelerInternalChecksLevel
  {
    get
    {
      return AcisModeler.ActiveInstance().ModelerInternalChecksLevel;
    }
    set
    {
      AcisModeler.ActiveInstance().ModelerInternalChecksLevel = value;
    }
  }

  public virtual bool AllowInterrupts
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      return AcisModeler.ActiveInstance().AllowInterrupts;
    }
    [param: MarshalAs(UnmanagedType.U1)]
    set
    {
      AcisModeler.ActiveInstance().AllowInterrupts = value;
    }
  }

  public virtual IPrecision Precision
  {
    get
    {
      // A new AcisPrecision is built on each read without consulting the active modeler, so
      // callers never share one object.
      return new AcisPrecision();
    }
  }
}
