using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets analysis mesh settings on faces: each setting is an AnalysisMeshSettingsParameterType
    /// name and its value as a string (as the settings store them; a null value removes the
    /// setting). Faces that have settings get the values on them; the rest of each part's faces get
    /// new settings holding the values. Unless disableStateChange, the meshed faces (and with
    /// markBodiesDirty their bodies) are marked out of date, so that the next mesh update remeshes
    /// them. With no faces given, the faces selected in the window are taken.
    /// </summary>
    public class AmiMeshFaceSettingsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;
        private readonly IDictionary<string, string> settings;
        private readonly bool disableStateChange;
        private readonly bool markBodiesDirty;

        public AmiMeshFaceSettingsCommand(IInteractionWindow window, ICollection<INominalFace> faces, IDictionary<string, string> settings,
            bool disableStateChange, bool markBodiesDirty)
            : base(window)
        {
            this.faces = faces;
            this.settings = settings ?? new Dictionary<string, string>();
            this.disableStateChange = disableStateChange;
            this.markBodiesDirty = markBodiesDirty;
        }

        /// <summary>The face settings made or changed, once the command has run.</summary>
        public ICollection<IAnalysisMeshFaceSettings> ChangedSettings { get; private set; }

        public string Name
        {
            get { return "Face Mesh Settings"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IEnumerable<INominalFace> targets = faces ?? ((IHasSelection)Window.RootContext).Selection.OfType<INominalFace>();
            List<INominalFace> live = targets.Where(f => f != null && !f.IsDeleted).Distinct().ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);

            var changed = new List<IAnalysisMeshFaceSettings>();
            var withoutSettings = new List<INominalFace>();
            foreach (INominalFace face in live)
            {
                IAnalysisMeshFaceSettings faceSettings = AnalysisMeshFaceSettings.GetSettings(face);
                if (faceSettings == null)
                {
                    withoutSettings.Add(face);
                    continue;
                }
                if (!changed.Contains(faceSettings))
                {
                    SetParameters(faceSettings, settings);
                    changed.Add(faceSettings);
                }
            }
            foreach (IGrouping<IPart, INominalFace> partFaces in withoutSettings.GroupBy(f => f.Parent.Parent))
                changed.Add(AnalysisMeshFaceSettings.Create(partFaces.Key, partFaces.ToList(), GetParameters(settings)));
            ChangedSettings = changed;

            if (!disableStateChange)
            {
                var topologies = new List<IEvaluation>(live);
                if (markBodiesDirty)
                    topologies.AddRange(live.Select(f => (IEvaluation)f.Parent).Distinct());
                MarkMeshDirty(topologies);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The settings as a parameter map: each name that is an AnalysisMeshSettingsParameterType
        /// with a value (names of no parameter and null values are left out).
        /// </summary>
        internal static IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetParameters(IDictionary<string, string> settings)
        {
            var parameters = new Dictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>();
            foreach (KeyValuePair<string, string> setting in settings)
            {
                AnalysisMeshSettingsParameterType parameterType;
                if (setting.Value != null && Enum.TryParse(setting.Key, out parameterType))
                    parameters[parameterType] = new FlexibleStringParameterValue(setting.Value);
            }
            return parameters;
        }

        /// <summary>
        /// Sets the settings on the settings object: a value is stored as its string, a null value
        /// removes the parameter; names of no parameter are left out.
        /// </summary>
        internal static void SetParameters(IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType> target, IDictionary<string, string> settings)
        {
            foreach (KeyValuePair<string, string> setting in settings)
            {
                AnalysisMeshSettingsParameterType parameterType;
                if (!Enum.TryParse(setting.Key, out parameterType))
                    continue;
                if (setting.Value != null)
                    target.SetParameter(parameterType, new FlexibleStringParameterValue(setting.Value));
                else
                    target.RemoveParameter(parameterType);
            }
        }

        /// <summary>Marks the meshed ones of the topologies out of date in their mesh modeler.</summary>
        internal static void MarkMeshDirty(IEnumerable<IEvaluation> topologies)
        {
            foreach (IEvaluation topology in topologies)
            {
                if (topology == null || !AmiMeshHelper.IsTopologyMeshed(topology))
                    continue;
                ILorlaLin modeler = AmiMeshHelper.GetMeshModeler(topology);
                IMelmedexTopologyReference topologyReference = AmiMeshHelper.GetTopologyReference(topology);
                if (modeler != null && topologyReference != null)
                    modeler.SetEntityListToDirty(new[] { topologyReference });
            }
        }
    }
}
