using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Api.V19.Unsupported
{
    /// <summary>
    /// Wrapper that exposes a script environment of the session's scripting context to add-ins.
    /// </summary>
    internal class InnerScriptEnvironment : Base, IScriptEnvironment
    {
        /// <summary>
        /// Registered for IScriptEnvironmentBase so that CreateWrapper in the base maps script
        /// environments to this wrapper.
        /// </summary>
        [Extension(typeof(IScriptEnvironmentBase))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new InnerScriptEnvironment((IScriptEnvironmentBase)subject);
            }
        }

        private InnerScriptEnvironment(IScriptEnvironmentBase subject)
            : base(subject)
        {
        }

        private new IScriptEnvironmentBase RawSubject
        {
            get { return (IScriptEnvironmentBase)base.RawSubject; }
        }

        internal IScriptEnvironmentBase Subject
        {
            get { return Unwrap("this", this); }
        }

        public static InnerScriptEnvironment Wrap(IScriptEnvironmentBase subject)
        {
            return (InnerScriptEnvironment)CreateWrapper(subject);
        }

        public static IScriptEnvironmentBase Unwrap(string argName, InnerScriptEnvironment wrapper)
        {
            // A null wrapper maps to a null subject instead of throwing.
            if (wrapper == null)
                return null;
            return wrapper.RawSubject;
        }

        private static UserInterface.IScriptRecordManager RecordManager
        {
            get { return UserInterface.Session.Current.ScriptingContext.ScriptRecordManager; }
        }

        #region IScriptEnvironment Members

        public bool RecordEnabled
        {
            get { return Subject.RecordEnabled; }
            set { Subject.RecordEnabled = value; }
        }

        public int ApiVersion
        {
            get { return Subject.ApiVersion; }
            set { Subject.SetApi(value); }
        }

        public string GenerateSelection(ICollection<IDocObject> docObjects, ScriptSelectionType type)
        {
            var objects = DocObjectGeneral.Unwrap("docObjects", docObjects).ToList();
            if (type == ScriptSelectionType.SmartVariable)
            {
                // Smart variables come from the generator manager, in this environment's API version.
                return RecordManager.GeneratorManger.GenerateSelection(objects, Subject.ApiVersion, false).GenerateSelection(false);
            }

            // Index and Id selections are written by a selection scripter; its script is read after
            // GenerateScript has run.
            var scripter = new UserInterface.InsertSelectionScripter(type.ToInternal(), objects, false);
            RecordManager.GenerateScript(scripter, 0, false);
            return scripter.Script;
        }

        public string GenerateSelectionFromActiveSelection(ScriptSelectionType type)
        {
            switch (type)
            {
                case ScriptSelectionType.SmartVariable:
                    return RecordManager.GetSelectionObject();
                case ScriptSelectionType.Index:
                    return RecordManager.GetSelectionIndex();
                case ScriptSelectionType.Id:
                    return RecordManager.GetSelectionId();
                default:
                    throw Error.UnexpectedCase("Unexpected script selection type.");
            }
        }

        public string GenerateCodeForParameter(object parameter, ScriptValueType? type)
        {
            // A null type is passed on as null, so the generator picks the format from the value.
            return RecordManager.GeneratorManger.GenerateCodeForParameter(parameter, type?.ToInternal(), ApiVersion, null);
        }

        public void SetRecordBuffer(string script)
        {
            // The buffered scripter holds only the script text, so the feature track name and image
            // keep their defaults.
            RecordManager.BufferScripter = new UserInterface.ManualScripter() { Script = script };
        }

        public void SetRecordBuffer(string script, string featureTrackText, string featureTrackImage)
        {
            var scripter = new UserInterface.ManualScripter() { Script = script };
            scripter.FeatureTrackImage = featureTrackImage;
            scripter.Name = featureTrackText;
            // OverwriteName makes the feature track show the given text as the name.
            scripter.OverwriteName = true;
            RecordManager.BufferScripter = scripter;
        }

        public bool RunCommand(string script)
        {
            // The command ran when the environment gives a result without an error.
            var result = Subject.RunCommand(script);
            return result != null && !result.HasError;
        }

        #endregion
    }
}
