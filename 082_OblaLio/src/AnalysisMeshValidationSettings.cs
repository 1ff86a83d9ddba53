using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace OblaLio.Commands
{
    /// <summary>
    /// The mesh settings shown and edited by the mesh tools for the current selection: one value
    /// per setting, the settings whose values differ over the selection (Conflicts), the defaults
    /// shown as watermarks and the settings the user changed, each by setting name.
    /// </summary>
    public class AnalysisMeshValidationSettings : IMelmedexMeshSettingsParameters
    {
        readonly Dictionary<string, string> currentSettings = new Dictionary<string, string>();

        public AnalysisMeshValidationSettings()
        {
            Conflicts = new HashSet<string>();
            WatermarkDefaults = new Dictionary<string, string>();
            UserModified = new Dictionary<string, string>();
        }

        public ICollection<string> Conflicts { get; private set; }

        public IDictionary<string, string> WatermarkDefaults { get; private set; }

        public IDictionary<string, string> UserModified { get; private set; }

        public PhysicsType? Physics { get; set; }
        public SizeFunctionType? SizeFunction { get; set; }
        public ElementShapeType? ElementShape { get; set; }
        public ElementShapeType? SolidElementShape { get; set; }
        public bool? UseFixedSizeFunctionForSheets { get; set; }
        public double? MinimumSize { get; set; }
        public double? ProximityMinimumSize { get; set; }
        public double? MaximumSize { get; set; }
        public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources { get; set; }
        public ProximityDirectionType? ProximityDirection { get; set; }
        public double? GrowthRate { get; set; }
        public double? CurvatureNormalAngle { get; set; }
        public uint? NumberOfCellsAcrossGap { get; set; }
        public MidsideNodesType? MidsideNodes { get; set; }
        public MidsideNodesType? SheetMidsideNodes { get; set; }
        public MeshBasedDefeaturingType? MeshBasedDefeaturing { get; set; }
        public CartesianSizeType? CartesianSizeType { get; set; }
        public double? DefeaturingTolerance { get; set; }
        public bool? RemoveSmallHoles { get; set; }
        public double? HoleRemovalTolerance { get; set; }
        public BlockingDecompositionType? BlockingDecomposition { get; set; }
        public double? ConnectTolerance { get; set; }
        public CartesianGridSpacingType? CartesianGridSpacing { get; set; }
        public double? KeyPointTolerance { get; set; }
        public double? CartesianSize { get; set; }
        public BlockMaterialOptionType? BlockMaterialOption { get; set; }
        public bool? ImproveAssociation { get; set; }
        public MeshMethod? MeshMethod { get; set; }
        public double? Thickness { get; set; }
        public int? SweepNumDivisions { get; set; }
        public bool? AssociateInner { get; set; }
        public bool? NormalProjection { get; set; }
        public double? SplitAngle { get; set; }
        public bool? RetryOnMeshFailure { get; set; }
        public bool? UseAllProcessors { get; set; }
        public uint? ProcessorLimit { get; set; }
        public double? AdaptiveResolution { get; set; }
        public bool? AutomaticElementSize { get; set; }
        public double? ElementSeedSize { get; set; }
        public double? MaximumFaceSize { get; set; }
        public double? GrowthHeight { get; set; }
        public SmoothingType? Smoothing { get; set; }
        public ShapeCheckingType? ShapeChecking { get; set; }
        public bool? ForceStraightEdgeSides { get; set; }
        public PatchConformingTriangleSurfaceMesherType? PatchConformingTriangleSurfaceMesher { get; set; }
        public bool? CreateOGridInflation { get; set; }
        public double? CharacteristicLength { get; set; }
        public double? ElementQuality { get; set; }

        /// <summary>
        /// The name of the property an expression reads (() => settings.MaximumSize gives
        /// "MaximumSize").
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            Expression body = propertyExpression.Body;
            var unary = body as UnaryExpression;
            if (unary != null)
                body = unary.Operand;
            var member = body as MemberExpression;
            if (member == null)
                throw new ArgumentException("The expression does not read a property.", "propertyExpression");
            return member.Member.Name;
        }

        /// <summary>
        /// value is the current value; true when the values of the setting differ over the
        /// selection, so that no single value stands for it.
        /// </summary>
        public bool TryGetValue<T>(string propertyName, T currentValue, out T value)
        {
            value = currentValue;
            return Conflicts.Contains(propertyName);
        }

        public IDictionary<string, string> GetCurrentSettings()
        {
            return currentSettings;
        }

        public string GetCurrentSettingValue(string propertyName)
        {
            string value;
            return currentSettings.TryGetValue(propertyName, out value) ? value : null;
        }

        public bool UpdateCurrentSettingValue(AnalysisMeshSettingsParameterType parameterType, string value)
        {
            return UpdateCurrentSettingValue(parameterType.ToString(), value);
        }

        /// <summary>
        /// Stores the value of a setting by name; an empty value removes it. False when the value
        /// is already stored.
        /// </summary>
        public bool UpdateCurrentSettingValue(string propertyName, string value)
        {
            string oldValue;
            bool had = currentSettings.TryGetValue(propertyName, out oldValue);
            if (string.IsNullOrEmpty(value))
            {
                if (!had)
                    return false;
                currentSettings.Remove(propertyName);
                return true;
            }
            if (had && oldValue == value)
                return false;
            currentSettings[propertyName] = value;
            return true;
        }

        public void Clear()
        {
            currentSettings.Clear();
            Conflicts.Clear();
            WatermarkDefaults.Clear();
            UserModified.Clear();
        }
    }
}
