using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.VelmeLia;
using Melmedex.Common.Interop.WBPostTools;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// An object the native side hands back through a by-ref
    /// argument reaches the caller (IUnstructuredMesh.GetUnderlyingMesh,
    /// IUnstructuredAttribute.GetUnderlyingAttribute, ISliceToolItf.GetPostPreferences and
    /// IPmPlaneContainerIUO.Update). The native side is a plain COM object made here whose methods
    /// each write a new object into their first argument.
    /// </summary>
    public class NativeByRefResultTests
    {
        [Fact]
        public void GetUnderlyingMeshHandsBackTheMesh()
        {
            object mesh = null;
            Native<IUnstructuredMesh>().GetUnderlyingMesh(ref mesh);
            Assert.NotNull(mesh);
        }

        [Fact]
        public void GetUnderlyingAttributeHandsBackTheAttribute()
        {
            object attribute = null;
            Native<IUnstructuredAttribute>().GetUnderlyingAttribute(ref attribute);
            Assert.NotNull(attribute);
        }

        [Fact]
        public void GetPostPreferencesHandsBackThePreferences()
        {
            object preferences = null;
            Native<ISliceToolItf>().GetPostPreferences(ref preferences);
            Assert.NotNull(preferences);
        }

        [Fact]
        public void UpdateHandsBackTheReplacedContainer()
        {
            IPmPlaneContainer container = null;
            Native<IPmPlaneContainerIUO>().Update(ref container);
            Assert.NotNull(container);
        }

        delegate int QueryInterfaceCall(IntPtr self, ref Guid iid, out IntPtr ppv);
        delegate uint CountCall(IntPtr self);
        delegate int WriteCall(IntPtr self, IntPtr ppv);

        static readonly QueryInterfaceCall queryInterface = (IntPtr self, ref Guid iid, out IntPtr ppv) => { ppv = self; return 0; };
        static readonly CountCall addRefOrRelease = self => 1;
        static readonly WriteCall writeNewObject = (self, ppv) => { Marshal.WriteIntPtr(ppv, NewObject()); return 0; };

        static T Native<T>() => (T)Marshal.GetObjectForIUnknown(NewObject());

        static IntPtr NewObject()
        {
            const int slots = 64;
            IntPtr vtable = Marshal.AllocHGlobal(slots * IntPtr.Size);
            for (int i = 0; i < slots; i++)
            {
                Delegate call = i == 0 ? queryInterface : i < 3 ? (Delegate)addRefOrRelease : writeNewObject;
                Marshal.WriteIntPtr(vtable, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(call));
            }
            IntPtr instance = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(instance, vtable);
            return instance;
        }
    }
}
