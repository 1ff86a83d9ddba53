/*
 * Wraps native licensing calls for managed callers. MelmedexLicense works through the native
 * client in LicenseClient, and Flex works through the static job handle Module1.mh, copying each
 * managed string to ANSI memory for the call. The msclr.interop types tie unmanaged allocations to
 * IDisposable so Dispose releases them. ModuleUninitializer runs registered handlers when the
 * domain unloads or the process exits. The sized empty structs give pointer types for native data.
 * Defining TRACE keeps the Trace.WriteLine call in Shutdown compiled in.
 */
#define TRACE

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;

namespace QuameLor
{
    public partial class MelmedexLicense
    {
        /// <summary>
        /// Every member that uses this pointer checks it for null first. A null value makes
        /// Shutdown and IsTeaching return false and makes GetCustomerNumber return String.Empty.
        /// </summary>
        private unsafe elvavex_client* LicenseClient;

        /// <summary>
        /// Static, so SetLicenseID on any instance replaces the one value that all instances see;
        /// it is null until set.
        /// </summary>
        public static string LicenseId = null;
        public void SetLicenseID(String licenseID)
        {
            LicenseId = licenseID;
        }

        /// <summary>
        /// U1 marshals the bool result as a single byte for native callers; the other
        /// bool-returning members use the same attribute.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Shutdown()
        {
            // Sharing contexts are cleared before the null check, so they are cleared even when
            // there is no client to shut down.
            ClearSharingContexts();
            if (LicenseClient == null)
            {
                return false;
            }
            // The trace line is written only when the Module1.gq flag is set and the TRACE symbol
            // is defined.
            if (Module1.gq)
            {
                Trace.WriteLine("elvavex_client::elvavex_exit");
            }
            Module1.ado(LicenseClient);
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsTeaching()
        {
            if (LicenseClient == null)
            {
                return false;
            }
            int result;
            // True only for an academic logo without student status, and IsStudent is not called
            // when HasAcademicLogo is false. Example: logo true and student false gives 1; logo
            // true and student true gives 0.
            if (HasAcademicLogo() && !IsStudent())
            {
                result = 1;
            }
            else
            {
                result = 0;
            }
            // The int is narrowed to a byte and compared with zero, so 1 yields true and 0 yields
            // false.
            return (byte)result != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool TimeoutCalled()
        {
            // Returns the static Module1.jc flag as it is; this method does not change it.
            return Module1.jc;
        }

        public unsafe void ExitLicense()
        {
            // Uses the same cleanup-first order as Shutdown, but writes no trace and returns
            // nothing to tell the caller whether a client existed.
            ClearSharingContexts();
            elvavex_client* ptr = LicenseClient;
            if (ptr != null)
            {
                Module1.ado(ptr);
            }
        }

        public unsafe String GetCustomerNumber()
        {
            elvavex_client* ptr = LicenseClient;
            if (ptr == null)
            {
                return String.Empty;
            }
            // The native pointer is read as a null-terminated 8-bit string, decoded with
            // Encoding.Default and copied into a new managed string.
            String text = new string(Module1.adk(ptr));
            return text;
        }
    }
}

namespace msclr.interop
{
    internal class context_node_base
    {
        /// <summary>
        /// Static, so NativePointerHandle and UnicodeStringMarshaler share this one flag.
        /// </summary>
        public static bool _Needs_Context = true;
    }

    /// <summary>
    /// Collects objects whose unmanaged resources must live until the context is disposed. Dispose
    /// walks _clean_up_list and disposes each entry that implements IDisposable.
    /// </summary>
    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        private void cleanup_all()
        {
            foreach (object obj in _clean_up_list)
            {
                // Entries that do not implement IDisposable are skipped instead of raising an
                // exception.
                IDisposable idisposable = obj as IDisposable;
                if (idisposable != null)
                    idisposable.Dispose();
            }
        }

        /// <summary>
        /// Follows the standard dispose pattern: only an explicit Dispose call, with disposing
        /// true, walks the list.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                this.cleanup_all();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class MarshalContextToken
        {
        }
    }

    /// <summary>
    /// Holds an 8-bit native pointer and passes it to Module1.adt when disposed, on both the
    /// disposing and the non-disposing path.
    /// </summary>
    internal class NativePointerHandle : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        private unsafe void cleanup()
        {
            Module1.adt((void*)this._ptr);
        }

        private unsafe void cleanup_exceptions()
        {
            Module1.adt((void*)this._ptr);
        }

        [HandleProcessCorruptedStateExceptions]
        protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                Module1.adt((void*)this._ptr);
            else
                this.cleanup_exceptions();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class UnicodeStringMarshaler : context_node_base, IDisposable
    {
        private IntPtr _ip;

        /// <summary>
        /// Allocates a zero-terminated UTF-16 copy of _from_object with StringToHGlobalUni and
        /// writes its address through _to_object. The caller's pointer is valid only until Dispose
        /// frees the block. A null string gives IntPtr.Zero, so a null pointer is written out.
        /// </summary>
        public unsafe UnicodeStringMarshaler(char** _to_object, string _from_object)
        {
            IntPtr to = Marshal.StringToHGlobalUni(_from_object);
            this._ip = to;
            *_to_object = (char*)this._ip.ToPointer();
        }

        private void cleanup()
        {
            this.cleanup_exceptions();
        }

        private void cleanup_exceptions()
        {
            // A zero handle means nothing was allocated, so FreeHGlobal is skipped.
            if (!(this._ip != IntPtr.Zero))
                return;
            Marshal.FreeHGlobal(this._ip);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches free the same block, so the buffer is released whether disposing is
            // true or false.
            if (disposing)
                this.cleanup_exceptions();
            else
                this.cleanup_exceptions();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

namespace std
{
    /// <summary>
    /// Fixed at 16 bytes with no managed fields, so code reaches it only through pointers. CopyFrom
    /// and Destroy pass those pointers straight to Module1, so each needs storage of at least 16
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct NativeTwoWordValue
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativeTwoWordValue* destination, NativeTwoWordValue* source)
        {
            Module1.ui(destination, source);
        }

        [SpecialName]
        public static unsafe void Destroy(NativeTwoWordValue* value)
        {
            Module1.uu(value);
        }
    }
}

namespace FlexClass
{
    /// <summary>
    /// Pairs a user name with a client string; the constructor stores both as given, nulls
    /// included.
    /// </summary>
    public class FlexUserInfo
    {
        public string m_UserName;
        public string m_Client;

        public FlexUserInfo(string userName, string client)
        {
            this.m_UserName = userName;
            this.m_Client = client;
        }
    }

    public partial class FlexBorrowInfo
    {
        public string m_FeatureName;

        public string m_VendorName;

        public DateTime m_Start;

        public DateTime m_End;

        /// <summary>
        /// Takes the borrow start and end as long values and converts each one to a DateTime
        /// through ConvertTime_t. The parameterless constructor leaves both dates at
        /// default(DateTime) and both strings null.
        /// </summary>
        public FlexBorrowInfo(string featureName, string vendorName, long borrowStart, long borrowEnd)
        {
            this.m_FeatureName = featureName;
            this.m_VendorName = vendorName;
            this.m_Start = ConvertTime_t(borrowStart);
            this.m_End = ConvertTime_t(borrowEnd);
        }

        public FlexBorrowInfo()
        {
        }
    }

    public partial class Flex
    {
        /// <summary>
        /// Static and writable. GetDaysUntilExpiration returns the same literal, 12345678, for a
        /// feature with no config, so comparing against this field works only while the field keeps
        /// that value.
        /// </summary>
        public static int FeatureNotFound = 12345678;

        /// <summary>
        /// GetLastError and GetLastFlexError return these two fields unchanged; MapFlexError does
        /// not assign either of them.
        /// </summary>
        public FlexErrorCodes LastErrorCode;

        public int LastFlexErrorCode;


        /// <summary>
        /// Module1.mh is static, so freeing and zeroing it ends the job for every Flex instance.
        /// Later calls to Checkin, SetLicense or GetDaysUntilExpiration pass 0 as the job.
        /// </summary>
        public unsafe void DeInit()
        {
            Module1.lc_free_job(Module1.mh);
            Module1.mh = 0L;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Checkout(string feature)
        {
            // Every single-argument checkout asks for the fixed version string "1.0".
            return Checkout(feature, "1.0");
        }

        public unsafe void Checkin(string feature)
        {
            // The ANSI copy is freed as soon as lc_checkin returns, so the native side must not
            // keep the pointer.
            sbyte* text = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(feature);
            Module1.lc_checkin(Module1.mh, text, 0);
            Marshal.FreeHGlobal((IntPtr)(void*)text);
        }

        public unsafe void SetLicense(string licenseFile)
        {
            sbyte* ptr = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(licenseFile);
            Module1.lc_set_attr(Module1.mh, 56, ptr);
        }

        public FlexErrorCodes GetLastError()
        {
            return LastErrorCode;
        }

        public int GetLastFlexError()
        {
            return LastFlexErrorCode;
        }

        public unsafe int GetDaysUntilExpiration(string feature)
        {
            config* featureConfig;
            sbyte* text = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(feature);
            // Starts at the FeatureNotFound value, so a feature with no config returns 12345678
            // instead of a day count. The ANSI copy is freed on both paths.
            int result = 12345678;
            featureConfig = FindFeatureConfig(text);
            if (featureConfig != null)
            {
                result = Module1.lc_expire_days(Module1.mh, featureConfig);
            }

            Marshal.FreeHGlobal((IntPtr)(void*)text);
            return result;
        }

        /// <summary>
        /// Returns Module1.rand() plus both arguments; neither Dummy overload reads or writes a
        /// field.
        /// </summary>
        public int Dummy(int A_0, int A_1)
        {
            return Module1.rand() + A_0 + A_1;
        }

        public void Dummy(int A_0)
        {
        }

        /// <summary>
        /// This method and the two after it each return a static Module1 flag unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsRalnotra()
        {
            return Module1.md;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFord()
        {
            return Module1.mf;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFenveren()
        {
            return Module1.me;
        }

        /// <summary>
        /// Example: -96 and -15 give FLEX_NETWORK_ERROR, -18 gives FLEX_UNSUPPORTED_FEATURE and -10
        /// gives FLEX_EXPIRED. Any other code, including 0, positive values and -7, falls to the
        /// default branch.
        /// </summary>
        public FlexErrorCodes MapFlexError(int ErrCode)
        {
            FlexErrorCodes result;
            switch (ErrCode)
            {
                case -96:
                case -15:
                    result = FlexErrorCodes.FLEX_NETWORK_ERROR;
                    break;
                case -18:
                    result = FlexErrorCodes.FLEX_UNSUPPORTED_FEATURE;
                    break;
                case -10:
                    result = FlexErrorCodes.FLEX_EXPIRED;
                    break;
                default:
                    // Inside the default branch only -4 becomes FLEX_OUTOFMEMORY; every remaining
                    // code becomes FLEX_OUT_OFLICENSES.
                    result = ((ErrCode != -4) ? FlexErrorCodes.FLEX_OUT_OFLICENSES : FlexErrorCodes.FLEX_OUTOFMEMORY);
                    break;
            }

            return result;
        }
    }
}

namespace ModuleLoading
{
    /// <summary>
    /// Carries a failure raised while a C++ module loads; the protected constructor lets the
    /// runtime rebuild it from serialized data.
    /// </summary>
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        public ModuleLoadException(string message, Exception innerException)
          : base(message, innerException)
        {
        }

        public ModuleLoadException(string message)
          : base(message)
        {
        }
    }

    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Slot 0 is the exception type, slot 1 the message, slot 2 the inner exception and slot 3
        /// the nested exception; ToString repeats this same literal.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        private Exception nested;

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
            // Reads the value that GetObjectData stores. nameof(NestedException) is
            // "NestedException", the same key written there, so the two must change together.
            this.NestedException = (Exception)info.GetValue(nameof(NestedException), typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(
          string message,
          Exception innerException,
          Exception nestedException)
          : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        public Exception NestedException
        {
            get => this.nested;
            set => this.nested = value;
        }

        public override string ToString()
        {
            // A missing inner or nested exception becomes an empty string, so its section still
            // prints, just empty.
            string str1 = this.InnerException == null ? string.Empty : this.InnerException.ToString();
            string str2 = this.NestedException == null ? string.Empty : this.NestedException.ToString();
            object[] objArray = new object[4]
            {
        this.GetType(),
        (this.Message ?? string.Empty),
        str1,
        str2
            };
            return string.Format("\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n", objArray);
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", (object)this.NestedException, typeof(Exception));
        }
    }

    /// <summary>
    /// Keeps the handlers to run at domain unload or process exit. The static constructor creates
    /// the single instance, and one static lock guards both AddHandler and the unload walk.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        private static object @lock = new object();
        internal static ModuleUninitializer _ModuleUninitializer;

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // Monitor.Enter with ref lockTaken lets the finally block release the lock only if
                // it was actually taken.
                Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
                // PrepareDelegate prepares the handler now, so running it during unload does not
                // need it prepared at that point.
                RuntimeHelpers.PrepareDelegate((Delegate)handler);
                this.Push((object)handler);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(ModuleUninitializer.@lock);
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler eventHandler = new EventHandler(SingletonDomainUnload);
            // One handler serves both events, so the registered handlers can run from whichever
            // event is raised.
            AppDomain.CurrentDomain.DomainUnload += eventHandler;
            AppDomain.CurrentDomain.ProcessExit += eventHandler;
        }

        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
                // Stack enumeration goes from top to bottom, so a handler added later runs before
                // one added earlier.
                foreach (EventHandler handler in this)
                    handler(source, arguments);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(ModuleUninitializer.@lock);
            }
        }
    }
}

/// <summary>
/// This struct and the ones after it declare no managed fields. StructLayout fixes only their size
/// in bytes and NativeCppClass marks them as unmanaged types, so managed code handles them only
/// through pointers. UnsafeValueType, where present, marks a type that holds an unmanaged buffer
/// the runtime guards against overruns.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 31)]
[NativeCppClass]
[UnsafeValueType]
internal struct LicenseFeatureInfo
{
}

[StructLayout(LayoutKind.Sequential, Size = 35)]
[NativeCppClass]
[UnsafeValueType]
internal struct LicenseServerStatus
{
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
[UnsafeValueType]
internal struct LicenseCheckoutRequest
{
}

[StructLayout(LayoutKind.Sequential, Size = 37)]
[NativeCppClass]
[UnsafeValueType]
internal struct LicenseUsageRecord
{
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[UnsafeValueType]
[NativeCppClass]
internal struct LicenseVendorSettings
{
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
[UnsafeValueType]
[NativeCppClass]
internal struct LicenseHostBinding
{
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[UnsafeValueType]
[NativeCppClass]
internal struct LicenseTokenState
{
}

[StructLayout(LayoutKind.Sequential, Size = 56)]
[UnsafeValueType]
[NativeCppClass]
internal struct LicenseDaemonOptions
{
}

[StructLayout(LayoutKind.Sequential, Size = 59)]
[UnsafeValueType]
[NativeCppClass]
internal struct LicenseRenewalData
{
}

[StructLayout(LayoutKind.Sequential, Size = 79)]
[UnsafeValueType]
[NativeCppClass]
internal struct LicenseNetworkBuffer
{
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct LicenseErrorInfo
{
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct LicenseCountRecord
{
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct LicenseTimerState
{
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass]
internal struct LicenseFeatureCounter
{
}

[StructLayout(LayoutKind.Sequential, Size = 52)]
[NativeCppClass]
internal struct LicenseEventRecord
{
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct LicenseFlagSet
{
}

[StructLayout(LayoutKind.Sequential, Size = 88)]
[UnsafeValueType]
[NativeCppClass]
internal struct CElvaVexBulkCapRequest
{
}

[StructLayout(LayoutKind.Sequential, Size = 232)]
[NativeCppClass]
[UnsafeValueType]
internal struct CElvaVexContext
{
}

[StructLayout(LayoutKind.Sequential, Size = 120)]
[NativeCppClass]
[UnsafeValueType]
internal struct CElvaVexContextData
{
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
[UnsafeValueType]
internal struct CElvaVexContextFeatureData
{
}

[StructLayout(LayoutKind.Sequential, Size = 104)]
[UnsafeValueType]
[NativeCppClass]
internal struct CElvaVexLicenseData
{
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct CShellModule
{
}

/// <summary>
/// The four handle structs starting here are 4 bytes each; the interface structs that follow are 8
/// bytes each.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HINSTANCE__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HKEY__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HRSRC__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HWND__
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICLRRuntimeHost
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICorRuntimeHost
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IGlobalInterfaceTable
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IRegistrarBase
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ITypeLib
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IUnknown
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct _FILETIME
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
internal struct _GUID
{
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[UnsafeValueType]
[NativeCppClass]
internal struct _IMAGE_DOS_HEADER
{
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct _RTL_CRITICAL_SECTION
{
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct _SECURITY_ATTRIBUTES
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct __s_GUID
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct __std_exception_data
{
}

[StructLayout(LayoutKind.Sequential, Size = 104)]
[UnsafeValueType]
[NativeCppClass]
internal struct _lm_borrow_stat
{
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct _s__CatchableType
{
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
[UnsafeValueType]
internal struct _s__RTTIBaseClassDescriptor
{
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor
{
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2
{
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct _s__ThrowInfo
{
}

/// <summary>
/// 568 bytes; MelmedexLicense.LicenseClient points at one of these.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 568)]
[UnsafeValueType]
[NativeCppClass]
internal struct elvavex_client
{
}

/// <summary>
/// Public. FindFeatureConfig yields a pointer to this type, and GetDaysUntilExpiration passes it to
/// lc_expire_days.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1072)]
[UnsafeValueType]
[NativeCppClass]
public struct config
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LicenseHandleRef
{
}

[StructLayout(LayoutKind.Sequential, Size = 1176)]
[UnsafeValueType]
[NativeCppClass]
internal struct hostid
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct lm_handle
{
}

/// <summary>
/// At 4192 bytes this is the largest struct outside the ATL namespace.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4192)]
[NativeCppClass]
[UnsafeValueType]
internal struct lm_users
{
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[UnsafeValueType]
[NativeCppClass]
internal struct tagTLIBATTR
{
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct tm
{
}

[StructLayout(LayoutKind.Sequential, Size = 672)]
[NativeCppClass]
[UnsafeValueType]
internal struct vendorcode7
{
}

namespace ModuleLoading
{
    /// <summary>
    /// 8 bytes, with no managed fields, like the structs above.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct LanguageSupport
    {
    }
}

namespace ATL
{
    /// <summary>
    /// The ATL structs follow the same pattern; at 264 bytes, AtlStringBuffer is the largest of
    /// them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 264)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct AtlStringBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct CAtlBaseModule
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 72)]
    [NativeCppClass]
    internal struct CAtlComModule
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 72)]
    [NativeCppClass]
    internal struct AtlModuleState
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    internal struct CAtlException
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 72)]
    [NativeCppClass]
    internal struct CAtlModule
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 72)]
    [NativeCppClass]
    internal struct AtlRegistrarState
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct CAtlTransactionManager
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct AtlRefCounter
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct CComBSTR
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct AtlObjectMap
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    internal struct CComCriticalSection
    {
    }
}
