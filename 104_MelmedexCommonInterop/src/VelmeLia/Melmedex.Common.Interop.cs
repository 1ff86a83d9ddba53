/*
 * Wraps native components as managed classes, grouped into several namespaces, and every class
 * follows one pattern: a Guid attribute, a private static creation callback, and a static
 * constructor that hands that callback to ExtensibleClassFactory. Control runs from a new
 * expression into the type initializer, which runs once per type, then into the interop runtime,
 * which calls the registered callback to get the unmanaged object for the new wrapper. Each
 * callback passes its own Type and IntPtr.Zero to MiniCom.MelvirenCoCreateInstance and returns the
 * pointer it gets back as is. The classes hold no instance fields, and the only shared state is
 * the per-type callback registration kept by the runtime.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.VelmeLia
{
  
  /// <summary>
  /// MelvirenTopoListPairCollection Class
  ///
  /// </summary>
  [Guid("80fa9a77-08dc-44ed-ac9c-47eeb38acd2a")]
  public class MelvirenTopoListPairCollection : _MelvirenTopoListPairCollectionClass
  {
    /// <summary>
    /// This is the creation callback handed to ExtensibleClassFactory. The runtime calls it when it
    /// needs the unmanaged object behind a new managed instance. It returns an interface pointer
    /// from MelvirenCoCreateInstance, so the object is built by the suite's component runtime
    /// rather than by standard COM activation through the registry.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // The typeof argument has to name the enclosing class. If this block is copied to add a new
      // wrapper and the type is left unchanged, the new class would request the native object of
      // the class it was copied from.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenTopoListPairCollection), IntPtr.Zero);
    }
    /// <summary>
    /// The CLR runs a static constructor once per type, before the first instance is created, and
    /// it serializes concurrent first uses. The callback is therefore registered a single time even
    /// when several threads construct this class at once.
    /// </summary>
    static MelvirenTopoListPairCollection()
    {
      // Registration sits in the type initializer because ExtensibleClassFactory expects to be
      // called from the static constructor of a class derived from a COM-imported type. An
      // instance constructor would run too late to change how the instance being built gets its
      // unmanaged object.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    /// <summary>
    /// Nothing happens here, because the unmanaged object comes from the registered callback while
    /// the runtime builds the instance.
    /// </summary>
    public MelvirenTopoListPairCollection()
    {
    }
  }
  /// <summary>
  /// MelvirenInformation Class
  ///
  /// </summary>
  [Guid("a152cd56-80db-46f3-9d70-ae222a1af564")]
  public class MelvirenInformation : _MelvirenInformationClass
  {
    /// <summary>
    /// The aggr pointer that the runtime passes in is not used, and the call below always gives
    /// IntPtr.Zero as the second argument, whatever aggr holds.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // The pointer from MelvirenCoCreateInstance goes straight back to the runtime with no check
      // here. Any handling of a zero result is therefore left to MelvirenCoCreateInstance or to
      // the runtime that invoked this callback.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenInformation), IntPtr.Zero);
    }
    /// <summary>
    /// If RegisterObjectCreationCallback throws, the type initializer fails, and every later
    /// attempt to use MelvirenInformation in the same application domain throws
    /// TypeInitializationException.
    /// </summary>
    static MelvirenInformation()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    /// <summary>
    /// Each new MelvirenInformation() leads to one call of the registered callback, so each managed
    /// instance gets its own native object.
    /// </summary>
    public MelvirenInformation()
    {
    }
  }
  /// <summary>
  /// MelvirenInformationCollection Class
  ///
  /// </summary>
  [Guid("1208b826-a8f2-4b83-983f-a59a7166ba4c")]
  public class MelvirenInformationCollection : _MelvirenInformationCollectionClass
  {
    /// <summary>
    /// The callback is private, so no other code calls it directly. It is reached only through the
    /// delegate handed to ExtensibleClassFactory in the static constructor.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // Using typeof does not trigger the static constructor, so naming the class here cannot
      // start initialization again. The initializer has already finished by the time the runtime
      // invokes this callback during construction.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenInformationCollection), IntPtr.Zero);
    }
    /// <summary>
    /// Any further static setup added here would run before the first MelvirenInformationCollection
    /// exists. An exception from it would disable the whole type, just as a failed registration
    /// would.
    /// </summary>
    static MelvirenInformationCollection()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenInformationCollection()
    {
    }
  }
  /// <summary>
  /// MeshAlgorithm Class
  ///
  /// </summary>
  [Guid("8da11a11-ce1f-4d19-a154-186639353b6f")]
  public class MeshAlgorithm : _MeshAlgorithmClass
  {
    /// <summary>
    /// Creation is routed through MelvirenCoCreateInstance so the mesh algorithm object comes from
    /// the suite's component runtime.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // typeof(MeshAlgorithm) exposes the Guid attribute above through Type.GUID, so the Type
      // handed over carries a class identifier that differs from every other wrapper's.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MeshAlgorithm), IntPtr.Zero);
    }
    static MeshAlgorithm()
    {
      // The delegate is created once, when the type initializer runs. Because it targets a static
      // method, it captures no instance and stays valid for every MeshAlgorithm created
      // afterwards.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MeshAlgorithm()
    {
    }
  }
  /// <summary>
  /// CoordinateSystem Class
  ///
  /// </summary>
  [Guid("e0ec93d1-f487-41e2-a99d-7a7d9d70cfaf")]
  public class CoordinateSystem : _CoordinateSystemClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // This method keeps no copy of the returned interface pointer and only passes it on to the
      // runtime that requested it.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(CoordinateSystem), IntPtr.Zero);
    }
    static CoordinateSystem()
    {
      // Without this registration, the runtime would not route the creation of CoordinateSystem
      // instances through the callback above, and so not through MelvirenCoCreateInstance.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    /// <summary>
    /// Adding parameters or work here does not change how the native object is obtained, because
    /// that choice is fixed by the callback registered for the type.
    /// </summary>
    public CoordinateSystem()
    {
    }
  }
  /// <summary>
  /// FilteredBodyMesh Class
  ///
  /// </summary>
  [Guid("222ab9a9-62e3-40ad-840c-918ac57f437d")]
  public class FilteredBodyMesh : _FilteredBodyMeshClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // A new wrapper in this group needs three pieces: a Guid of its own, a callback that names
      // its own type, and a static constructor that registers that callback. Leaving out any one
      // of them changes how instances of the new class are created.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(FilteredBodyMesh), IntPtr.Zero);
    }
    static FilteredBodyMesh()
    {
      // The registration is tied to FilteredBodyMesh itself, so subclasses or sibling wrappers do
      // not share it. Each class registers its own callback.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public FilteredBodyMesh()
    {
    }
  }
  /// <summary>
  /// MelvirenEventIDArg Class
  ///
  /// </summary>
  [Guid("0c8893fb-a47b-4464-82df-48bb622e8b83")]
  public class MelvirenEventIDArg : _MelvirenEventIDArgClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // As in the other callbacks, the second argument is the constant IntPtr.Zero, so every
      // MelvirenEventIDArg is created in the same way, regardless of what the runtime passes as
      // aggr.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenEventIDArg), IntPtr.Zero);
    }
    static MelvirenEventIDArg()
    {
      // The static constructor runs before the first instance is created or any static member is
      // used. Simply mentioning MelvirenEventIDArg in a typeof expression does not run it.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenEventIDArg()
    {
    }
  }
  /// <summary>
  /// MelvirenPoint Class
  ///
  /// </summary>
  [Guid("90b4969c-60f8-4701-83c2-e203f3aba5e9")]
  public class MelvirenPoint : _MelvirenPointClass
  {
    /// <summary>
    /// Each new MelvirenPoint gets a separate native object from this callback.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenPoint), IntPtr.Zero);
    }
    static MelvirenPoint()
    {
      // Registration happens on the first new MelvirenPoint(). Code that never constructs a
      // MelvirenPoint never registers this callback.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenPoint()
    {
    }
  }
  /// <summary>
  /// MelvirenNamedReferenceCollColl Class
  ///
  /// </summary>
  [Guid("8a1a41eb-e496-42e8-8322-e6a249054b82")]
  public class MelvirenNamedReferenceCollColl : _MelvirenNamedReferenceCollCollClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // Only the Type is passed, so MelvirenCoCreateInstance receives no data from the calling
      // code. Every instance starts from whatever state the native side gives a freshly created
      // object.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenNamedReferenceCollColl), IntPtr.Zero);
    }
    static MelvirenNamedReferenceCollColl()
    {
      // A class can hold one creation callback, and the CLR runs the static constructor once, so
      // this call is not repeated for later instances.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenNamedReferenceCollColl()
    {
    }
  }
  /// <summary>
  /// MelvirenNamedReferenceColl Class
  ///
  /// </summary>
  [Guid("d03c163d-359f-45a5-ac04-1c9b0ef6699c")]
  public class MelvirenNamedReferenceColl : _MelvirenNamedReferenceCollClass
  {
    /// <summary>
    /// This callback creates the native object behind a new MelvirenNamedReferenceColl.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenNamedReferenceColl), IntPtr.Zero);
    }
    static MelvirenNamedReferenceColl()
    {
      // The callback has to be registered before the first new MelvirenNamedReferenceColl()
      // completes. The type initializer guarantees that order without any explicit call from user
      // code.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenNamedReferenceColl()
    {
    }
  }
}
namespace Melmedex.Common.Interop.DSObjects
{
  
  /// <summary>
  /// ScopedMeshCommitPause Class
  ///
  /// </summary>
  [Guid("bfdb141a-ac97-468b-8025-291de5b1eff3")]
  public class ScopedMeshCommitPause : _ScopedMeshCommitPauseClass
  {
    /// <summary>
    /// This wrapper lives in a separate namespace but uses the same creation route. The namespace
    /// plays no part in finding the callback, because the registration belongs to the class.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // typeof(ScopedMeshCommitPause) is the only thing that distinguishes this call from the
      // others in the file. Changing it to another wrapper's type would make this class request
      // that wrapper's native object.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(ScopedMeshCommitPause), IntPtr.Zero);
    }
    static ScopedMeshCommitPause()
    {
      // A failure here surfaces as TypeInitializationException at the first construction of
      // ScopedMeshCommitPause, and then again on every later use of the type.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    /// <summary>
    /// The empty body adds no setup, so a ScopedMeshCommitPause is fully formed once the runtime
    /// has wrapped the pointer returned by the callback.
    /// </summary>
    public ScopedMeshCommitPause()
    {
    }
  }
}
namespace Melmedex.Common.Interop.MelvirenHelper
{
  
  /// <summary>
  /// DispHelper Class
  ///
  /// </summary>
  [Guid("30d02211-edc1-4de1-85c4-bd416bd028d2")]
  public class DispHelper : _DispHelperClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // The callback ignores its aggr argument and always returns the pointer produced for
      // typeof(DispHelper), so every DispHelper instance is backed in the same way.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(DispHelper), IntPtr.Zero);
    }
    static DispHelper()
    {
      // The delegate handed over here wraps the private static method above. Renaming that method
      // requires updating this line, because the delegate is bound by name at compile time.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public DispHelper()
    {
    }
  }
  /// <summary>
  /// CryptoHelper Class
  ///
  /// </summary>
  [Guid("a6b245cb-3eee-49bb-959f-20253fb2b26c")]
  public class CryptoHelper : _CryptoHelperClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // The result is returned unchanged. Any error raised inside MelvirenCoCreateInstance
      // propagates out of this callback into the construction of the CryptoHelper instance.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(CryptoHelper), IntPtr.Zero);
    }
    static CryptoHelper()
    {
      // This registration runs once, on first use of CryptoHelper, and covers every instance
      // created afterwards in the process.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public CryptoHelper()
    {
    }
  }
}

namespace Melmedex.Common.Interop.WBKernel
{
  
  /// <summary>
  /// MelvirenWBKernelEntityData Class
  ///
  /// </summary>
  [Guid("f66b8faa-4583-46af-a7f1-3aa19751bbe8")]
  public class MelvirenWBKernelEntityData : _MelvirenWBKernelEntityDataClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // Every wrapper in this group calls the same MiniCom.MelvirenCoCreateInstance entry point,
      // so the only per-class input is the Type passed here.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenWBKernelEntityData), IntPtr.Zero);
    }
    static MelvirenWBKernelEntityData()
    {
      // The registration must stay in the static constructor. Moving it into the instance
      // constructor would call RegisterObjectCreationCallback once per instance and outside the
      // type initializer.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenWBKernelEntityData()
    {
    }
  }
  /// <summary>
  /// MelvirenWBKernelEntityDataColl Class
  ///
  /// </summary>
  [Guid("cd515f66-ab1f-4b7f-b4bb-04aa89a00044")]
  public class MelvirenWBKernelEntityDataColl : _MelvirenWBKernelEntityDataCollClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // typeof(MelvirenWBKernelEntityDataColl) must match the class name exactly, because its name
      // and that of MelvirenWBKernelEntityData differ only by the suffix and are easy to mix up
      // when editing.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenWBKernelEntityDataColl), IntPtr.Zero);
    }
    static MelvirenWBKernelEntityDataColl()
    {
      // Constructing a MelvirenWBKernelEntityDataColl does not construct or register
      // MelvirenWBKernelEntityData. Each type initializer runs only when its own class is first
      // used.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenWBKernelEntityDataColl()
    {
    }
  }
  /// <summary>
  /// MelvirenVRepairResult Class
  ///
  /// </summary>
  [Guid("d987a8f0-f5a5-4a45-9666-5c9ef6c37813")]
  public class MelvirenVRepairResult : _MelvirenVRepairResultClass
  {
    /// <summary>
    /// This callback creates the native object behind each new MelvirenVRepairResult.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenVRepairResult), IntPtr.Zero);
    }
    static MelvirenVRepairResult()
    {
      // The callback described above becomes active only after this line runs, which the CLR
      // ensures before the first MelvirenVRepairResult is created.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenVRepairResult()
    {
    }
  }
  /// <summary>
  /// MelvirenVRepairResultColl Class
  ///
  /// </summary>
  [Guid("41de80a6-3cf3-42fe-b323-c45fa01594e9")]
  public class MelvirenVRepairResultColl : _MelvirenVRepairResultCollClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // As elsewhere, the aggr value is not forwarded, and the native object is requested with
      // IntPtr.Zero as the second argument.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenVRepairResultColl), IntPtr.Zero);
    }
    static MelvirenVRepairResultColl()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenVRepairResultColl()
    {
    }
  }
  /// <summary>
  /// DUMMYWBCO Class
  ///
  /// </summary>
  [Guid("c135860d-dd36-4a57-a365-a8ae9fa5c00f")]
  public class DUMMYWBCO : _DUMMYWBCOClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // The Guid and the typeof argument both belong to DUMMYWBCO, so they stay consistent as long
      // as the two are edited together.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(DUMMYWBCO), IntPtr.Zero);
    }
    static DUMMYWBCO()
    {
      // The registration is independent of every other class in the file, so DUMMYWBCO can be
      // constructed without any other wrapper having been used.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public DUMMYWBCO()
    {
    }
  }
  /// <summary>
  /// MelvirenVFaultCollection Class
  ///
  /// </summary>
  [Guid("74b9dd3e-485a-4246-b4ef-7da5003d1094")]
  public class MelvirenVFaultCollection : _MelvirenVFaultCollectionClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // This method keeps no copy of the pointer and returns it straight to the runtime.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenVFaultCollection), IntPtr.Zero);
    }
    static MelvirenVFaultCollection()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenVFaultCollection()
    {
    }
  }
  /// <summary>
  /// MelvirenVFaultCollectionColl Class
  ///
  /// </summary>
  [Guid("5c999334-68cd-43bc-bb96-474938debb01")]
  public class MelvirenVFaultCollectionColl : _MelvirenVFaultCollectionCollClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // typeof(MelvirenVFaultCollectionColl) is distinct from typeof(MelvirenVFaultCollection), so
      // the two requests go out with different Types even though the code is otherwise identical.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenVFaultCollectionColl), IntPtr.Zero);
    }
    static MelvirenVFaultCollectionColl()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenVFaultCollectionColl()
    {
    }
  }
  /// <summary>
  /// DUMMYWBCO1 Class
  ///
  /// </summary>
  [Guid("4d1b4222-a88e-4684-8666-85ef0d23063a")]
  public class DUMMYWBCO1 : _DUMMYWBCO1Class
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // DUMMYWBCO1 has its own Guid and its own callback, separate from DUMMYWBCO, so each of the
      // two classes requests objects for its own Type.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(DUMMYWBCO1), IntPtr.Zero);
    }
    static DUMMYWBCO1()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public DUMMYWBCO1()
    {
    }
  }
  /// <summary>
  /// WBKernel Class
  ///
  /// </summary>
  [Guid("e9ec4c85-1e90-4062-9d0a-42cec1c637d4")]
  public class WBKernel : _WBKernelClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // Each new WBKernel() produces one call to this callback and so one call to
      // MelvirenCoCreateInstance. Code that constructs WBKernel repeatedly gets a separate native
      // object each time.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(WBKernel), IntPtr.Zero);
    }
    static WBKernel()
    {
      // If this registration fails, WBKernel becomes unusable for the rest of the application
      // domain, because type initializers are not retried.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public WBKernel()
    {
    }
  }
}
namespace Melmedex.Common.Interop.DSPartMgr
{
  /// <summary>
  /// DSPartMgr Class
  ///
  /// </summary>
  [Guid("ec57031c-6553-473a-9efc-d38159895f70")]
  public class DSPartMgr : _DSPartMgrClass
  {
    /// <summary>
    /// The DSPartMgr wrappers use the same creation route as those in the other namespaces. The
    /// callback below differs from them only in the Type it passes.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(DSPartMgr), IntPtr.Zero);
    }
    static DSPartMgr()
    {
      // The runtime keeps the registration for DSPartMgr alone, so constructing the other Pm
      // classes in this namespace does not depend on it.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public DSPartMgr()
    {
    }
  }
  /// <summary>
  /// PmAttribute Class
  ///
  /// </summary>
  [Guid("5c0ea2e0-3e3b-46dc-a96b-cbd0aeba5034")]
  public class PmAttribute : _PmAttributeClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // typeof(PmAttribute), typeof(PmAttributeColl) and typeof(PmAttributeCreator) have similar
      // names. Each callback must keep the type of its own enclosing class.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(PmAttribute), IntPtr.Zero);
    }
    static PmAttribute()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public PmAttribute()
    {
    }
  }
  /// <summary>
  /// PmAttributeColl Class
  ///
  /// </summary>
  [Guid("33593081-bba5-4b51-8900-37d23da5ab5e")]
  public class PmAttributeColl : _PmAttributeCollClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(PmAttributeColl), IntPtr.Zero);
    }
    static PmAttributeColl()
    {
      // This runs once, at the first use of PmAttributeColl, and leaves the callback registered
      // for the lifetime of the process.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public PmAttributeColl()
    {
    }
  }
  /// <summary>
  /// PmAttributeCreator Class
  ///
  /// </summary>
  [Guid("83b32026-82e6-4cb7-866f-13515b628cec")]
  public class PmAttributeCreator : _PmAttributeCreatorClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // The returned pointer is not inspected, so a PmAttributeCreator instance is backed by
      // whatever MelvirenCoCreateInstance returns for this Type.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(PmAttributeCreator), IntPtr.Zero);
    }
    static PmAttributeCreator()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public PmAttributeCreator()
    {
    }
  }
  /// <summary>
  /// PmParameter Class
  ///
  /// </summary>
  [Guid("cbe8e09e-4528-40de-883c-93a40d20bade")]
  public class PmParameter : _PmParameterClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // The aggr argument is unused here too, and the second argument is always IntPtr.Zero.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(PmParameter), IntPtr.Zero);
    }
    static PmParameter()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public PmParameter()
    {
    }
  }
  /// <summary>
  /// PmParameterColl Class
  ///
  /// </summary>
  [Guid("0aaacb43-8a4d-47b5-b76b-5424e82474e2")]
  public class PmParameterColl : _PmParameterCollClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // Only the Type distinguishes this request from the one for PmParameter above, so the two
      // classes must keep their own typeof arguments.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(PmParameterColl), IntPtr.Zero);
    }
    static PmParameterColl()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public PmParameterColl()
    {
    }
  }
  /// <summary>
  /// PmPartColl Class
  ///
  /// </summary>
  [Guid("45f75fc2-65b8-486a-a4ff-abed25b63c63")]
  public class PmPartColl : _PmPartCollClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(PmPartColl), IntPtr.Zero);
    }
    static PmPartColl()
    {
      // Without this registration, construction of PmPartColl would not go through the callback
      // above.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public PmPartColl()
    {
    }
  }
  /// <summary>
  /// PmAssemblyColl Class
  ///
  /// </summary>
  [Guid("ba50b355-4ca3-418e-9bcd-4a40b6e11baf")]
  public class PmAssemblyColl : _PmAssemblyCollClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // The Guid on PmAssemblyColl differs from the one on PmPartColl, and Type.GUID of the typeof
      // value passed here reports this class's identifier.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(PmAssemblyColl), IntPtr.Zero);
    }
    static PmAssemblyColl()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public PmAssemblyColl()
    {
    }
  }
  /// <summary>
  /// PmPreferenceObject Class
  ///
  /// </summary>
  [Guid("bb76b19e-bb97-4f79-a8eb-30e7627631a7")]
  public class PmPreferenceObject : _PmPreferenceObjectClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // Every PmPreferenceObject obtains its native object through this single call, so any change
      // to how it is created belongs here rather than in the constructor.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(PmPreferenceObject), IntPtr.Zero);
    }
    static PmPreferenceObject()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public PmPreferenceObject()
    {
    }
  }
  /// <summary>
  /// DSPlugInMgr Class
  ///
  /// </summary>
  [Guid("27a6a1eb-7f9c-4603-ac1c-812016f96d20")]
  public class DSPlugInMgr : _DSPlugInMgrClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // The callback runs inside the construction of DSPlugInMgr. An exception raised here aborts
      // that construction, and the new expression never returns an instance.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(DSPlugInMgr), IntPtr.Zero);
    }
    static DSPlugInMgr()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public DSPlugInMgr()
    {
    }
  }
  /// <summary>
  /// PmPartMgrEventArgs Class
  ///
  /// </summary>
  [Guid("e0748d8d-e15e-4d31-8c2e-342d6ce25ad0")]
  public class PmPartMgrEventArgs : _PmPartMgrEventArgsClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(PmPartMgrEventArgs), IntPtr.Zero);
    }
    static PmPartMgrEventArgs()
    {
      // Registration happens only when PmPartMgrEventArgs is first used, so code that never
      // creates one never runs it.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public PmPartMgrEventArgs()
    {
    }
  }
  /// <summary>
  /// PmSaveOptionsCOM Class
  ///
  /// </summary>
  [Guid("a7360325-49b0-4c3e-aff5-94626205ec3f")]
  public class PmSaveOptionsCOM : _PmSaveOptionsCOMClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // typeof(PmSaveOptionsCOM) is passed with IntPtr.Zero, the same pair of arguments used by
      // every wrapper in the file apart from the type itself.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(PmSaveOptionsCOM), IntPtr.Zero);
    }
    static PmSaveOptionsCOM()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public PmSaveOptionsCOM()
    {
    }
  }
  /// <summary>
  /// DUMMYDSPlugInMgr Class
  ///
  /// </summary>
  [Guid("e2be0e96-93ed-4fa4-b8b1-6dee10924bc8")]
  public class DUMMYDSPlugInMgr : _DUMMYDSPlugInMgrClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // DUMMYDSPlugInMgr requests its own Type, not that of DSPlugInMgr, even though the two names
      // share most of their characters.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(DUMMYDSPlugInMgr), IntPtr.Zero);
    }
    static DUMMYDSPlugInMgr()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public DUMMYDSPlugInMgr()
    {
    }
  }
}
namespace Melmedex.Common.Interop.MelvirenStdContainerWrapperCOM
{
  /// <summary>
  /// MelvirenStdMapUIntToUIntCOM Class
  ///
  /// </summary>
  [Guid("53e80f19-ada2-49b8-bcb1-81802bba146d")]
  public class MelvirenStdMapUIntToUIntCOM : _MelvirenStdMapUIntToUIntCOMClass
  {
    /// <summary>
    /// The container wrappers in this namespace all use the same creation route. Each callback
    /// passes its own map type, and no key or value types are given to MelvirenCoCreateInstance
    /// beyond what that Type carries.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenStdMapUIntToUIntCOM), IntPtr.Zero);
    }
    static MelvirenStdMapUIntToUIntCOM()
    {
      // The registration is per class, so each map and multimap wrapper below registers separately
      // on its own first use.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenStdMapUIntToUIntCOM()
    {
    }
  }
  /// <summary>
  /// MelvirenStdMapStringToUIntCOM Class
  ///
  /// </summary>
  [Guid("005d8afc-31fa-4917-ab47-1eba2aabd6ad")]
  public class MelvirenStdMapStringToUIntCOM : _MelvirenStdMapStringToUIntCOMClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // typeof(MelvirenStdMapStringToUIntCOM) and typeof(MelvirenStdMapWStringToUIntCOM) differ by
      // one letter. Swapping them would make each class request the other's object.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenStdMapStringToUIntCOM), IntPtr.Zero);
    }
    static MelvirenStdMapStringToUIntCOM()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenStdMapStringToUIntCOM()
    {
    }
  }
  /// <summary>
  /// MelvirenStdMapWStringToUIntCOM Class
  ///
  /// </summary>
  [Guid("a7860971-2554-40eb-8116-bbe3608bca6e")]
  public class MelvirenStdMapWStringToUIntCOM : _MelvirenStdMapWStringToUIntCOMClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenStdMapWStringToUIntCOM), IntPtr.Zero);
    }
    static MelvirenStdMapWStringToUIntCOM()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenStdMapWStringToUIntCOM()
    {
    }
  }
  /// <summary>
  /// MelvirenStdMapUIntToStringCOM Class
  ///
  /// </summary>
  [Guid("53ea3aa2-6a5d-40e3-bd50-bbc13f4611b4")]
  public class MelvirenStdMapUIntToStringCOM : _MelvirenStdMapUIntToStringCOMClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // The UIntToString and UIntToWString wrappers each pass their own Type, so each requests a
      // different object even though the code is otherwise the same.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenStdMapUIntToStringCOM), IntPtr.Zero);
    }
    static MelvirenStdMapUIntToStringCOM()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenStdMapUIntToStringCOM()
    {
    }
  }
  /// <summary>
  /// MelvirenStdMapUIntToWStringCOM Class
  ///
  /// </summary>
  [Guid("f7735697-a183-4247-9d22-0ff1407b319d")]
  public class MelvirenStdMapUIntToWStringCOM : _MelvirenStdMapUIntToWStringCOMClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenStdMapUIntToWStringCOM), IntPtr.Zero);
    }
    static MelvirenStdMapUIntToWStringCOM()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenStdMapUIntToWStringCOM()
    {
    }
  }
  /// <summary>
  /// MelvirenStdMultiMapUIntToUIntCOM Class
  ///
  /// </summary>
  [Guid("43b0accc-712e-48cb-9ab0-baa8f696f783")]
  public class MelvirenStdMultiMapUIntToUIntCOM : _MelvirenStdMultiMapUIntToUIntCOMClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // The multimap wrappers follow the same pattern as the map wrappers. Only the Type passed
      // here separates MelvirenStdMultiMapUIntToUIntCOM from MelvirenStdMapUIntToUIntCOM.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenStdMultiMapUIntToUIntCOM), IntPtr.Zero);
    }
    static MelvirenStdMultiMapUIntToUIntCOM()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenStdMultiMapUIntToUIntCOM()
    {
    }
  }
  /// <summary>
  /// MelvirenStdMultiMapStringToUIntCOM Class
  ///
  /// </summary>
  [Guid("33537887-9898-4468-8505-67f89ae90759")]
  public class MelvirenStdMultiMapStringToUIntCOM : _MelvirenStdMultiMapStringToUIntCOMClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenStdMultiMapStringToUIntCOM), IntPtr.Zero);
    }
    static MelvirenStdMultiMapStringToUIntCOM()
    {
      // Registration runs once, before the first MelvirenStdMultiMapStringToUIntCOM is built, and
      // any failure here leaves the type unusable afterwards.
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    public MelvirenStdMultiMapStringToUIntCOM()
    {
    }
  }
  /// <summary>
  /// MelvirenStdMultiMapWStringToUIntCOM Class
  ///
  /// </summary>
  [Guid("ac8feab9-c95f-4f3b-ad4c-7c651aeff62a")]
  public class MelvirenStdMultiMapWStringToUIntCOM : _MelvirenStdMultiMapWStringToUIntCOMClass
  {
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
    {
      // As in every callback in the file, the pointer from MelvirenCoCreateInstance is returned
      // unchanged, and the aggr argument is not passed on.
      return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(MelvirenStdMultiMapWStringToUIntCOM), IntPtr.Zero);
    }
    static MelvirenStdMultiMapWStringToUIntCOM()
    {
      ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }
    /// <summary>
    /// Nothing happens in the body, because the native object for each instance comes from the
    /// callback registered in the static constructor.
    /// </summary>
    public MelvirenStdMultiMapWStringToUIntCOM()
    {
    }
  }
}
