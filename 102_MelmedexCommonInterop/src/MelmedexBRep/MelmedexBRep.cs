/*
 * Thirteen interop-derived classes, each with its own Guid, get their unmanaged objects the same
 * way. The static constructor gives ExtensibleClassFactory a private callback. On each
 * construction the runtime calls it and takes the IntPtr returned by MiniCom.AnsCoCreateInstance
 * as the object behind the new instance. The classes share no state, and every callback passes
 * typeof of its own class, so registrations never cross between them.
 */
using System;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.MelmedexBRep
{
    /// <summary>
    /// The class has the same name as the last segment of its namespace. Inside the namespace the
    /// short name binds to the class, but code in Melmedex.Common.Interop that writes MelmedexBRep
    /// gets the namespace and must use the full name.
    /// </summary>
    [Guid("79c8b5c9-60a0-4f98-bc8d-282249abb92e")]
    public class MelmedexBRep : _MelmedexBRepClass
    {
        /// <summary>
        /// A static constructor that throws leaves the type unusable, with every later use raising
        /// TypeInitializationException, so a failing registration here disables MelmedexBRep
        /// entirely.
        /// </summary>
        static MelmedexBRep() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexBRep), IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same pattern as MelmedexBRep.
    /// </summary>
    [Guid("eea9e4a8-b684-4e40-aecb-cd88e9458fb8")]
    public class OrphanGeometry : _OrphanGeometryClass
    {
        static OrphanGeometry() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        /// <summary>
        /// aggr, the pointer the runtime passes to the callback, is not handed on;
        /// AnsCoCreateInstance always gets IntPtr.Zero as its second argument.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(OrphanGeometry), IntPtr.Zero);
        }
    }
    [Guid("7968c6d5-d60d-4c9f-ab08-7dca4adc76d6")]
    public class MelmedexBRepCache : _MelmedexBRepCacheClass
    {
        static MelmedexBRepCache() {
            // Registering for MelmedexBRepCache does not touch MelmedexBRep's registration; each
            // class's callback only serves instances of that class.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexBRepCache), IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same pattern as MelmedexBRep.
    /// </summary>
    [Guid("118c69d9-1e78-4a1a-961e-d4f211b30c2c")]
    public class BRepVT : _BRepVTClass
    {
        static BRepVT() {
            // The method group converts to the ObjectCreationDelegate that
            // RegisterObjectCreationCallback takes, so the callback must keep its IntPtr-in,
            // IntPtr-out signature.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BRepVT), IntPtr.Zero);
        }
    }
    /// <summary>
    /// The Guid fixes the identifier COM uses for this class. Every class in this document carries
    /// a different one, and changing it changes the class's identity.
    /// </summary>
    [Guid("688866ce-93ae-45a6-bb8a-43413a2c53ed")]
    public class MelmedexBodyColl : _MelmedexBodyCollClass
    {
        static MelmedexBodyColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexBodyColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same pattern as MelmedexBodyColl.
    /// </summary>
    [Guid("db1919a3-14f7-4176-b701-11b76b76c7a6")]
    public class MelmedexFaceColl : _MelmedexFaceCollClass
    {
        static MelmedexFaceColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // typeof(MelmedexFaceColl) is what keeps this class from producing body-collection
            // objects; the shared pattern only holds while each class names itself here.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexFaceColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same pattern as MelmedexBodyColl.
    /// </summary>
    [Guid("4e2da26a-0a58-4ee7-9ac3-0d61cdc27921")]
    public class MelmedexEdgeColl : _MelmedexEdgeCollClass
    {
        static MelmedexEdgeColl() {
            // The runtime runs the static constructor only once, even if several threads first use
            // MelmedexEdgeColl at the same time, so this registration never happens twice.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexEdgeColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same pattern as MelmedexBodyColl.
    /// </summary>
    [Guid("7fdced83-084a-4890-9cb9-f19ecc80977f")]
    public class MelmedexVertexColl : _MelmedexVertexCollClass
    {
        static MelmedexVertexColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // The pointer from AnsCoCreateInstance goes back to the runtime unchanged, with one
            // call per MelmedexVertexColl constructed.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexVertexColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same pattern as MelmedexBodyColl.
    /// </summary>
    [Guid("eb017879-b163-4476-9e28-8530927a360a")]
    public class TopoCellColl : _TopoCellCollClass
    {
        static TopoCellColl() {
            // The callback is private and static, so the identically named methods in the other
            // classes never clash with this one.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(TopoCellColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// Same pattern as MelmedexBodyColl.
    /// </summary>
    [Guid("b0be2cdf-8459-4a3a-9319-293fee8156ca")]
    public class OrientedCellColl : _OrientedCellCollClass
    {
        static OrientedCellColl() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(OrientedCellColl), IntPtr.Zero);
        }
    }
    /// <summary>
    /// DUMMYANSYSBRep registers its own callback and passes typeof(DUMMYANSYSBRep), so its
    /// instances stay apart from those of DUMMY in the DSGStream namespace.
    /// </summary>
    [Guid("28542d0d-7c42-45c2-b52f-6b8cc67a50dd")]
    public class DUMMYANSYSBRep : _DUMMYANSYSBRepClass
    {
        static DUMMYANSYSBRep() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DUMMYANSYSBRep), IntPtr.Zero);
        }
    }
    [Guid("27c29040-21dc-4bf6-9dba-33cee538707a")]
    public class DSNurbsCurve2d : _DSNurbsCurve2dClass
    {
        static DSNurbsCurve2d() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // Creation for DSNurbsCurve2d and DSEllipseCurve2d differs only in the typeof argument
            // passed to AnsCoCreateInstance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSNurbsCurve2d), IntPtr.Zero);
        }
    }
    [Guid("168c6087-06fb-4cd8-95c9-f1b92b52701d")]
    public class DSEllipseCurve2d : _DSEllipseCurve2dClass
    {
        static DSEllipseCurve2d() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSEllipseCurve2d), IntPtr.Zero);
        }
    }
}
