/*
 * Defines a fixed catalogue of calculator presets. Each preset pairs a localized label with a
 * QuickCalcType and the selection domain types it accepts. CreateStaticCalcs builds every preset
 * through Create, which stores it both in its static field and in AllCalculators keyed by type.
 * Until CreateStaticCalcs runs, the fields are null and the dictionary is empty. The
 * analysis-specific properties group those same instances into a new set on every read, and
 * TotalVolume appears in all five groups. ToString returns the label, so a preset displays as its
 * text wherever ToString is used.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Holds a preset for the calculator tool.
    /// </summary>
    public partial class QuickCalcItem
    {
        /// <summary>
        /// Holds all predefined quickcalcitem
        /// </summary>
        public static IDictionary<QuickCalcType, QuickCalcItem> AllCalculators = new Dictionary<QuickCalcType, QuickCalcItem>();

        /// <summary>
        /// Total force along ExtAPI.Vector3.Xi
        /// </summary>
        public static QuickCalcItem ForceX;

        /// <summary>
        /// Total force along ExtAPI.Vector3.Yj
        /// </summary>
        public static QuickCalcItem ForceY;

        /// <summary>
        /// Total force along ExtAPI.Vector3.Zk
        /// </summary>
        public static QuickCalcItem ForceZ;

        /// <summary>
        /// Max Velocity
        /// </summary>
        public static QuickCalcItem MaxVelocity;

        /// <summary>
        /// Max Pressure
        /// </summary>
        public static QuickCalcItem MaxPressure;

        /// <summary>
        /// Min Pressure
        /// </summary>
        public static QuickCalcItem MinPressure;

        /// <summary>
        /// Volume flow rate
        /// </summary>
        public static QuickCalcItem VolumeFlowRate;

        /// <summary>
        /// Max Fluid Temperature
        /// </summary>
        public static QuickCalcItem MaxFluidTemperature;

        /// <summary>
        /// Min Fluid Temperature
        /// </summary>
        public static QuickCalcItem MinFluidTemperature;

        /// <summary>
        /// Max Temperature
        /// </summary>
        public static QuickCalcItem MaxTemperature;

        /// <summary>
        /// Min Temperature
        /// </summary>
        public static QuickCalcItem MinTemperature;

        /// <summary>
        /// Mean Temperature
        /// </summary>
        public static QuickCalcItem MeanTemperature;

        /// <summary>
        /// Heat transfer on the face
        /// </summary>
        public static QuickCalcItem HeatTransferOnFace;

        /// <summary>
        /// Max stress
        /// </summary>
        public static QuickCalcItem MaxStress;

        /// <summary>
        /// Max deformation
        /// </summary>
        public static QuickCalcItem MaxDeformation;

        /// <summary>
        /// Total volume
        /// </summary>
        public static QuickCalcItem TotalVolume;

        /// <summary>
        /// Natural frequency
        /// </summary>
        public static QuickCalcItem Frequency;

        /// <summary>
        /// Max Voltage
        /// </summary>
        public static QuickCalcItem MaxVoltage;

        /// <summary>
        /// Pressure drop
        /// </summary>
        public static QuickCalcItem PressureDrop;

        /// <summary>
        /// Kept next to Text, which the constructor fills by calling it.
        /// </summary>
        private Func<string> textProvider;

        /// <summary>
        /// The text comes from the provider (the resource string of the current language).
        /// </summary>
        private QuickCalcItem(Func<string> textProvider, QuickCalcType type, CalculationDomainType[] allowableDomainTypes)
        {
            this.textProvider = textProvider;
            // Text is evaluated here, so it holds the string of the resource culture in effect
            // when the preset is built.
            Text = textProvider();
            Type = type;
            AllowableDomainTypes = allowableDomainTypes;
        }

        /// <summary>
        /// Must run once before any preset or AllCalculators is used; a second call adds the same
        /// types again, and Dictionary.Add throws ArgumentException.
        /// </summary>
        internal static void CreateStaticCalcs()
        {
            // Each array is shared by every preset built with it, so changing an element through
            // one item's AllowableDomainTypes changes it for the others too.
            var faceVolBI = new CalculationDomainType[] { CalculationDomainType.Face, CalculationDomainType.Body };
            // faceVolBI accepts generic bodies, while faceVolBISim splits them into PartBody and
            // FluidBody; vol takes both body kinds and volSim only FluidBody.
            var faceVolBISim = new CalculationDomainType[] { CalculationDomainType.Face, CalculationDomainType.PartBody, CalculationDomainType.FluidBody };
            var vol = new CalculationDomainType[] { CalculationDomainType.PartBody, CalculationDomainType.FluidBody };
            var volSim = new CalculationDomainType[] { CalculationDomainType.FluidBody };
            var face = new CalculationDomainType[] { CalculationDomainType.Face };
            // flow accepts FluidOutlet, whereas pressureDrop accepts FluidOpening in its place;
            // both also accept FluidInlet and TransformBoundary.
            var flow = new CalculationDomainType[] { CalculationDomainType.FluidInlet, CalculationDomainType.FluidOutlet, CalculationDomainType.TransformBoundary };
            var pressureDrop = new CalculationDomainType[] { CalculationDomainType.FluidInlet, CalculationDomainType.FluidOpening, CalculationDomainType.TransformBoundary };

            // Each lambda defers the resource lookup to the provider, which the constructor calls
            // straight away to fill Text.
            ForceX = Create(() => OblaLio.Properties.Resources.SrCalcPresetForceXText, QuickCalcType.ForceX, faceVolBI);
            ForceY = Create(() => OblaLio.Properties.Resources.SrCalcPresetForceYText, QuickCalcType.ForceY, faceVolBI);
            ForceZ = Create(() => OblaLio.Properties.Resources.SrCalcPresetForceZText, QuickCalcType.ForceZ, faceVolBI);
            MaxVelocity = Create(() => OblaLio.Properties.Resources.SrCalcPresetMaxVelocityText, QuickCalcType.MaxVelocity, volSim);
            MaxPressure = Create(() => OblaLio.Properties.Resources.SrCalcPresetMaxPressureText, QuickCalcType.MaxPressure, volSim);
            MinPressure = Create(() => OblaLio.Properties.Resources.SrCalcPresetMinPressureText, QuickCalcType.MinPressure, volSim);
            VolumeFlowRate = Create(() => OblaLio.Properties.Resources.SrCalcPresetVolumeFlowRateText, QuickCalcType.VolumeFlowRate, flow);
            PressureDrop = Create(() => OblaLio.Properties.Resources.SrCalcPresetPressureDropText, QuickCalcType.PressureDrop, pressureDrop);
            // The fluid temperature presets reuse the MaxTemperature and MinTemperature label
            // resources, so they show the same text as those presets and differ only by Type and
            // by accepting FluidBody alone.
            MaxFluidTemperature = Create(() => OblaLio.Properties.Resources.SrCalcPresetMaxTemperatureText, QuickCalcType.MaxFluidTemperature, volSim);
            MinFluidTemperature = Create(() => OblaLio.Properties.Resources.SrCalcPresetMinTemperatureText, QuickCalcType.MinFluidTemperature, volSim);
            MeanTemperature = Create(() => OblaLio.Properties.Resources.SrCalcPresetMeanTemperatureText, QuickCalcType.MeanTemperature, faceVolBISim);
            MaxTemperature = Create(() => OblaLio.Properties.Resources.SrCalcPresetMaxTemperatureText, QuickCalcType.MaxTemperature, faceVolBISim);
            MinTemperature = Create(() => OblaLio.Properties.Resources.SrCalcPresetMinTemperatureText, QuickCalcType.MinTemperature, faceVolBISim);
            HeatTransferOnFace = Create(() => OblaLio.Properties.Resources.SrCalcPresetHeatTransferOnFaceText, QuickCalcType.HeatTransferOnFace, face);
            MaxStress = Create(() => OblaLio.Properties.Resources.SrCalcPresetMaxStressText, QuickCalcType.MaxStress, faceVolBISim);
            MaxDeformation = Create(() => OblaLio.Properties.Resources.SrCalcPresetMaxDeformationText, QuickCalcType.MaxDeformation, faceVolBISim);
            TotalVolume = Create(() => OblaLio.Properties.Resources.SrCalcPresetTotalVolumeText, QuickCalcType.TotalVolume, vol);
            // Stored under QuickCalcType.NaturalFrequency, which is the key for this preset in
            // AllCalculators.
            Frequency = Create(() => OblaLio.Properties.Resources.SrCalcPresetFrequencyText, QuickCalcType.NaturalFrequency, volSim);
            MaxVoltage = Create(() => OblaLio.Properties.Resources.SrCalcPresetMaxVoltageText, QuickCalcType.MaxVoltage, volSim);
        }

        private static QuickCalcItem Create(Func<string> textProvider, QuickCalcType type,
            CalculationDomainType[] allowableDomainTypes)
        {
            var newItem = new QuickCalcItem(textProvider, type, allowableDomainTypes);
            // Keys are the calc types, so every Create call in CreateStaticCalcs must pass a
            // distinct type.
            AllCalculators.Add(type, newItem);
            return newItem;
        }

        /// <summary>
        /// Each read builds a new HashSet of 11 presets, so a caller can change the set without
        /// touching the catalogue. If CreateStaticCalcs has not run, every field is null and the
        /// set collapses to a single null element.
        /// </summary>
        internal static ICollection<QuickCalcItem> FluidQuickCalculators => new HashSet<QuickCalcItem>
        {
            ForceX, ForceY, ForceZ, MaxVelocity, MaxPressure, MinPressure,
            MaxFluidTemperature, MinFluidTemperature, PressureDrop, VolumeFlowRate, TotalVolume
        };

        /// <summary>
        /// Uses the face-and-body temperature presets, not the fluid-only MaxFluidTemperature and
        /// MinFluidTemperature.
        /// </summary>
        internal static ICollection<QuickCalcItem> ThermalQuickCalculators => new HashSet<QuickCalcItem>
        {
            MaxTemperature, MinTemperature, MeanTemperature, HeatTransferOnFace, TotalVolume
        };

        /// <summary>
        /// Structural group: stress, deformation and volume.
        /// </summary>
        internal static ICollection<QuickCalcItem> StructuralQuickCalculators => new HashSet<QuickCalcItem>
        {
            MaxStress, MaxDeformation, TotalVolume
        };

        /// <summary>
        /// Modal group: the NaturalFrequency preset plus volume.
        /// </summary>
        internal static ICollection<QuickCalcItem> ModalQuickCalculators => new HashSet<QuickCalcItem>
        {
            Frequency, TotalVolume
        };

        /// <summary>
        /// Electrical conduction group: voltage plus volume.
        /// </summary>
        internal static ICollection<QuickCalcItem> ElecCondQuickCalculators => new HashSet<QuickCalcItem>
        {
            MaxVoltage, TotalVolume
        };
        

        /// <summary>
        /// Holds the user-visible text
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Holds the calc type
        /// </summary>
        public QuickCalcType Type { get; private set; }

        /// <summary>
        /// Holds the types of selection enabled for the menu
        /// </summary>
        public CalculationDomainType[] AllowableDomainTypes { get; private set; }

        /// <summary>
        /// UI friendly view of menu
        /// </summary>
        public override string ToString()
        {
            // Returns the label captured at construction.
            return Text;
        }
    }
}
