/*
 * Broadcasts method enter, call and leave notifications to any number of ILoggable targets. Add
 * and Remove attach or detach a target's five handlers on private multicast delegates and keep a
 * list of the targets. Each public entry point invokes its delegate only while IsActive is set,
 * which is true exactly when the list is non-empty. With no targets, a call costs one flag test
 * and does nothing.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

namespace DraveVia
{
    internal class Logger
    {
        #region Methods

        #region Enter Leave

        /// <summary>
        /// The IsActive test also avoids invoking a null delegate, since the fields are null until
        /// the first Add and become null again after the last Remove.
        /// </summary>
        public void FunctionEnter(ILoggableProduct parent,
                                  MethodBase method, params object[] args)
        {
            if(this.IsActive) this.functionEnter(parent, method, args);
        }

        public void FrustumFunctionEnter(ILoggableProduct parent, MethodBase method)
        {
            if(this.IsActive) this.frustumFunctionEnter(parent, method);
        }

        public void FrustumFunctionCall(
            ILoggableProduct parent, MethodBase method, params object[] args)
        {
            if(this.IsActive) this.frustumFunctionCall(parent, method, args);
        }

        public void FunctionLeave(ILoggableProduct parent, MethodBase method,
                                  object retVal, params object[] args)
        {
            if(this.IsActive) this.functionLeave(parent, method, retVal, args);
        }

        public void FrustumFunctionLeave(ILoggableProduct parent, MethodBase method,
                                         object retVal, params object[] args)
        {
            if(this.IsActive) this.frustumFunctionLeave(parent, method, retVal, args);
        }

        #endregion

        #region Log Accessors

        /// <summary>
        /// A target already in the list, by List.Contains equality, is rejected before any handler
        /// is attached, so no target is called twice per notification.
        /// </summary>
        public void Add(ILoggable loggable)
        {
            if(this.activeLogs.Contains(loggable))
            {
                throw new Exception("Already logging to " + loggable.ToString());
            }

            this.activeLogs.Add(loggable);

            // Handlers run in the order their targets were added, and if one throws, later targets
            // miss that notification.
            this.functionEnter  += loggable.FunctionEnter;
            this.frustumFunctionEnter += loggable.FrustumFunctionEnter;
            this.frustumFunctionCall += loggable.FrustumFunctionCall;
            this.functionLeave  += loggable.FunctionLeave;
            this.frustumFunctionLeave += loggable.FrustumFunctionLeave;
            this.IsActive = true;
        }

        /// <summary>
        /// Removing a target that was never added throws before any delegate is touched. The -=
        /// operator matches handlers by target and method, so it removes exactly the handlers Add
        /// attached.
        /// </summary>
        public void Remove(ILoggable loggable)
        {
            if(!this.activeLogs.Contains(loggable))
            {
                throw new Exception("Not currently logging to " + loggable.ToString());
            }

            this.functionEnter  -= loggable.FunctionEnter;
            this.frustumFunctionEnter -= loggable.FrustumFunctionEnter;
            this.frustumFunctionCall -= loggable.FrustumFunctionCall;
            this.functionLeave  -= loggable.FunctionLeave;
            this.frustumFunctionLeave -= loggable.FrustumFunctionLeave;

            this.activeLogs.Remove(loggable);

            // IsActive is cleared only once no targets remain, so it stays true while any delegate
            // still has handlers.
            if(this.activeLogs.Count == 0)
            {
                this.IsActive = false;
            }
        }

        #endregion

        #endregion

        #region Fields

        private FunctionEnterArgsDelegate functionEnter;
        private FunctionEnterDelegate frustumFunctionEnter;
        private FunctionEnterArgsDelegate frustumFunctionCall;
        private FunctionLeaveDelegate functionLeave;
        private FunctionLeaveDelegate frustumFunctionLeave;

        private bool IsActive {get; set;}
        /// <summary>
        /// The list of attached targets; Add and Remove keep IsActive and the delegate fields
        /// consistent with it.
        /// </summary>
        private List<ILoggable> activeLogs = new List<ILoggable>();

        #endregion

        #region Constructors

        public Logger()
        {
            this.IsActive = false;
        }

        #endregion

        #region Delegates

        private delegate void FunctionEnterArgsDelegate(ILoggableProduct parent,
                                     MethodBase method, params object[] args);

        private delegate void FunctionEnterDelegate(ILoggableProduct parent,
                                                    MethodBase method);

        private delegate void FunctionLeaveDelegate(ILoggableProduct parent,
                                                    MethodBase method,
                                                    object retVal,
                                                    params object[] args);

        #endregion
    }
}
