using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets analysis mesh settings on faces: each setting is an AnalysisMeshSettingsParameterType
    /// name and its value as a string (an enum as its number, numbers in the invariant culture; an
    /// empty value removes the setting). Faces that have settings get the values on them; the rest of each part's faces get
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
            {
                IAnalysisMeshFaceSettings created = AnalysisMeshFaceSettings.Create(partFaces.Key, partFaces.ToList());
                SetParameters(created, settings);
                changed.Add(created);
            }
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
        /// Sets the settings on the settings object through its property of the parameter's name
        /// (which stores the value in the parameter's kind: integer, length, angle...), the value
        /// read as that property's type (an enum from its number or its name; numbers in the
        /// invariant culture). An empty or null value removes the parameter; a value no property
        /// takes is stored as a string; names of no parameter are left out.
        /// </summary>
        internal static void SetParameters(IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType> target, IDictionary<string, string> settings)
        {
            foreach (KeyValuePair<string, string> setting in settings)
            {
                AnalysisMeshSettingsParameterType parameterType;
                if (!Enum.TryParse(setting.Key, out parameterType))
                    continue;
                if (string.IsNullOrEmpty(setting.Value))
                {
                    target.RemoveParameter(parameterType);
                    continue;
                }
                PropertyInfo property = target.GetType().GetProperty(parameterType.ToString(), BindingFlags.Public | BindingFlags.Instance);
                object value;
                if (property != null && property.CanWrite && TryConvert(setting.Value, property.PropertyType, out value))
                    property.SetValue(target, value, null);
                else
                    target.SetParameter(parameterType, new FlexibleStringParameterValue(setting.Value));
            }
        }

        private static bool TryConvert(string text, Type type, out object value)
        {
            Type valueType = Nullable.GetUnderlyingType(type) ?? type;
            value = null;
            try
            {
                if (valueType == typeof(string))
                    value = text;
                else if (valueType.IsEnum)
                {
                    int number;
                    value = int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)
                        ? Enum.ToObject(valueType, number)
                        : Enum.Parse(valueType, text, true);
                }
                else
                    value = Convert.ChangeType(text, valueType, CultureInfo.InvariantCulture);
                return true;
            }
            catch (ArgumentException)
            {
            }
            catch (FormatException)
            {
            }
            catch (InvalidCastException)
            {
            }
            catch (OverflowException)
            {
            }
            return false;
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
