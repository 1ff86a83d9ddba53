using System;
using System.Diagnostics;

namespace OblaLio
{
    /// <summary>
    /// Writes a trace line with the start time when an enabled scope begins and one with the stop
    /// time and elapsed time when it is disposed, and indents nested timers one trace level deeper.
    /// </summary>
    public class BlockTimer : IDisposable
    {
        public enum Mode : byte
        {
            /// <summary>
            /// Unspecified.  Check parent/siblings state.
            /// </summary>
            /// <remarks>
            /// If any other BlockTimers are active, then this timer is active.
            /// If no other BlockTimers are active, then this timer is inactive.
            /// </remarks>
            Default = 0,

            // aliases for more self-documenting behavior
            Parent = Default,

            /// <summary>
            /// Enabled.
            /// </summary>
            Enabled,

            /// <summary>
            /// Disabled
            /// </summary>
            Disabled,
        }

        readonly string Name;
        DateTime Start;
        DateTime Stop;
        int TraceIndentLevel;

        /// <summary>
        /// Counted per thread, so a Parent-mode timer is only enabled when an enabled timer is
        /// already open on the same thread.
        /// </summary>
        [ThreadStatic]
        static int ActiveTimerCount;

        public BlockTimer(string name) : this(name, Mode.Default)
        { }

        public BlockTimer(string name, Mode mode)
        {
            Name = name;

            EnterScope(mode);
        }

        /// <summary>
        /// TraceIndentLevel is set to at least 1 only when the scope was entered, so a timer that
        /// never started has nothing to undo on dispose.
        /// </summary>
        bool IsActive { get { return 0 < TraceIndentLevel; } }
        TimeSpan Duration { get { return (Stop - Start).Duration(); } }

        static bool IsAnyTimerActive { get { return ActiveTimerCount > 0; } }

        static bool IsEnablingMode(Mode mode)
        {
            // In parent mode, we mirror our parent.
            // In enabled mode, we're enabled.
            // In disabled mode, we're always disabled.
            return Mode.Enabled == mode
                || (Mode.Parent == mode && IsAnyTimerActive);
        }

        void EnterScope(Mode mode)
        {
            if (!IsEnablingMode(mode))
                return;

            // Start is set before OnStart so the trace line shows this scope's time, and the count
            // goes up after it so this timer does not count itself.
            Start = DateTime.Now;
            OnStart();
            ActiveTimerCount++;

            var indent = Trace.IndentLevel;
            // A negative trace indent is treated as zero so this timer's own level is always at
            // least 1.
            if (indent < 0)
                indent = 0; // reset safe
            Trace.IndentLevel = TraceIndentLevel = indent + 1;

        }

        void ExitScope()
        {
            if (!IsActive)
                return;

            Stop = DateTime.Now;
            ActiveTimerCount--;
            if (ActiveTimerCount < 0)
                ActiveTimerCount = 0; // reset safe
            // Restores the indent this timer found on entry rather than decrementing, so the level
            // comes back right even if inner timers left it changed.
            Trace.IndentLevel = TraceIndentLevel - 1;
            TraceIndentLevel = 0;
            OnStop();
        }

        void OnStart()
        {
            Trace.WriteLine(string.Format("started @ {0:T}", Start), Name);
        }

        void OnStop()
        {
            TimeSpan ts = Duration;
            // The comma before the decimal point scales by 1000, so milliseconds print as seconds:
            // 1534.2 ms gives "1.534 sec".
            string elapsed = ts.TotalMilliseconds.ToString("0,.000 sec");

            Trace.WriteLine(string.Format("stopped @ {0:T}; elapsed {1}", Stop, elapsed), Name);
        }

        void IDisposable.Dispose()
        {
            if (IsActive)
                ExitScope();
        }
    }

    public class BlockTimerIf : BlockTimer
    {
        /// <summary>
        /// Ignores any enclosing timer: enable true always traces, false never does.
        /// </summary>
        public BlockTimerIf(bool enable, string name) : base(name, enable ? Mode.Enabled : Mode.Disabled)
        {
        }
    }
}
