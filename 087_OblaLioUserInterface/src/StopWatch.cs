/*
 * Times nested sections per thread with the performance counter. Start records the counter in the
 * slot for the current nesting depth and goes one level deeper; Stop steps back and records the
 * stop time in that same slot; Time reads the last finished interval at the current depth.
 * TimingSession pairs these calls through its constructor and Dispose. Named times are a
 * process-wide running total, shared by all threads under a lock.
 */
using OblaLio.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace OblaLio.UserInterface
{
	public class StopWatch
	{
		public class TimingSession : Disposable
		{
			public TimingSession()
			{
				StopWatch.Start();
			}

			protected override void Dispose(bool disposing)
			{
				try
				{
					// Stop runs only on explicit dispose, because level is per thread and must
					// stay balanced with the Start made in this object's constructor.
					if (disposing)
					{
						StopWatch.Stop();
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}

		private const int MaxLevel = 255;

		private const int MaxDepth = 256;

		private static StopWatch stopWatch = new StopWatch();

		private static Dictionary<string, double> nameToTime = new Dictionary<string, double>();

		/// <summary>
		/// Set by the constructor that the stopWatch initializer runs. This field has no
		/// initializer of its own, so static initialization in textual order does not reset it.
		/// </summary>
		private static double ticksPerSecond;

		[ThreadStatic]
		private static long[] startTimes;

		[ThreadStatic]
		private static long[] stopTimes;

		[ThreadStatic]
		private static int level;

		private static long[] StartTimes
		{
			get
			{
				if (startTimes == null)
				{
					startTimes = new long[256];
				}
				return startTimes;
			}
		}

		private static long[] StopTimes
		{
			get
			{
				if (stopTimes == null)
				{
					stopTimes = new long[256];
				}
				return stopTimes;
			}
		}

		public static double Time
		{
			get
			{
				try
				{
					// Example: a session at depth 0 that starts at tick 1000 and stops at tick
					// 4000, with 1000000 ticks per second, gives a Time of 0.003 seconds.
					if (level >= 0 && level < 255)
					{
						return (double)(StopTimes[level] - StartTimes[level]) / ticksPerSecond;
					}
				}
				catch (Exception)
				{
				}
				return 0.0;
			}
		}

		[Conditional("DEBUG")]
		private static void UnexpectedCaseOrWriteLine(string msg)
		{
			_ = ThreadHelper.IsMainThread;
		}

		private StopWatch()
		{
			long Frequency = 1L;
			UnsafeNativeMethods.QueryPerformanceFrequency(ref Frequency);
			ticksPerSecond = Frequency;
		}

		private static void Start()
		{
			while (true)
			{
				try
				{
					if (level >= 0 && level < 255)
					{
						UnsafeNativeMethods.QueryPerformanceCounter(ref StartTimes[level]);
						level++;
					}
					else
					{
						// Past the last slot only the depth is counted, so matching Stop calls
						// stay balanced.
						level++;
					}
				}
				catch (Exception)
				{
				}
				break;
			}
		}

		private static void Stop()
		{
			while (true)
			{
				try
				{
					if (level > 0)
					{
						level--;
						if (level < 255)
						{
							UnsafeNativeMethods.QueryPerformanceCounter(ref StopTimes[level]);
						}
					}
				}
				catch (Exception)
				{
				}
				break;
			}
		}

		public static void AddNamedTime(string name, double time)
		{
			while (true)
			{
				lock (nameToTime)
				{
					// Times recorded under the same name accumulate.
					if (nameToTime.TryGetValue(name, out double value))
					{
						nameToTime[name] = value + time;
					}
					else
					{
						nameToTime.Add(name, time);
					}
				}
				break;
			}
		}

		public static void RemoveNamedTime(string name)
		{
			lock (nameToTime)
			{
				nameToTime.Remove(name);
			}
		}

		public static double GetNamedTime(string name)
		{
			double value;
			while (true)
			{
				lock (nameToTime)
				{
					value = 0.0;
					nameToTime.TryGetValue(name, out value);
				}
				break;
			}
			return value;
		}
	}
}
