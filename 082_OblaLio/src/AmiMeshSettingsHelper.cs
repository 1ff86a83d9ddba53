using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Reads the mesh settings of the root part, bodies and faces, resolves one value of a setting
    /// over a selection, and answers what kinds of bodies and blockings a model holds.
    /// </summary>
    public static class AmiMeshSettingsHelper
    {
        #region Model contents

        static IEnumerable<INominalBody> GetBodies(IInteractionWindow window)
        {
            var part = AmiMeshHelper.GetRootPart(AmiMeshHelper.GetDocument(window));
            return part != null ? part.WalkAllBodies : Enumerable.Empty<INominalBody>();
        }

        static IEnumerable<IBeam> GetBeams(IInteractionWindow window)
        {
            var part = AmiMeshHelper.GetRootPart(AmiMeshHelper.GetDocument(window));
            return part != null ? part.GetChildren<IBeam>() : Enumerable.Empty<IBeam>();
        }

        /// <summary>
        /// A solid body is closed: each of its edges bounds two faces.
        /// </summary>
        public static bool IsSolidBody(INominalBody body)
        {
            if (body == null || !body.Faces.Any())
                return false;
            return body.Edges.All(edge => edge.Faces.Count == 2);
        }

        public static bool CheckModelHasSolidBodies(IInteractionWindow window)
        {
            return GetBodies(window).Any(IsSolidBody);
        }

        public static bool CheckModelHasSheetBodies(IInteractionWindow window)
        {
            return GetBodies(window).Any(body => !IsSolidBody(body));
        }

        public static bool CheckModelHasBeamBodies(IInteractionWindow window)
        {
            return GetBeams(window).Any();
        }

        public static bool IsBeamOnlyModel(IInteractionWindow window)
        {
            return CheckModelHasBeamBodies(window) && !GetBodies(window).Any();
        }

        public static bool CheckModelHasBlocking(IInteractionWindow window)
        {
            return BlockingHelper.HasBlocking(AmiMeshHelper.GetDocument(window));
        }

        public static bool CheckModelHasVolumeBlocking(IInteractionWindow window)
        {
            return BlockingHelper.GetBlockings(AmiMeshHelper.GetDocument(window)).Any(blocking => blocking.BlockingDimension == 3);
        }

        public static bool isBeamSelected(ICollection<IEvaluation> selection)
        {
            return selection != null && selection.Any(eval => eval is IBeam || eval is IAnalysisMeshBeamSizeControl);
        }

        public static bool isBeamSelected(IHasSelection selected)
        {
            return selected != null && isBeamSelected(selected.Selection);
        }

        public static bool isBeamSelectOnly(ICollection<IEvaluation> selection)
        {
            return selection != null && selection.Any() && selection.All(eval => eval is IBeam || eval is IAnalysisMeshBeamSizeControl);
        }

        #endregion

        #region Mesh states

        public static MelmedexMeshState GetTopologyMeshState(IEvaluation topology)
        {
            return AmiMeshHelper.GetMeshState(topology);
        }

        /// <summary>
        /// The mesh state of the blocking of a body: unmeshed when no blocking holds the body.
        /// </summary>
        public static MelmedexMeshState GetBlockingTopologyMeshState(INominalBody body)
        {
            if (body == null)
                return MelmedexMeshState.UnMeshed;
            var blocking = BlockingHelper.GetBlockings(AmiMeshHelper.GetDocument(body)).FirstOrDefault(item => item.Bodies.Contains(body));
            if (blocking == null)
                return MelmedexMeshState.UnMeshed;
            return blocking.MeshComputedFully() ? MelmedexMeshState.BlockingMeshed : MelmedexMeshState.UnMeshed;
        }

        #endregion

        #region Setting values

        static IFlexibleParameterValue GetValue(IEvaluation eval, AnalysisMeshSettingsParameterType parameterType)
        {
            var face = eval as INominalFace;
            if (face != null)
            {
                var faceSettings = AnalysisMeshFaceSettings.GetSettings(face);
                if (faceSettings != null)
                    return faceSettings.GetCurrentValue(parameterType);
                eval = face.Parent;
            }
            var body = eval as INominalBody;
            if (body != null)
            {
                var bodySettings = AnalysisMeshBodySettings.GetSettings(body);
                if (bodySettings != null)
                    return bodySettings.GetCurrentValue(parameterType);
            }
            return GetRootValue(AmiMeshHelper.GetRootPart(AmiMeshHelper.GetDocument(eval)), parameterType);
        }

        static IFlexibleParameterValue GetRootValue(IPart part, AnalysisMeshSettingsParameterType parameterType)
        {
            if (part == null)
                return null;
            var partSettings = AnalysisMeshPartSettings.GetSettings(part);
            return partSettings != null ? partSettings.GetCurrentValue(parameterType) : null;
        }

        static IFlexibleParameterValue GetRootValue(AnalysisMeshSettingsParameterType parameterType)
        {
            return GetRootValue(AmiMeshHelper.GetRootPart(AmiMeshHelper.GetDocument(InteractionWindow.ActiveWindow)), parameterType);
        }

        static string ToText(IFlexibleParameterValue value)
        {
            if (value == null)
                return null;
            if (value is IFlexibleIntegerParameterValue)
                return ((IFlexibleIntegerParameterValue)value).Value.ToString(CultureInfo.InvariantCulture);
            if (value is IFlexibleNumericParameterValue)
                return ((IFlexibleNumericParameterValue)value).Value.ToString(CultureInfo.InvariantCulture);
            if (value is IFlexibleStringParameterValue)
                return ((IFlexibleStringParameterValue)value).Value;
            return value.ToString();
        }

        static int? ToInteger(string text)
        {
            int intValue;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue))
                return intValue;
            bool boolValue;
            if (bool.TryParse(text, out boolValue))
                return boolValue ? 1 : 0;
            return null;
        }

        static double? ToDouble(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : (double?)null;
        }

        static bool? ToBoolean(string text)
        {
            bool value;
            if (bool.TryParse(text, out value))
                return value;
            var intValue = ToInteger(text);
            return intValue.HasValue ? intValue.Value != 0 : (bool?)null;
        }

        /// <summary>
        /// The one value of a setting over the topologies, or null when they disagree or none is
        /// set.
        /// </summary>
        static T? Resolve<T>(AnalysisMeshSettingsParameterType parameterType, IEnumerable<IEvaluation> topologies, Func<string, T?> convert) where T : struct
        {
            T? resolved = null;
            if (topologies == null)
                return null;
            foreach (var topology in topologies)
            {
                var value = convert(ToText(GetValue(topology, parameterType)));
                if (value == null)
                    return null;
                if (resolved != null && !resolved.Value.Equals(value.Value))
                    return null;
                resolved = value;
            }
            return resolved;
        }

        public static int? ResolveIntegerProperty(AnalysisMeshSettingsParameterType parameterType, IEnumerable<IEvaluation> topologies)
        {
            return Resolve(parameterType, topologies, ToInteger);
        }

        public static double? ResolveDoubleProperty(AnalysisMeshSettingsParameterType parameterType, IEnumerable<IEvaluation> topologies)
        {
            return Resolve(parameterType, topologies, ToDouble);
        }

        public static bool? ResolveBooleanProperty(AnalysisMeshSettingsParameterType parameterType, IEnumerable<IEvaluation> topologies)
        {
            return Resolve(parameterType, topologies, ToBoolean);
        }

        public static int? GetRootIntegerProperty(AnalysisMeshSettingsParameterType parameterType)
        {
            return ToInteger(ToText(GetRootValue(parameterType)));
        }

        public static bool? GetRootBooleanProperty(AnalysisMeshSettingsParameterType parameterType)
        {
            return ToBoolean(ToText(GetRootValue(parameterType)));
        }

        public static int? GetIntegerPropertyFromMeshSettings(AnalysisMeshSettingsParameterType parameterType, AnalysisMeshValidationSettings settings)
        {
            return settings != null ? ToInteger(settings.GetCurrentSettingValue(parameterType.ToString())) : null;
        }

        public static double? GetDoublePropertyFromMeshSettings(AnalysisMeshSettingsParameterType parameterType, AnalysisMeshValidationSettings settings)
        {
            return settings != null ? ToDouble(settings.GetCurrentSettingValue(parameterType.ToString())) : null;
        }

        public static bool? GetBooleanPropertyFromMeshSettings(AnalysisMeshSettingsParameterType parameterType, AnalysisMeshValidationSettings settings)
        {
            return settings != null ? ToBoolean(settings.GetCurrentSettingValue(parameterType.ToString())) : null;
        }

        #endregion

        #region Reset lists

        /// <summary>
        /// The settings that can be reset, each with its current and default value as text.
        /// </summary>
        static IDictionary<AnalysisMeshSettingsParameterType, Tuple<string, string>> GetResettable(IEnumerable<AnalysisMeshSettingsParameterType> parameterTypes, Func<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> current)
        {
            var list = new Dictionary<AnalysisMeshSettingsParameterType, Tuple<string, string>>();
            foreach (var parameterType in parameterTypes.Distinct())
                list[parameterType] = Tuple.Create(ToText(current(parameterType)), ToText(GetRootValue(parameterType)));
            return list;
        }

        public static IDictionary<AnalysisMeshSettingsParameterType, Tuple<string, string>> GetResetableSettingsForRootPart()
        {
            var part = AmiMeshHelper.GetRootPart(AmiMeshHelper.GetDocument(InteractionWindow.ActiveWindow));
            var partSettings = part != null ? AnalysisMeshPartSettings.GetSettings(part) : null;
            if (partSettings == null)
                return new Dictionary<AnalysisMeshSettingsParameterType, Tuple<string, string>>();
            var parameterTypes = Enum.GetValues(typeof(AnalysisMeshSettingsParameterType)).Cast<AnalysisMeshSettingsParameterType>()
                .Where(parameterType => partSettings.GetCurrentValue(parameterType) != null);
            return GetResettable(parameterTypes, partSettings.GetCurrentValue);
        }

        public static IDictionary<AnalysisMeshSettingsParameterType, Tuple<string, string>> GetResetableSettingsForSelection(IEnumerable<IEvaluation> topologies)
        {
            var list = new Dictionary<AnalysisMeshSettingsParameterType, Tuple<string, string>>();
            foreach (var topology in topologies ?? Enumerable.Empty<IEvaluation>())
            {
                IDictionary<AnalysisMeshSettingsParameterType, Tuple<string, string>> items = null;
                if (topology is INominalFace)
                {
                    var faceSettings = AnalysisMeshFaceSettings.GetSettings((INominalFace)topology);
                    if (faceSettings != null)
                        items = GetResettable(faceSettings.ListOfPropertiesForReset, faceSettings.GetCurrentValue);
                }
                else if (topology is INominalBody)
                {
                    var bodySettings = AnalysisMeshBodySettings.GetSettings((INominalBody)topology);
                    if (bodySettings != null)
                        items = GetResettable(bodySettings.ListOfPropertiesForReset, bodySettings.GetCurrentValue);
                }
                if (items == null)
                    continue;
                foreach (var item in items)
                {
                    if (!list.ContainsKey(item.Key))
                        list.Add(item.Key, item.Value);
                }
            }
            return list;
        }

        #endregion

        #region Meshing method

        /// <summary>
        /// The bodies that are meshed directly (not by blocking): those whose mesh settings set no
        /// blocking decomposition.
        /// </summary>
        public static ICollection<INominalBody> GetBodiesforDirectMeshing(this IEnumerable<INominalBody> bodies)
        {
            return bodies.Where(body => body != null && !IsBlockMeshed(body)).Distinct().ToList();
        }

        /// <summary>
        /// The bodies that are meshed by blocking: those whose mesh settings set a blocking
        /// decomposition.
        /// </summary>
        public static ICollection<INominalBody> GetBodiesforBlockMeshing(this IEnumerable<INominalBody> bodies)
        {
            return bodies.Where(body => body != null && IsBlockMeshed(body)).Distinct().ToList();
        }

        /// <summary>
        /// The bodies of the faces: faces are picked as inputs of blocking (faces kept from hole
        /// removal, sweep sources), so their bodies are meshed by blocking.
        /// </summary>
        public static ICollection<INominalBody> GetBodiesforBlockMeshing(this IEnumerable<INominalFace> faces)
        {
            return faces.Where(face => face != null && face.Parent != null).Select(face => face.Parent).Distinct().ToList();
        }

        static bool IsBlockMeshed(INominalBody body)
        {
            var settings = AnalysisMeshBodySettings.GetSettings(body);
            return settings != null && settings.BlockingDecomposition.HasValue;
        }

        #endregion

        #region Initializing settings

        /// <summary>
        /// A command that creates mesh settings, with defaults from the bodies' diagonal, for the
        /// bodies that have none; null when all have settings.
        /// </summary>
        public static ICommand CalculateDefaultsAndInitializeBodySettings(this IInteractionWindow window, ICollection<INominalBody> bodies)
        {
            var part = AmiMeshHelper.GetRootPart(AmiMeshHelper.GetDocument(window));
            if (part == null || bodies == null)
                return null;
            var missing = bodies.Where(body => body != null && AnalysisMeshBodySettings.GetSettings(body) == null).ToList();
            if (!missing.Any())
                return null;
            var box = Box.Empty;
            foreach (var body in missing)
                box = box + body.GetBoundingBox(Matrix.Identity);
            double? diagonal = box.IsEmpty ? (double?)null : box.Diameter;
            return new CustomCommand("Initialize Mesh Settings", () => AnalysisMeshBodySettings.Create(part, missing, null, diagonal));
        }

        /// <summary>
        /// Creates the root part's mesh settings, with defaults from the model's diagonal, when it
        /// has none.
        /// </summary>
        public static void CalculateDefaultsAndInitializeRootSettings(IInteractionWindow window)
        {
            var part = AmiMeshHelper.GetRootPart(AmiMeshHelper.GetDocument(window));
            if (part == null || AnalysisMeshPartSettings.GetSettings(part) != null)
                return;
            var box = Box.Empty;
            foreach (var body in part.WalkAllBodies)
                box = box + body.GetBoundingBox(Matrix.Identity);
            double? diagonal = box.IsEmpty ? (double?)null : box.Diameter;
            AnalysisMeshPartSettings.Create(part, new List<IPart> { part }, null, diagonal);
        }

        #endregion

        #region Defaults

        /// <summary>
        /// Sheet bodies are not swept and take no solid shape: their sweep and solid entries are
        /// dropped; entries of userSettings replace the defaults.
        /// </summary>
        public static void AdjustDefaultsForBody(bool isSolidBody, bool isSweepable, IDictionary<string, string> userSettings, ref IDictionary<string, string> defaults)
        {
            if (!isSolidBody)
            {
                defaults.Remove(AnalysisMeshSettingsParameterType.SolidElementShape.ToString());
                defaults.Remove(AnalysisMeshSettingsParameterType.BlockingDecomposition.ToString());
            }
            else if (!isSweepable)
            {
                string decomposition;
                if (defaults.TryGetValue(AnalysisMeshSettingsParameterType.BlockingDecomposition.ToString(), out decomposition)
                    && decomposition == ((int)BlockingDecompositionType.StandardSwept).ToString(CultureInfo.InvariantCulture))
                    defaults.Remove(AnalysisMeshSettingsParameterType.BlockingDecomposition.ToString());
            }
            if (userSettings == null)
                return;
            foreach (var setting in userSettings)
                defaults[setting.Key] = setting.Value;
        }

        /// <summary>
        /// The faces that blocking sweeps from, as set on the bodies' settings.
        /// </summary>
        public static ICollection<INominalFace> GetBlockingSweepSourceFaces(IEnumerable<INominalBody> bodies)
        {
            var faces = new List<INominalFace>();
            foreach (var body in bodies)
            {
                var settings = AnalysisMeshBodySettings.GetSettings(body);
                if (settings != null && settings.SweepSourceFaces != null)
                    faces.AddRange(settings.SweepSourceFaces.Where(face => !faces.Contains(face)));
            }
            return faces;
        }

        #endregion

        /// <summary>
        /// The command that sizes the beams by a division count: the beams leave the size controls
        /// that hold them, then one division control a part takes them (soft inflation, as the
        /// division-based edge controls are made).
        /// </summary>
        public static ICommand UpdateBeamSizing(IInteractionWindow window, ICollection<IBeam> beams, int division)
        {
            SizeControlInputs inputs = new SizeControlInputs
            {
                SizeMode = BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.Division,
                NumberDivision = division,
                Behavior = BriveVik.MeshModeler.AnalysisSizeControlBehavior.SoftInflation
            };
            var commands = new List<ICommand>
            {
                new AmiRemoveFromSizeControlCommand(window, beams.Cast<IEvaluation>().ToList()),
                new AmiCreateEdgeSizeControlCommand(window, beams, inputs)
            };
            return CommandArrayCommand.MakeCommandFromCommands(commands);
        }
    }
}
