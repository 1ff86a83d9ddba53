/*
 * Holds one set of result display units (length, area, volume, velocity, force, pressure,
 * temperature, heat flux, energy) and pushes it into the global ApolloUnits state. Static
 * factories build a set from the user's settings, from the built-in metric or imperial defaults,
 * from the current global units, or from a document's stored physics units. Every factory ends in
 * the seven-argument Create, which derives area and volume from the length. SetUnits copies the
 * set into ApolloUnits, derives the current-density and Joule-heat units, and raises UnitsChanged
 * when anything differed. The nested undo action keeps two sets so that undo and redo each reapply
 * one of them through SetUnits.
 */
using System;
using System.Linq;
using OblaLio.Numeric;
using UnitsNet.Units;

namespace OblaLio.SpecialResultsFoundation
{
    public class ApolloUnitsSettings : ICloneable
    {
        /// <summary>
        /// Undo record for a units change. Apply reinstates the first set in the global units, and
        /// the redo action is the same record with the two sets swapped, so repeated undo and redo
        /// alternate between them.
        /// </summary>
        public class ApolloUnitsSettingsUndoAction : IUndoAction
        {
            public static void AddUndoAction(ApolloUnitsSettings oldSettings, ApolloUnitsSettings newSettings,
                UndoActionType type = UndoActionType.Normal)
            {
                // Registers the record with the shared undo manager; the action type defaults to
                // Normal.
                UndoManagerBase.Instance.AddUndoAction(new ApolloUnitsSettingsUndoAction(oldSettings, newSettings),
                    type);
            }

            ApolloUnitsSettingsUndoAction(ApolloUnitsSettings oldSettings, ApolloUnitsSettings newSettings)
            {
                this.oldSettings = oldSettings;
                this.newSettings = newSettings;
            }

            public void Apply()
            {
                // Apply restores the global ApolloUnits values and does not touch document data.
                // The new set is kept so that GetRedoAction can swap the two roles.
                oldSettings.SetUnits();
            }

            public IUndoAction GetRedoAction()
            {
                return new ApolloUnitsSettingsUndoAction(newSettings, oldSettings);
            }

            ApolloUnitsSettings oldSettings;
            ApolloUnitsSettings newSettings;
        }

        // Occurs when Apollo Unit System has changed
        public static event EventHandler UnitsChanged;

        /// <summary>
        /// User-configured metric units. When no physics settings were saved, it falls back to the
        /// built-in metric defaults, while the length always comes from the saved metric length
        /// type. Each read builds a new object.
        /// </summary>
        public static ApolloUnitsSettings MetricSettings
        {
            get
            {
                var physicsSettings = UserSettings.Default.PhysicsUnitsSettings;
                if (physicsSettings == null)
                    physicsSettings = PhysicsUnitsSettings.DefaultMetric;

                var lengthType = UserSettings.Default.UnitsMetricLengthType;
                return Create(lengthType, physicsSettings, isMetric: true);
            }
        }

        /// <summary>
        /// Imperial counterpart of MetricSettings: it reads the imperial physics settings and the
        /// non-metric length type, and falls back to the built-in imperial defaults.
        /// </summary>
        public static ApolloUnitsSettings ImperialSettings
        {
            get
            {
                var physicsSettings = UserSettings.Default.PhysicsImperialUnitsSettings;
                if (physicsSettings == null)
                    physicsSettings = PhysicsUnitsSettings.DefaultImperial;

                var lengthType = UserSettings.Default.UnitsLengthType;
                return Create(lengthType, physicsSettings, isMetric: false);
            }
        }

        /// <summary>
        /// Built-in metric physics units combined with the user's metric length type; IsDefault
        /// compares against this.
        /// </summary>
        public static ApolloUnitsSettings DefaultMetricSettings
        {
            get
            {
                return Create(UserSettings.Default.UnitsMetricLengthType, PhysicsUnitsSettings.DefaultMetric, true);
            }
        }

        public static ApolloUnitsSettings DefaultImperialSettings
        {
            get
            {
                return Create(UserSettings.Default.UnitsLengthType, PhysicsUnitsSettings.DefaultImperial, false);
            }
        }

        /// <summary>
        /// Compares only velocity, force, pressure, temperature and heat flux with the built-in
        /// defaults of the chosen system. Length, area, volume and energy are not checked, so a set
        /// with a different length still counts as default. A null settings argument throws
        /// NullReferenceException on the first comparison.
        /// </summary>
        public static bool IsDefault(ApolloUnitsSettings settings, bool isMetric)
        {
            var defaults = isMetric ? DefaultMetricSettings : DefaultImperialSettings;

            if (settings.VelocityResultUnit != defaults.VelocityResultUnit)
                return false;

            if (settings.ForceResultUnit != defaults.ForceResultUnit)
                return false;

            if (settings.PressureResultUnit != defaults.PressureResultUnit)
                return false;

            if (settings.TemperatureResultUnit != defaults.TemperatureResultUnit)
                return false;

            if (settings.HeatFluxResultUnit != defaults.HeatFluxResultUnit)
                return false;

            return true;
        }

        /// <summary>
        /// Private, so objects come only from the Create overloads. Length is assigned through the
        /// property so that its setter fills in area and volume, which have no parameters of their
        /// own.
        /// </summary>
        ApolloUnitsSettings(LengthUnit lengthResultUnit, SpeedUnit velocityResultUnit,
            ForceUnit forceResultUnit, PressureUnit pressureResultUnit,
            TemperatureUnit temperatureResultUnit, HeatFluxUnit heatFluxResultUnit, EnergyUnit energyResultUnit)
        {
            LengthResultUnit = lengthResultUnit;
            VelocityResultUnit = velocityResultUnit;
            ForceResultUnit = forceResultUnit;
            PressureResultUnit = pressureResultUnit;
            TemperatureResultUnit = temperatureResultUnit;
            HeatFluxResultUnit = heatFluxResultUnit;
            EnergyResultUnit = energyResultUnit;
        }

        /// <summary>
        /// Assigning a different length recomputes AreaResultUnit and VolumeResultUnit. Assigning
        /// the current value returns early and leaves them untouched, so area or volume set
        /// directly survive a repeated assignment.
        /// </summary>
        public LengthUnit LengthResultUnit
        {
            get => _lengthResultUnit;
            set
            {
                if (_lengthResultUnit == value)
                    return;

                _lengthResultUnit = value;
                SetLengthDependentUnits();
            }
        }

        /// <summary>
        /// Normally derived from LengthResultUnit but writable directly. SetUnits uses these two to
        /// choose the current-density and Joule-heat units.
        /// </summary>
        public AreaUnit AreaResultUnit { get; set; }
        public VolumeUnit VolumeResultUnit { get; set; }

        public SpeedUnit VelocityResultUnit { get; set; }
        public ForceUnit ForceResultUnit { get; set; }
        public PressureUnit PressureResultUnit { get; set; }
        public TemperatureUnit TemperatureResultUnit { get; set; }
        public HeatFluxUnit HeatFluxResultUnit { get; set; }

        public EnergyUnit EnergyResultUnit { get; set; }

        // Returns if any changes occurred
        public bool SetUnits()
        {
            // Each of the nine units is written to ApolloUnits only when it differs, and any
            // difference marks the call as a change.
            var anyChanged = false;
            if (ApolloUnits.LengthResultUnit != LengthResultUnit)
            {
                ApolloUnits.LengthResultUnit = LengthResultUnit;
                anyChanged = true;
            }

            if (ApolloUnits.AreaResultUnit != AreaResultUnit)
            {
                ApolloUnits.AreaResultUnit = AreaResultUnit;
                anyChanged = true;
            }

            if (ApolloUnits.VolumeResultUnit != VolumeResultUnit)
            {
                ApolloUnits.VolumeResultUnit = VolumeResultUnit;
                anyChanged = true;
            }

            if (ApolloUnits.VelocityResultUnit != VelocityResultUnit)
            {
                ApolloUnits.VelocityResultUnit = VelocityResultUnit;
                anyChanged = true;
            }

            if (ApolloUnits.ForceResultUnit != ForceResultUnit)
            {
                ApolloUnits.ForceResultUnit = ForceResultUnit;
                anyChanged = true;
            }

            if (ApolloUnits.PressureResultUnit != PressureResultUnit)
            {
                ApolloUnits.PressureResultUnit = PressureResultUnit;
                anyChanged = true;
            }

            if (ApolloUnits.TemperatureResultUnit != TemperatureResultUnit)
            {
                ApolloUnits.TemperatureResultUnit = TemperatureResultUnit;
                anyChanged = true;
            }

            if (ApolloUnits.HeatFluxResultUnit != HeatFluxResultUnit)
            {
                ApolloUnits.HeatFluxResultUnit = HeatFluxResultUnit;
                anyChanged = true;
            }

            if (ApolloUnits.EnergyResultUnit != EnergyResultUnit)
            {
                ApolloUnits.EnergyResultUnit = EnergyResultUnit;
                anyChanged = true;
            }

            // The derived units are written on every call and never affect the return value.
            // Square inch and square foot get their own per-area current density. Every other area
            // unit, for example square centimeter, falls back to ampere per square meter.
            switch (AreaResultUnit)
            {
                case AreaUnit.SquareInch:
                    ApolloUnits.CurrentDensityResultUnit = UnitsNet.Units.ElectricCurrentDensityUnit.AmperePerSquareInch;
                    break;
                case AreaUnit.SquareFoot:
                    ApolloUnits.CurrentDensityResultUnit = UnitsNet.Units.ElectricCurrentDensityUnit.AmperePerSquareFoot;
                    break;
                default:
                    ApolloUnits.CurrentDensityResultUnit = UnitsNet.Units.ElectricCurrentDensityUnit.AmperePerSquareMeter;
                    break;
            }

            // Joule heat follows the same rule for volume: cubic inch and cubic foot map directly,
            // and any other volume uses watt per cubic meter.
            switch (VolumeResultUnit)
            {
                case VolumeUnit.CubicInch:
                    ApolloUnits.JouleHeatResultUnit = UnitsNet.Units.PowerDensityUnit.WattPerCubicInch;
                    break;
                case VolumeUnit.CubicFoot:
                    ApolloUnits.JouleHeatResultUnit = UnitsNet.Units.PowerDensityUnit.WattPerCubicFoot;
                    break;
                default:
                    ApolloUnits.JouleHeatResultUnit = UnitsNet.Units.PowerDensityUnit.WattPerCubicMeter;
                    break;
            }

            // Listeners are notified only when a tracked unit actually changed, and the sender is
            // this settings object rather than ApolloUnits.
            if (anyChanged && UnitsChanged != null)
                UnitsChanged(this, EventArgs.Empty);

            return anyChanged;
        }

        /// <summary>
        /// Only the eight listed length units change area and volume; any other length leaves them
        /// as they were. Mil shares the inch units and nanometer the micrometer units, so nanometer
        /// gives square micrometer and cubic micrometer.
        /// </summary>
        void SetLengthDependentUnits()
        {
            switch (LengthResultUnit)
            {
                case LengthUnit.Meter:
                    AreaResultUnit = AreaUnit.SquareMeter;
                    VolumeResultUnit = VolumeUnit.CubicMeter;
                    break;
                case LengthUnit.Centimeter:
                    AreaResultUnit = AreaUnit.SquareCentimeter;
                    VolumeResultUnit = VolumeUnit.CubicCentimeter;
                    break;
                case LengthUnit.Foot:
                    AreaResultUnit = AreaUnit.SquareFoot;
                    VolumeResultUnit = VolumeUnit.CubicFoot;
                    break;
                case LengthUnit.Inch:
                    AreaResultUnit = AreaUnit.SquareInch;
                    VolumeResultUnit = VolumeUnit.CubicInch;
                    break;
                case LengthUnit.Mil:
                    AreaResultUnit = AreaUnit.SquareInch;
                    VolumeResultUnit = VolumeUnit.CubicInch;
                    break;
                case LengthUnit.Micrometer:
                    AreaResultUnit = AreaUnit.SquareMicrometer;
                    VolumeResultUnit = VolumeUnit.CubicMicrometer;
                    break;
                case LengthUnit.Nanometer:
                    AreaResultUnit = AreaUnit.SquareMicrometer;
                    VolumeResultUnit = VolumeUnit.CubicMicrometer;
                    break;
                case LengthUnit.Millimeter:
                    AreaResultUnit = AreaUnit.SquareMillimeter;
                    VolumeResultUnit = VolumeUnit.CubicMillimeter;
                    break;
            }
        }

        /// <summary>
        /// True when the length type resolves to this set's length unit; no other unit is compared.
        /// </summary>
        public bool EqualLengthTypes(LengthType lengthType)
        {
            return LengthResultUnit == ApolloUnits.GetLengthUnit(lengthType);
        }

        public void SetLengthUnit(LengthType lengthType)
        {
            SetLengthUnit(ApolloUnits.GetLengthUnit(lengthType));
        }

        /// <summary>
        /// Updates this object and then applies the whole set globally at once. Callers therefore
        /// get UnitsChanged whenever any global unit differed, not only the length.
        /// </summary>
        public void SetLengthUnit(LengthUnit lengthUnit)
        {
            LengthResultUnit = lengthUnit;
            SetUnits();
        }

        /// <summary>
        /// The copy goes through Create, so it re-derives area and volume from the length instead
        /// of copying them. A set whose area or volume was assigned directly is not reproduced
        /// exactly. Callers cast the object result.
        /// </summary>
        public object Clone()
        {
            return Create(LengthResultUnit, VelocityResultUnit, ForceResultUnit,
                    PressureResultUnit, TemperatureResultUnit, HeatFluxResultUnit,
                    EnergyResultUnit);
        }

        /// <summary>
        /// Snapshot of the global units, used as the undo baseline before a change. Area and volume
        /// are re-derived from the global length rather than read from ApolloUnits.
        /// </summary>
        public static ApolloUnitsSettings GetCurrentApolloUnitsSettings()
        {
            var velUnit = ApolloUnits.VelocityResultUnit;
            var forceUnit = ApolloUnits.ForceResultUnit;
            var presUnit = ApolloUnits.PressureResultUnit;
            var tempUnit = ApolloUnits.TemperatureResultUnit;
            var heatFluxUnit = ApolloUnits.HeatFluxResultUnit;
            var energyUnit = ApolloUnits.EnergyResultUnit;
            var lengthUnit = ApolloUnits.LengthResultUnit;

            return Create(lengthUnit, velUnit, forceUnit, presUnit, tempUnit, heatFluxUnit, energyUnit);
        }

        /// <summary>
        /// Returns null when the document has no context, design or root part. A root part without
        /// a physics-units child falls back to the user's defaults for the document's unit system.
        /// Otherwise the stored physics units are combined with the document's own length type. A
        /// null document throws through Argument.IsNotNull.
        /// </summary>
        public static ApolloUnitsSettings GetDocumentApolloUnits(IDocument document)
        {
            Argument.IsNotNull(nameof(document), document);
            var context = DocManager.Instance.GetContext(document);
            if (context == null)
                return null;

            var design = Design.GetDesign(context);
            if (design == null)
                return null;

            var part = design.RootPart;
            if (part == null)
                return null;

            // If there are several physics-units children, only the first one is used.
            var units = ((IEvaluation)part).GetChildren<IDocumentPhysicsUnits>().FirstOrDefault();
            if (units == null)
                return GetDefaultSettingsForDoc(document);

            var objUnits = DocumentUnitHelper.GetDocumentUnits(context);
            var documentLengthType = objUnits.Units.LengthProperties.Type;

            return Create(documentLengthType, units);
        }

        /// <summary>
        /// Starts from the user's metric or imperial settings according to the document's system,
        /// then replaces the length with the document's length. Assigning through the property
        /// re-derives area and volume from that length, for example foot gives square foot and
        /// cubic foot. Returns null when the document has no context.
        /// </summary>
        public static ApolloUnitsSettings GetDefaultSettingsForDoc(IDocument doc)
        {
            Argument.IsNotNull(nameof(doc), doc);

            var context = DocManager.Instance.GetContext(doc);
            if (context == null)
                return null;

            var objUnits = DocumentUnitHelper.GetDocumentUnits(context);

            // Obtain the model units
            var docUnits = objUnits.Units;

            var lengthUnit = ApolloUnits.GetLengthUnit(docUnits.LengthProperties.Type);
            ApolloUnitsSettings settings;

            if (docUnits.IsMetric)
                settings = (ApolloUnitsSettings)MetricSettings.Clone();
            else
                settings = (ApolloUnitsSettings)ImperialSettings.Clone();

            // Set the length
            settings.LengthResultUnit = lengthUnit;
            return settings;
        }

        /// <summary>
        /// Returns null when the document has no context; otherwise it returns the length type
        /// stored in the document's units.
        /// </summary>
        public static LengthType? GetDocLengthUnitType(IDocument document)
        {
            var context = DocManager.Instance.GetContext(document);
            if (context == null)
                return null;

            var objUnits = DocumentUnitHelper.GetDocumentUnits(context);

            // Obtain the model units
            var docUnits = objUnits.Units;

            return docUnits.LengthProperties.Type;
        }

        /// <summary>
        /// The energy unit does not come from the physics-units object; it is looked up from the
        /// document that object belongs to.
        /// </summary>
        public static ApolloUnitsSettings Create(LengthType lengthType, IDocumentPhysicsUnits srDocUnits)
        {
            Argument.IsNotNull(nameof(srDocUnits), srDocUnits);

            return Create(ApolloUnits.GetLengthUnit(lengthType), srDocUnits.SpeedUnit, srDocUnits.ForceUnit,
                srDocUnits.PressureUnit, srDocUnits.TemperatureUnit, srDocUnits.HeatFluxUnit,
                ApolloUnits.GetEnergyUnit(srDocUnits.Context.Document));
        }

        /// <summary>
        /// Energy is chosen from the metric flag rather than read from userSettings; the other five
        /// units come straight from userSettings.
        /// </summary>
        public static ApolloUnitsSettings Create(LengthType lengthType, PhysicsUnitsSettings userSettings, bool isMetric)
        {
            Argument.IsNotNull(nameof(userSettings), userSettings);

            return Create(ApolloUnits.GetLengthUnit(lengthType), userSettings.Velocity, userSettings.Force,
                userSettings.Pressure, userSettings.Temperature, userSettings.HeatFlux,
                ApolloUnits.GetEnergyUnit(isMetric));
        }

        /// <summary>
        /// Single construction point for every other factory and for Clone.
        /// </summary>
        public static ApolloUnitsSettings Create(LengthUnit lengthResultUnit, SpeedUnit velocityResultUnit,
            ForceUnit forceResultUnit, PressureUnit pressureResultUnit,
            TemperatureUnit temperatureResultUnit, HeatFluxUnit heatFluxResultUnit, EnergyUnit energyResultUnit)
        {
            var units = new ApolloUnitsSettings(lengthResultUnit, velocityResultUnit, forceResultUnit,
                pressureResultUnit, temperatureResultUnit, heatFluxResultUnit, energyResultUnit);

            return units;
        }

        private LengthUnit _lengthResultUnit;
    }
}
