/*
 * Holds three groups of code over raw memory and runtime state. Small interop helpers reinterpret
 * native structs by address, often through their first eight bytes, to close an ACIS stream
 * handle, fill and read vectors, reach string storage and pick an allocation path by size. The
 * translator path starts in main or wmain, which attach an AssemblyResolve handler and then call
 * DoTranslation; that method reads the command line and an options file, runs Reader or Writer,
 * and returns an exit code. Module setup and teardown share DomainCount, ExitCode and
 * ExitListCount: InitializeModule counts a domain, and Cleanup or DomainUnload decrement it, run
 * exit callbacks and uninitialize once the count reaches zero. Link text lives behind a GCHandle
 * that must be allocated before it is set or read, and freed last.
 */
#define DEBUG
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using b;
using OblaLio.Geometry;
using OblaLio.Pmi;
using OblaLio.TranslatorUtilities;
using std;

internal unsafe partial class Module1
{

	internal static ulong GetSizeOfN(ulong _Count)
	{
		return _Count;
	}

	internal static unsafe void ClearContainer(_Container_base0* container)
	{
	}

	/// <summary>
	/// Zeroes the first eight bytes of the container and returns the same pointer.
	/// </summary>
	[SpecialName]
	internal static unsafe _Container_base12* ResetContainer(_Container_base12* container, _Container_base12* source)
	{
		*(long*)container = 0L;
		return container;
	}

	/// <summary>
	/// Copies the parent's first eight bytes into the iterator's first eight bytes, or writes zero
	/// when the parent is null, so a null parent always yields a zeroed field.
	/// </summary>
	internal static unsafe void AdoptIterator(_Iterator_base12* iterator, _Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(long*)iterator = *(long*)_Parent;
		}
		else
		{
			*(long*)iterator = 0L;
		}
	}

	/// <summary>
	/// Returns the proxy pointer as given; ReleaseFakeProxy below does nothing, so there is nothing
	/// to undo.
	/// </summary>
	internal static unsafe _Fake_proxy_ptr_impl* CreateFakeProxy(_Fake_proxy_ptr_impl* proxy, _Fake_allocator* allocator, _Container_base0* container)
	{
		return proxy;
	}

	internal static unsafe void ReleaseFakeProxy(_Fake_proxy_ptr_impl* proxy)
	{
	}

	/// <summary>
	/// Copies one byte from _Right to _Left, so both pointers must address valid memory.
	/// </summary>
	internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Normalizes through Direction.UnitVector first and then hands off to the Vector overload, so
	/// the stored components are those of the unit vector, not the raw direction.
	/// </summary>
	internal static unsafe SPAvector* SetVector(SPAvector* vector, Direction dir)
	{
		Vector unitVector = dir.UnitVector;
		SetVector(vector, unitVector);
		return vector;
	}

	/// <summary>
	/// Reads the first pointer-sized field of AcisFile as the stream handle; closing clears that
	/// field, so a second call finds null and does nothing.
	/// </summary>
	internal static unsafe void CloseAcisFileIfOpen(AcisFile* acisFile)
	{
		_iobuf* file = *(_iobuf**)acisFile;
		if (file != null)
		{
			Debug.Assert(file != null);
			acis_fclose(*(_iobuf**)acisFile);
			*(_iobuf**)acisFile = null;
		}
	}

	/// <summary>
	/// Open means the same handle field that the close methods clear is non-null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAcisFileOpen(AcisFile* acisFile)
	{
		return *(_iobuf**)acisFile != null;
	}

	/// <summary>
	/// Unlike CloseAcisFileIfOpen, this expects an open handle; with a null handle the assert fires
	/// and acis_fclose still receives null.
	/// </summary>
	internal static unsafe void CloseAcisFile(AcisFile* acisFile)
	{
		// The #define DEBUG at the top of the file keeps every Debug.Assert in this file compiled
		// in, whatever the build configuration.
		Debug.Assert(*(_iobuf**)acisFile != null);
		acis_fclose(*(_iobuf**)acisFile);
		*(_iobuf**)acisFile = null;
	}

	/// <summary>
	/// Returns the raw handle while the AcisFile field still holds it, so closing stays with the
	/// close methods.
	/// </summary>
	internal static unsafe _iobuf* GetAcisFileHandle(AcisFile* acisFile)
	{
		Debug.Assert(*(_iobuf**)acisFile != null);
		return *(_iobuf**)acisFile;
	}

	/// <summary>
	/// Closes and nulls the handle stored at fileHandle; the result is true in every case, whatever
	/// acis_fclose does.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CloseAcisFileHandle(AcisFile* acisFile, _iobuf** fileHandle)
	{
		acis_fclose(*fileHandle);
		*fileHandle = null;
		return true;
	}

	/// <summary>
	/// Passes components 0, 1 and 2 to OffsetVector and returns the same vector pointer.
	/// </summary>
	internal static unsafe SPAvector* SetVector(SPAvector* vector, Vector vec)
	{
		OffsetVector(vector, vec[0], vec[1], vec[2]);
		return vector;
	}

	/// <summary>
	/// Builds a managed Vector from the three getters, in the order X, Y, Z.
	/// </summary>
	internal static unsafe Vector ToVector(SPAvector* vec)
	{
		Vector result = new Vector(GetVectorX(vec), GetVectorY(vec), GetVectorZ(vec));
		return result;
	}

	/// <summary>
	/// GetSafeBaseHandle yields the address of the stored double, which is read directly;
	/// SetControlUnitValue writes through the same address.
	/// </summary>
	internal static unsafe double GetControlUnitValue(ControlUnit* unit)
	{
		return *(double*)GetSafeBaseHandle((safe_base*)unit);
	}

	/// <summary>
	/// Copies *val into the storage at the address GetSafeBaseHandle returns and hands that address
	/// back, so the new value can be read through the result.
	/// </summary>
	internal static unsafe double* SetDataVectorValue(DataVector48* data, double* val)
	{
		double* result = (double*)GetSafeBaseHandle((safe_base*)data);
		*result = *val;
		return result;
	}

	/// <summary>
	/// Destruction of the string pair, string value, buffer and string types is empty; no memory is
	/// released by these methods.
	/// </summary>
	internal static unsafe void DestroyStringPair(NarrowStringPair* pair)
	{
	}

	internal static unsafe void DestroyStringValue(NarrowStringVal* value)
	{
	}

	internal static unsafe double* SetControlUnitValue(ControlUnit* unit, double* val)
	{
		double* result = (double*)GetSafeBaseHandle((safe_base*)unit);
		*result = *val;
		return result;
	}

	internal static unsafe void DestroyBuffer(NarrowStringVal._Bxty* buffer)
	{
	}

	/// <summary>
	/// Returns the target allocator pointer itself; nothing is written into it.
	/// </summary>
	internal static unsafe CharAllocator* CopyAllocator(CharAllocator* allocator, CharAllocator* _Al)
	{
		CharAllocator* result = allocator;
		return result;
	}

	/// <summary>
	/// The value and the allocator both sit at the string's own address, so GetData and
	/// GetAllocator return that one address under different types.
	/// </summary>
	internal static unsafe NarrowStringVal* GetData(NarrowString* str)
	{
		return (NarrowStringVal*)(str);
	}

	internal static unsafe NarrowStringVal* GetDataConst(NarrowString* str)
	{
		return (NarrowStringVal*)(str);
	}

	internal static unsafe CharAllocator* GetAllocator(NarrowString* str)
	{
		return (CharAllocator*)(str);
	}

	internal static unsafe CharAllocator* GetAllocatorConst(NarrowString* str)
	{
		return (CharAllocator*)(str);
	}

	internal static unsafe void DestroyString(NarrowString* str)
	{
	}

	/// <summary>
	/// Reports long.MaxValue, 9223372036854775807, which is smaller than the ulong.MaxValue that
	/// GetMaxAllocationSize reports.
	/// </summary>
	internal static unsafe ulong GetMaxStringSize(NarrowString* str)
	{
		return long.MaxValue;
	}

	/// <summary>
	/// Returns _Left on a tie: for 5 and 5 the result is _Left, for 3 and 8 it is _Right.
	/// </summary>
	internal static unsafe ulong* MaxOf(ulong* _Left, ulong* _Right)
	{
		ulong* result = (*_Left >= *_Right) ? _Left : _Right;
		return result;
	}

	/// <summary>
	/// Uses the same three-way split as Allocate: 4096 or more goes to AllocateAligned, 1 to 4095
	/// to AllocateRaw, and 0 gives null; one sbyte is one byte, so _Count is also the byte count.
	/// </summary>
	internal static unsafe sbyte* AllocateChars(CharAllocator* allocator, ulong _Count)
	{
		return ((_Count >= 4096L) ? ((sbyte*)AllocateAligned(_Count)) : ((_Count != 0L) ? ((sbyte*)AllocateRaw(_Count)) : ((sbyte*)null)));
	}

	/// <summary>
	/// Pair pointers are reinterpreted exactly like string pointers: value and allocator share the
	/// pair's address.
	/// </summary>
	internal static unsafe NarrowStringVal* GetData(NarrowStringPair* pair)
	{
		return (NarrowStringVal*)(pair);
	}

	internal static unsafe NarrowStringVal* GetDataConst(NarrowStringPair* pair)
	{
		return (NarrowStringVal*)(pair);
	}

	internal static unsafe CharAllocator* GetAllocator(NarrowStringPair* pair)
	{
		return (CharAllocator*)(pair);
	}

	internal static unsafe CharAllocator* GetAllocatorConst(NarrowStringPair* pair)
	{
		return (CharAllocator*)(pair);
	}

	internal static unsafe ulong GetMaxAllocationSize(CharAllocator* allocator)
	{
		return ulong.MaxValue;
	}

	/// <summary>
	/// UnfancyPointer, AddressOf and the Forward overloads are identity helpers that return the
	/// pointer passed in.
	/// </summary>
	internal static unsafe sbyte* UnfancyPointer(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe sbyte** AddressOf(sbyte** _Val)
	{
		return _Val;
	}

	internal static unsafe void DestroyPointer(CharAllocator* allocator, sbyte** _Ptr)
	{
	}

	/// <summary>
	/// Stores the pointer held at value into *_Ptr; DestroyPointer does nothing, so no release step
	/// follows this.
	/// </summary>
	internal static unsafe void ConstructPointer(CharAllocator* allocator, sbyte** _Ptr, sbyte** value)
	{
		*_Ptr = *value;
	}

	/// <summary>
	/// Example: 4096 takes the aligned path, 4095 the raw one, and 0 returns null without calling
	/// either.
	/// </summary>
	internal static unsafe void* Allocate(ulong _Bytes)
	{
		if (_Bytes >= 4096L)
		{
			return AllocateAligned(_Bytes);
		}
		if (_Bytes != 0L)
		{
			return AllocateRaw(_Bytes);
		}
		return null;
	}

	internal static unsafe NarrowStringVal._Bxty* Forward(NarrowStringVal._Bxty* buffer)
	{
		return buffer;
	}

	internal static unsafe CharAllocator* Forward(CharAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe sbyte** Forward(sbyte** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Compares the two pointed-to ints by value, not the pointers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EqualIntType(int* _Left, int* _Right)
	{
		return *_Left == *_Right;
	}

	internal static int EndOfFile()
	{
		return -1;
	}

	/// <summary>
	/// Loads a missing dependency from the folder above this executable, where OblaLio.exe is
	/// expected. For "Foo, Version=..." it tries "&lt;parent&gt;\Foo.dll". A missing OblaLio.exe
	/// is only logged, and any failure yields null.
	/// </summary>
	internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
	{
		Assembly result = null;
		try
		{
			// Takes the simple name before the first comma; a name with no comma makes IndexOf
			// return -1 and Substring throw, which the catch below turns into a null result.
			string assemblyName = args.Name.Substring(0, args.Name.IndexOf(','));
			// GetFullPath collapses the trailing "..\", so the logged paths name the parent folder
			// itself.
			string installFolder = Path.GetFullPath(string.Concat(AppDomain.CurrentDomain.BaseDirectory, "..\\"));
			string oblaLioPath = Path.Combine(installFolder, "OblaLio.exe");
			if (!File.Exists(oblaLioPath))
			{
				Trace.WriteLine($"Could not locate OblaLio at: {oblaLioPath}");
			}
			string assemblyPath = Path.Combine(installFolder, assemblyName + ".dll");
			Trace.WriteLine("Loading: " + assemblyPath);
			result = Assembly.LoadFrom(assemblyPath);
		}
		catch (Exception ex)
		{
			Trace.WriteLine(ex.Message);
		}
		return result;
	}

	/// <summary>
	/// Entry used when started as a wide-character program; the resolver must be hooked before
	/// DoTranslation, which is kept from inlining so the OblaLio types it names load only after
	/// the hook exists.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	internal static int wmain(string[] args)
	{
		AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
		return DoTranslation(args);
	}

	/// <summary>
	/// Does the same lookup as ResolveAssembly but without GetFullPath or a try block, so a name
	/// without a comma or a missing DLL throws out of the handler instead of returning null.
	/// </summary>
	internal static Assembly ResolveAssemblyFromParent(object sender, ResolveEventArgs args)
	{
		string path = args.Name.Substring(0, args.Name.IndexOf(','));
		string installFolder = AppDomain.CurrentDomain.BaseDirectory + "..\\";
		string oblaLioPath = installFolder + "OblaLio.exe";
		if (!File.Exists(oblaLioPath))
		{
			Trace.WriteLine($"Could not locate OblaLio at: {oblaLioPath}");
		}
		return Assembly.LoadFrom(installFolder + path + ".dll");
	}

	/// <summary>
	/// Inlining or optimizing this method could make the runtime load OblaLio types while the
	/// caller is compiled, before AssemblyResolve is attached.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
	internal static int DoTranslation(string[] args)
	{
		// Options are parsed from Environment.GetCommandLineArgs, the full process command line.
		TranslatorCommandLine translatorCommandLine = new(Environment.GetCommandLineArgs());
		string inputFilePath = null;
		// Input and output paths are required; if either is absent the method returns 2 before any
		// other option is read.
		if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.InputFile, out inputFilePath))
		{
			return 2;
		}
		string outputFilePath = null;
		if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.OutputFile, out outputFilePath))
		{
			return 2;
		}
		// Job id, cancel event name and output version stay null when absent, while the temp
		// folder falls back to Path.GetTempPath.
		string jobId = null;
		if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.JobId, out jobId))
		{
			jobId = null;
		}
		string tempFolder = null;
		if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.TempFilesFolder, out tempFolder))
		{
			tempFolder = Path.GetTempPath();
		}
		// Picks the direction: an .xml input always goes to Writer, a .sat or .sab input goes to
		// Writer only when the file named by PmiImporter.MakePmiXmlFileName exists, and anything
		// else goes to Reader; the checks ignore case, so "part.SAT" counts as .sat.
		bool isExport = false;
		if (inputFilePath.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
		{
			isExport = true;
		}
		else if (inputFilePath.EndsWith(".sat", StringComparison.OrdinalIgnoreCase) || inputFilePath.EndsWith(".sab", StringComparison.OrdinalIgnoreCase))
		{
			isExport = isExport || File.Exists(PmiImporter.MakePmiXmlFileName(inputFilePath));
		}
		int heartbeat;
		if (!translatorCommandLine.TryGetIntOption(TranslatorCommandLine.Heartbeat, out heartbeat))
		{
			// Without a heartbeat option, the value passed to Reader or Writer is 60.
			heartbeat = 60;
		}
		string cancelEventName = null;
		if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.CancelEvent, out cancelEventName))
		{
			cancelEventName = null;
		}
		string outputFileVersion = null;
		if (!translatorCommandLine.TryGetStringOption(TranslatorCommandLine.OutputFileVersion, out outputFileVersion))
		{
			outputFileVersion = null;
		}
		TranslatorCommandLine.CreateLogFileName(tempFolder, jobId);
		// The options file name is derived from the temp folder and job id, so both must be
		// settled before this line; a failed read returns 2, the same code as a missing path.
		string optionsFileName = TranslatorCommandLine.CreateOptionsFileName(tempFolder, jobId);
		OblaLioTranslatorOptionsFile oblaLioTranslatorOptionsFile = new OblaLioTranslatorOptionsFile();
		if (!oblaLioTranslatorOptionsFile.Read(optionsFileName))
		{
			Trace.WriteLine($"Cannot read options file: {optionsFileName}");
			return 2;
		}
		// DestUnits stays null when absent and is passed only to Writer.
		string destinationUnits = null;
		if (!oblaLioTranslatorOptionsFile.TryGetStringOption(OblaLioTranslatorOptionsFile.DestUnits, out destinationUnits))
		{
			destinationUnits = null;
		}
		bool journal;
		if (!oblaLioTranslatorOptionsFile.TryGetBooleanOption(OblaLioTranslatorOptionsFile.OblaLioJournaling, out journal))
		{
			journal = false;
		}
		// Any exception from Reader or Writer is logged with a stack trace, flushed, and turned
		// into OblaLioInternalError, so the caller always gets a numeric exit code.
		TranslatorExitCode translatorExitCode = TranslatorExitCode.Success;
		try
		{
			if (!isExport)
			{
				using Reader reader = new Reader(heartbeat, cancelEventName);
				translatorExitCode = reader.Run(inputFilePath, outputFilePath);
			}
			else
			{
				using Writer writer = new Writer(heartbeat, cancelEventName, outputFileVersion, destinationUnits);
				// The temp folder is set before Run, so the writer gets the same folder the
				// options file name was built from.
				writer.SetTempPath(tempFolder);
				translatorExitCode = writer.Run(inputFilePath, outputFilePath);
			}
		}
		catch (Exception ex)
		{
			Trace.WriteLine(ex.ToString());
			// A second trace records the stack at the catch site, and Flush pushes both entries
			// out before the exit code is returned.
			Trace.WriteLine(new StackTrace(fNeedFileInfo: true).ToString());
			Trace.Flush();
			// The exit code in this case is TranslatorExitCode.UnexpectedError.
			translatorExitCode = TranslatorExitCode.UnexpectedError;
		}
		// Exit codes are the numeric values of TranslatorExitCode, besides the literal 2 from the
		// early returns.
		return (int)translatorExitCode;
	}

	[HandleProcessCorruptedStateExceptions]
	internal static int main(string[] args)
	{
		// Unlike wmain, this hooks ResolveAssemblyFromParent, whose failures throw instead of
		// yielding null.
		AppDomain.CurrentDomain.AssemblyResolve += ResolveAssemblyFromParent;
		return DoTranslation(args);
	}

	/// <summary>
	/// Always throws, carrying both the exception that stopped loading and the one raised during
	/// cleanup; nestedException may be null.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Ignores the cookie and always returns 0.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe int DoNothing(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		// True while per-process setup is pending, or while native setup is pending and the native
		// startup state is still uninitialized; with no per-process part and native code already
		// initialized, it returns false.
		return (HasPerProcess() && !InitializedPerProcess) || (HasNative() && !InitializedNative && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsUninitialization()
	{
		return DomainEntered;
	}

	/// <summary>
	/// These Reset methods return the exit-list count, exit code, exiting flag and the four
	/// Progress fields to their default values.
	/// </summary>
	internal static void ResetExitListCount()
	{
		ExitListCount = 0;
	}

	internal static void ResetExitCode()
	{
		ExitCode = 0;
	}

	internal static void ResetIsExiting()
	{
		IsExiting = false;
	}

	internal static void ResetProgressStartup()
	{
		ProgressStartup = default(Progress);
	}

	internal static void ResetProgressBeforeExit()
	{
		ProgressBeforeExit = default(Progress);
	}

	internal static void ResetProgressShutdown()
	{
		ProgressShutdown = default(Progress);
	}

	internal static void ResetProgressAfterExit()
	{
		ProgressAfterExit = default(Progress);
	}

	/// <summary>
	/// The link text is set first, so the message held for error reporting names the registration
	/// step while DomainUnload is being added as the unload handler.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void RegisterUninitializer(LanguageSupport* support)
	{
		SetLinkText((IndexLink*)support, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(DomainUnload);
	}

	/// <summary>
	/// Runs _exit_callback and clears the per-process flag; _cexit and the reset of the native
	/// startup state happen only when native setup came from the constructor, while
	/// InitializedNative is cleared in every case.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int UninitializeDefaultDomain(void* cookie)
	{
		_exit_callback();
		InitializedPerProcess = false;
		if (InitializedNativeFromConstructor)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			InitializedNativeFromConstructor = false;
		}
		InitializedNative = false;
		return 0;
	}

	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void DomainUnload(object sender, EventArgs args)
	{
		// ExitCode works as a run-once flag: the first caller swaps it from 0 to 1 and continues,
		// and any later or concurrent caller sees 1 and returns; nothing runs while ExitListCount
		// is 0.
		if (ExitListCount == 0 || Interlocked.Exchange(ref ExitCode, 1) != 0)
		{
			return;
		}
		// Only the call whose decrement brings DomainCount to 0 also runs
		// UninitializeInDefaultDomain; with a count of 2, the first unload runs just the exit
		// callbacks.
		bool lastDomain = Interlocked.Decrement(ref DomainCount) == 0;
		RunAppExitCallbacks();
		if (lastDomain)
		{
			UninitializeInDefaultDomain();
		}
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal static unsafe void Cleanup(LanguageSupport* support, Exception innerException)
	{
		// Runs the same teardown as DomainUnload without the run-once check; InitializeModule
		// calls it only after counting this domain, so the decrement balances that increment.
		try
		{
			bool lastDomain = Interlocked.Decrement(ref DomainCount) == 0;
			RunAppExitCallbacks();
			if (lastDomain)
			{
				UninitializeInDefaultDomain();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			// Reached for thrown objects that are not Exception; no nested exception object
			// exists, so null is passed.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	[SecurityCritical]
	internal static unsafe LanguageSupport* ConstructLanguageSupport(LanguageSupport* support)
	{
		// Gives the support object a fresh GCHandle with a null target; this has to happen before
		// SetLinkText or GetLinkText is used on it.
		AllocateLink((IndexLink*)support);
		return support;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void InitializeModule(LanguageSupport* support)
	{
		bool counted = false;
		// The increment sits in the finally of an empty try inside a constrained region, so a
		// thread abort cannot fall between the increment and setting counted; counted then tells
		// the catch blocks whether Cleanup has a count to undo.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetLinkText((IndexLink*)support, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref DomainCount);
				counted = true;
			}
			InitializeModuleCore(support);
		}
		catch (Exception innerException)
		{
			if (counted)
			{
				Cleanup(support, innerException);
			}
			// The message is read back from the link, so it is whatever text was last set there,
			// "The C++ module failed to load.\n" unless another text replaced it.
			ThrowModuleLoadException(GetLinkText((IndexLink*)support), innerException);
		}
		catch
		{
			if (counted)
			{
				Cleanup(support, null);
			}
			ThrowModuleLoadException(GetLinkText((IndexLink*)support), null);
		}
	}

	[SecuritySafeCritical]
	internal static unsafe string GetLinkText(IndexLink* link)
	{
		// The first eight bytes of the link hold a GCHandle as an integer; with a zeroed field, as
		// after FreeLink, FromIntPtr throws.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)link));
		return (string)handle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe IndexLink* SetLinkText(IndexLink* link, string t)
	{
		// Only the handle's target changes, so the stored integer and the link's handle stay the
		// same.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)link));
		handle.Target = t;
		return link;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeLink(IndexLink* link)
	{
		// Zeroing the field after Free means later GetLinkText or SetLinkText calls on this link
		// throw instead of using a freed handle.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)link));
		handle.Free();
		*(long*)link = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe IndexLink* AllocateLink(IndexLink* link)
	{
		*(long*)link = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
		return link;
	}

	[SecurityCritical]
	internal static unsafe void InitializeCrtModes()
	{
		// Initializes the native runtime first, then applies the startup file mode, commit mode
		// and thread-locale mode in that order.
		InitializeNativeRuntime();
		_set_fmode(_get_startup_file_mode());
		int commitMode = _get_startup_commit_mode();
		*__p__commode() = commitMode;
		_configthreadlocale(_get_startup_thread_locale_mode());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ValueType GetLockHandle()
	{
		// Returns a boxed GCHandle rebuilt from ExitListHandle, or null when no handle is stored.
		if (ExitListHandle != null)
		{
			return GCHandle.FromIntPtr(new IntPtr(ExitListHandle));
		}
		return null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockReference()
	{
		// ExitListCapacity counts lock users: the first call creates the lock object and restarts
		// the count at 0, so it ends at 1, and each later call adds one.
		if (!HasLockObject())
		{
			SetLockObject(new object());
			ExitListCapacity = 0;
		}
		ExitListCapacity++;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLockReference()
	{
		// When the last user releases, the count reaches 0 and the lock object is destroyed.
		ExitListCapacity--;
		if (ExitListCapacity == 0)
		{
			DestroyLockObject();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		// Returns whether a lock object exists once the reference has been added.
		AddLockReference();
		return HasLockObject();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLock()
	{
		ReleaseLockReference();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		// The incoming pointer value is treated as a metadata token, truncated to int, and
		// resolved in this module to a method handle whose native entry point is returned.
		return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer().ToPointer();
	}
}
