/*
 * Wraps a creatable COM object through IUsabilityItf that exposes a list of double levels.
 * AddLevel sends one double, ClearLevels takes nothing, and NumberOfLevels reads back a count.
 * get_IndexOfLevel and get_LevelByIndex map between a double and a 32-bit position, and
 * CurrentLevelIndex uses that same integer form. Separate read-write properties carry the bounds,
 * step count, step interval, initial value, equation string and StepDefinition, while Nature and
 * Access are read-only. Every member is an extern call, so a value set here is read back from the
 * COM object, not from a managed copy.
 */
namespace Melmedex.Common.Interop.ParameterManager {

  /// <CoClassUuid>b93781a6-c833-4854-b966-779a3632ff8e</CoClassUuid>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.Guid("b93781a6-c833-4854-b966-779a3632ff8e")]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class _UsabilityItfClass : Melmedex.Common.Interop.ParameterManager.IUsabilityItf {

    /// <summary>
    /// dLevel crosses as a 64-bit double. Because 0.1 + 0.2 evaluates to 0.30000000000000004 rather
    /// than 0.3, a level passed here and one later given to get_IndexOfLevel should come from the
    /// same computation.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void AddLevel([System.Runtime.InteropServices.In] double dLevel);

    /// <summary>
    /// ClearLevels takes and returns nothing. Read NumberOfLevels afterwards to see what it left.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void ClearLevels();

    /// <summary>
    /// CurrentLevelIndex is a 32-bit integer with both a getter and a setter. A value written here
    /// is passed as is to the COM object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    public virtual extern int CurrentLevelIndex {
      [System.Runtime.InteropServices.DispId(3)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispId(3)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In]
      set;
    }

    /// <summary>
    /// Equation is a read-write BSTR property, and a null written from managed code crosses as a
    /// null BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    public virtual extern string Equation {
      [System.Runtime.InteropServices.DispId(4)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispId(4)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// C# has no named properties that take arguments, so this read appears as a method. It takes a
    /// double and returns a 32-bit position.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern int get_IndexOfLevel([System.Runtime.InteropServices.In] double dLevel);

    /// <summary>
    /// lIndex is the position form of a level, and the result is its double value, the reverse of
    /// get_IndexOfLevel above.
    /// </summary>
    [System.Runtime.InteropServices.DispId(6)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern double get_LevelByIndex([System.Runtime.InteropServices.In] int lIndex);

    /// <summary>
    /// LowerBound, UpperBound, NumberOfSteps and StepInterval can each be set separately. Nothing
    /// on this side derives one from the others, so each change is its own call.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern double LowerBound {
      [System.Runtime.InteropServices.DispId(7)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispId(7)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In]
      set;
    }

    /// <summary>
    /// NumberOfLevels has only a getter, so the count is not written directly through this class.
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    public virtual extern int NumberOfLevels {
      [System.Runtime.InteropServices.DispId(8)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// NumberOfSteps is an integer that, unlike NumberOfLevels, can be written.
    /// </summary>
    [System.Runtime.InteropServices.DispId(9)]
    public virtual extern int NumberOfSteps {
      [System.Runtime.InteropServices.DispId(9)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispId(9)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In]
      set;
    }

    /// <summary>
    /// StepInterval crosses as a 64-bit double in both directions.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10)]
    public virtual extern double StepInterval {
      [System.Runtime.InteropServices.DispId(10)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispId(10)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In]
      set;
    }

    /// <summary>
    /// UpperBound sits at DispId 11 rather than next to LowerBound at 7, so late-bound code must
    /// use each number as declared.
    /// </summary>
    [System.Runtime.InteropServices.DispId(11)]
    public virtual extern double UpperBound {
      [System.Runtime.InteropServices.DispId(11)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispId(11)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In]
      set;
    }

    /// <summary>
    /// InitialValue is another separate double, with its own getter and setter.
    /// </summary>
    [System.Runtime.InteropServices.DispId(12)]
    public virtual extern double InitialValue {
      [System.Runtime.InteropServices.DispId(12)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispId(12)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In]
      set;
    }

    /// <summary>
    /// Nature and Access are read-only here, and each returns its enum's underlying integer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(13)]
    public virtual extern Melmedex.Common.Interop.parameternature.ParameterNature Nature {
      [System.Runtime.InteropServices.DispId(13)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }

    [System.Runtime.InteropServices.DispId(14)]
    public virtual extern Melmedex.Common.Interop.parameteraccess.ParameterAccess Access {
      [System.Runtime.InteropServices.DispId(14)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// StepDefinition, unlike Nature and Access, can be written, and its enum value crosses as an
    /// integer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(15)]
    public virtual extern Melmedex.Common.Interop.stepdefinition.StepDefinition StepDefinition {
      [System.Runtime.InteropServices.DispId(15)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [System.Runtime.InteropServices.DispId(15)]
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In]
      set;
    }
  }
}
