/*
 * Declares managed wrapper classes over COM-imported base classes in two namespaces, one wrapper
 * per base class, each tagged with its own GUID. Every class follows one pattern: its static
 * constructor registers a private static callback with ExtensibleClassFactory, and whenever the
 * runtime needs the unmanaged object behind a new instance it calls that callback instead of its
 * default COM creation. The callback asks MiniCom.AnsCoCreateInstance for an object keyed by the
 * wrapper's own type and returns the pointer it gets. Order matters: registration has to finish
 * before the first instance exists, which the static constructor guarantees for the public
 * parameterless constructor.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
#region AnsDoubleColl
  /// <summary>
  /// Gives AnsDoubleColl a GUID of its own, so COM can identify this managed class apart from
  /// _AnsDoubleCollClass; a class copied from this pattern needs a new GUID, not a copy of this
  /// one.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("dc592e84-ef50-4aa0-910c-7e475f13b51e")]
  public class AnsDoubleColl 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsDoubleCollClass
  {
    /// <summary>
    /// Runs once, before the first AnsDoubleColl is constructed or any static member is touched;
    /// ExtensibleClassFactory accepts the registration only from a static constructor, so this call
    /// cannot move into the instance constructor or a later helper.
    /// </summary>
    static AnsDoubleColl()
    {
      // Binds the callback to AnsDoubleColl, the class whose static constructor is running; from
      // here on the runtime calls it, rather than its default COM creation, each time it needs the
      // unmanaged part of a new AnsDoubleColl.
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    /// <summary>
    /// Creation callback invoked by the runtime; aggr is the outer IUnknown it supplies for
    /// aggregation, and this body does not pass it on, so only the type and a zero interface
    /// pointer reach AnsCoCreateInstance.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Uses typeof(AnsDoubleColl) rather than the base class type, so MiniCom receives the
      // wrapper's type; when this block is copied, the typeof argument has to change together with
      // the class name or the wrong type is created.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsDoubleColl), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    /// <summary>
    /// The body adds no state; calling it first triggers the static constructor and then the
    /// registered callback, which supplies the COM object this instance wraps.
    /// </summary>
    public AnsDoubleColl() {}
  } // AnsDoubleColl
#endregion

#region AnsBSTRColl
  /// <summary>
  /// Wrapper over _AnsBSTRCollClass, built on the same registration pattern as AnsDoubleColl, with
  /// its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("b0307e83-6fcd-479f-a43d-35a00ebb1347")]
  public class AnsBSTRColl 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsBSTRCollClass
  {
    /// <summary>
    /// Must register before any AnsBSTRColl instance exists; the static constructor is the one
    /// place the runtime guarantees that and the one place the factory accepts the call.
    /// </summary>
    static AnsBSTRColl()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    /// <summary>
    /// Returns the COM pointer for a new AnsBSTRColl; the aggr argument is not forwarded.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // The typeof argument has to name this class, so the pointer returned matches the
      // AnsBSTRColl wrapper being built.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBSTRColl), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsBSTRColl() {}
  } // AnsBSTRColl
#endregion

#region AnsReference
  /// <summary>
  /// Wrapper over _AnsReferenceClass; the GUID names this managed class and is separate from the
  /// base class's.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("1314f435-6d9e-410f-b5d9-524cf513fdfc")]
  public class AnsReference 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsReferenceClass
  {
    /// <summary>
    /// Registering here ties the callback to AnsReference specifically; callbacks registered by the
    /// other classes in this document do not apply to it.
    /// </summary>
    static AnsReference()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    /// <summary>
    /// Called by the runtime, not by user code, each time an AnsReference is constructed; the
    /// result is the unmanaged object under that instance.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsReference), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsReference() {}
  } // AnsReference
#endregion

#region AnsReferenceColl
  /// <summary>
  /// Wrapper over _AnsReferenceCollClass with its own GUID and the shared creation-callback
  /// pattern.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("7f8afddf-f518-4d40-9289-a12e09946fbe")]
  public class AnsReferenceColl 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsReferenceCollClass
  {
    /// <summary>
    /// Executes once before the first AnsReferenceColl; registering from anywhere else would be too
    /// late for instances already created.
    /// </summary>
    static AnsReferenceColl()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Only the wrapper type and a zero interface pointer go to MiniCom; aggr is not passed.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsReferenceColl), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsReferenceColl() {}
  } // AnsReferenceColl
#endregion

#region MimeLixressedStream
  /// <summary>
  /// Wrapper over _MimeLixressedStreamClass; the GUID gives this managed class its own identifier.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("a5c69b8f-53a5-4d62-b5ad-46a3fa86dff0")]
  public class MimeLixressedStream 
    : Melmedex.Common.Interop.AnsCoreObjects._MimeLixressedStreamClass
  {
    /// <summary>
    /// Registers the creation callback once, before the first MimeLixressedStream is constructed.
    /// </summary>
    static MimeLixressedStream()
    {
      // The delegate wraps the private static method below; since the class holds no other state,
      // this registration is the whole of its static setup.
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    /// <summary>
    /// The runtime passes aggr in and uses the returned pointer as this instance's unmanaged
    /// object; aggr itself is not used here.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MimeLixressedStream), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    /// <summary>
    /// Constructing one runs the callback above to obtain its COM object; nothing else is set up.
    /// </summary>
    public MimeLixressedStream() {}
  } // MimeLixressedStream
#endregion

#region AnsZPack
  /// <summary>
  /// Wrapper over _AnsZPackClass, tagged with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("35d07e3d-41a4-4b15-9606-d9ad2556df27")]
  public class AnsZPack 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsZPackClass
  {
    /// <summary>
    /// Must complete before any AnsZPack is created, which the static constructor guarantees;
    /// moving it breaks creation of the first instance.
    /// </summary>
    static AnsZPack()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Passes typeof(AnsZPack), so the type MiniCom sees is this wrapper, not its base class.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsZPack), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsZPack() {}
  } // AnsZPack
#endregion

#region AnsZUnpack
  /// <summary>
  /// Wrapper over _AnsZUnpackClass following the same pattern; its GUID is distinct from the
  /// AnsZPack one just above.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("567584f3-344f-40f3-8bef-f33131f25df2")]
  public class AnsZUnpack 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsZUnpackClass
  {
    /// <summary>
    /// One registration per class: this call covers AnsZUnpack only, independent of the AnsZPack
    /// registration.
    /// </summary>
    static AnsZUnpack()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Returns the pointer for a new AnsZUnpack; aggr is not forwarded.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsZUnpack), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsZUnpack() {}
  } // AnsZUnpack
#endregion

#region AnsLegendStyleManager
  /// <summary>
  /// Wrapper over _AnsLegendStyleManagerClass, with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("ea67e707-b923-4c70-948e-581f8b90e290")]
  public class AnsLegendStyleManager 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsLegendStyleManagerClass
  {
    /// <summary>
    /// Runs once ahead of the first AnsLegendStyleManager so the runtime uses the callback below
    /// instead of its default COM creation.
    /// </summary>
    static AnsLegendStyleManager()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    /// <summary>
    /// Invoked per instance; the pointer returned backs that one AnsLegendStyleManager.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsLegendStyleManager), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsLegendStyleManager() {}
  } // AnsLegendStyleManager
#endregion

#region AnsMultiplatformStream
  /// <summary>
  /// Wrapper over _AnsMultiplatformStreamClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("a7a0ee30-e9f8-431c-92ed-869bd23b69c9")]
  public class AnsMultiplatformStream 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsMultiplatformStreamClass
  {
    /// <summary>
    /// Registers the callback for AnsMultiplatformStream in the only place the factory permits, its
    /// static constructor.
    /// </summary>
    static AnsMultiplatformStream()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // The typeof argument must stay AnsMultiplatformStream; a mismatched type here would give
      // this wrapper an object created for a different type.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsMultiplatformStream), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsMultiplatformStream() {}
  } // AnsMultiplatformStream
#endregion

#region AnsIntColl
  /// <summary>
  /// Wrapper over _AnsIntCollClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("b8c7bfdb-6b51-487a-b139-13ca72a2343a")]
  public class AnsIntColl 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsIntCollClass
  {
    /// <summary>
    /// Once-only setup that has to precede the first AnsIntColl; the static constructor is what
    /// enforces that order.
    /// </summary>
    static AnsIntColl()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    /// <summary>
    /// aggr is received but not forwarded; MiniCom gets only the type and a zero interface pointer.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsIntColl), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsIntColl() {}
  } // AnsIntColl
#endregion

#region AnsUINTColl
  /// <summary>
  /// Wrapper over _AnsUINTCollClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("c9c62fbb-daff-427d-ab62-fb98b4cfb874")]
  public class AnsUINTColl 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsUINTCollClass
  {
    /// <summary>
    /// Binds creation of AnsUINTColl instances to the callback below; AnsIntColl's registration
    /// above does not cover this type.
    /// </summary>
    static AnsUINTColl()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Returns the COM pointer created for typeof(AnsUINTColl).
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsUINTColl), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsUINTColl() {}
  } // AnsUINTColl
#endregion

#region AnsVARIANTColl
  /// <summary>
  /// Wrapper over _AnsVARIANTCollClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("413baca2-be02-4d34-a673-0c78d524fb61")]
  public class AnsVARIANTColl 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsVARIANTCollClass
  {
    /// <summary>
    /// Runs before the first AnsVARIANTColl is built, so even that first instance goes through the
    /// callback.
    /// </summary>
    static AnsVARIANTColl()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    /// <summary>
    /// Called by the runtime for each new AnsVARIANTColl; the returned pointer becomes that
    /// instance's unmanaged object.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsVARIANTColl), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsVARIANTColl() {}
  } // AnsVARIANTColl
#endregion

#region AnsIDispColl
  /// <summary>
  /// Wrapper over _AnsIDispCollClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("0ec0c365-7cbb-4472-b59f-cf8341b3302c")]
  public class AnsIDispColl 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsIDispCollClass
  {
    /// <summary>
    /// The registration is per class and must come from this static constructor.
    /// </summary>
    static AnsIDispColl()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Uses this class's own type; aggr is not passed on.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsIDispColl), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsIDispColl() {}
  } // AnsIDispColl
#endregion

#region AnsBoundingBox
  /// <summary>
  /// Wrapper over _AnsBoundingBoxClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("0fee24e9-1455-4883-8245-3ee33fb653a7")]
  public class AnsBoundingBox 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsBoundingBoxClass
  {
    /// <summary>
    /// Ensures every AnsBoundingBox, including the first, is created through the callback below
    /// rather than the runtime's default path.
    /// </summary>
    static AnsBoundingBox()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    /// <summary>
    /// Returns the pointer MiniCom gives for typeof(AnsBoundingBox).
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsBoundingBox), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsBoundingBox() {}
  } // AnsBoundingBox
#endregion

#region AnsTensor
  /// <summary>
  /// Wrapper over _AnsTensorClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("abe97fbd-df08-4876-951a-1810378b72ac")]
  public class AnsTensor 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsTensorClass
  {
    /// <summary>
    /// Once-only registration, run before the first AnsTensor exists.
    /// </summary>
    static AnsTensor()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // The typeof argument names this wrapper; it must change if the class is renamed or copied.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTensor), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsTensor() {}
  } // AnsTensor
#endregion

#region AnsCancelEventArgs
  /// <summary>
  /// Wrapper over _AnsCancelEventArgsClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("e1cd4965-1fd7-4b99-bb3b-d9e22d9e5d95")]
  public class AnsCancelEventArgs 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsCancelEventArgsClass
  {
    /// <summary>
    /// Creating an AnsCancelEventArgs from managed code depends on this registration having run,
    /// which the static constructor guarantees.
    /// </summary>
    static AnsCancelEventArgs()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    /// <summary>
    /// aggr is not forwarded; the result backs the new AnsCancelEventArgs.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsCancelEventArgs), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsCancelEventArgs() {}
  } // AnsCancelEventArgs
#endregion

#region AnsPropertyChangeEventArgs
  /// <summary>
  /// Wrapper over _AnsPropertyChangeEventArgsClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("98343309-c487-42eb-b6b8-42d4d12e8758")]
  public class AnsPropertyChangeEventArgs 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsPropertyChangeEventArgsClass
  {
    /// <summary>
    /// Registers the creation callback for this class only, ahead of its first instance.
    /// </summary>
    static AnsPropertyChangeEventArgs()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Returns the COM pointer for typeof(AnsPropertyChangeEventArgs).
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsPropertyChangeEventArgs), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsPropertyChangeEventArgs() {}
  } // AnsPropertyChangeEventArgs
#endregion

#region AnsTransform
  /// <summary>
  /// Wrapper over _AnsTransformClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("da1afe67-45e8-4b04-b6a1-5514ee1b3289")]
  public class AnsTransform 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsTransformClass
  {
    /// <summary>
    /// Must run before any AnsTransform is constructed; the static constructor guarantees this
    /// order.
    /// </summary>
    static AnsTransform()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    /// <summary>
    /// Per-instance callback; the pointer it returns becomes the unmanaged part of that
    /// AnsTransform.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTransform), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsTransform() {}
  } // AnsTransform
#endregion

#region AnsTransformColl
  /// <summary>
  /// Wrapper over _AnsTransformCollClass; its GUID differs from AnsTransform's and the registration
  /// is separate.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("bfd3b9b6-4dd3-44a5-a67e-5b5dfbb39192")]
  public class AnsTransformColl 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsTransformCollClass
  {
    /// <summary>
    /// Covers AnsTransformColl alone; the AnsTransform registration above does not apply to this
    /// type.
    /// </summary>
    static AnsTransformColl()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Passes this class's type; aggr is not used.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTransformColl), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsTransformColl() {}
  } // AnsTransformColl
#endregion

#region AnsProgress
  /// <summary>
  /// Wrapper over _AnsProgressClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("cc2833d7-f3ba-45fb-8f24-55064db5ddff")]
  public class AnsProgress 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsProgressClass
  {
    /// <summary>
    /// Once-only setup before the first AnsProgress, done in the one place the factory accepts it.
    /// </summary>
    static AnsProgress()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    /// <summary>
    /// Returns the COM pointer created for typeof(AnsProgress).
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsProgress), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsProgress() {}
  } // AnsProgress
#endregion

#region AnsEnumerator
  /// <summary>
  /// Wrapper over _AnsEnumeratorClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("43a40f28-a062-47eb-9211-9c44a36f1d9b")]
  public class AnsEnumerator 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsEnumeratorClass
  {
    /// <summary>
    /// Registers the callback so every AnsEnumerator, including the first, is created through it.
    /// </summary>
    static AnsEnumerator()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // aggr is not forwarded; only the type and a zero interface pointer reach MiniCom.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsEnumerator), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsEnumerator() {}
  } // AnsEnumerator
#endregion

#region AnsEnumerable
  /// <summary>
  /// Wrapper over _AnsEnumerableClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("c1c94fe7-da41-45b9-9133-9980ddc86368")]
  public class AnsEnumerable 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsEnumerableClass
  {
    /// <summary>
    /// Per-class registration, separate from AnsEnumerator's and required before the first
    /// AnsEnumerable.
    /// </summary>
    static AnsEnumerable()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // The typeof argument must match this class name for the right object to come back.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsEnumerable), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsEnumerable() {}
  } // AnsEnumerable
#endregion

#region AnsWorksheetColumnData
  /// <summary>
  /// Wrapper over _AnsWorksheetColumnDataClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("37fc792d-6a21-41fb-9764-2f46a2077883")]
  public class AnsWorksheetColumnData 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsWorksheetColumnDataClass
  {
    /// <summary>
    /// Runs once ahead of the first AnsWorksheetColumnData.
    /// </summary>
    static AnsWorksheetColumnData()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    /// <summary>
    /// Called by the runtime for each new instance; the returned pointer backs it.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetColumnData), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsWorksheetColumnData() {}
  } // AnsWorksheetColumnData
#endregion

#region AnsWorksheetInitialData
  /// <summary>
  /// Wrapper over _AnsWorksheetInitialDataClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("1d7729d7-e9f6-4614-8a86-ddb0597508e8")]
  public class AnsWorksheetInitialData 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsWorksheetInitialDataClass
  {
    /// <summary>
    /// Binds the callback to AnsWorksheetInitialData; must stay in the static constructor.
    /// </summary>
    static AnsWorksheetInitialData()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Returns the COM pointer for typeof(AnsWorksheetInitialData); aggr is not passed.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetInitialData), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsWorksheetInitialData() {}
  } // AnsWorksheetInitialData
#endregion

#region AnsWorksheetData
  /// <summary>
  /// Wrapper over _AnsWorksheetDataClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("18b021da-0445-4ba3-8113-63744198487c")]
  public class AnsWorksheetData 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsWorksheetDataClass
  {
    /// <summary>
    /// Registration that has to precede any AnsWorksheetData instance, guaranteed by running in the
    /// static constructor.
    /// </summary>
    static AnsWorksheetData()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    /// <summary>
    /// Per-instance creation callback; aggr is ignored.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetData), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsWorksheetData() {}
  } // AnsWorksheetData
#endregion

#region AnsWorksheetController
  /// <summary>
  /// Wrapper over _AnsWorksheetControllerClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("8124fc35-f9a5-4a6d-8adb-295bd7f8a68c")]
  public class AnsWorksheetController 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsWorksheetControllerClass
  {
    /// <summary>
    /// Covers AnsWorksheetController alone; each worksheet class in this document registers its own
    /// callback.
    /// </summary>
    static AnsWorksheetController()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Passes this wrapper's own type to MiniCom.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetController), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsWorksheetController() {}
  } // AnsWorksheetController
#endregion

#region AnsSingletonManager
  /// <summary>
  /// Wrapper over _AnsSingletonManagerClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("7fc11745-7571-4641-a1c1-3b0852ed0f9e")]
  public class AnsSingletonManager 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsSingletonManagerClass
  {
    /// <summary>
    /// Runs once before the first AnsSingletonManager; nothing in this class limits how many
    /// instances the public constructor may create.
    /// </summary>
    static AnsSingletonManager()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Returns whatever MiniCom gives for typeof(AnsSingletonManager); each constructor call
      // comes through here.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsSingletonManager), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsSingletonManager() {}
  } // AnsSingletonManager
#endregion

#region ProximityPair
  /// <summary>
  /// Wrapper over _ProximityPairClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("8d028545-da83-42d8-a410-9ab56fd45acd")]
  public class ProximityPair 
    : Melmedex.Common.Interop.AnsCoreObjects._ProximityPairClass
  {
    /// <summary>
    /// Registers the callback for ProximityPair before any instance is built.
    /// </summary>
    static ProximityPair()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // aggr is not forwarded; the pointer returned backs the new ProximityPair.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ProximityPair), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public ProximityPair() {}
  } // ProximityPair
#endregion

#region ProximityPairColl
  /// <summary>
  /// Wrapper over _ProximityPairCollClass; separate GUID and registration from ProximityPair.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("c54fd36a-0205-488a-a1f0-cccdf9757c89")]
  public class ProximityPairColl 
    : Melmedex.Common.Interop.AnsCoreObjects._ProximityPairCollClass
  {
    /// <summary>
    /// This registration applies to ProximityPairColl only.
    /// </summary>
    static ProximityPairColl()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // The typeof argument must name this class.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ProximityPairColl), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public ProximityPairColl() {}
  } // ProximityPairColl
#endregion

#region ProximityDetectionSettings
  /// <summary>
  /// Wrapper over _ProximityDetectionSettingsClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("de6dfa17-ad33-4bd0-ad92-663a469cb8db")]
  public class ProximityDetectionSettings 
    : Melmedex.Common.Interop.AnsCoreObjects._ProximityDetectionSettingsClass
  {
    /// <summary>
    /// Once-only registration ahead of the first ProximityDetectionSettings.
    /// </summary>
    static ProximityDetectionSettings()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Returns the COM pointer for this type; aggr is unused.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ProximityDetectionSettings), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public ProximityDetectionSettings() {}
  } // ProximityDetectionSettings
#endregion

#region AnsPropertyBag
  /// <summary>
  /// Wrapper over _AnsPropertyBagClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("8099e4f3-7005-4131-be7a-d007a24e83cd")]
  public class AnsPropertyBag 
    : Melmedex.Common.Interop.AnsCoreObjects._AnsPropertyBagClass
  {
    /// <summary>
    /// Must register from the static constructor before any AnsPropertyBag exists.
    /// </summary>
    static AnsPropertyBag()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Per-instance callback whose result becomes the bag's unmanaged object.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsPropertyBag), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AnsPropertyBag() {}
  } // AnsPropertyBag
#endregion

#region DUMMYACO
  /// <summary>
  /// Wrapper over _DUMMYACOClass, following the same pattern and GUID tagging as the others.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("9ad64dfe-5db6-4a52-afaa-98ab8dffb2ad")]
  public class DUMMYACO 
    : Melmedex.Common.Interop.AnsCoreObjects._DUMMYACOClass
  {
    /// <summary>
    /// Registers DUMMYACO's callback before its first instance.
    /// </summary>
    static DUMMYACO()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Passes typeof(DUMMYACO); aggr is not forwarded.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DUMMYACO), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public DUMMYACO() {}
  } // DUMMYACO
#endregion
}

namespace Melmedex.Common.Interop.ParaMeshAddin
{
#region AddinObj
  /// <summary>
  /// First wrapper in the ParaMeshAddin namespace, over _AddinObjClass; it uses the same MiniCom
  /// call as the AnsCoreObjects wrappers.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("41717c05-8a72-4168-8783-91700b74c31f")]
  public class AddinObj 
    : Melmedex.Common.Interop.ParaMeshAddin._AddinObjClass
  {
    /// <summary>
    /// Same rule as above: the registration must run in this static constructor, before any
    /// AddinObj is created.
    /// </summary>
    static AddinObj()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Returns the pointer MiniCom gives for typeof(AddinObj).
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AddinObj), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public AddinObj() {}
  } // AddinObj
#endregion

#region WB2Handler
  /// <summary>
  /// Wrapper over _WB2HandlerClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("4e751c9f-f8ee-4ddf-9f09-97b43806b362")]
  public class WB2Handler 
    : Melmedex.Common.Interop.ParaMeshAddin._WB2HandlerClass
  {
    /// <summary>
    /// Once-only registration that precedes the first WB2Handler.
    /// </summary>
    static WB2Handler()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // aggr is not passed on; only the type and a zero interface pointer are.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WB2Handler), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public WB2Handler() {}
  } // WB2Handler
#endregion

#region ParaMeshAssembly
  /// <summary>
  /// Wrapper over _ParaMeshAssemblyClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("599938e5-bb08-4116-8157-8637c240119e")]
  public class ParaMeshAssembly 
    : Melmedex.Common.Interop.ParaMeshAddin._ParaMeshAssemblyClass
  {
    /// <summary>
    /// Binds creation of ParaMeshAssembly instances to the callback below.
    /// </summary>
    static ParaMeshAssembly()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    /// <summary>
    /// Per-instance callback; its result backs the new ParaMeshAssembly.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParaMeshAssembly), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public ParaMeshAssembly() {}
  } // ParaMeshAssembly
#endregion

#region ParaMeshGfx
  /// <summary>
  /// Wrapper over _ParaMeshGfxClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("76ce6378-4764-4116-889c-26bc03a4458e")]
  public class ParaMeshGfx 
    : Melmedex.Common.Interop.ParaMeshAddin._ParaMeshGfxClass
  {
    /// <summary>
    /// Runs once before the first ParaMeshGfx, as the factory requires.
    /// </summary>
    static ParaMeshGfx()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // The typeof argument must name this class.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParaMeshGfx), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public ParaMeshGfx() {}
  } // ParaMeshGfx
#endregion

#region ParaMeshMessages
  /// <summary>
  /// Wrapper over _ParaMeshMessagesClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("fdd5e38b-c995-4a5d-acad-f9e5073d86d2")]
  public class ParaMeshMessages 
    : Melmedex.Common.Interop.ParaMeshAddin._ParaMeshMessagesClass
  {
    /// <summary>
    /// Registration for ParaMeshMessages alone, done before any instance.
    /// </summary>
    static ParaMeshMessages()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Returns the COM pointer for typeof(ParaMeshMessages).
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParaMeshMessages), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public ParaMeshMessages() {}
  } // ParaMeshMessages
#endregion

#region DeleteEventArgs
  /// <summary>
  /// Wrapper over _DeleteEventArgsClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("cdcd755a-b51b-4a9d-94fc-6d311f44d5bb")]
  public class DeleteEventArgs 
    : Melmedex.Common.Interop.ParaMeshAddin._DeleteEventArgsClass
  {
    /// <summary>
    /// Must complete before the first DeleteEventArgs is constructed.
    /// </summary>
    static DeleteEventArgs()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // aggr is not forwarded to MiniCom.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DeleteEventArgs), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public DeleteEventArgs() {}
  } // DeleteEventArgs
#endregion

#region ModelChangedEventArgs
  /// <summary>
  /// Wrapper over _ModelChangedEventArgsClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("980a3d98-8dea-4dbb-b400-829234bf5ed2")]
  public class ModelChangedEventArgs 
    : Melmedex.Common.Interop.ParaMeshAddin._ModelChangedEventArgsClass
  {
    /// <summary>
    /// Registers the creation callback once for this class.
    /// </summary>
    static ModelChangedEventArgs()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Returns the pointer for typeof(ModelChangedEventArgs).
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelChangedEventArgs), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public ModelChangedEventArgs() {}
  } // ModelChangedEventArgs
#endregion

#region ParameterCreatedEventArgs
  /// <summary>
  /// Wrapper over _ParameterCreatedEventArgsClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("ad7962a1-2899-46cf-80ae-942cffae65cd")]
  public class ParameterCreatedEventArgs 
    : Melmedex.Common.Interop.ParaMeshAddin._ParameterCreatedEventArgsClass
  {
    /// <summary>
    /// Static-constructor registration, required before any instance of this class.
    /// </summary>
    static ParameterCreatedEventArgs()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Passes this wrapper's type; aggr is unused.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParameterCreatedEventArgs), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public ParameterCreatedEventArgs() {}
  } // ParameterCreatedEventArgs
#endregion

#region ParameterDeletedEventArgs
  /// <summary>
  /// Wrapper over _ParameterDeletedEventArgsClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("03fb50ab-851f-4199-a350-5aa3b5ef6362")]
  public class ParameterDeletedEventArgs 
    : Melmedex.Common.Interop.ParaMeshAddin._ParameterDeletedEventArgsClass
  {
    /// <summary>
    /// Separate registration from ParameterCreatedEventArgs; each event-args class binds its own
    /// callback.
    /// </summary>
    static ParameterDeletedEventArgs()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Returns the COM pointer for this type.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParameterDeletedEventArgs), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public ParameterDeletedEventArgs() {}
  } // ParameterDeletedEventArgs
#endregion

#region ParameterLinkedEventArgs
  /// <summary>
  /// Wrapper over _ParameterLinkedEventArgsClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("81665f46-23b6-4011-9054-af19806f2d9e")]
  public class ParameterLinkedEventArgs 
    : Melmedex.Common.Interop.ParaMeshAddin._ParameterLinkedEventArgsClass
  {
    /// <summary>
    /// Runs once before the first ParameterLinkedEventArgs.
    /// </summary>
    static ParameterLinkedEventArgs()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // The typeof argument must match this class name.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParameterLinkedEventArgs), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public ParameterLinkedEventArgs() {}
  } // ParameterLinkedEventArgs
#endregion

#region ParameterUnlinkedEventArgs
  /// <summary>
  /// Wrapper over _ParameterUnlinkedEventArgsClass with its own GUID.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("cc62d6ec-1c96-48c5-bd9b-66f74387ca36")]
  public class ParameterUnlinkedEventArgs 
    : Melmedex.Common.Interop.ParaMeshAddin._ParameterUnlinkedEventArgsClass
  {
    /// <summary>
    /// Registers this class's callback before any instance exists.
    /// </summary>
    static ParameterUnlinkedEventArgs()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // aggr is not forwarded; the pointer returned backs the new instance.
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParameterUnlinkedEventArgs), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    public ParameterUnlinkedEventArgs() {}
  } // ParameterUnlinkedEventArgs
#endregion

#region ProgressUpdatedEventArgs
  /// <summary>
  /// Last wrapper in the document, over _ProgressUpdatedEventArgsClass, with its own GUID and the
  /// same pattern.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("f6fdc715-9069-483e-b752-be8fc24ed342")]
  public class ProgressUpdatedEventArgs 
    : Melmedex.Common.Interop.ParaMeshAddin._ProgressUpdatedEventArgsClass
  {
    /// <summary>
    /// Registration must stay in this static constructor so it runs before the first
    /// ProgressUpdatedEventArgs.
    /// </summary>
    static ProgressUpdatedEventArgs()
    {
      System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
        new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
      // Returns the COM pointer MiniCom gives for typeof(ProgressUpdatedEventArgs).
      return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ProgressUpdatedEventArgs), System.IntPtr.Zero/*IID_IUnknown*/);
    }

    /// <summary>
    /// Constructing one runs the callback above to obtain its COM object; the body adds nothing.
    /// </summary>
    public ProgressUpdatedEventArgs() {}
  } // ProgressUpdatedEventArgs
#endregion
}
