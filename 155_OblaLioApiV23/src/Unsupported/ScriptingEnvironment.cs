/*
 * Exposes the scripting environments of the current session through an outward API layer and
 * converts that layer's selection-mode and value-type enumerations to the internal ones and back.
 * InnerScriptEnvironment holds only an environment id and looks the live environment up again on
 * the current session's scripting context each time a member needs it, so nothing about an
 * environment is cached. ScriptEnvironmentStatic offers session-wide operations: reading and
 * switching the active environment, reading feature-track blocks, running replay blocks, and
 * forwarding regenerate events to outside shim handlers. Most members reach
 * Session.Current.ScriptingContext directly, so a current session with a scripting context must
 * exist when they are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Unsupported
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Implementation of a script environment
    /// </summary>
    internal class InnerScriptEnvironment : Base
    {
        /// <summary>
        /// The identity of the wrapped environment; RawSubject resolves it through the scripting
        /// context on every access rather than keeping a reference to the subject passed in.
        /// </summary>
        private System.Guid _id;

        /// <summary>
        /// 
        /// </summary>
        [Extension(typeof(IScriptEnvironmentBase))]
        internal class Creator : WrapperCreator<object, Base>
        {
            /// <summary>
            /// 
            /// </summary>
            /// <param name="subject"></param>
            /// <returns></returns>
            public override Base CreateWrapper(object subject) =>
                new InnerScriptEnvironment((IScriptEnvironmentBase)subject);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="subject"></param>
        internal InnerScriptEnvironment(IScriptEnvironmentBase subject)
            : base(subject)
        {
            // Only the id is kept from the subject; later calls go through RawSubject, so they act
            // on whatever environment the context returns for this id at that moment.
            _id = subject.Id;
        }
        #region Wrap/Unwrap

        /// <summary>
        ///
        /// </summary>
        private IScriptEnvironmentBase RawSubject => Session.Current.ScriptingContext.GetEnvironment(_id);

        /// <summary>
        ///
        /// </summary>
        private IScriptEnvironmentBase Subject => Unwrap("this", this);

        /// <summary>
        ///
        /// </summary>
        /// <param name="subject"></param>
        /// <returns></returns>
        public static InnerScriptEnvironment Wrap(IScriptEnvironmentBase subject) =>
            (InnerScriptEnvironment)CreateWrapper(subject);

        /// <summary>
        ///
        /// </summary>
        /// <param name="subjects"></param>
        /// <returns></returns>
        internal static System.Collections.Generic.ICollection<InnerScriptEnvironment> Wrap(System.Collections.Generic.ICollection<IScriptEnvironmentBase> subjects) =>
            CollectionHelper.ToArray(subjects, Wrap);
        /// <summary>
        ///
        /// </summary>
        /// <param name="subjects"></param>
        /// <returns></returns>
        internal static System.Collections.Generic.IList<InnerScriptEnvironment> Wrap(System.Collections.Generic.IList<IScriptEnvironmentBase> subjects) =>
            CollectionHelper.ToArray(subjects, Wrap);

        /// <summary>
        ///
        /// </summary>
        /// <param name="argName"></param>
        /// <param name="wrapper"></param>
        /// <returns></returns>
        public static IScriptEnvironmentBase Unwrap(string argName, InnerScriptEnvironment wrapper)
        {
            // A null wrapper unwraps to null instead of throwing, so the collection overloads map
            // null entries to null entries.
            if (wrapper == null)
                return null;
            // Each call resolves the environment again by id via the current session, so two calls
            // may return different objects if the context's set of environments changes between
            // them.
            return wrapper.RawSubject;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="argName"></param>
        /// <param name="wrappers"></param>
        /// <returns></returns>
        public static System.Collections.Generic.ICollection<IScriptEnvironmentBase> Unwrap(string argName, System.Collections.Generic.ICollection<InnerScriptEnvironment> wrappers) =>
            CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));

        /// <summary>
        ///
        /// </summary>
        /// <param name="argName"></param>
        /// <param name="wrappers"></param>
        /// <returns></returns>
        public static System.Collections.Generic.IList<IScriptEnvironmentBase> Unwrap(string argName, System.Collections.Generic.IList<InnerScriptEnvironment> wrappers) =>
            CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));

        #endregion

        #region IScriptEnvironment Members

        /// <summary>
        /// 
        /// </summary>
        public int ApiVersion
        {
            // Both accessors resolve Subject anew; the setter changes the version through SetApi
            // rather than a property assignment.
            get { return Subject.ApiVersion; }
            set { Subject.SetApi(value); }
        }

        /// <summary>
        /// 
        /// </summary>
        public ScriptSelectionType CurrentSelectionType
        {
            // Each link of the chain to the selection mode is checked with null-conditional
            // access, and if any link or the mode itself is null the getter falls back to
            // SmartVariable instead of throwing.
            get {
                return Session.Current?.ScriptingContext?.ScriptRecordManager?.SelectionMode == null
                    ? ScriptSelectionType.SmartVariable
                    : Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode.ToExternal(); }
            // The setter has no null guards, so it needs a current session, scripting context and
            // record manager; the value is mapped with ToInternal, which throws for any value
            // outside its four cases.
            set
            {
                Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode = value.ToInternal();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool RecordEnabled
        {
            get
            {
                // Recording state belongs to the resolved environment, not to the session-wide
                // IsRecording flag read by ScriptEnvironmentStatic.IsRecordEnabled.
                return Subject.RecordEnabled;
            }
            set
            {
                Subject.RecordEnabled = value;
            }
        }
                /// <summary>
        /// 
        /// </summary>
        /// <param name="docObjects"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GenerateSelection(System.Collections.Generic.ICollection<IDocObject> docObjects, ScriptSelectionType type)
        {
            // The wrapped objects are unwrapped into a list once, and every branch below builds
            // its selection script from that same list.
            var objects = DocObjectGeneral.Unwrap("objects", docObjects).ToList();
            // Only SmartVariable, Index and Id are handled; any other value, Ray included, reaches
            // the default branch and throws ArgumentOutOfRangeException.
            switch (type)
            {
                case ScriptSelectionType.SmartVariable:
                    // The smart-variable text is produced in two steps: the generator manager
                    // first builds a selection for the objects at this environment's API version,
                    // and GenerateSelection(false) is then called on that result to get the
                    // string.
                    return Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(
                            objects,
                            Subject.ApiVersion,
                            false).GenerateSelection(false);
                case ScriptSelectionType.Index:
                    // Index and Id mode use the same pattern: build an InsertSelectionScripter for
                    // the mode, let the record manager's GenerateScript process it, and only then
                    // read its Script property, so the read has to stay after the GenerateScript
                    // call.
                    var i = new InsertSelectionScripter(ScriptSelectionMode.Index, objects, false);
                    Session.Current.ScriptingContext.ScriptRecordManager.GenerateScript(i, 0, false);
                    return i.Script;
                case ScriptSelectionType.Id:
                    var j = new InsertSelectionScripter(ScriptSelectionMode.Id, objects, false);
                    Session.Current.ScriptingContext.ScriptRecordManager.GenerateScript(j, 0, false);
                    return j.Script;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GenerateSelectionFromActiveSelection(ScriptSelectionType type)
        {
            // Unlike GenerateSelection, no objects are passed in; each branch asks the record
            // manager to describe whatever is selected at the time of the call. Values without a
            // case throw ArgumentOutOfRangeException.
            switch(type)
            {
                case ScriptSelectionType.SmartVariable:
                    return Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionObject();
                case ScriptSelectionType.Index:
                    return Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionIndex();
                case ScriptSelectionType.Id:
                    return Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionId();
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GenerateCodeForParameter(object parameter, ScriptValueType? type)
        {
            // A null type stays null through the null-conditional GetInternal, so no conversion is
            // attempted; a non-null type outside GetInternal's cases throws. The version passed is
            // this environment's ApiVersion.
            return Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateCodeForParameter(parameter, type?.GetInternal(), ApiVersion, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="script"></param>
        public void SetRecordBuffer(string script)
        {
            // Each call installs a new ManualScripter holding the script, replacing any scripter
            // already in the record manager's buffer.
            var scripter = new ManualScripter() { Script = script };
            Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter = scripter;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="script"></param>
        /// <param name="featureTrackText"></param>
        /// <param name="featureTrackImage"></param>
        public void SetRecordBuffer(string script, string featureTrackText, string featureTrackImage)
        {
            // Same as the one-argument overload, but the scripter also carries a feature-track
            // image and a name, and OverwriteName is set so that the given text is marked to be
            // used as the name.
            var scripter = new ManualScripter() { Script = script };
            scripter.FeatureTrackImage = featureTrackImage;
            scripter.Name = featureTrackText;
            scripter.OverwriteName = true;
            Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter = scripter;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="blocks"></param>
        public void LoadBlocks(byte[] blocks)
        {
            // Loads the replay data with no selection substitution; null is passed where the other
            // overload passes its swap table.
            Session.Current.ScriptingContext.ScriptFileManager.LoadReplay(blocks, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="blocks"></param>
        /// <param name="selectionSwap"></param>
        public void LoadBlocks(byte[] blocks, System.Collections.Generic.Dictionary<Moniker<IDocObject>, IDocObject> selectionSwap)
        {
            // Builds the table passed to the replay loader: each moniker is unwrapped and its
            // string form becomes the key, and the unwrapped document object becomes the value. A
            // null selectionSwap throws NullReferenceException in the foreach.
            System.Collections.Generic.Dictionary <string, IEvaluation> swap = new System.Collections.Generic.Dictionary<string, IEvaluation>();
            foreach(System.Collections.Generic.KeyValuePair<Moniker<IDocObject>, IDocObject> pair in selectionSwap)
            {
                // The indexer assignment means two monikers with the same string form do not
                // throw; the later pair in enumeration order overwrites the earlier one.
                swap[Moniker<IDocObject>.Unwrap("moniker", pair.Key).ToString()] = DocObjectGeneral.Unwrap("value", pair.Value);
            }

            Session.Current.ScriptingContext.ScriptFileManager.LoadReplay(blocks, swap);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        public bool RunCommand(string script)
        {
            // Returns the result's HasError flag, and returns true as well when RunCommand yields
            // null, so true means an error was reported or no result came back, and false only a
            // result without error.
            return Subject.RunCommand(script)?.HasError ?? true;
        }

        /// <summary>
        /// 
        /// </summary>
        public void Close()
        {
            // The as cast turns a subject that is not an IScriptEditorEnvironment into null, and
            // that null is what is passed to CloseEnvironment.
            Session.Current.ScriptingContext.CloseEnvironment(Subject as IScriptEditorEnvironment);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="close"></param>
        /// <returns></returns>
        public byte[] SaveBlocks(bool close)
        {
            // Only feature-track environments have blocks to save; any other environment makes the
            // method return null without touching the stream or closing anything.
            var ft = Subject as IFeatureTrackEnvironment;
            if (ft == null)
                return null;

            var m = ft.FeatureTrackManager;

            using (var stream = new System.IO.MemoryStream())
            {
                // The replay is written to memory before the optional close, so the manager is
                // saved while its environment is still open; the bytes are taken from the stream
                // afterwards, inside the using block.
                Session.Current.ScriptingContext.ScriptFileManager.SaveReplay(stream, m, false, false);
                if (close)
                    Session.Current.ScriptingContext.CloseEnvironment(ft);
                return stream.ToArray();
            }
        }
        #endregion
    }

    /// <summary>
    ///
    /// </summary>
    internal static class ScriptValueTypeConverter
    {

        /// <summary>
        /// Maps each of the twelve internal value types to the outward type of the same name; any
        /// other value falls out of the switch and throws ArgumentOutOfRangeException.
        /// </summary>
        public static ScriptValueType GetExternal(this OblaLio.ScriptValueType type)
        {
            switch (type)
            {
                case OblaLio.ScriptValueType.Angle:
                    return ScriptValueType.Angle;
                case OblaLio.ScriptValueType.Area:
                    return ScriptValueType.Area;
                case OblaLio.ScriptValueType.Curvature:
                    return ScriptValueType.Curvature;
                case OblaLio.ScriptValueType.Double:
                    return ScriptValueType.Double;
                case OblaLio.ScriptValueType.Length:
                    return ScriptValueType.Length;
                case OblaLio.ScriptValueType.PositiveLength:
                    return ScriptValueType.PositiveLength;
                case OblaLio.ScriptValueType.PositiveInteger:
                    return ScriptValueType.PositiveInteger;
                case OblaLio.ScriptValueType.PositiveDouble:
                    return ScriptValueType.PositiveDouble;
                case OblaLio.ScriptValueType.NonNegativeDouble:
                    return ScriptValueType.NonNegativeDouble;
                case OblaLio.ScriptValueType.Percentage:
                    return ScriptValueType.Percentage;
                case OblaLio.ScriptValueType.String:
                    return ScriptValueType.String;
                case OblaLio.ScriptValueType.Volume:
                    return ScriptValueType.Volume;
            }
            throw new System.ArgumentOutOfRangeException(nameof(type), type, null);
        }
        /// <summary>
        /// Inverse of GetExternal over the same twelve names; an undefined value throws
        /// ArgumentOutOfRangeException, which reaches callers such as GenerateCodeForParameter.
        /// </summary>
        public static OblaLio.ScriptValueType GetInternal(this ScriptValueType type)
        {
            switch (type)
            {
                case ScriptValueType.Angle:
                    return OblaLio.ScriptValueType.Angle;
                case ScriptValueType.Area:
                    return OblaLio.ScriptValueType.Area;
                case ScriptValueType.Curvature:
                    return OblaLio.ScriptValueType.Curvature;
                case ScriptValueType.Double:
                    return OblaLio.ScriptValueType.Double;
                case ScriptValueType.Length:
                    return OblaLio.ScriptValueType.Length;
                case ScriptValueType.PositiveLength:
                    return OblaLio.ScriptValueType.PositiveLength;
                case ScriptValueType.PositiveInteger:
                    return OblaLio.ScriptValueType.PositiveInteger;
                case ScriptValueType.PositiveDouble:
                    return OblaLio.ScriptValueType.PositiveDouble;
                case ScriptValueType.NonNegativeDouble:
                    return OblaLio.ScriptValueType.NonNegativeDouble;
                case ScriptValueType.Percentage:
                    return OblaLio.ScriptValueType.Percentage;
                case ScriptValueType.String:
                    return OblaLio.ScriptValueType.String;
                case ScriptValueType.Volume:
                    return OblaLio.ScriptValueType.Volume;
            }
            throw new System.ArgumentOutOfRangeException(nameof(type), type, null);
        }
    }

    /// <summary>
    /// 
    /// </summary>
    internal class ScriptEnvironmentStatic : RemoteStatic
    {
        #region RegenerateComplete forwarding
        /// <summary>
        /// Created on first use by the RegenerateComplete property and then shared by all
        /// instances, because the field is static.
        /// </summary>
        private static RegenerateCompleteForwarder regenerateCompleteForwarder;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="handler"></param>
        public void Add_RegenerateComplete(
            EventHandlerShim<SubjectEventArgs<bool>> handler)
        {
            // The shim is registered with the shared forwarder; subscribing to the scripting
            // context itself happens through the forwarder's AddHandler override.
            RegenerateComplete.AddShim(handler);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="handler"></param>
        public void Remove_RegenerateComplete(
            EventHandlerShim<SubjectEventArgs<bool>> handler)
        {
            RegenerateComplete.RemoveShim(handler);
        }

        /// <summary>
        /// 
        /// </summary>
        protected class RegenerateCompleteForwarder : EventForwarder
            <FeatureTrackEnvironment, EventHandlerArgs<SubjectEventArgs<bool>>>
        {
            /// <summary>
            /// 
            /// </summary>
            protected override void AddHandler()
            {
                // Subscribes to the scripting context of the session that is current at the time
                // of the call; RemoveHandler unsubscribes from whatever session is current then.
                Session.Current.ScriptingContext.FeatureTrackRegenerateComplete += ScriptingContextOnFeatureTrackRegenerateComplete;
            }

            /// <summary>
            /// 
            /// </summary>
            protected override void RemoveHandler()
            {
                Session.Current.ScriptingContext.FeatureTrackRegenerateComplete -= ScriptingContextOnFeatureTrackRegenerateComplete;
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void ScriptingContextOnFeatureTrackRegenerateComplete(object sender, bool e)
            {
                // The bool from the scripting context is wrapped in SubjectEventArgs, and the
                // argument type passed with it is typeof(bool).
                ForwardEvent(new EventHandlerArgs<SubjectEventArgs<bool>>(typeof(bool), new SubjectEventArgs<bool>(e)));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private static RegenerateCompleteForwarder RegenerateComplete => regenerateCompleteForwarder ??
                                                               (regenerateCompleteForwarder = new RegenerateCompleteForwarder());

        #endregion
        #region RegenerateStarted forwarding
        /// <summary>
        /// Lazily created and shared by all instances through the RegenerateStarted property, in
        /// the same way as the regenerate-complete forwarder.
        /// </summary>
        private static RegenerateStartedForwarder regenerateStartedForwarder;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="handler"></param>
        public void Add_RegenerateStarted(
            EventHandlerShim<SubjectEventArgs<EventArgs>> handler)
        {
            RegenerateStarted.AddShim(handler);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="handler"></param>
        public void Remove_RegenerateStarted(
            EventHandlerShim<SubjectEventArgs<EventArgs>> handler)
        {
            RegenerateStarted.RemoveShim(handler);
        }

        /// <summary>
        /// 
        /// </summary>
        protected class RegenerateStartedForwarder : EventForwarder
            <FeatureTrackEnvironment, EventHandlerArgs<SubjectEventArgs<EventArgs>>>
        {
            /// <summary>
            /// 
            /// </summary>
            protected override void AddHandler()
            {
                Session.Current.ScriptingContext.FeatureTrackRegenerateStarted += ScriptingContextOnFeatureTrackRegenerateStarted;
            }

            /// <summary>
            /// 
            /// </summary>
            protected override void RemoveHandler()
            {
                Session.Current.ScriptingContext.FeatureTrackRegenerateStarted -= ScriptingContextOnFeatureTrackRegenerateStarted;
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="sender"></param>
            private void ScriptingContextOnFeatureTrackRegenerateStarted(object sender, EventArgs e)
            {
                // The EventArgs from the scripting context is passed on inside SubjectEventArgs,
                // with typeof(EventArgs) as the argument type.
                ForwardEvent(new EventHandlerArgs<SubjectEventArgs<EventArgs>>(typeof(EventArgs), new SubjectEventArgs<EventArgs>(e)));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private static RegenerateStartedForwarder RegenerateStarted => regenerateStartedForwarder ??
                                                                       (regenerateStartedForwarder = new RegenerateStartedForwarder());

        #endregion

        /// <summary>
        /// 
        /// </summary>
        public bool IsRecordEnabled => Session.Current.ScriptingContext.IsRecording;

        /// <summary>
        /// 
        /// </summary>
        public bool IsScriptRunning => ScriptHelper.IsScriptRunning;

        /// <summary>
        /// 
        /// </summary>
        public IScriptEnvironment ActiveEnvironment
        {
            get
            {
                // The active environment is wrapped as a FeatureTrackEnvironment when it
                // implements IFeatureTrackEnvironment and as a ScriptEnvironment otherwise, so
                // callers can tell the two apart with a type test.
                var scriptEnvironment = Session.Current.ScriptingContext.ActiveEnvironment as IFeatureTrackEnvironment;
                return scriptEnvironment == null ? (IScriptEnvironment)ScriptEnvironment.Wrap(Session.Current.ScriptingContext.ActiveEnvironment)
                    : FeatureTrackEnvironment.Wrap(Session.Current.ScriptingContext.ActiveEnvironment);
            }
            set
            {
                // Null is rejected with ArgumentException before any type test.
                if (value == null)
                {
                    throw new ArgumentException("Argument cannot be null");
                }
                // For a script wrapper, both the active environment and the scripting environment
                // slot are set; the as cast leaves either one null when the unwrapped subject is
                // not an IScriptEditorEnvironment.
                var d = value as ScriptEnvironment;
                if (d != null)
                {
                    var subject = ScriptEnvironment.Unwrap("environment", d);
                    Session.Current.ScriptingContext.ActiveEnvironment = subject as IScriptEditorEnvironment;
                    Session.Current.ScriptingContext.ScriptingEnvironment = subject as IScriptEditorEnvironment;
                    return;
                }
                // For a feature-track wrapper, the active environment and the feature-track slot
                // are set instead. A value of any other type matches neither branch and leaves
                // both slots unchanged without an error.
                var s = value as FeatureTrackEnvironment;
                if (s != null)
                {
                    var subject = FeatureTrackEnvironment.Unwrap("environment", s);
                    Session.Current.ScriptingContext.ActiveEnvironment = subject as IFeatureTrackEnvironment;
                    Session.Current.ScriptingContext.FeatureTrackEnvironment = subject as IFeatureTrackEnvironment;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public IList<object> Blocks
        {
            get
            {
                // Every link to the feature-track manager is null-checked, and the manager must
                // also be an IFeatureTrackCommandManager; otherwise a new empty list is returned
                // instead of null.
                var manager = Session.Current?.ScriptingContext?.FeatureTrackEnvironment?.FeatureTrackManager as IFeatureTrackCommandManager;
                if (manager == null)
                    return new List<object>();

                // ToList copies the blocks, so the returned list is a snapshot that callers can
                // change without touching the manager's collection.
                return manager.Blocks.Cast<object>().ToList();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public IList<object> Parameters
        {
            get
            {
                // Reads the same manager and the same Blocks collection as the Blocks property,
                // with the same empty-list fallback.
                var manager = Session.Current?.ScriptingContext?.FeatureTrackEnvironment?.FeatureTrackManager as IFeatureTrackCommandManager;
                if (manager == null)
                    return new List<object>();

                return manager.Blocks.Cast<object>().ToList();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="visible"></param>
        /// <returns></returns>
        public ScriptEnvironment GetOrCreateScript(bool visible)
        {
            // The active environment is reused when it wraps as a ScriptEnvironment; otherwise a
            // new scripting editor is created with the given visibility and wrapped.
            return ActiveEnvironment as ScriptEnvironment ??
                   ScriptEnvironment.Wrap(Session.Current.ScriptingContext.CreateScriptingEditor(visible));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="visible"></param>
        /// <param name="multiMode"></param>
        /// <returns></returns>
        public FeatureTrackEnvironment GetOrCreateFeatureTrack(bool visible, bool multiMode)
        {
            // Reuses an active feature-track environment and creates a new feature-track editor
            // only when the active one is not of that kind; in that case visible and multiMode are
            // passed to the editor.
            return ActiveEnvironment as FeatureTrackEnvironment ??
                   FeatureTrackEnvironment.Wrap(
                       Session.Current.ScriptingContext.CreateFeatureTrackEditor(visible, multiMode));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="blocks"></param>
        /// <returns></returns>
        public bool RunBlocks(byte[] blocks)
        {
            // Loads and runs the blocks in one call, with no selection substitution, and returns
            // the loader's bool unchanged.
            return Session.Current.ScriptingContext.ScriptFileManager.LoadRunReplay(blocks, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="blocks"></param>
        /// <param name="selectionSwap"></param>
        /// <returns></returns>
        public bool RunBlocks(byte[] blocks, System.Collections.Generic.Dictionary<Moniker<IDocObject>, IDocObject> selectionSwap)
        {
            // Builds the swap table the same way LoadBlocks does: keys are moniker strings, the
            // last duplicate wins, and a null selectionSwap throws NullReferenceException in the
            // foreach.
            System.Collections.Generic.Dictionary<string, IEvaluation> swap = new System.Collections.Generic.Dictionary<string, IEvaluation>();
            foreach (System.Collections.Generic.KeyValuePair<Moniker<IDocObject>, IDocObject> pair in selectionSwap)
            {
                swap[Moniker<IDocObject>.Unwrap("moniker", pair.Key).ToString()] = DocObjectGeneral.Unwrap("value", pair.Value);
            }

            return Session.Current.ScriptingContext.ScriptFileManager.LoadRunReplay(blocks, swap);
        }

    }

    /// <summary>
    /// Converts selection modes in both directions between the internal and outward enumerations
    /// over four values: SmartVariable, Id, Index and Ray. Any other value throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal static class SelectionModeConverter
    {
        public static ScriptSelectionType ToExternal(
            this OblaLio.ScriptSelectionMode mode)
        {
            switch (mode)
            {
                case ScriptSelectionMode.SmartVariable:
                    return ScriptSelectionType.SmartVariable;
                case ScriptSelectionMode.Id:
                    return ScriptSelectionType.Id;
                case ScriptSelectionMode.Index:
                    return ScriptSelectionType.Index;
                case ScriptSelectionMode.Ray:
                    return ScriptSelectionType.Ray;
            }
            throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
        }
        public static OblaLio.ScriptSelectionMode ToInternal(
            this ScriptSelectionType mode)
        {
            switch (mode)
            {
                case ScriptSelectionType.SmartVariable:
                    return OblaLio.ScriptSelectionMode.SmartVariable;
                case ScriptSelectionType.Index:
                    return OblaLio.ScriptSelectionMode.Index;
                case ScriptSelectionType.Id:
                    return OblaLio.ScriptSelectionMode.Id;
                case ScriptSelectionType.Ray:
                    return OblaLio.ScriptSelectionMode.Ray;
            }
            throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
        }
    }
}
