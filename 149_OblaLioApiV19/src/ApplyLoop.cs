using System;
using System.Linq;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Api.V19.Unsupported;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
    /// <summary>
    ///     Represents a command that can modify the model over the course of an
    ///     infinite loop.
    /// </summary>
    /// <remarks>
    ///     Only one command can be active at a time, so this object will cause
    ///     the prior command (if any) to complete.
    /// </remarks>
    public abstract class ApplyLoop :
        KeepAliveObject
    {
        /// <summary>
        /// Shared remote factory; the inner loop is created through it rather than constructed
        /// directly.
        /// </summary>
        private static ApplyLoopStatic Static => ApplyLoopStatic.Instance;

        InnerApplyLoop innerApplyLoop;
        /// <summary>
        /// Created on first use, so constructing an ApplyLoop does no remote work. The inner loop
        /// is kept alive so its lease does not expire while the command is active.
        /// </summary>
        private InnerApplyLoop InnerApplyLoop
        {
            get
            {
                if (innerApplyLoop == null)
                {
                    innerApplyLoop = Static.CreateInnerApplyLoop(this, GetOverriddenMethods());
                    Api.KeepAlive(innerApplyLoop);
                }
                return innerApplyLoop;
            }
        }

        /// <summary>
        /// Collects the names of the virtual hooks a subclass overrides (OnPrepare, OnApply and so
        /// on). The inner loop skips the callback and its write block for any hook not in this
        /// list. Overrides declared by ApplyLoop itself are excluded because their base definition
        /// is not in ApplyLoop.
        /// </summary>
        string[] GetOverriddenMethods()
        {
            Type baseType = typeof(ApplyLoop);
            return GetType()
                .GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Where(info => info.IsVirtual && info.DeclaringType != baseType && info.GetBaseDefinition().DeclaringType == baseType)
                .Select(info => info.Name)
                .ToArray();
        }

        /// <summary>
        ///     Initializes a new instance with the specified Undo/Redo string.
        /// </summary>
        /// <param name="text">
        ///     The command name that will be displayed in the Undo/Redo menu options.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     text is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        ///     text is empty.
        /// </exception>
        protected ApplyLoop(string text)
        {
            // Rejects null and empty text; the next check rejects text with leading or trailing
            // white space, so " Move" fails.
            Argument.StringIsNotEmpty(nameof(text), text);
            Argument.StringIsNotTrimmable(nameof(text), text);

            this.text = text;
        }

        string text;
        /// <summary>
        ///     Gets or sets the Undo/Redo string.
        /// </summary>
        /// <value>
        ///     A command name that will be displayed in the Undo/Redo menu options.
        /// </value>
        /// <exception cref="ArgumentNullException">
        ///     value is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        ///     value is empty.
        /// </exception>
        public string Text
        {
            get { return text; }
            set
            {
                // The same rules as the constructor, so Text can never hold a name the constructor
                // would refuse.
                Argument.StringIsNotEmpty(nameof(value), value);
                Argument.StringIsNotTrimmable(nameof(value), value);
                text = value;
            }
        }

        /// <summary>
        ///     Executes the command.
        /// </summary>
        public void Apply()
        {
            // Each call starts or continues the active command; the text is read at this point, so
            // a Text change takes effect on the next Apply.
            InnerApplyLoop.Apply(text);
        }

        /// <summary>
        ///     Completes the command and adds Undo/Redo function points.
        /// </summary>
        /// <returns>
        ///     A value indicating whether the loop has completed successfully.
        /// </returns>
        public bool Complete()
        {
            // false: the cycles become their own undo step rather than being merged into the
            // previous command.
            return InnerApplyLoop.Complete(false);
        }

        /// <summary>
        ///     Cancels the command.
        /// </summary>
        public void Cancel()
        {
            InnerApplyLoop.Cancel();
        }

        /// <summary>
        ///     Called when the command is prepared. Any failure to prepare
        ///     will cancel the loop.
        /// </summary>
        /// <returns>
        ///     true if the loop executed successfully; otherwise, false.
        /// </returns>
        protected internal virtual bool OnPrepare() => true;

        /// <summary>
        ///     Called when the loop cycle is executed. Recalculate your model here once per
        ///     cycle.
        /// </summary>
        /// <returns>
        ///     true if the loop executed successfully; otherwise, false.
        /// </returns>
        protected internal virtual bool OnApply() => true;

        /// <summary>
        ///     Called when the command is completed. Attempt to perform any nonmodel
        ///     operations, such as clean up or setting options that depend on the
        ///     model being updated after the modeling loop, here. Any failure to complete
        ///     will cancel the loop.
        /// </summary>
        /// <returns>
        ///     true if the loop executed successfully; otherwise, false.
        /// </returns>
        protected internal virtual bool OnComplete() => true;

        /// <summary>
        ///     Called when the loop terminates because of the discarding of unsaved
        ///     cycles, the execution of an undo or redo commands, or the switching of
        ///     regions.
        /// </summary>
        protected internal virtual void OnCancel() { }
    }
}
