/*
 * Converts design parameter values between stored and displayed form. It chooses a ValueInfo from
 * the parameter data that ParameterDataFactory builds for an evaluation, or from a
 * DimensionValueType, or, for calculations, from the calculator's result type and domain. The same
 * choice drives the unit strings, which come from the document units of
 * InteractionWindow.ActiveWindow, and the validation of typed text, which reports each rejection
 * to the session status queue. Other methods clear and repopulate a parameter's step values, apply
 * one step to its evaluation, compose display labels, and list the parameters of a study that
 * cannot be swept, each with its reason. Methods that need the active window return empty results
 * or do nothing when there is none.
 */
using ApolloAdapter;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public static class SrDesignParameterHelper
    {
        /// <summary>
        /// When fromUserValue is true, a typed value is converted to its stored form through
        /// ConvertFrom; when false, a stored value is converted for display through ConvertTo. A
        /// calculation is first converted by its calculator, and the ValueInfo of its parameter
        /// data applies only when that conversion reports failure.
        /// </summary>
        public static double ValueConverter(double inValue, IEvaluation eval, DimensionValueType? valueType, SrDesignParameterValueId? valueId, IUnits units, bool fromUserValue)
        {
            if(eval == null)
            {
                throw new ArgumentNullException("eval");
            }

            if(eval is ISpecialResultsCalculation calc)
            {
                // inValue is always supplied here, so the calculation's own Value is never read on
                // this path.
                if(TryGetCalculatorValueInCurrentUnit(calc, inValue, out double calcValue))
                {
                    return calcValue;
                }
            }

            // If the factory returns null, valueInfo is null and the inner overload picks one from
            // valueType instead.
            ValueInfo valueInfo = GetValueInfo(eval, valueId);
            var outValue = ValueConverter(inValue, valueType, units, fromUserValue, valueInfo);

            return outValue;
        }

        /// <summary>
        /// A stored value shown to the user (the chart's axes and tooltips): as the form above, not from a user value.
        /// </summary>
        public static double ValueConverter(double inValue, IEvaluation eval, DimensionValueType? valueType, SrDesignParameterValueId? valueId, IUnits units)
        {
            return ValueConverter(inValue, eval, valueType, valueId, units, false);
        }

        /// <summary>
        /// A stored value shown to the user (a solution setting's start value): as the form below,
        /// not from a user value.
        /// </summary>
        public static double ValueConverter(double inValue, DimensionValueType? valueType, IUnits units)
        {
            return ValueConverter(inValue, valueType, units, false);
        }

        /// <summary>
        /// The checks run in a fixed order: a SpecialResultsValueInfoBase converts with the units,
        /// then percentages are scaled by 100, then any other ValueInfo&lt;double&gt; converts with
        /// the units. With no ValueInfo at all, the value comes back unchanged; this includes a
        /// null valueType and a type with no mapping.
        /// </summary>
        public static double ValueConverter(double inValue, DimensionValueType? valueType, IUnits units, bool fromUserValue, ValueInfo valueInfoParam = null)
        {
            var outValue = inValue;
            var valueInfo = valueInfoParam ?? GetValueInfo(valueType);

            if(valueInfo != null)
            {
                if(valueInfo is SpecialResultsValueInfoBase)
                {
                    outValue = fromUserValue ? (double)((SpecialResultsValueInfoBase)valueInfo).ConvertFrom(inValue, units) : (double)((SpecialResultsValueInfoBase)valueInfo).ConvertTo(inValue, units);
                }
                else if(valueType == DimensionValueType.Percentage || valueInfo is PercentageValueInfo)
                {
                    // This branch is tested before the ValueInfo<double> branch, so a
                    // PercentageValueInfo never reaches its own ConvertTo or ConvertFrom, and a
                    // valueType of Percentage also lands here with any other ValueInfo that is not
                    // a SpecialResultsValueInfoBase. A stored 0.25 is shown as 25, and a typed 25
                    // is stored as 0.25.
                    if(!fromUserValue)
                    {
                        outValue *= 100;
                    }
                    else
                    {
                        outValue /= 100;
                    }
                }
                else if(valueInfo is ValueInfo<double> valueInfoDouble)
                {
                    outValue = fromUserValue ? valueInfoDouble.ConvertFrom(inValue, units) : valueInfoDouble.ConvertTo(inValue, units);
                }
            }

            return outValue;
        }

        /// <summary>
        /// A design parameter is built through its own factory overload, which takes no valueId and
        /// so does not use the argument; any other evaluation is built with the valueId given.
        /// </summary>
        private static ValueInfo GetValueInfo(IEvaluation eval, SrDesignParameterValueId? valueId)
        {
            if(eval == null)
            {
                throw new ArgumentNullException("eval");
            }

            var paramData = eval is ISrDesignParameter param ? ParameterDataFactory.Create(param) : ParameterDataFactory.Create(eval, valueId);

            // Null when the factory returns null, as it does for an object that
            // NominalHelper.IsAlive rejects.
            return paramData?.GetValueInfo();
        }

        /// <summary>
        /// Each mapped type returns a shared Instance. A type without a case, such as Count,
        /// returns null, which makes the converters leave the value unchanged and the unit string
        /// empty.
        /// </summary>
        public static ValueInfo<double> GetValueInfo(DimensionValueType? valueType)
        {
            if(!valueType.HasValue)
            {
                return null;
            }

            ValueInfo<double> valueInfo = null;
            switch(valueType.Value)
            {
                case DimensionValueType.Angle:
                    valueInfo = AngleValueInfo.Instance;
                    break;

                case DimensionValueType.Area:
                    valueInfo = AreaValueInfo.Instance;
                    break;

                case DimensionValueType.Length:
                    valueInfo = LengthValueInfo.Instance;
                    break;

                case DimensionValueType.Mass:
                    // Mass maps to the special results variant rather than to MassValueInfo.
                    valueInfo = SpecialResultsMassValueInfo.Instance;
                    break;

                case DimensionValueType.Percentage:
                    valueInfo = PercentageValueInfo.Instance;
                    break;

                case DimensionValueType.Volume:
                    valueInfo = VolumeValueInfo.Instance;
                    break;
            }

            return valueInfo;
        }

        public static DimensionValueType GetDimensionValueType(ValueInfo valueInfo)
        {
            return ValueInfo.GetDimensionValueType(valueInfo);
        }

        public static DimensionType GetDimensionType(ValueInfo valueInfo)
        {
            return ValueInfo.GetDimensionType(valueInfo);
        }

        /// <summary>
        /// Does nothing without an active window, or when NominalHelper.IsAlive rejects the
        /// parameter or its Reference.
        /// </summary>
        public static void PopulateValues(ISrDesignParameter parameter)
        {
            if(InteractionWindow.ActiveWindow == null ||
               !NominalHelper.IsAlive(parameter) || !NominalHelper.IsAlive(parameter.Reference))
            {
                return;
            }

            // Values are cleared first, so the definition starts from an empty collection.
            parameter.Values.Clear();
            parameter.Definition.PopulateValues();
        }

        public static void SetStepValue(ISrDesignParameter parameter, int step)
        {
            // Returns without action when the step is not a key of parameter.Values, when the
            // parameter or its Reference is rejected, or when there is no active window.
            if(!NominalHelper.IsAlive(parameter) || !NominalHelper.IsAlive(parameter.Reference) || !parameter.Values.ContainsKey(step))
            {
                return;
            }

            var window = InteractionWindow.ActiveWindow;
            if(window == null)
            {
                return;
            }

            // The parameter data decides how the step's value is written to the evaluation.
            SetEvalValue(parameter, step, window);
        }

        /// <summary>
        /// ConvertTo turns a stored boundary condition value into its display form in the document
        /// units; ConvertToSystemValue below does the reverse with ConvertFrom.
        /// </summary>
        public static double ConvertToUserValue(double origValue, BoundaryConditionType bcType, BcProperty bcProperty)
        {
            return (double)SpecialResultsModule.GetValueInfoForBCType(bcType, bcProperty).ConvertTo(origValue, SrDesignParameterHelper.GetDocUnits());
        }

        public static double ConvertToSystemValue(double origValue, BoundaryConditionType bcType, BcProperty bcProperty)
        {
            return (double)SpecialResultsModule.GetValueInfoForBCType(bcType, bcProperty).ConvertFrom(origValue, SrDesignParameterHelper.GetDocUnits());
        }

        /// <summary>
        /// Returns false and reports a status message for every rejection. value is set to 0 before
        /// any parse, so it is assigned on every path.
        /// </summary>
        internal static bool IsValidValue(string valueToParse, IParameterData parameterData, IUnits units, out double value)
        {
            Argument.IsNotNull("parameterData", parameterData);

            value = 0;
            // Without a ValueInfo<double>, the text is parsed as a plain number in the current
            // culture, with no unit handling.
            if(!(parameterData.GetValueInfo() is ValueInfo<double> valueInfoDouble))
            {
                // A Count value type, unless IgnoreDimensionValueType is set, must parse as a
                // whole number of 0 or more; text such as 2.5 fails int.TryParse and is reported
                // as a format error.
                if(parameterData is IHasDesignParameterDimensionValueType hasValueType && !hasValueType.IgnoreDimensionValueType && hasValueType.DimensionValueType == DimensionValueType.Count)
                {
                    if(int.TryParse(valueToParse, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out int intValue))
                    {
                        if(intValue >= 0)
                        {
                            value = intValue;
                            return true;
                        }
                        else
                        {
                            // A negative count such as -1 parses but is rejected here.
                            Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.InvalidValueMustBeNonNegative);
                        }
                    }
                    else
                    {
                        Session.Current.StatusQueue.ReportStatus(string.Format(OblaLio.Properties.Resources.InvalidValueFormatString, valueToParse));
                    }
                    return false;
                }

                // If the parse fails, double.TryParse leaves value at 0 and the text is reported
                // as a format error.
                bool canParse = double.TryParse(valueToParse, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out value);
                if(!canParse)
                {
                    Session.Current.StatusQueue.ReportStatus(string.Format(OblaLio.Properties.Resources.InvalidValueFormatString, valueToParse));
                }
                return canParse;
            }

            // The ValueInfo parses the text against the given units.
            if(valueInfoDouble.TryParse(valueToParse, units, out value))
            {
                if(valueInfoDouble is PercentageValueInfo)
                {
                    // The parsed percentage is checked against 0 to 1 while the message names 0 to
                    // 100, so a parsed 1.5 is rejected.
                    if(value < 0 || value > 1)
                    {
                        Session.Current.StatusQueue.ReportStatus(string.Format(OblaLio.Properties.Resources.InvalidValueOutOfRange, 0, 100));
                        return false;
                    }
                }

                var hasValueType = parameterData as IHasDesignParameterDimensionValueType;
                // DisallowNegativeValue applies only when the parameter data implements
                // IHasDesignParameterDimensionValueType and only on this unit-aware path.
                if(hasValueType != null && hasValueType.DisallowNegativeValue && value < 0)
                {
                    Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.InvalidValueMustBeNonNegative);
                    return false;
                }

                return true;
            }
            else if(valueInfoDouble is VolumeValueInfo && double.TryParse(valueToParse, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out value))
            {
                // Reached when the unit-aware parse fails for a volume but the text is a bare
                // number in the current culture. That number is accepted as typed, with no unit
                // conversion, provided it is not negative.
                if(value < 0)
                {
                    Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.InvalidValueMustBeNonNegative);
                    return false;
                }
                return true;
            }
            else
            {
                Session.Current.StatusQueue.ReportStatus(string.Format(OblaLio.Properties.Resources.InvalidValueFormatString, valueToParse));
            }

            return false;
        }

        /// <summary>
        /// Nothing happens when the factory returns null for this parameter.
        /// </summary>
        private static void SetEvalValue(ISrDesignParameter parameter, int step, IInteractionWindow window)
        {
            var paramData = ParameterDataFactory.Create(parameter);
            if(paramData == null)
            {
                return;
            }
            paramData.TrySetEvalValue(step, window);
        }

        internal static IUnits GetDocUnits()
        {
            return ApolloUnits.GetDocUnits(InteractionWindow.ActiveWindow);
        }

        /// <summary>
        /// The parameter data's unit string wins; the string comes from the parameter's ValueType
        /// only when the factory returns null.
        /// </summary>
        public static string GetUnitStr(ISrDesignParameter parameter)
        {
            var window = InteractionWindow.ActiveWindow;
            if(window == null)
            {
                return string.Empty;
            }
            var reference = parameter.Reference;
            NativeContextHelper.GetNativeContext(window.RootContext, reference);
            var param = ParameterDataFactory.Create(parameter);
            if(param != null)
            {
                return param.GetUnitStr();
            }
            return GetUnitStr(parameter.ValueType);
        }

        public static string GetUnitStr(DimensionValueType? valueType)
        {
            if(!valueType.HasValue)
            {
                return string.Empty;
            }
            // GetValueInfo can still return null here for an unmapped type, and the next overload
            // turns that into an empty string.
            return GetUnitStr(GetValueInfo(valueType));
        }

        /// <summary>
        /// Area and volume append a superscript to the length symbol, so a length symbol of mm
        /// gives mm² and mm³. Any ValueInfo without a branch, or missing document units, gives an
        /// empty string.
        /// </summary>
        public static string GetUnitStr(ValueInfo valueInfo)
        {
            if(valueInfo == null)
            {
                return string.Empty;
            }

            var units = GetDocUnits();
            if(units == null)
            {
                return string.Empty;
            }

            string unitStr = string.Empty;
            if(valueInfo is AngleValueInfo)
            {
                return Angle.GetSymbol(units.AngularUnits);
            }
            else if(valueInfo is AreaValueInfo)
            {
                return units.LengthProperties.Symbol + "²";
            }
            else if(valueInfo is LengthValueInfo)
            {
                return units.LengthProperties.Symbol;
            }
            else if(valueInfo is MassValueInfo)
            {
                return units.MassSymbol;
            }
            else if(valueInfo is PercentageValueInfo)
            {
                return "%";
            }
            else if(valueInfo is VolumeValueInfo)
            {
                return units.LengthProperties.Symbol + "³";
            }
            return unitStr;
        }

        /// <summary>
        /// Each label is returned as a delegate, so the resource text is read when the delegate is
        /// invoked and not when it is made. An id without a case yields an empty string.
        /// </summary>
        public static Func<string> GetSecondaryValueLabelProvider(SrDesignParameterValueId valueId)
        {
            switch(valueId)
            {
                case SrDesignParameterValueId.BearingForceMagnitude:
                    return (() =>  { return OblaLio.Properties.Resources.SrBcNodeMagnitude; });
                case SrDesignParameterValueId.BearingForceX:
                    return (() => { return "X"; });
                case SrDesignParameterValueId.BearingForceY:
                    return (() => { return "Y"; });
                case SrDesignParameterValueId.BearingForceZ:
                    return (() => { return "Z"; });
                case SrDesignParameterValueId.BearingOriginX:
                    return (() => { return $"{OblaLio.Properties.Resources.SrBcNodeOrigin} X"; });
                case SrDesignParameterValueId.BearingOriginY:
                    return (() => { return $"{OblaLio.Properties.Resources.SrBcNodeOrigin} Y"; });
                case SrDesignParameterValueId.BearingOriginZ:
                    return (() => { return $"{OblaLio.Properties.Resources.SrBcNodeOrigin} Z"; });
                case SrDesignParameterValueId.SwirlInletVelocity:
                    return (() => { return OblaLio.Properties.Resources.SrBcNodeSwirlInletVelocity; });
                case SrDesignParameterValueId.FilmCoefficient:
                    return (() => { return OblaLio.Properties.Resources.SrBcNodeFilmCoefficient; });
                case SrDesignParameterValueId.AmbientTemperature:
                    return (() => { return OblaLio.Properties.Resources.SrBcNodeAmbientTemp; });
                case SrDesignParameterValueId.RadiationEmissivity:
                    return (() => { return OblaLio.Properties.Resources.SrBcNodeEmissivity; });
                case SrDesignParameterValueId.RadiationSinkTemperature:
                    return (() => { return OblaLio.Properties.Resources.SrBcNodeFarfieldTemp; });
                case SrDesignParameterValueId.TopoOptTargetVolume:
                    return (() => { return OblaLio.Properties.Resources.TopologyOptimizationTargetVolumeNode; });
                case SrDesignParameterValueId.TopoOptVolumeReduction:
                    return (() => { return OblaLio.Properties.Resources.TopologyOptimizationReductionPercentageNode; });
                case SrDesignParameterValueId.TopoOptMaximumThickness:
                    return (() => { return OblaLio.Properties.Resources.TopologyOptimizationMaximumThickness; });
                case SrDesignParameterValueId.TopoOptBcInflation:
                    return (() => { return OblaLio.Properties.Resources.TopologyOptimizationBcInflationNode; });
                case SrDesignParameterValueId.TopoOptMaxIteration:
                    return (() => { return OblaLio.Properties.Resources.TopologyOptimizationMaxNumIterations; });
                case SrDesignParameterValueId.TopoOptPercentCompliance:
                    return (() => { return OblaLio.Properties.Resources.TopologyOptimizationPercentComplianceIncrease; });
                case SrDesignParameterValueId.TopoOptTargetFrequency:
                    return (() => { return OblaLio.Properties.Resources.TopologyOptimizationTargetFrequency; });
                case SrDesignParameterValueId.SolverOptionFidelity:
                    return (() => { return OblaLio.Properties.Resources.SrSolverOptionLabelFidelity; });
                default:
                    return (() => { return string.Empty; });
            }
        }

        /// <summary>
        /// BearingForceMagnitude gets no suffix. Any other ValueId appends its secondary label, so
        /// a label of Load with BearingForceX gives Load (X).
        /// </summary>
        public static string GetString(ISrDesignParameter param)
        {
            var stringFromValue = GetStringFromParamRef(param);
            if(param.ValueId.HasValue && param.ValueId.Value != SrDesignParameterValueId.BearingForceMagnitude)
            {
                return string.Format("{0} ({1})", stringFromValue, SrDesignParameterHelper.GetSecondaryValueLabelProvider(param.ValueId.Value).Invoke());
            }
            return stringFromValue;
        }

        /// <summary>
        /// A rejected parameter or Reference gives an empty string. A null or empty label from the
        /// parameter data falls back to the generic sweep parameter label.
        /// </summary>
        private static string GetStringFromParamRef(ISrDesignParameter parameter)
        {
            if(!NominalHelper.IsAlive(parameter) || !NominalHelper.IsAlive(parameter.Reference))
            {
                return string.Empty;
            }

            var paramData = ParameterDataFactory.Create(parameter);
            string label = string.Empty;

            if(paramData != null)
            {
                label = paramData.GetLabel();
            }

            if(!string.IsNullOrEmpty(label))
            {
                return label;
            }

            return OblaLio.Properties.Resources.ParameterSweepParameterLabel;
        }

        /// <summary>
        /// Follows the same branch order as TryGetCalculatorValueInCurrentUnit: frequency for modal
        /// frequency calculators, then a volume unit only for a scalar total over a volume or part
        /// domain, then the result type's unit with the length exponent from
        /// GetLengthUnitExpModifier.
        /// </summary>
        public static string GetCalculatorUnitStr(ISpecialResultsCalculation calc)
        {
            if(calc.Monitor.Calculator is IApolloModalFrequencyCalculator)
            {
                // The abbreviation comes from ApolloUnits.FrequencyResultUnit and does not depend
                // on the document units.
                return UnitsNet.Frequency.GetAbbreviation(ApolloUnits.FrequencyResultUnit);
            }

            if(!(calc.Monitor.Calculator is IApolloDataCalculator monitor))
            {
                return string.Empty;
            }

            ResultType resultType = monitor.ResultType;
            var docUnits = GetDocUnits();
            if(docUnits == null)
            {
                return string.Empty;
            }
            IApolloCalculatorDomain domain = monitor.GetCalculationDomain();
            // Volume is handled before the exponent path because its unit comes from
            // ApolloUnits.VolumeResultUnit and not from the result type.
            if(resultType == ResultType.Volume)
            {
                if((domain is IApolloVolumeDomain || domain is IApolloPartDomain) &&
                    monitor.Integrant == IntegrantType.Scalar && monitor.DiscreteOperator == DiscreteOperatorType.None && monitor.StatisticalOperator == StatisticalOperatorType.Total)
                {
                    return UnitsNet.Volume.GetAbbreviation(ApolloUnits.VolumeResultUnit);
                }

                // Any other volume setup has no unit string.
                return string.Empty;
            }

            var expModifier = GetLengthUnitExpModifier(domain, monitor.DiscreteOperator, monitor.StatisticalOperator);
            return ApolloUnits.GetResultTypeUnitStr(InteractionWindow.ActiveWindow, resultType, expModifier);
        }

        /// <summary>
        /// When valueToConvert is given, it is used in place of calc.Value; with neither, the
        /// method returns false and calcValue stays NaN. Modal frequency values are returned
        /// unchanged.
        /// </summary>
        public static bool TryGetCalculatorValueInCurrentUnit(ISpecialResultsCalculation calc, double? valueToConvert, out double calcValue)
        {
            calcValue = double.NaN;
            if(calc.Monitor.Calculator is IApolloModalFrequencyCalculator)
            {
                if(valueToConvert.HasValue)
                {
                    calcValue = valueToConvert.Value;
                }
                else if(calc.Value.HasValue)
                {
                    calcValue = calc.Value.Value;
                }
                else
                {
                    return false;
                }
                return true;
            }

            if(!(calc.Monitor.Calculator is IApolloDataCalculator monitor))
            {
                return false;
            }

            ResultType resultType = monitor.ResultType;
            var docUnits = GetDocUnits();
            if(docUnits == null)
            {
                return false;
            }

            double outValue = 0;
            if(valueToConvert != null)
            {
                // From here on calcValue holds the raw value, so a later false return leaves it
                // unconverted rather than NaN.
                calcValue = outValue = valueToConvert.Value;
            }
            else if(calc.Value.HasValue)
            {
                calcValue = outValue = calc.Value.Value;
            }
            else
            {
                return false;
            }

            IApolloCalculatorDomain domain = monitor.GetCalculationDomain();
            // A volume result is only converted for a scalar total over a volume or part domain,
            // from cubic metres. Any other volume setup reports failure.
            if(resultType == ResultType.Volume)
            {
                if((domain is IApolloVolumeDomain || domain is IApolloPartDomain) && monitor.Integrant == IntegrantType.Scalar && monitor.DiscreteOperator == DiscreteOperatorType.None && monitor.StatisticalOperator == StatisticalOperatorType.Total)
                {
                    calcValue = ApolloUnits.GetValueInCurrentUnit(outValue, QuantityType.Volume, UnitsNet.Units.VolumeUnit.CubicMeter);
                    return true;
                }
                return false;
            }
            var expModifier = GetLengthUnitExpModifier(domain, monitor.DiscreteOperator, monitor.StatisticalOperator);
            return ApolloUnits.TryGetValueInCurrentUnit(resultType, expModifier, outValue, out calcValue);
        }

        /// <summary>
        /// Adds up the length powers of the operator and of the integration. Gradient, divergence
        /// and curl subtract one and Laplacian subtracts two. A Total over a polyline adds one,
        /// over a plane, surface or polygon group two, and over a volume or part three. For
        /// example, a gradient totalled over a surface gives -1 + 2 = 1, while a point domain or
        /// any statistic other than Total adds nothing.
        /// </summary>
        private static int GetLengthUnitExpModifier(IApolloCalculatorDomain domain, DiscreteOperatorType discreteOperatorType, StatisticalOperatorType statOperatorType)
        {
            int expModifier = 0;
            switch(discreteOperatorType)
            {
                case DiscreteOperatorType.Gradient:
                case DiscreteOperatorType.Divergence:
                case DiscreteOperatorType.Curl:
                    expModifier += -1;
                    break;
                case DiscreteOperatorType.Laplacian:
                    expModifier += -2;
                    break;
                case DiscreteOperatorType.Magnitude:
                {
                    break;
                }
                case DiscreteOperatorType.None:
                {
                    break;
                }
            }

            if(statOperatorType == StatisticalOperatorType.Total && !(domain is IApolloPointDomain))
            {
                if(domain is IApolloPolylineDomain)
                {
                    expModifier += 1;
                }
                else if(domain is IApolloPlaneDomain || domain is IApolloSurfaceDomain || domain is IApolloPolygonGroupDomain)
                {
                    expModifier += 2;
                }
                else if(domain is IApolloVolumeDomain || domain is IApolloPartDomain)
                {
                    expModifier += 3;
                }
            }
            return expModifier;
        }

        /// <summary>
        /// Returns true if the boundary condition is included in the active topology optimization settings
        /// </summary>
        /// <param name="bc">boundary condition to check</param>
        /// <returns>true if the boundary condition is in the active topology optimization settings</returns>
        public static bool IsInActiveTopoOpt(INominalBoundaryCondition bc)
        {
            // The check is whether the active topology optimization's SolutionSettings keys
            // include the boundary condition's parent solution; with no active one the result is
            // false.
            var topoOptData = SpecialResultsFoundation.TopologyOptimization.TopologyOptimizationSessionManager.Instance.GetActive(bc.Context.Document);
            return topoOptData != null && topoOptData.SolutionSettings.Keys.Contains(bc.ParentSolution);
        }

        /// <summary>
        /// Checks for parameters that should not be swept. For parameters that cannot be swept,
        /// return a reason why along with the corresponding ISrDesignParameter. If the intent was
        /// to cancel the sweep and return to the Simulation, we could return a boolean instead of
        /// producing these strings, but we would still show a warning icon in the treeview.
        /// </summary>
        /// <returns>Dictionary mapping parameters to their warning strings</returns>
        public static IDictionary<ISrDesignParameter, string> GetInactiveParameters(ISrParameterStudy study)
        {
            // Returns null for a study that NominalHelper.IsAlive rejects. Otherwise each
            // parameter gets at most one entry, and parameters whose Reference is neither a
            // boundary condition nor topology optimization data are never listed.
            if (!NominalHelper.IsAlive(study))
            {
                return null;
            }

            IDictionary<ISrDesignParameter, string> inactiveParamReasons = new Dictionary<ISrDesignParameter, string>();

            foreach (var parameter in study.Parameters)
            {
                var parameterRef = parameter.Reference;
                if (parameterRef is INominalBoundaryCondition bc)
                {
                    // A time-varying boundary condition under a transient solver is reported
                    // first. Only otherwise is it checked for lying outside both the active
                    // solution and the active topology optimization.
                    if (MainForm.Instance.SpecialResults.Solver is IApolloTransientSolver &&
                        TimeableSolutionItemHelper.GetTimeDataDefinitionPairs(bc).Any())
                    {
                        inactiveParamReasons.Add(parameter, Resources.SrParameterSweepContainsTimeVaryingBc);
                    }
                    else if (!bc.IsInActiveSolution && !IsInActiveTopoOpt(bc))
                    {
                        inactiveParamReasons.Add(parameter, Resources.SrParameterSweepNotInActiveSolution);
                    }
                }
                else if(parameterRef is ITopologyOptimizationData topoOptData)
                {
                    // The continue statements limit a parameter to its first reason.
                    if(!SpecialResultsFoundation.TopologyOptimization.ApolloTopologyOptimizationInstance.IsEnabled || !topoOptData.IsActive)
                    {
                        inactiveParamReasons.Add(parameter, Resources.SrParameterSweepTopoOptDisabled);
                        continue;
                    }

                    // The study's Parent must be a key of SolutionSettings.
                    if (!topoOptData.SolutionSettings.TryGetValue(study.Parent, out var settings))
                    {
                        inactiveParamReasons.Add(parameter, Resources.SrParameterSweepTopoOptNotContainSolution);
                        continue;
                    }

                    // Without a ValueId no constraint check applies. BcInflation, MaxIteration and
                    // any id without a case count as enabled; the other five ids need their
                    // optional value to be set.
                    if (parameter.ValueId.HasValue)
                    {
                        bool paramOptionEnabled = true;
                        switch(parameter.ValueId.Value)
                        {
                            case SrDesignParameterValueId.TopoOptTargetVolume:
                                paramOptionEnabled = topoOptData.TargetVolume.HasValue;
                                break;
                            case SrDesignParameterValueId.TopoOptVolumeReduction:
                                paramOptionEnabled = topoOptData.VolumeReduction.HasValue;
                                break;
                            case SrDesignParameterValueId.TopoOptMaximumThickness:
                                paramOptionEnabled = topoOptData.MaximumThickness.HasValue;
                                break;
                            case SrDesignParameterValueId.TopoOptPercentCompliance:
                                paramOptionEnabled = topoOptData.ComplianceIncrease.HasValue;
                                break;
                            case SrDesignParameterValueId.TopoOptTargetFrequency:
                                paramOptionEnabled = topoOptData.TargetFrequency.HasValue;
                                break;
                            case SrDesignParameterValueId.TopoOptBcInflation:
                            case SrDesignParameterValueId.TopoOptMaxIteration:
                                break;
                        }
                        if(!paramOptionEnabled)
                        {
                            inactiveParamReasons.Add(parameter, Resources.SrParameterSweepTopoOptNotContainConstraint);
                        }
                    }
                }
            }

            return inactiveParamReasons;
        }

        /// <summary>
        /// Static, so a single value is shared by every caller.
        /// </summary>
        internal static Flag IgnoreCommandCompleted = false;
    }
}
