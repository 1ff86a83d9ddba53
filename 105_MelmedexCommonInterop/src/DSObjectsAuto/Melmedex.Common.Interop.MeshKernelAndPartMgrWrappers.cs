/*
 * Gives each managed class here a way to obtain its unmanaged object. The first time a class is
 * used, its static constructor registers a creation callback with ExtensibleClassFactory. From
 * then on, every construction of that class makes the runtime call the callback, which asks
 * AnsCoCreateInstance for an object of the concrete type and returns the resulting IntPtr for the
 * runtime to use as the unmanaged object behind the new managed instance. The runtime's aggr
 * argument is never passed on; IntPtr.Zero goes in its place. Every class across the six
 * namespaces repeats this pattern with no fields or shared state, differing only in its Guid, its
 * base class and the type it names.
 */
using System;
using System.Runtime.InteropServices;



namespace Melmedex.Common.Interop.DSObjectsAuto
{



    /// <summary>
    /// Type.GUID for DSCompositeCriterionTerm reports this value. Every class in this file carries
    /// a different one, so a class copied from this pattern needs a fresh Guid as well as its own
    /// typeof argument in the callback.
    /// </summary>
    [Guid("71E0C855-C330-4C79-9B11-7887920A0FEB")]
    public class DSCompositeCriterionTerm : _DSCompositeCriterionTermClass
    {
        /// <summary>
        /// The runtime runs this once per application domain, before the first instance is created.
        /// That is the point ExtensibleClassFactory requires: registration must happen in the
        /// class's own static constructor, and an instance constructor would run too late for the
        /// first object.
        /// </summary>
        static DSCompositeCriterionTerm()
        {
            // The delegate wraps the private static method below, so it captures no instance. If
            // this call throws, the type initializer fails and every later use of the class raises
            // TypeInitializationException.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime calls this each time a DSCompositeCriterionTerm is constructed, so each
        /// managed instance requests its own unmanaged object. The aggr parameter carries the
        /// managed object's outer pointer for aggregation, but this method never reads it.
        /// </summary>
        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // typeof names this exact derived class, not its base. The constant IntPtr.Zero takes
            // the place of aggr, and the returned pointer goes back to the runtime unchanged.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCompositeCriterionTerm), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public DSCompositeCriterionTerm() { }
    }




    [Guid("C9B5C329-D377-41C4-A3C9-E803D9AEBEDC")]
    public class DSObjectsQueries : _DSObjectsQueriesClass
    {
        /// <summary>
        /// Static constructors run lazily, so nothing is registered for DSObjectsQueries until code
        /// first touches the type. Creating a DSCompositeCriterionTerm does not trigger this one.
        /// </summary>
        static DSObjectsQueries()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The type argument must match the enclosing class. Naming another class here would
            // change what AnsCoCreateInstance is asked to create for a DSObjectsQueries.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSObjectsQueries), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public DSObjectsQueries() { }
    }
}


namespace Melmedex.Common.Interop.VelmeLia
{



    [Guid("F0933BB8-C4D2-4A22-9598-571CAE136593")]
    public class AssemblyMesh : _AssemblyMeshClass
    {
        /// <summary>
        /// Every class in the VelmeLia group uses this same registration. Only the Guid, the base
        /// class and the typeof argument tell them apart.
        /// </summary>
        static AssemblyMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AssemblyMesh), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AssemblyMesh() { }
    }




    [Guid("F20B76A8-0F56-403D-8E94-79F91D6092DA")]
    public class PartMesh : _PartMeshClass
    {
        static PartMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime supplies aggr on every construction, but this callback drops it. The pointer
        /// AnsCoCreateInstance receives as its second argument is always IntPtr.Zero, whatever the
        /// runtime passed.
        /// </summary>
        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PartMesh), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public PartMesh() { }
    }




    [Guid("7F6BA84F-DD98-4442-AD7A-E74396481F2B")]
    public class BodyMesh : _BodyMeshClass
    {
        /// <summary>
        /// A static constructor takes no arguments and cannot be called directly. Only the runtime
        /// triggers it, once, before BodyMesh is first used.
        /// </summary>
        static BodyMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BodyMesh), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public BodyMesh() { }
    }




    [Guid("270FE616-0B75-4748-A232-60803F7362F8")]
    public class IndependentMesh : _IndependentMeshClass
    {
        static IndependentMesh()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// Nothing is cached. Each call makes its own AnsCoCreateInstance request instead of
        /// reusing an earlier result, so the cost is paid per IndependentMesh constructed.
        /// </summary>
        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(IndependentMesh), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public IndependentMesh() { }
    }




    [Guid("DF3AAF66-37B3-45FA-A5E7-DB0B147563D2")]
    public class AnsMeshCOM : _AnsMeshCOMClass
    {
        static AnsMeshCOM()
        {
            // The empty public constructor is what callers invoke, and the runtime uses this
            // registered callback during that construction. That is why the constructor body needs
            // no code of its own.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsMeshCOM), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsMeshCOM() { }
    }




    [Guid("5597C748-287E-4F6D-AE69-494EE7707BEE")]
    public class MimeLixonentCOM : _MimeLixonentCOMClass
    {
        static MimeLixonentCOM()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Only the delegate registered above calls this method. It has no access modifier, so
            // it is private and no outside code can request an object through it.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MimeLixonentCOM), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public MimeLixonentCOM() { }
    }




    [Guid("2E94FD67-9CF5-477E-BDB1-EC52DBAD1949")]
    public class MimeLixonentCollection : _MimeLixonentCollectionClass
    {
        static MimeLixonentCollection()
        {
            // Registration is per class. This call covers MimeLixonentCollection only and does
            // nothing for MimeLixonentCOM, so each type must register for itself.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MimeLixonentCollection), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public MimeLixonentCollection() { }
    }




    [Guid("0CED4025-C5CF-4A09-9D08-607EE7566183")]
    public class Longs : _LongsClass
    {
        static Longs()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The result goes back to the runtime as returned, with no wrapping, caching or checks
            // in between.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Longs), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public Longs() { }
    }




    [Guid("D321B5BE-AC38-41F6-8D3D-4B8723564C6C")]
    public class BodyAdjacency : _BodyAdjacencyClass
    {
        /// <summary>
        /// The CLR runs a type initializer at most once, so this callback is registered a single
        /// time however many BodyAdjacency objects are created afterwards.
        /// </summary>
        static BodyAdjacency()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BodyAdjacency), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public BodyAdjacency() { }
    }




    [Guid("A490425D-A05E-435C-B4EE-FD85C08FE2AD")]
    public class Floats : _FloatsClass
    {
        static Floats()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Floats differs from Longs and its other neighbours only in its Guid, its base class
            // and the type passed here.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Floats), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public Floats() { }
    }




    [Guid("DB553F2F-72E0-41FF-9770-C9FAE4129FE0")]
    public class AnsMeshControlCOM : _AnsMeshControlCOMClass
    {
        static AnsMeshControlCOM()
        {
            // The ObjectCreationDelegate signature, one IntPtr in and one IntPtr out, comes from
            // System.Runtime.InteropServices. The callback method matches it exactly, which is
            // what lets the method group convert to the delegate.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsMeshControlCOM), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsMeshControlCOM() { }
    }




    [Guid("8D1877BC-F493-48F4-9236-82CC461489BC")]
    public class AnsMeshControlColl : _AnsMeshControlCollClass
    {
        static AnsMeshControlColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // typeof yields the same Type object on every call. The only work done per
            // construction is the AnsCoCreateInstance request.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsMeshControlColl), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsMeshControlColl() { }
    }




    [Guid("BCD6DEB1-ACC9-400D-AE7F-199A2AED0EA8")]
    public class AnsTopoListPair : _AnsTopoListPairClass
    {
        /// <summary>
        /// Besides instances, the only other static member is the private callback. In practice,
        /// the first construction of an AnsTopoListPair is what triggers this initializer.
        /// </summary>
        static AnsTopoListPair()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTopoListPair), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsTopoListPair() { }
    }




    [Guid("270ED310-4A89-4586-A988-19E7B9F9731B")]
    public class AnsSymmetry : _AnsSymmetryClass
    {
        static AnsSymmetry()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The second argument is a constant and is not derived from aggr or from any field. No
            // class in this file declares instance or static fields.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsSymmetry), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsSymmetry() { }
    }




    [Guid("80FA9A77-08DC-44ED-AC9C-47EEB38ACD2A")]
    public class AnsTopoListPairCollection : _AnsTopoListPairCollectionClass
    {
        static AnsTopoListPairCollection()
        {
            // This class registers on its own, separately from AnsTopoListPair. Creating a
            // collection does not initialize the pair class, whose callback is registered only
            // when that type is first used.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsTopoListPairCollection), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsTopoListPairCollection() { }
    }




    /// <summary>
    /// Two classes with the same Guid would report the same Type.GUID, so keep this value unique
    /// when classes are added beside AnsInformation.
    /// </summary>
    [Guid("A152CD56-80DB-46F3-9D70-AE222A1AF564")]
    public class AnsInformation : _AnsInformationClass
    {
        static AnsInformation()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsInformation), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsInformation() { }
    }




    [Guid("1208B826-A8F2-4B83-983F-A59A7166BA4C")]
    public class AnsInformationCollection : _AnsInformationCollectionClass
    {
        static AnsInformationCollection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The runtime, not this code, ties the returned pointer to the new
            // AnsInformationCollection. This method only produces it.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsInformationCollection), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsInformationCollection() { }
    }




    [Guid("E0EC93D1-F487-41E2-A99D-7A7D9D70CFAF")]
    public class CoordinateSystem : _CoordinateSystemClass
    {
        static CoordinateSystem()
        {
            // The runtime does not retry a failed static constructor. If registration throws here,
            // CoordinateSystem stays unusable for the life of the application domain.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CoordinateSystem), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public CoordinateSystem() { }
    }




    [Guid("0C8893FB-A47B-4464-82DF-48BB622E8B83")]
    public class AnsEventIDArg : _AnsEventIDArgClass
    {
        static AnsEventIDArg()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// This callback holds no state. Concurrent constructions of AnsEventIDArg on different
        /// threads share nothing here beyond the AnsCoCreateInstance call itself.
        /// </summary>
        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsEventIDArg), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsEventIDArg() { }
    }




    [Guid("8A1A41EB-E496-42E8-8322-E6A249054B82")]
    public class AnsNamedReferenceCollColl : _AnsNamedReferenceCollCollClass
    {
        static AnsNamedReferenceCollColl()
        {
            // AnsNamedReferenceCollColl and AnsNamedReferenceColl below each have their own
            // initializer, callback and Guid. Using one never registers the other.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsNamedReferenceCollColl), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsNamedReferenceCollColl() { }
    }




    [Guid("D03C163D-359F-45A5-AC04-1C9B0EF6699C")]
    public class AnsNamedReferenceColl : _AnsNamedReferenceCollClass
    {
        static AnsNamedReferenceColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The requested type is exactly typeof(AnsNamedReferenceColl). A derived class would
            // still pass this type, because the expression is fixed at compile time rather than
            // taken from the instance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsNamedReferenceColl), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsNamedReferenceColl() { }
    }
}


namespace Melmedex.Common.Interop.DSObjects
{



    [Guid("BFDB141A-AC97-468B-8025-291DE5B1EFF3")]
    public class ScopedMeshCommitPause : _ScopedMeshCommitPauseClass
    {
        /// <summary>
        /// ScopedMeshCommitPause is the only class in the DSObjects namespace. Its initializer
        /// registers the callback before the first instance is built, so even the first
        /// ScopedMeshCommitPause is backed by an object from AnsCoCreateInstance.
        /// </summary>
        static ScopedMeshCommitPause()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ScopedMeshCommitPause), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public ScopedMeshCommitPause() { }
    }
}


namespace Melmedex.Common.Interop.AnsHelper
{



    [Guid("30D02211-EDC1-4DE1-85C4-BD416BD028D2")]
    public class DispHelper : _DispHelperClass
    {
        static DispHelper()
        {
            // DispHelper follows the same once-only registration. No argument reaches the
            // runtime's callback except the aggr pointer, which is then ignored.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DispHelper), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public DispHelper() { }
    }




    [Guid("A6B245CB-3EEE-49BB-959F-20253FB2B26C")]
    public class CryptoHelper : _CryptoHelperClass
    {
        static CryptoHelper()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Creating a CryptoHelper passes no key, data or setting. The only inputs are the
            // CryptoHelper type and IntPtr.Zero.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CryptoHelper), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public CryptoHelper() { }
    }
}


namespace Melmedex.Common.Interop.WBKernel
{



    [Guid("F66B8FAA-4583-46AF-A7F1-3AA19751BBE8")]
    public class AnsWBKernelEntityData : _AnsWBKernelEntityDataClass
    {
        static AnsWBKernelEntityData()
        {
            // AnsWBKernelEntityData starts the WBKernel group. Each class in it registers
            // independently when first used, so the order in which they are used decides the order
            // of registration.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWBKernelEntityData), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsWBKernelEntityData() { }
    }




    [Guid("CD515F66-AB1F-4B7F-B4BB-04AA89A00044")]
    public class AnsWBKernelEntityDataColl : _AnsWBKernelEntityDataCollClass
    {
        static AnsWBKernelEntityDataColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The collection class requests an object of its own type,
            // typeof(AnsWBKernelEntityDataColl). It does not request AnsWBKernelEntityData.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsWBKernelEntityDataColl), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsWBKernelEntityDataColl() { }
    }




    [Guid("D987A8F0-F5A5-4A45-9666-5C9EF6C37813")]
    public class AnsVRepairResult : _AnsVRepairResultClass
    {
        static AnsVRepairResult()
        {
            // A throw here happens inside the type initializer. It surfaces as
            // TypeInitializationException at the first use of AnsVRepairResult, wrapping the
            // original exception.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsVRepairResult), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsVRepairResult() { }
    }




    [Guid("41DE80A6-3CF3-42FE-B323-C45FA01594E9")]
    public class AnsVRepairResultColl : _AnsVRepairResultCollClass
    {
        static AnsVRepairResultColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The pattern is unchanged for AnsVRepairResultColl. aggr is unused, the type is the
            // enclosing class, and the result is returned directly.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsVRepairResultColl), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsVRepairResultColl() { }
    }




    [Guid("C135860D-DD36-4A57-A365-A8AE9FA5C00F")]
    public class DUMMYWBCO : _DUMMYWBCOClass
    {
        static DUMMYWBCO()
        {
            // The name DUMMYWBCO is used as it stands. Its registration is identical to the other
            // classes and depends on nothing else in this file.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DUMMYWBCO), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public DUMMYWBCO() { }
    }




    [Guid("74B9DD3E-485A-4246-B4EF-7DA5003D1094")]
    public class AnsVFaultCollection : _AnsVFaultCollectionClass
    {
        static AnsVFaultCollection()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The callback is static, so it runs without any AnsVFaultCollection instance being
            // available to it. It cannot reach the object under construction except through the
            // ignored aggr pointer.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsVFaultCollection), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsVFaultCollection() { }
    }




    [Guid("5C999334-68CD-43BC-BB96-474938DEBB01")]
    public class AnsVFaultCollectionColl : _AnsVFaultCollectionCollClass
    {
        static AnsVFaultCollectionColl()
        {
            // AnsVFaultCollectionColl registers separately from AnsVFaultCollection. Touching one
            // does not run the other's static constructor.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsVFaultCollectionColl), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public AnsVFaultCollectionColl() { }
    }




    [Guid("4D1B4222-A88E-4684-8666-85EF0D23063A")]
    public class DUMMYWBCO1 : _DUMMYWBCO1Class
    {
        static DUMMYWBCO1()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // DUMMYWBCO1 repeats the DUMMYWBCO pattern with its own Guid and type. The two classes
            // do not share a callback.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DUMMYWBCO1), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public DUMMYWBCO1() { }
    }




    [Guid("E9EC4C85-1E90-4062-9D0A-42CEC1C637D4")]
    public class WBKernel : _WBKernelClass
    {
        static WBKernel()
        {
            // WBKernel's registration, like every other here, takes effect for the whole
            // application domain once it has run.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The only type-specific part is typeof(WBKernel). Renaming the class keeps this
            // expression in step, but copying the method into another class does not.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBKernel), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public WBKernel() { }
    }
}


namespace Melmedex.Common.Interop.DSPartMgr
{



    [Guid("5CB95613-AB1B-4CBD-9755-FDEBD64958E7")]
    public class DSPartMgr : _DSPartMgrClass
    {
        static DSPartMgr()
        {
            // DSPartMgr is the class and its namespace is also named DSPartMgr. Inside this
            // namespace, the simple name refers to the class.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSPartMgr), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public DSPartMgr() { }
    }




    [Guid("6B90A39D-285A-4E53-A956-E136B7FEA321")]
    public class PmAttribute : _PmAttributeClass
    {
        static PmAttribute()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Each PmAttribute construction triggers one call to this method, and the call yields
            // the pointer for that instance only.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmAttribute), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public PmAttribute() { }
    }




    [Guid("3161FECE-A38F-4756-AE03-37BEBE27D884")]
    public class PmAttributeColl : _PmAttributeCollClass
    {
        static PmAttributeColl()
        {
            // PmAttributeColl registers its own callback. It does not depend on PmAttribute having
            // been initialized first.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmAttributeColl), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public PmAttributeColl() { }
    }




    [Guid("57A4EF4A-1E38-4CFA-B089-AC91C2E8A9B2")]
    public class PmAttributeCreator : _PmAttributeCreatorClass
    {
        static PmAttributeCreator()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // PmAttributeCreator requests its own type rather than PmAttribute. Any link between
            // the two is not expressed here.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmAttributeCreator), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public PmAttributeCreator() { }
    }




    [Guid("F7682035-56FA-4071-BACC-0C289E1D6AD1")]
    public class PmParameter : _PmParameterClass
    {
        static PmParameter()
        {
            // Registration runs only if PmParameter is actually used. An application that never
            // touches the class never calls AnsCoCreateInstance for it.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmParameter), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public PmParameter() { }
    }




    [Guid("D7F60B43-F317-47DA-99C3-C8FC710148BE")]
    public class PmParameterColl : _PmParameterCollClass
    {
        static PmParameterColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // aggr is ignored here as everywhere in this file, and IntPtr.Zero is passed in its
            // place.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmParameterColl), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public PmParameterColl() { }
    }




    [Guid("A284DFE9-20B5-47B1-A7CF-5B684EF86514")]
    public class PmPartColl : _PmPartCollClass
    {
        static PmPartColl()
        {
            // PmPartColl's callback is registered the first time the type is touched, under the
            // type initializer's once-only guarantee.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmPartColl), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public PmPartColl() { }
    }




    [Guid("03CBDF2F-1A62-4FC1-8411-5FE5E603C718")]
    public class PmAssemblyColl : _PmAssemblyCollClass
    {
        static PmAssemblyColl()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Requests typeof(PmAssemblyColl). The IntPtr returned is what the runtime attaches to
            // the new managed object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmAssemblyColl), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public PmAssemblyColl() { }
    }




    [Guid("D8121310-EE32-4D10-A0DC-A5564F29AFEF")]
    public class PmPreferenceObject : _PmPreferenceObjectClass
    {
        static PmPreferenceObject()
        {
            // PmPreferenceObject is the last class in this file. It follows the same sequence:
            // register once from the static constructor, then create one unmanaged object per
            // construction through the callback.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The constant IntPtr.Zero and the fixed type are the only inputs. Nothing about the
            // caller or the instance reaches AnsCoCreateInstance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PmPreferenceObject), IntPtr.Zero);
        }

        /** <summary>Default constructor.</summary>*/
        public PmPreferenceObject() { }
    }
}
