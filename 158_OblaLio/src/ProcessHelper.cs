/*
 * Wraps Win32 calls to start processes, find local IP addresses and walk the parent chain of
 * processes. Both StartProcess overloads call CreateProcess with default startup settings and
 * close both returned handles before returning; one hands back a Process, the other only the id.
 * GetParentProcess scans a Toolhelp process snapshot for the given id, and GetTopProcess repeats
 * that walk up the chain. IsLocal and GetIpAddress call each other and rely on an empty name to
 * stop the recursion.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Net;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Security;

namespace OblaLio
{
	public static class ProcessHelper
	{
		/// <summary>
		/// Field order and sizes mirror the native layout that Process32First and Process32Next
		/// fill in by reference.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct PROCESSENTRY32
		{
			public uint dwSize;
			public uint cntUsage;
			public uint th32ProcessID;
			public IntPtr th32DefaultHeapID;
			public uint th32ModuleID;
			public uint cntThreads;
			public uint th32ParentProcessID;
			public int pcPriClassBase;
			public uint dwFlags;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szExeFile;
		};

		/// <summary>
		/// Return values of WaitForInputIdle that StartProcess treats as failure.
		/// </summary>
		private const uint WAIT_TIMEOUT = 0x00000102;
		private const uint WAIT_FAILED = 0XFFFFFFFF;

		private struct PROCESS_INFORMATION
		{
			public IntPtr hProcess;
			public IntPtr hThread;
			public uint dwProcessId;
			public uint dwThreadId;
		}

		private struct STARTUPINFO
		{
			public uint cb;
			public string lpReserved;
			public string lpDesktop;
			public string lpTitle;
			public uint dwX;
			public uint dwY;
			public uint dwXSize;
			public uint dwYSize;
			public uint dwXCountChars;
			public uint dwYCountChars;
			public uint dwFillAttribute;
			public uint dwFlags;
			public short wShowWindow;
			public short cbReserved2;
			public IntPtr lpReserved2;
			public IntPtr hStdInput;
			public IntPtr hStdOutput;
			public IntPtr hStdError;
		}

		[DllImport("kernel32.dll")]
		[SuppressUnmanagedCodeSecurityAttribute()]
		private static extern bool CreateProcess(
			string lpApplicationName,
			string lpCommandLine,
			IntPtr lpProcessAttributes,
			IntPtr lpThreadAttributes,
			bool bInheritHandles,
			uint dwCreationFlags,
			IntPtr lpEnvironment,
			string lpCurrentDirectory,
			ref STARTUPINFO lpStartupInfo,
			out PROCESS_INFORMATION lpProcessInformation);

		[DllImport("user32.dll")]
		[SuppressUnmanagedCodeSecurityAttribute]
		private static extern uint WaitForInputIdle(
		IntPtr hProcess,
		uint dwMilliseconds);

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool CloseHandle(IntPtr hObject);

		/// <summary>
		/// Starts appPath and returns a Process for it. It returns null if creation fails, if the
		/// wait fails, or if the process is gone by the time of the lookup. A timeout above 0 first
		/// waits up to that many milliseconds for the new process to become idle for input; 0 skips
		/// the wait.
		/// </summary>
		public static Process StartProcess(string appPath, string commandLineArguments, uint timeout = 0)
		{
			STARTUPINFO startupInfo = new STARTUPINFO();
			PROCESS_INFORMATION processInfo;
			if (!CreateProcess(
				appPath,
				commandLineArguments,
				IntPtr.Zero,
				IntPtr.Zero,
				false,
				0,
				IntPtr.Zero,
				null,
				ref startupInfo,
				out processInfo))
			{
				Trace.WriteLine("CreateProcess failed for appPath " + appPath);
				return null;
			}

			try
			{
				if (timeout > 0)
				{
					var retVal = WaitForInputIdle(processInfo.hProcess, timeout);
					if (retVal == WAIT_TIMEOUT || retVal == WAIT_FAILED)
					{
						Trace.WriteLine("WaitForInputIdle failed: " + retVal);
						return null;
					}
				}
				// The Process object is looked up by id, separately from the native handles closed
				// in finally. The lookup throws ArgumentException when no process with that id is
				// running, which is caught below.
				return Process.GetProcessById((int)processInfo.dwProcessId);
			}
			catch (ArgumentException error)
			{
				Trace.WriteLine(error.Message);
				return null;
			}
			finally
			{
				CloseHandle(processInfo.hThread);
				CloseHandle(processInfo.hProcess);
			}
		}
		/// <summary>
		/// Starts appPath and reports only its id, or -1 when creation fails. Both native handles
		/// are closed at once, so nothing here keeps a handle to the new process.
		/// </summary>
		public static bool StartProcess(string appPath, string commandLineArguments, out int processId)
		{
			processId = -1;
			STARTUPINFO startupInfo = new STARTUPINFO();
			PROCESS_INFORMATION processInfo;
			if (!CreateProcess(
			  appPath,
			  commandLineArguments,
			  IntPtr.Zero,
			  IntPtr.Zero,
			  false,
			  0,
			  IntPtr.Zero,
			  null,
			  ref startupInfo,
			  out processInfo))
			{
				Trace.WriteLine("CreateProcess failed for appPath " + appPath);
				return false;
			}

			processId = (int)processInfo.dwProcessId;
			CloseHandle(processInfo.hThread);
			CloseHandle(processInfo.hProcess);
			return true;
		}

		public static bool IsLocal(string machineName)
		{
			// The null-or-empty test short-circuits first, and that ends the recursion:
			// GetIpAddress("") calls IsLocal(""), which returns true here without calling
			// GetIpAddress again. The last check compares against this machine's first IPv4
			// address.
			return string.IsNullOrEmpty(machineName)
				|| machineName == "."
				|| machineName == "127.0.0.1"
				|| machineName == "localhost"
				|| machineName == Environment.MachineName
				|| machineName == ProcessHelper.GetIpAddress(string.Empty);
		}

		public static string GetIpAddress(string machineName)
		{
			// Local names become the empty string, which Dns.GetHostAddresses resolves to this
			// machine's own addresses.
			if (ProcessHelper.IsLocal(machineName))
			{
				machineName = string.Empty;
			}

			try
			{
				// Returns the first IPv4 address. It returns null when there is none or when the
				// DNS lookup throws SocketException.
				foreach (IPAddress address in Dns.GetHostAddresses(machineName))
				{
					if (address.AddressFamily == AddressFamily.InterNetwork)
					{
						return address.ToString();
					}
				}
			}
			catch (SocketException)
			{
			}

			return null;
		}

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern IntPtr CreateToolhelp32Snapshot([In] UInt32 Flags, [In] UInt32 ProcessID);

		public static UInt32 TH32CS_SNAPPROCESS = 0x00000002;
		
		[DllImport("kernel32.dll")]
		static extern bool Process32First(IntPtr hSnapshot, ref PROCESSENTRY32 pe);

		[DllImport("kernel32.dll")]
		static extern bool Process32Next(IntPtr hSnapshot, ref PROCESSENTRY32 pe);
		
		/// <summary>
		/// Gets the parent process of current process.
		/// </summary>
		/// <returns>Parent process.</returns>
		public static Process GetParentProcess(Process givenProcess = null)
		{
			try
			{
				int ParentPID = 0;
				int CurrentPID = givenProcess != null ? givenProcess.Id : Process.GetCurrentProcess().Id;

				IntPtr handleToSnapshot = CreateToolhelp32Snapshot(ProcessHelper.TH32CS_SNAPPROCESS, 0);

				if (handleToSnapshot == IntPtr.Zero)
				{
					return null;
				}

				PROCESSENTRY32 procEntry = new PROCESSENTRY32();

				// The snapshot API requires dwSize to be set to the structure size before
				// Process32First is called.
				procEntry.dwSize = (uint)Marshal.SizeOf(typeof(PROCESSENTRY32));

				if (!Process32First(handleToSnapshot, ref procEntry))
				{
					CloseHandle(handleToSnapshot);
					return null;
				}

				// The first entry is checked before Process32Next is called. The loop stops once
				// it finds a nonzero parent id or runs out of entries.
				do
				{
					if (CurrentPID == procEntry.th32ProcessID)
					{
						ParentPID = (int)procEntry.th32ParentProcessID;
					}
				} while (ParentPID == 0 && Process32Next(handleToSnapshot, ref procEntry)); // Keep going unil we've got the parent ID
				CloseHandle(handleToSnapshot);

				// A parent id of 0, or a process missing from the snapshot, yields null. If
				// GetProcessById throws for a parent that has exited, the catch below also returns
				// null.
				if (ParentPID > 0)
				{
					return Process.GetProcessById(ParentPID);
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine("GetPP Error: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Follows parents from givenProcess, or from the current process, until GetParentProcess
		/// returns null, and returns the last process reached. A repeated id would otherwise loop
		/// forever, so the walk stops there and returns the process just before the repeat.
		/// </summary>
		public static Process GetTopProcess(Process givenProcess = null)
		{
			Process parentProcess = null;
			Process currentProcess = givenProcess != null ? givenProcess : Process.GetCurrentProcess();
			System.Collections.Generic.HashSet<int> encounteredPIDs = new System.Collections.Generic.HashSet<int>();
			encounteredPIDs.Add(currentProcess.Id);
			while (currentProcess != null)
			{
				parentProcess = currentProcess;
				currentProcess = GetParentProcess(parentProcess);
				if (currentProcess != null && !encounteredPIDs.Add(currentProcess.Id))
				{
					// We've looped somehow: just return this process.
					return parentProcess;
				}
			}
			return parentProcess;
		}
	}
}
