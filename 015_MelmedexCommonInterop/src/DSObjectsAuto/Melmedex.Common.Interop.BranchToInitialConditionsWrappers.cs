#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// DSBranchAuto adds no members of its own. All its behaviour comes from _DSBranchAutoClass,
    /// and this class only changes how the unmanaged object behind a new instance is produced.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("a5a39446-c8a1-4e77-a7c1-d6ec15886ee9")]
    public class DSBranchAuto : _DSBranchAutoClass {
            /// <summary>
            /// The runtime runs this static constructor once per application domain, before the
            /// first instance is built, so the callback is in place before any construction needs
            /// it.
            /// </summary>
            static DSBranchAuto() {
            // ExtensibleClassFactory accepts this registration only from inside the type's own
            // static constructor. Moving the call to an instance constructor or a helper method
            // would make the runtime reject it.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            /// <summary>
            /// Receives from the runtime the pointer of the managed object being constructed, and
            /// returns the pointer to use as that object's unmanaged part.
            /// </summary>
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Whatever AnsCoCreateInstance returns is handed back to the runtime unchanged
                    // as the inner COM object of the new DSBranchAuto.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSBranchAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSChartAuto follows the same creation scheme as DSBranchAuto and differs only in its GUID,
    /// its base class and the Type it passes on.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("b0241420-537a-4fa6-8409-5e5fbc763af5")]
    public class DSChartAuto : _DSChartAutoClass {
            /// <summary>
            /// If anything in this static constructor throws, the runtime wraps it in a
            /// TypeInitializationException, and DSChartAuto stays unusable for the rest of the
            /// application domain.
            /// </summary>
            static DSChartAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            /// <summary>
            /// The Type argument is written as typeof(DSChartAuto), so it never varies with the
            /// runtime type of the object being built.
            /// </summary>
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSChartAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// GuidAttribute fixes DSCollectionAuto's Type.GUID, the class identifier COM sees for it.
    /// Changing it gives the class a new identity for any registration or lookup keyed on that
    /// value.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("efba5e91-5dd0-4721-b557-7b30472d6f75")]
    public class DSCollectionAuto : _DSCollectionAutoClass {
            /// <summary>
            /// The delegate is created once, during type initialization, and handed to the runtime,
            /// which keeps it and uses it for every later DSCollectionAuto construction.
            /// </summary>
            static DSCollectionAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            /// <summary>
            /// Being private does not stop the runtime from calling this method through the
            /// registered delegate each time a DSCollectionAuto is created.
            /// </summary>
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCollectionAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// Constructing a DSCommandEditorAuto with new first triggers the static constructor, then this
    /// class's registered callback, to obtain the unmanaged object.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6ca5a62f-766a-4227-bef4-ca0f46ec43b0")]
    public class DSCommandEditorAuto : _DSCommandEditorAutoClass {
            /// <summary>
            /// The class has no other static state, so registering the callback is the static
            /// constructor's only job.
            /// </summary>
            static DSCommandEditorAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            /// <summary>
            /// The return value is taken by the runtime as the IUnknown pointer of the unmanaged
            /// object that the new DSCommandEditorAuto wraps.
            /// </summary>
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCommandEditorAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSCommentAuto, like its neighbours, is public and not sealed, and adds nothing beyond the
    /// creation hook.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0c0a6976-7297-4de1-bf68-03d47895fabe")]
    public class DSCommentAuto : _DSCommentAutoClass {
            static DSCommentAuto() {
            // ObjectCreationDelegate takes one IntPtr and returns an IntPtr, which matches
            // ClassFactoryCreateObjectDelegate below. A method with a different signature would
            // not bind here.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            /// <summary>
            /// The method has to be static because the runtime invokes it while the instance is
            /// still being created, so no instance method could serve.
            /// </summary>
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCommentAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// Each wrapper pairs a GUID with a base class of the same stem, here
    /// _DSConstraintEquationAutoClass. Adding a wrapper means repeating all three parts: GUID,
    /// static registration and callback.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("d7147d5f-3cff-46ed-80f1-547e3cceea02")]
    public class DSConstraintEquationAuto : _DSConstraintEquationAutoClass {
            /// <summary>
            /// The runtime guards type initialization, so two threads creating the first
            /// DSConstraintEquationAuto at the same moment still register the callback only once.
            /// </summary>
            static DSConstraintEquationAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // AnsCoCreateInstance receives the managed wrapper type itself, not a CLSID or
                    // interface identifier.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSConstraintEquationAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// Only creation is customised for DSComponentAuto. Method and property calls go through the
    /// members inherited from _DSComponentAutoClass.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0881f5fb-85ae-4529-b739-d121928bc8ac")]
    public class DSComponentAuto : _DSComponentAutoClass {
            /// <summary>
            /// Registration is lazy: a program that never touches DSComponentAuto never runs this
            /// constructor and never registers its callback.
            /// </summary>
            static DSComponentAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            /// <summary>
            /// Runs once for each new DSComponentAuto, and this class caches nothing between calls.
            /// </summary>
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSComponentAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSComponentGroupAuto has its own GUID and its own registration, separate from
    /// DSComponentAuto's even though the names are alike.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("dea9e963-e289-4b35-b950-d3b4911d1f8d")]
    public class DSComponentGroupAuto : _DSComponentGroupAutoClass {
            /// <summary>
            /// Without this registration, constructing the class would fall back to the runtime's
            /// default activation of its COM base instead of going through AnsCoCreateInstance.
            /// </summary>
            static DSComponentGroupAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Returns the result for typeof(DSComponentGroupAuto) without inspecting or
                    // wrapping it.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSComponentGroupAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSContactGroupAuto declares no instance constructor, so only the default public
    /// parameterless one exists, and it goes through the callback below.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("a083b980-5ff0-415b-9688-ac80cc829a86")]
    public class DSContactGroupAuto : _DSContactGroupAutoClass {
            /// <summary>
            /// The callback registered here applies to DSContactGroupAuto only. Every other wrapper
            /// in this namespace needs, and has, its own registration.
            /// </summary>
            static DSContactGroupAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // The second argument is IntPtr.Zero in every wrapper here, so only the Type
                    // argument differs from class to class.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSContactGroupAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// Instances of DSConnectionGroupAuto built with new get their unmanaged part from this class's
    /// callback rather than from the base class's default creation.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("aeb10aa4-765b-4c68-a1b9-516ec96146fb")]
    public class DSConnectionGroupAuto : _DSConnectionGroupAutoClass {
            /// <summary>
            /// The registration takes effect at the first use of the class and covers every
            /// DSConnectionGroupAuto created after that.
            /// </summary>
            static DSConnectionGroupAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            /// <summary>
            /// Given the outer managed object's pointer, returns the COM pointer for the inner
            /// object of DSConnectionGroupAuto.
            /// </summary>
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSConnectionGroupAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// Each wrapper's GUID must stay distinct from the others, since COM tells classes apart by it.
    /// Copying one when adding a class would make two types claim the same identity.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("c103852c-79da-4af4-ba22-056c3918dad2")]
    public class DSCondensedPartInfoToolAuto : _DSCondensedPartInfoToolAutoClass {
            static DSCondensedPartInfoToolAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            /// <summary>
            /// Builds the unmanaged part of DSCondensedPartInfoToolAuto by delegating to
            /// MiniCom.AnsCoCreateInstance with this Type and a zero pointer.
            /// </summary>
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCondensedPartInfoToolAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSContactInfoToolAuto repeats the pattern with no extra state or members.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("d3b750cd-721d-4ede-a87d-2cc222a91a5a")]
    public class DSContactInfoToolAuto : _DSContactInfoToolAutoClass {
            /// <summary>
            /// A static constructor takes no parameters by language rule, so nothing about the
            /// instance being built can reach the registration. Per-instance work belongs in the
            /// callback.
            /// </summary>
            static DSContactInfoToolAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // The pointer returned here is what the inherited members of
                    // _DSContactInfoToolAutoClass end up calling into.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSContactInfoToolAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSSpotWeldGroupAuto customises creation only. Every other behaviour is inherited.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("e3eebac4-b029-4a42-a2a8-6907a54c70d5")]
    public class DSSpotWeldGroupAuto : _DSSpotWeldGroupAutoClass {
            /// <summary>
            /// Type initialization happens before the first new DSSpotWeldGroupAuto, so the
            /// callback below is always registered by the time it is needed.
            /// </summary>
            static DSSpotWeldGroupAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Passes typeof(DSSpotWeldGroupAuto), not the base type, so
                    // AnsCoCreateInstance sees the managed wrapper class.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSSpotWeldGroupAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSSpotWeldConnectionAuto gets its CLSID from this attribute and its creation from the static
    /// members below.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("a7af854d-0e17-4a8b-9f48-b72f3653ef2f")]
    public class DSSpotWeldConnectionAuto : _DSSpotWeldConnectionAutoClass {
            static DSSpotWeldConnectionAuto() {
            // Registering a second callback for the same type is not allowed, so this call must
            // stay the only registration for DSSpotWeldConnectionAuto.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // No error handling is done here; the result of AnsCoCreateInstance goes
                    // straight back to the runtime.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSSpotWeldConnectionAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSContactRegionAuto: same three-part wrapper, with its own GUID, registration and callback.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("f8ed2278-7ab4-4ee8-bd60-89dcac447372")]
    public class DSContactRegionAuto : _DSContactRegionAutoClass {
            /// <summary>
            /// Keeping the registration in the static constructor ties it to type initialization,
            /// which the runtime runs exactly once for DSContactRegionAuto.
            /// </summary>
            static DSContactRegionAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Each construction of DSContactRegionAuto leads to one call here and one call
                    // to AnsCoCreateInstance.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSContactRegionAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSMeshConnectionAuto differs from the surrounding wrappers only in GUID, base class and the
    /// Type passed on.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("c473aecf-3502-420f-9cca-dde7cadad98e")]
    public class DSMeshConnectionAuto : _DSMeshConnectionAutoClass {
            /// <summary>
            /// If the registration failed here, DSMeshConnectionAuto could not be initialized at
            /// all, and every attempt to use it would throw TypeInitializationException.
            /// </summary>
            static DSMeshConnectionAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Hands AnsCoCreateInstance the DSMeshConnectionAuto Type and a zero pointer,
                    // and returns its result.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSMeshConnectionAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSBeamEndReleaseAuto exposes the members of _DSBeamEndReleaseAutoClass and only replaces how
    /// its unmanaged object is created.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("c073290a-733f-4780-8472-453bad8c4f4f")]
    public class DSBeamEndReleaseAuto : _DSBeamEndReleaseAutoClass {
            /// <summary>
            /// The static constructor runs before the first instance is constructed or any static
            /// member is touched, whichever comes first.
            /// </summary>
            static DSBeamEndReleaseAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // The result becomes the inner object of the new DSBeamEndReleaseAuto.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSBeamEndReleaseAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSBoltToolAuto carries its own GUID, so COM treats it as a class separate from every other
    /// wrapper here.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3bfa9610-da37-4522-b1c3-c6f58aa028c6")]
    public class DSBoltToolAuto : _DSBoltToolAutoClass {
            /// <summary>
            /// The delegate object built on the next line lives as long as the runtime holds the
            /// registration, so it is not rebuilt per instance.
            /// </summary>
            static DSBoltToolAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // One call per new DSBoltToolAuto, always with the same two arguments.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSBoltToolAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSContactScopedAuto repeats the wrapper pattern unchanged.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9dda3eac-f992-49b7-af12-b1e931fec173")]
    public class DSContactScopedAuto : _DSContactScopedAutoClass {
            /// <summary>
            /// Registering here rather than at each construction means the factory is set up once,
            /// however many DSContactScopedAuto objects are later created.
            /// </summary>
            static DSContactScopedAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Returns the COM pointer produced for typeof(DSContactScopedAuto).
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSContactScopedAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSContactToolAuto inherits its members from _DSContactToolAutoClass and adds only the
    /// creation hook.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4f9b21e1-75cf-4367-82a1-9985e68490f5")]
    public class DSContactToolAuto : _DSContactToolAutoClass {
            /// <summary>
            /// Type initialization is the only point at which this registration runs for
            /// DSContactToolAuto.
            /// </summary>
            static DSContactToolAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // The Type argument must name this class. Passing another wrapper's Type here
                    // would create a different object than this class's callback is registered
                    // for.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSContactToolAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSContactToolSelection has no Auto suffix, yet it follows exactly the same creation scheme
    /// as the Auto wrappers.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("143971b9-819e-414b-939c-398334e62984")]
    public class DSContactToolSelection : _DSContactToolSelectionClass {
            /// <summary>
            /// Runs once, before the first DSContactToolSelection is built, and sets up the
            /// callback for every later construction.
            /// </summary>
            static DSContactToolSelection() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Passes typeof(DSContactToolSelection) with a zero pointer and returns the
                    // result unchanged.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSContactToolSelection), System.IntPtr.Zero);
            }
    }

    /// <summary>
    /// DSConvectionAuto gets its class identity from this GUID and its creation path from the
    /// members below.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("030ebacd-9a5a-47fc-b39b-507d121dfb14")]
    public class DSConvectionAuto : _DSConvectionAutoClass {
            /// <summary>
            /// As in each wrapper here, the static constructor does nothing except register the
            /// creation callback.
            /// </summary>
            static DSConvectionAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Called by the runtime for every new DSConvectionAuto.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSConvectionAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSConvergenceAuto uses the same creation scheme, with no added members.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("f57c938a-d48c-4cdb-a4b0-a6d0418ff337")]
    public class DSConvergenceAuto : _DSConvergenceAutoClass {
            /// <summary>
            /// The callback is stored per type, so this registration affects DSConvergenceAuto
            /// alone.
            /// </summary>
            static DSConvergenceAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Returns whatever AnsCoCreateInstance produces for the DSConvergenceAuto
                    // Type.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSConvergenceAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSConstructionGeometryGroupAuto adds nothing besides the GUID and the creation hook.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("fa88ab00-a061-4ed5-a523-9f7f6fd8e7e9")]
    public class DSConstructionGeometryGroupAuto : _DSConstructionGeometryGroupAutoClass {
            /// <summary>
            /// Registration happens at first use of DSConstructionGeometryGroupAuto, not at program
            /// start.
            /// </summary>
            static DSConstructionGeometryGroupAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // The pointer returned here is the inner COM object of the new instance.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSConstructionGeometryGroupAuto), System.IntPtr.Zero);
            }
    }

    
    /// <summary>
    /// DSCoordinateSystemAuto follows the same wrapper layout, with its own GUID.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("c985c0e8-52cf-44de-ae85-9e34eb6779e0")]
    public class DSCoordinateSystemAuto : _DSCoordinateSystemAutoClass {
            /// <summary>
            /// The runtime guarantees this runs at most once per application domain.
            /// </summary>
            static DSCoordinateSystemAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Only the Type argument distinguishes this call from those in the other
                    // wrappers.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCoordinateSystemAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSCoordinateSystemGroupAuto is registered separately from DSCoordinateSystemAuto despite the
    /// shared name stem.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("625a1abe-57c1-4d22-80e4-79866d639a0b")]
    public class DSCoordinateSystemGroupAuto : _DSCoordinateSystemGroupAutoClass {
            /// <summary>
            /// An exception here would leave DSCoordinateSystemGroupAuto unusable for the rest of
            /// the application domain.
            /// </summary>
            static DSCoordinateSystemGroupAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Returns the creation result for typeof(DSCoordinateSystemGroupAuto).
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCoordinateSystemGroupAuto), System.IntPtr.Zero);
            }
    }

    
    /// <summary>
    /// DSCustomResultAuto inherits all members and customises only creation.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("a33dda0c-7299-4628-9fbe-44849a16f64b")]
    public class DSCustomResultAuto : _DSCustomResultAutoClass {
            /// <summary>
            /// The static constructor must stay in this class, because the registration is valid
            /// only from the type's own class constructor.
            /// </summary>
            static DSCustomResultAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Invoked once per new DSCustomResultAuto.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCustomResultAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSDataTable, like DSDataCurve and DSFigure, drops the Auto suffix but keeps the same
    /// creation scheme.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("33e7f875-32d0-42a0-af6f-c93254ec6ea1")]
    public class DSDataTable : _DSDataTableClass {
            /// <summary>
            /// Sets up the creation callback the first time DSDataTable is used.
            /// </summary>
            static DSDataTable() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Passes typeof(DSDataTable) with a zero pointer.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSDataTable), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSDataCurve has its own GUID and its own registration.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("d43d90ec-a4c4-44f4-8b44-bc1692ee5da6")]
    public class DSDataCurve : _DSDataCurveClass {
            /// <summary>
            /// Runs before the first DSDataCurve is constructed.
            /// </summary>
            static DSDataCurve() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Returns the unmanaged object pointer for the new DSDataCurve.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSDataCurve), System.IntPtr.Zero);
            }
    }

    
    /// <summary>
    /// DSElementAuto repeats the pattern without changes.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4cadca8a-8103-434b-8818-9b2b6740c0f1")]
    public class DSElementAuto : _DSElementAutoClass {
            /// <summary>
            /// Registers the creation callback for DSElementAuto only.
            /// </summary>
            static DSElementAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // One call here for each new DSElementAuto.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSElementAuto), System.IntPtr.Zero);
            }
    }

    
    /// <summary>
    /// DSEnvironmentAuto: the GUID sets its Type.GUID, and creation goes through the callback
    /// below.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1518a801-9b0b-499c-8844-27d2caf37c2e")]
    public class DSEnvironmentAuto : _DSEnvironmentAutoClass {
            /// <summary>
            /// Type initialization runs this registration once, under the runtime's lock.
            /// </summary>
            static DSEnvironmentAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Returns the result of AnsCoCreateInstance unchanged.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSEnvironmentAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSExternalLoadAuto inherits its members and customises only creation.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("5ddc05f2-7c76-41db-a304-0558b94a6f15")]
    public class DSExternalLoadAuto : _DSExternalLoadAutoClass {
            /// <summary>
            /// Registration takes place on first use of DSExternalLoadAuto.
            /// </summary>
            static DSExternalLoadAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Passes typeof(DSExternalLoadAuto) and a zero pointer.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSExternalLoadAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSExternalLoadGroupAuto is registered separately from DSExternalLoadAuto.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("48d3e270-a998-4f04-9697-adf5ddf1553a")]
    public class DSExternalLoadGroupAuto : _DSExternalLoadGroupAutoClass {
            /// <summary>
            /// Sets up the callback for DSExternalLoadGroupAuto before its first construction.
            /// </summary>
            static DSExternalLoadGroupAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Returns the COM pointer for the new DSExternalLoadGroupAuto.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSExternalLoadGroupAuto), System.IntPtr.Zero);
            }
    }

    
    /// <summary>
    /// DSFaceAuto follows the same scheme, with its own GUID.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("8c564518-9f3c-40ee-bc7a-385e2d303ec0")]
    public class DSFaceAuto : _DSFaceAutoClass {
            /// <summary>
            /// Registers the callback once per application domain.
            /// </summary>
            static DSFaceAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Called for each new DSFaceAuto.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSFaceAuto), System.IntPtr.Zero);
            }
    }

    
    /// <summary>
    /// DSFigure has no Auto suffix, but is built the same way as the other wrappers.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("dca14249-98d6-4b87-982b-b9556f0cf139")]
    public class DSFigure : _DSFigureClass {
            /// <summary>
            /// Runs before the first DSFigure is constructed.
            /// </summary>
            static DSFigure() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Returns the result for typeof(DSFigure) unchanged.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSFigure), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSFrequencyGroupAuto adds only the creation hook to its base class.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("aaeac344-30d0-4a07-9b7a-e0c9b9a411c3")]
    public class DSFrequencyGroupAuto : _DSFrequencyGroupAutoClass {
            /// <summary>
            /// Registration happens at first use of the class.
            /// </summary>
            static DSFrequencyGroupAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Passes the DSFrequencyGroupAuto Type and a zero pointer.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSFrequencyGroupAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSFatigueToolAuto repeats the wrapper pattern with its own GUID.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("75b2d8af-76b2-4850-823f-8ef96bc3bfdd")]
    public class DSFatigueToolAuto : _DSFatigueToolAutoClass {
            /// <summary>
            /// Sets up the creation callback for DSFatigueToolAuto alone.
            /// </summary>
            static DSFatigueToolAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // One call per new DSFatigueToolAuto.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSFatigueToolAuto), System.IntPtr.Zero);
            }
    }

    
    /// <summary>
    /// DSGeneralLoadAuto customises creation only.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("19187894-54e4-4c29-81cb-242be5edd8f8")]
    public class DSGeneralLoadAuto : _DSGeneralLoadAutoClass {
            /// <summary>
            /// Registers the callback the first time DSGeneralLoadAuto is used.
            /// </summary>
            static DSGeneralLoadAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Returns the COM pointer for the new DSGeneralLoadAuto.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSGeneralLoadAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSGeneralLoadEntry has no Auto suffix and is registered separately from DSGeneralLoadAuto.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("6518d373-b982-4a12-a801-82f9f8b5fec9")]
    public class DSGeneralLoadEntry : _DSGeneralLoadEntryClass {
            /// <summary>
            /// Runs once, before the first DSGeneralLoadEntry is built.
            /// </summary>
            static DSGeneralLoadEntry() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Passes typeof(DSGeneralLoadEntry) and a zero pointer.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSGeneralLoadEntry), System.IntPtr.Zero);
            }
    }

    
    /// <summary>
    /// DSHarmonicToolAuto follows the same creation scheme.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("c660d03b-a3e4-4210-8571-e9f863bf8859")]
    public class DSHarmonicToolAuto : _DSHarmonicToolAutoClass {
            /// <summary>
            /// Registers the callback for DSHarmonicToolAuto at type initialization.
            /// </summary>
            static DSHarmonicToolAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Returns the creation result unchanged.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSHarmonicToolAuto), System.IntPtr.Zero);
            }
    }

    
    /// <summary>
    /// DSJointConditionAuto has its own GUID and inherits every member from its base.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("080f186b-86ee-467b-862a-e7395ef2d1f4")]
    public class DSJointConditionAuto : _DSJointConditionAutoClass {
            /// <summary>
            /// Registration runs on first use of DSJointConditionAuto.
            /// </summary>
            static DSJointConditionAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Called for each new DSJointConditionAuto.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSJointConditionAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSInitialInfoSummaryAuto repeats the wrapper pattern.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("e99724c3-6f14-499c-8d1a-bad7dc31e38f")]
    public class DSInitialInfoSummaryAuto : _DSInitialInfoSummaryAutoClass {
            /// <summary>
            /// Sets up the creation callback before the first DSInitialInfoSummaryAuto is
            /// constructed.
            /// </summary>
            static DSInitialInfoSummaryAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Passes typeof(DSInitialInfoSummaryAuto) with a zero pointer.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSInitialInfoSummaryAuto), System.IntPtr.Zero);
            }
    }
    
    /// <summary>
    /// DSInitialConditionsAuto is the last wrapper here and is built the same way as all the
    /// others.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4346f09e-cc3b-4196-be4d-6ae1ffcb1c4a")]
    public class DSInitialConditionsAuto : _DSInitialConditionsAutoClass {
            /// <summary>
            /// Registers the creation callback once per application domain.
            /// </summary>
            static DSInitialConditionsAuto() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(
                    new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
            }
            
            private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
                    // Returns the COM pointer for the new DSInitialConditionsAuto as is.
                    return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSInitialConditionsAuto), System.IntPtr.Zero);
            }
    }
}
#pragma warning restore 1591
