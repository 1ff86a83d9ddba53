using ApolloAdapter;
using ApolloEngineManaged;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using System;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio.SpecialResultsFoundation
{
    /// <summary>
    /// Static helpers that map simulation result values and labels between the engine's system
    /// units and the unit choices stored for results. All reads and writes of those choices go
    /// through one lazily created converter.
    /// </summary>
    public static class ApolloUnits
    {
        static ResultUnitConverter instance = null;

        const string mulitplyDot = "·";

        /// <summary>
        /// Created on first use and then reused for the life of the process. The check is not
        /// locked, so concurrent first calls can each build a converter.
        /// </summary>
        static ResultUnitConverter Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ResultUnitConverter(ApolloInputManager.GetInputManager(null));
                }

                return instance;
            }
        }

        /// <summary>
        /// Converts the string, units emum, to the appropriate units from the UnitsNet library.
        /// Uses the V.18 ApolloEngineManaged to get the proper document unit returned from the
        /// UIGH unit dialog.
        /// </summary>
        /// <typeparam name="TEnum"></typeparam>
        /// <param name="qtyType"></param>
        /// <returns></returns>
        static TEnum GetUnit<TEnum>(QuantityType qtyType) where TEnum : struct, IConvertible
        {
            // The generic constraint cannot require an enum on this framework, so the check is
            // made at run time.
            if (!typeof(TEnum).IsEnum)
            {
                throw new ArgumentException("TEnum must be an enumerated type");
            }
            
            // When the converter has no unit for the quantity, default(TEnum) is returned. That is
            // the enum's zero value, which is not checked against any particular unit.
            if (Instance.TryGetResultUnitForUIConversion(qtyType, out var unit))
            {
                return (TEnum)Convert.ChangeType(unit, typeof(TEnum));
            }
            return default(TEnum);
        }

        /// <summary>
        /// Updates the document unit for the UIGH folder
        /// </summary>
        /// <param name="qtyType"></param>
        /// <param name="unit"></param>
        static void SetUnit(QuantityType qtyType, Enum unit)
        {
            Instance.TrySetResultUnitForUIConversion(qtyType, unit);
        }

        public static ForceUnit ForceResultUnit
        {
            get
            {
                return GetUnit<ForceUnit>(QuantityType.Force);
            }

            set
            {
                SetUnit(QuantityType.Force, value);
            }
        }

        public static PressureUnit PressureResultUnit
        {
            get
            {
                return GetUnit<PressureUnit>(QuantityType.Pressure);
            }

            set
            {
                SetUnit(QuantityType.Pressure, value);
            }
        }

        public static VolumeUnit VolumeResultUnit
        {
            get
            {
                return GetUnit<VolumeUnit>(QuantityType.Volume);
            }

            set
            {
                SetUnit(QuantityType.Volume, value);
            }
        }

        public static AreaUnit AreaResultUnit
        {
            get
            {
                return GetUnit<AreaUnit>(QuantityType.Area);
            }

            set
            {
                SetUnit(QuantityType.Area, value);
            }
        }

        public static LengthUnit LengthResultUnit
        {
            get
            {
                return GetUnit<LengthUnit>(QuantityType.Length);
            }
            set
            {
                SetUnit(QuantityType.Length, value);
            }
        }

        public static SpeedUnit VelocityResultUnit
        {
            get
            {
                return GetUnit<SpeedUnit>(QuantityType.Speed);
            }
            set
            {
                SetUnit(QuantityType.Speed, value);
            }
        }

        public static HeatFluxUnit HeatFluxResultUnit
        {
            get
            {
                return GetUnit<HeatFluxUnit>(QuantityType.HeatFlux);
            }
            set
            {
                SetUnit(QuantityType.HeatFlux, value);
            }
        }

        public static TemperatureUnit TemperatureResultUnit
        {
            get
            {
                return GetUnit<TemperatureUnit>(QuantityType.Temperature);
            }

            set
            {
                SetUnit(QuantityType.Temperature, value);
            }
        }

        public static ElectricPotentialUnit ElectricPotentialResultUnit
        {
            get
            {
                return GetUnit<ElectricPotentialUnit>(QuantityType.ElectricPotential);
            }

            set
            {
                SetUnit(QuantityType.ElectricPotential, value);
            }
        }

        public static ElectricCurrentDensityUnit CurrentDensityResultUnit
        {
            get
            {
                return GetUnit<ElectricCurrentDensityUnit>(QuantityType.ElectricCurrentDensity);
            }

            set
            {
                SetUnit(QuantityType.ElectricCurrentDensity, value);
            }
        }

        public static PowerDensityUnit JouleHeatResultUnit
        {
            get
            {
                return GetUnit<PowerDensityUnit>(QuantityType.PowerDensity);
            }

            set
            {
                SetUnit(QuantityType.PowerDensity, value);
            }
        }

        public static EnergyUnit EnergyResultUnit
        {
            get
            {
                return GetUnit<EnergyUnit>(QuantityType.Energy);
            }

            set
            {
                SetUnit(QuantityType.Energy, value);
            }
        }

        /// <summary>
        /// Frequency and system energy are fixed and have no setter, so they never follow the
        /// document.
        /// </summary>
        public static FrequencyUnit FrequencyResultUnit
        {
            get
            {
                return FrequencyUnit.Hertz;
            }
        }

        public static EnergyUnit SystemEnergyResultUnit
        {
            get
            {
                return EnergyUnit.Joule;
            }
        }

        /// <summary>
        /// Returns the system default Energy Unit depending on the document's isMetric unit property.
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public static EnergyUnit GetEnergyUnit(IDocument document)
        {
            return GetEnergyUnit(GetDocUnits(document).IsMetric);
        }

        /// <summary>
        /// Returns the system default Energy Unit depending on set isMetric unit property.
        /// </summary>
        /// <param name="isMetric"></param>
        /// <returns></returns>
        public static EnergyUnit GetEnergyUnit(bool isMetric)
        {
            if (!isMetric)
            {
                return EnergyUnit.BritishThermalUnit;
            }

            return SystemEnergyResultUnit;
        }

        public static bool TryGetQuantityTypeForResultType(ResultType resultType, out QuantityType quantityType)
        {
            return ResultUnitConverter.TryGetQuantityTypeForResultType(resultType, out quantityType);
        }

        public static OblaLio.Numeric.IUnits GetDocUnits(IInteractionWindow window)
        {
            if (window == null)
            {
                return null;
            }

            return GetDocUnits(window.Document);
        }

        public static OblaLio.Numeric.IUnits GetDocUnits(IDocument doc)
        {
            var ctxt = DocManager.Instance.GetContext(doc);
            // A document without a context yields null. Callers below treat that as "no units" and
            // return empty or false.
            if (ctxt == null)
            {
                return null;
            }

            IObjectUnits units = DocumentUnitHelper.GetDocumentUnits(ctxt);
            // A local copy is returned, so changes made by callers do not reach the document's
            // units.
            return units.Units.CreateLocalCopy();
        }

        public static double SmallUnitsScale
        {
            get
            {
                return 0.001;
            }
        }

        public static bool IsSmallUnits(IHostWindow window)
        {
            if (window == null)
            {
                return false;
            }

            // This reads the host window's root context directly instead of going through
            // GetDocUnits, so it does not depend on DocManager.
            return window.RootContext.Units.IsLengthScaleSmall;
        }

        public static bool IsSmallUnits(IDocument doc)
        {
            var units = GetDocUnits(doc);

            return units != null ? units.IsLengthScaleSmall : false;
        }

        /// <summary>
        /// Returns the unit label for the given result type, applying the length exponent modifier.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="resultType"></param>
        /// <param name="lengthUnitExpModifier"></param>
        /// <returns></returns>
        public static string GetResultTypeUnitStr(IInteractionWindow window, ResultType resultType, int lengthUnitExpModifier)
        {
            Argument.IsNotNull("window", window);

            if (!ApolloUnits.TryGetQuantityTypeForResultType(resultType, out QuantityType quantityType))
            {
                return string.Empty;
            }

            if (quantityType == QuantityType.Undefined)
            {
                return string.Empty;
            }

            // A non-negative modifier renders as a product with the middle dot and a negative one
            // as a quotient with "/". Only the magnitude then picks whether volume, area or length
            // is appended.
            string unitDisplay = lengthUnitExpModifier >= 0 ? mulitplyDot : "/";
            int unitModExp = System.Math.Abs(lengthUnitExpModifier);

            // Mass does not go through the result-unit lookup; the document's own mass symbol is
            // used. It gives an empty label when the window has no document context.
            if (quantityType == QuantityType.Mass)
            {
                IUnits units = ApolloUnits.GetDocUnits(window);
                if (units == null)
                {
                    return string.Empty;
                }

                return units.MassSymbol;
            }

            // The out value is passed to the abbreviation cache as the enum value, so it must
            // match the returned unit. For current, field and the Mass or unhandled cases, this
            // method sets that value itself rather than taking it from the unit.
            Enum e = ApolloUnits.GetCurrentUnitFromQuantityType(quantityType, out int exponent);

            var abbrev = UnitAbbreviationsCache.Default.GetDefaultAbbreviation(e.GetType(), exponent);
            string template = "({0}) {1} ({2})";

            // Magnitudes 1, 2 and 3 append the length, area or volume abbreviation. Example: a
            // pressure result with modifier -1 gives "(Pa) / (m)" when those units are selected.
            // Any other magnitude, including 0, returns the bare abbreviation.
            if (unitModExp == 3)
            {
                return string.Format(template, abbrev, unitDisplay, UnitsNet.Volume.GetAbbreviation(ApolloUnits.VolumeResultUnit));
            }

            else if (unitModExp == 2)
            {
                // Pressure times area is shown as a plain force symbol, matching the force
                // conversion in TryGetValueInCurrentUnit.
                if (quantityType == QuantityType.Pressure && lengthUnitExpModifier > 0)
                {
                    return Force.GetAbbreviation(ApolloUnits.ForceResultUnit);
                }

                return string.Format(template, abbrev, unitDisplay, UnitsNet.Area.GetAbbreviation(ApolloUnits.AreaResultUnit));
            }
            else if (unitModExp == 1)
            {
                return string.Format(template, abbrev, unitDisplay, UnitsNet.Length.GetAbbreviation(ApolloUnits.LengthResultUnit));
            }
            else
            {
                return abbrev;
            }
        }

        /// <summary>
        /// Required to get "unitless" dimensions that are "undefined" and ignore the 
        /// undefined units notice for these specific dimensions.
        /// </summary>
        /// <param name="resultType"></param>
        /// <returns></returns>
        static bool IsValidUndefined(ResultType resultType)
        {
            return resultType == ResultType.ElectricCurrentDensityGradientJouleHeat || resultType == ResultType.HeatFlux;
        }

        /// <summary>
        /// Converts the value to-be-converted to the document's current units. For more information about this method
        /// please take a look at UDCodeSnippets\ExportUserDataSnippets.cs in the Snippets region of the nav tree of this CHM file. Additionally, look at
        /// the FileUtils.ExportResultFile function for more in-depth details.
        /// </summary>
        /// <param name="resultType"></param>
        /// <param name="lengthUnitExpModifier"></param>
        /// <param name="valueToConvert">The value you are wanting to convert</param>
        /// <param name="convertedValue"></param>
        /// <returns></returns>
        public static bool TryGetValueInCurrentUnit(ResultType resultType, int lengthUnitExpModifier, double valueToConvert, out double convertedValue)
        {
             //default to set a valid converted value
            convertedValue = valueToConvert;

            // NaN or infinite input returns false and leaves the output equal to the input.
            if (double.IsNaN(valueToConvert) || double.IsInfinity(valueToConvert))
            {
                return false;
            }

            //Try to get the UnitsNet QuantityType for the given ResultType
            if (!TryGetQuantityTypeForResultType(resultType, out QuantityType resultQuantityType))
            {
                return false;
            }

            //Some UnitsNet QuantityTypes don't have a QuantityType and therefore don't match an available
            //ApolloAdapter.ResultType.
            //If it is a Undefined Quantity, make sure we are supposed to report it as valid.
            //If not, return false ... we cannot convert it or have nothing more to do with it.
            if (resultQuantityType == QuantityType.Undefined)
            {
                // An Undefined quantity can still report success for the types allowed by
                // IsValidUndefined. In that case the value is passed through unchanged.
                return IsValidUndefined(resultType);
            }

            //If the given resultType QuantityType is a Mass, there is nothing to do here, either ...
            //currently, mass is not one of our available resultTypes, but this is set up for the future.
            if (resultQuantityType == QuantityType.Mass)
            {
                // Mass returns false even though the label code above has a mass symbol, because
                // the current-unit lookup returns null for mass.
                return false;
            }

            // Conversion factor for one meter into the document's length unit, later raised to the
            // length exponent. Example: with millimeters selected this is 1000, so a modifier of
            // -2 multiplies by 1000^-2 = 1e-6.
            double currentLengthConversion = ApolloUnits.GetValueInCurrentUnit(1, QuantityType.Length, LengthUnit.Meter);

            var systemUnit = ApolloUnits.GetSystemUnitFromResultType(resultType);

            //Sigh ... special case.
            if (resultQuantityType == QuantityType.Pressure && lengthUnitExpModifier == 2)
            {
                Force f = Force.FromNewtons(valueToConvert);
                f = f.ToUnit(ApolloUnits.ForceResultUnit);

                convertedValue = f.Value;
                return true;
            }

            //NOTE: This will still handle such things as power coming into the function as joule 
            //and leave it in the same unit.
            convertedValue = ApolloUnits.GetValueInCurrentUnit(valueToConvert, resultQuantityType, systemUnit);

            //Apply the length modifier.
            convertedValue = convertedValue * System.Math.Pow(currentLengthConversion, lengthUnitExpModifier);

            return true;
        }

        
        /// <summary>
        /// Converts the value from the given system unit type (UnitsNet.Units.AreaUnit, for example) to the document's currently set
        /// unit of the given quantity type.
        /// </summary>
        /// <param name="valueToConvert"></param>
        /// <param name="quantityType"></param>
        /// <param name="systemUnitType"></param>
        /// <returns></returns>
        public static double GetValueInCurrentUnit(double valueToConvert, QuantityType quantityType, Enum systemUnitType)
        {
            //convert the system units value to a quantity
            var qty = UnitsNet.Quantity.From(valueToConvert, systemUnitType);

            int intvalue = -1;
			// Returns null for Mass and unhandled types. Only callers that have already ruled
			// those out should reach this point.
			Enum userUnitType = GetCurrentUnitFromQuantityType(quantityType, out intvalue);

			var returnVal = qty.ToUnit(userUnitType); //converts the value to the document's currently selected unit

			return (double)returnVal.Value;
        }

        /// <summary>
        /// This is used in only one spot ... at the time of this writing it is in PlotContentsTask for handling plot output.
        /// It does not use the document's UIGH unit but, instead, the working unit ... ".UserUnits" as opposed to ".SystemUnits".
        /// 
        /// Those other places I've tried to use this function - commands, for instance - "E_UNIT_EXPRESSION" is always returned.
        /// </summary>
        /// <param name="resultType"></param>
        /// <param name="lengthUnitExpModifier"></param>
        /// <param name="valueToConvert"></param>
        /// <param name="convertedValue"></param>
        /// <returns></returns>
        public static bool TryGetValueInSystemUnit(ResultType resultType, int lengthUnitExpModifier, double valueToConvert, out double convertedValue)
        {
            //default to set a valid converted value
            convertedValue = valueToConvert;

            if (double.IsNaN(valueToConvert) || double.IsInfinity(valueToConvert))
            {
                return false;
            }

            //Try to get the UnitsNet QuantityType for the given ResultType
            if (!TryGetQuantityTypeForResultType(resultType, out QuantityType resultQuantityType))
            {
                return false;
            }

            //Some UnitsNet QuantityTypes don't have a QuantityType and therefore don't match an available
            //ApolloAdapter.ResultType.
            //If it is a Undefined Quantity, make sure we are supposed to report it as valid.
            //If not, return false ... we cannot convert it or have nothing more to do with it.
            if (resultQuantityType == QuantityType.Undefined)
            {
                // As in TryGetValueInCurrentUnit, a listed undefined type succeeds and returns the
                // value unchanged.
                return IsValidUndefined(resultType);
            }

            //If the given resultType QuantityType is a Mass, there is nothing to do here, either ...
            //currently, mass is not one of our available resultTypes, but this is set up for the future.
            if (resultQuantityType == QuantityType.Mass)
            {
                return false;
            }

            // This runs the opposite way to the current-unit path: one meter is read as a value in
            // the document length unit and converted to meters. Example: with millimeters selected
            // this gives 0.001.
            double currentLengthConversion = ApolloUnits.GetValueInSystemUnit(1, QuantityType.Length, LengthUnit.Meter);

            var systemUnit = ApolloUnits.GetSystemUnitFromResultType(resultType);

            //NOTE: This will still handle such things as power coming into the function as joule 
            //and leave it in the same unit.
            double systemValue = valueToConvert * System.Math.Pow(currentLengthConversion, lengthUnitExpModifier);
            convertedValue = ApolloUnits.GetValueInSystemUnit(systemValue, resultQuantityType, systemUnit);

            return true;
        }
        public static double GetValueInSystemUnit(double valueToConvert, QuantityType quantityType, Enum systemUnitType)
        {
            int intValue = -1;
            Enum userUnitType = GetCurrentUnitFromQuantityType(quantityType, out intValue);

            // The value is read as being in the document's current unit and then converted to the
            // given system unit. This is the inverse of GetValueInCurrentUnit.
            IQuantity qty = Quantity.From(valueToConvert, userUnitType);
            var convertedValue = qty.ToUnit(systemUnitType);

            return (double)convertedValue.Value;
        }


        /// <summary>
        /// This is from the old SIM's prospective.
        /// </summary>
        /// <param name="lengthType"></param>
        /// <returns></returns>
        public static LengthUnit GetLengthUnit(LengthType lengthType)
        {
            // Feet and inches share the foot result, and any unlisted type falls back to meters.
            switch (lengthType)
            {
                case LengthType.Millimeter:
                    return LengthUnit.Millimeter;
                case LengthType.Centimeter:
                    return LengthUnit.Centimeter;
                case LengthType.Meter:
                    return LengthUnit.Meter;
                case LengthType.Kilometer:
                    return LengthUnit.Kilometer;
                case LengthType.Micrometer:
                    return LengthUnit.Micrometer;
                case LengthType.Nanometer:
                    return LengthUnit.Nanometer;
                case LengthType.Mil:
                    return LengthUnit.Mil;
                case LengthType.Inch:
                    return LengthUnit.Inch;
                case LengthType.Foot:
                case LengthType.FeetAndInches:
                    return LengthUnit.Foot;
                default:
                    return LengthUnit.Meter;
            }
        }

        public static MassUnit GetMassUnit(MassType massType)
        {
            switch (massType)
            {
                case MassType.Kilogram:
                    return MassUnit.Kilogram;
                case MassType.Gram:
                    return MassUnit.Gram;
                case MassType.Pound:
                    return MassUnit.Pound;
                case MassType.Ounce:
                    return MassUnit.Ounce;
                default:
                    return MassUnit.Kilogram;
            }
        }

        /// <summary>
        /// This is the inverse of GetMassUnit for the four listed pairs. Any unit outside those
        /// pairs maps to kilograms.
        /// </summary>
        public static MassType GetMassType(MassUnit massUnit)
        {
            switch (massUnit)
            {
                case MassUnit.Kilogram:
                    return MassType.Kilogram;
                case MassUnit.Gram:
                    return MassType.Gram;
                case MassUnit.Pound:
                    return MassType.Pound;
                case MassUnit.Ounce:
                    return MassType.Ounce;
                default:
                    return MassType.Kilogram;
            }
        }

        /// <summary>
        /// This returns the system's unit based on the resulttype being passed in. 
        /// Use this function ONLY when expecting to return a UnitsNet unit for the given resultType.
        /// Use the the proper functions to return the proper document unit to present to the user.
        /// </summary>
        /// <param name="resultType"></param>
        /// <returns></returns>
        static Enum GetSystemUnitFromResultType(ResultType resultType)
        {
            return ResultUnitConverter.GetUnitForResultType(resultType);
        }

        /// <summary>
        /// Returns the current unit (currently set on the document by the user) from the given QuantityType.
        /// </summary>
        /// <param name="quantityType"></param>
        /// <param name="intValue"></param>
        /// <returns></returns>
        public static Enum GetCurrentUnitFromQuantityType(QuantityType quantityType, out int intValue)
        {
            // The out value stays at -1 whenever null is returned.
            intValue = -1; //Left and return with Mass being passed for quantityType ... or newly added resultTypes that are not handled.

            switch (quantityType)
            {
                case QuantityType.Length:
                    //Pro-actively evaluates the quantity type.
                    intValue = (int)ApolloUnits.LengthResultUnit;
                    return (Enum)ApolloUnits.LengthResultUnit;
                case QuantityType.Area:
                    //Pro-actively evaluates the quantity type.
                    intValue = (int)ApolloUnits.AreaResultUnit;
                    return (Enum)ApolloUnits.AreaResultUnit;
                case QuantityType.Volume:
                    //Pro-actively evaluates the quantity type.
                    intValue = (int)ApolloUnits.VolumeResultUnit;
                    return (Enum)ApolloUnits.VolumeResultUnit;
                case QuantityType.Mass:
                    break;
                case QuantityType.Speed:
                    //Pro-actively evaluates the quantity type.
                    intValue = (int)ApolloUnits.VelocityResultUnit;
                    return (Enum)ApolloUnits.VelocityResultUnit;
                case QuantityType.Temperature:
                    //Pro-actively evaluates the quantity type.
                    intValue = (int)ApolloUnits.TemperatureResultUnit;
                    return (Enum)ApolloUnits.TemperatureResultUnit;
                case QuantityType.HeatFlux:
                    intValue = (int)ApolloUnits.HeatFluxResultUnit;
                    return (Enum)ApolloUnits.HeatFluxResultUnit;
                case QuantityType.Pressure:
                    //Pro-actively evaluates the quantity type.
                    intValue = (int)ApolloUnits.PressureResultUnit;
                    return (Enum)ApolloUnits.PressureResultUnit;
                case QuantityType.Force:
                    intValue = (int)ApolloUnits.ForceResultUnit;
                    return (Enum)ApolloUnits.ForceResultUnit;
                case QuantityType.ElectricPotential:
                    //Pro-actively evaluates the quantity type.
                    intValue = (int)ApolloUnits.ElectricPotentialResultUnit;
                    return (Enum)ApolloUnits.ElectricPotentialResultUnit;
                case QuantityType.ElectricCurrentDensity:
                    //Pro-actively evaluates the quantity type.
                    intValue = (int)ApolloUnits.CurrentDensityResultUnit;
                    return (Enum)ApolloUnits.CurrentDensityResultUnit;
                case QuantityType.PowerDensity:
                    //Pro-actively evaluates the quantity type.
                    intValue = (int)ApolloUnits.JouleHeatResultUnit;
                    return (Enum)ApolloUnits.JouleHeatResultUnit;
                case QuantityType.ElectricCurrent:
                    // Current and electric field are fixed and not document-selectable. The out
                    // value is a constant 1 rather than being taken from the unit.
                    intValue = 1;
                    return (Enum)ElectricCurrentUnit.Ampere;
                case QuantityType.ElectricField:
                    intValue = 1;
                    return (Enum)ElectricFieldUnit.VoltPerMeter;
                case QuantityType.Energy:
                    //Pro-actively evaluates the quantity type.
                    intValue = (int)ApolloUnits.EnergyResultUnit;
                    return (Enum)ApolloUnits.EnergyResultUnit;

                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Returns the system unit for the QuantityType. Returns null if passed QuantityType is not handled (either because there is no UnitsNet QuantityType for the item - like Mass - or if such
        /// a Quantity type is not yet handled.
        /// </summary>
        /// <param name="quantityType"></param>
        /// <param name="intValue"></param>
        /// <returns></returns>
        public static Enum GetSystemUnitFromQuantityType(QuantityType quantityType, out int intValue)
        {
            // Fixed SI-based units that the engine values are held in. Temperature is in degrees
            // Celsius rather than kelvin.
            intValue = -1; //Left and return with Mass being passed for quantityType ... or newly added resultTypes that are not handled.

            switch (quantityType)
            {
                case QuantityType.Length:
                    intValue = (int)LengthUnit.Meter;
                    return (Enum)LengthUnit.Meter;
                case QuantityType.Area:
                    intValue = (int)AreaUnit.SquareMeter;
                    return (Enum)AreaUnit.SquareMeter;
                case QuantityType.Volume:
                    intValue = (int)VolumeUnit.CubicMeter;
                    return (Enum)VolumeUnit.CubicMeter;
                case QuantityType.Mass:
                    //UnitsNet doesn't have a QuantityType for Mass - nothing to return
                    break;
                case QuantityType.Speed:
                    intValue = (int)SpeedUnit.MeterPerSecond;
                    return (Enum)SpeedUnit.MeterPerSecond;
                case QuantityType.Temperature:
                    intValue = (int)TemperatureUnit.DegreeCelsius;
                    return (Enum)TemperatureUnit.DegreeCelsius;
                case QuantityType.HeatFlux:
                    intValue = (int)HeatFluxUnit.WattPerSquareMeter;
                    return (Enum)HeatFluxUnit.WattPerSquareMeter;
                case QuantityType.Pressure:
                    intValue = (int)PressureUnit.Pascal;
                    return (Enum)PressureUnit.Pascal;
                case QuantityType.Force:
                    intValue = (int)ForceUnit.Newton;
                    return (Enum)ForceUnit.Newton;
                case QuantityType.ElectricPotential:
                    intValue = (int)ElectricPotentialUnit.Volt;
                    return (Enum)ElectricPotentialUnit.Volt;
                case QuantityType.ElectricCurrentDensity:
                    intValue = (int)ElectricCurrentDensityUnit.AmperePerSquareMeter;
                    return (Enum)ElectricCurrentDensityUnit.AmperePerSquareMeter;
                case QuantityType.PowerDensity:
                    intValue = (int)PowerDensityUnit.WattPerCubicMeter;
                    return (Enum)PowerDensityUnit.WattPerCubicMeter;
                case QuantityType.ElectricCurrent:
                    intValue = 1;
                    return (Enum)ElectricCurrentUnit.Ampere;
                case QuantityType.ElectricField:
                    intValue = 1;
                    return (Enum)ElectricFieldUnit.VoltPerMeter;
                case QuantityType.Energy:
                    // Energy uses the same fixed unit as SystemEnergyResultUnit, so the two stay
                    // in step.
                    intValue = (int)ApolloUnits.SystemEnergyResultUnit;
                    return (Enum)ApolloUnits.SystemEnergyResultUnit;

                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Returns the IQuantity value of the given value and quantityType in the system unit.
        /// </summary>
        /// <param name="userValue"></param>
        /// <param name="quantityType"></param>
        /// <returns></returns>
        public static IQuantity GetQuantityInSystemUnits(double userValue, QuantityType quantityType)
        {
            // A null unit for Mass or an unhandled type is passed straight to Quantity.From, which
            // does not accept it.
            Enum systemUnit = GetSystemUnitFromQuantityType(quantityType, out int intValue);

            return Quantity.From(userValue, systemUnit);
        }

        /// <summary>
        /// Returns the IQuantity value of the given value and quantityType in the currently set user's unit defined on the document.
        /// </summary>
        /// <param name="userValue"></param>
        /// <param name="quantityType"></param>
        /// <returns></returns>
        public static IQuantity GetQuantityInCurrentUnits(double userValue, QuantityType quantityType)
        {
            Enum userUnit = GetCurrentUnitFromQuantityType(quantityType, out int intValue);

            return Quantity.From(userValue, userUnit);
        }

        /// <summary>
        /// Returns the value of the IQuantity value in the document's currently set unit.
        /// </summary>
        /// <param name="qty"></param>
        /// <returns></returns>
        public static double GetCurrentUnitValueFromQuantity(IQuantity qty)
        {
            // Dimensionless values have no selectable document unit and are returned as they are.
            if (qty is DimensionlessQuantity)  //magnitude only. No conversion necessary.
            {
                return (double)qty.Value;
            }

            int intValue;
            Enum userUnitType = GetCurrentUnitFromQuantityType(qty.GetQuantityType(), out intValue);
            var convertedValue = qty.ToUnit(userUnitType);

            return (double)convertedValue.Value;
        }
    }
}
