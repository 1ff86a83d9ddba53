/*
 * Supplies the data behind time-varying boundary conditions: column headers for a table of values,
 * the samples and intervals stored on a condition, and samples read from a text file. Loaded and
 * imported data share one shape: a dictionary from time to the quantities at that time, in the
 * order BcQuantityHelper.GetQuantitiesFromBc gives for the condition. Import checks each value
 * with IsValidValue and builds it in the document's current units through QuantityHelper. Format
 * errors stop the import with an error box. Duplicate or negative times only drop the row and
 * report one status message each.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class TimeVaryingBcDataHelper
    {
        /// <summary>
        /// Returns a fixed label for a column where the condition type defines one: vector
        /// components, convection and radiation fields, swirl velocity or origin coordinates.
        /// Otherwise it uses the LongName of the quantity's value info, with a generic label as a
        /// last resort. When no fixed label applies, quantities must have an entry at index.
        /// </summary>
        public static string GetColumnHeader(INominalBoundaryCondition bc, int index, UnitsNet.IQuantity[] quantities, OblaLio.Numeric.IUnits units)
        {
            switch (index)
            {
                case 0:
                    if (bc.IsVectorBC)
                        return "X";

                    if (bc is IFullConvectionCondition || bc is IFullConvectionRadiationCondition)
                        return OblaLio.Properties.Resources.SrBcNodeFilmCoefficient;

                    break;

                case 1:
                    if (bc.IsVectorBC)
                        return "Y";

                    if (bc is IFullConvectionCondition || bc is IFullConvectionRadiationCondition)
                        return OblaLio.Properties.Resources.SrBcNodeAmbientTemp;

                    break;

                case 2:
                    if (bc.IsVectorBC)
                        return "Z";

                    if (bc is IFullConvectionRadiationCondition)
                        return OblaLio.Properties.Resources.SrBcNodeEmissivity;

                    break;

                case 3:
                    // For remote forces and rotational velocities, columns 3 to 5 hold the origin
                    // coordinates.
                    if (bc is IRemoteForceCondition || bc is IRotationalVelocityCondition)
                        return $@"{OblaLio.Properties.Resources.SrBcNodeOrigin} X";

                    if (bc is ISwirlInletCondition)
                        return OblaLio.Properties.Resources.SrBcNodeSwirlInletVelocity;

                    if (bc is IFullConvectionRadiationCondition)
                        return OblaLio.Properties.Resources.SrBcNodeFarfieldTemp;

                    break;

                case 4:
                    if (bc is IRemoteForceCondition || bc is IRotationalVelocityCondition)
                        return $@"{OblaLio.Properties.Resources.SrBcNodeOrigin} Y";

                    break;

                case 5:
                    if (bc is IRemoteForceCondition || bc is IRotationalVelocityCondition)
                        return $@"{OblaLio.Properties.Resources.SrBcNodeOrigin} Z";

                    break;
            }

            //get the field name
            var vi = SpecialResultsValueInfoHelper.GetValueInfoFromQuantity(quantities[index]) as OblaLio.Numeric.ValueInfo;
            if (vi != null)
                return vi.LongName;

            return OblaLio.Properties.Resources.TimeVaryingBcValue;
        }

        /// <summary>
        /// Returns one entry per time whose value can be read, together with the condition's
        /// intervals. Returns null when bc is null or has no times or no intervals, so data never
        /// comes back without intervals.
        /// </summary>
        public static Tuple<IDictionary<double, UnitsNet.IQuantity[]>, IList<BcTimeInterval>> LoadDataFromBC(INominalBoundaryCondition bc)
        {
            if (bc == null)
                return null;

            var times = SpecialResultsFoundation.TimeableSolutionItemHelper.GetTimesForTimedObject(bc);
            if (times == null || !times.Any())
                return null;

            IDictionary<double, UnitsNet.IQuantity[]> loadedData = new Dictionary<double, UnitsNet.IQuantity[]>();
            foreach (var time in times)
            {
                UnitsNet.IQuantity[] values;
                SpecialResultsFoundation.IApolloDataDefinition dataDefinition;
                // Times whose value cannot be read are left out rather than failing the load.
                if (SpecialResultsFoundation.TimeableSolutionItemHelper.TryGetValueAtTime(bc, time, out values, out dataDefinition))
                {
                    loadedData.Add(time, values);
                }
            }

            var timeIntervals = SpecialResultsFoundation.TimeableSolutionItemHelper.GetTimeObjectIntervals(bc);
            if (timeIntervals == null || !timeIntervals.Any())
                return null;

            IList<BcTimeInterval> loadedIntervals = new List<BcTimeInterval>();
            foreach (var interval in timeIntervals)
            {
                loadedIntervals.Add(BcTimeInterval.Create(interval.StartTime, interval.EndTime));
            }

            return new Tuple<IDictionary<double, UnitsNet.IQuantity[]>, IList<BcTimeInterval>>(loadedData, loadedIntervals);
        }

        /// <summary>
        /// Each line is a time followed by values in the order of the condition's quantities. Lines
        /// starting with // are skipped. A .txt file is split on tabs and any other extension on
        /// commas. Values beyond the quantity count are ignored, and a row with fewer values yields
        /// a shorter array. Returns null if the file is missing or any row fails.
        /// </summary>
        public static IDictionary<double, UnitsNet.IQuantity[]> GetDataFromFile(string filePath, INominalBoundaryCondition bc)
        {
            if (!File.Exists(filePath))
                return null;

            Dictionary<double, UnitsNet.IQuantity[]> importData = new Dictionary<double, UnitsNet.IQuantity[]>();
            bool hasDuplicateTime = false;
            bool hasNegativeTime = false;

            try
            {
                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    using (TextReader reader = new StreamReader(stream))
                    {
                        for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                        {
                            if (line.StartsWith(@"//"))
                                continue;

                            var file = new FileInfo(filePath);
                            string[] words = file.Extension.ToLower() == ".txt" ? line.Split('\t') : line.Split(',');
                            
                            // A row needs a time and at least one value: for example, "0.5" alone
                            // fails here while "0.5,10" passes.
                            if (words.Length < 2)
                            {
                                UIMessageBox.Show(OblaLio.Properties.Resources.TimeVayringBcFileImportFormatError, System.Windows.Forms.MessageBoxIcon.Error);
                                return null;
                            }

                            var timeString = words[0];
                            var valuesString = new string[words.Length - 1];
                            for (int i = 1; i < words.Length; i++)
                            {
                                valuesString[i - 1] = words[i];
                            }

                            // Only the time and the first value are checked for emptiness; a later
                            // empty value is left to IsValidValue.
                            if (string.IsNullOrEmpty(timeString) || string.IsNullOrEmpty(valuesString[0]))
                            {
                                UIMessageBox.Show(OblaLio.Properties.Resources.TimeVayringBcFileImportFormatError, System.Windows.Forms.MessageBoxIcon.Error);
                                return null;
                            }

                            double time;
                            if (!double.TryParse(timeString, out time))
                            {
                                UIMessageBox.Show(OblaLio.Properties.Resources.TimeVayringBcFileImportFormatError, System.Windows.Forms.MessageBoxIcon.Error);
                                return null;
                            }

                            var quantities = BcQuantityHelper.GetQuantitiesFromBc(bc);
                            var units = SpecialResultsFoundation.ApolloUnits.GetDocUnits(bc.Context.Document);
                            List<UnitsNet.IQuantity> importValues = new List<UnitsNet.IQuantity>();

                            for (int index = 0; index < valuesString.Length; index++)
                            {
                                if (index > quantities.Length -1)
                                    break;

                                double value;
                                // With getAsParsedValue set, a plain number is kept as written,
                                // and GetQuantityWithCurrentValue then reads it as being in the
                                // document's current unit.
                                if (!IsValidValue(valuesString[index], quantities[index], units, out value, true))
                                {
                                    UIMessageBox.Show(OblaLio.Properties.Resources.TimVaryingBcImportInvalidValue, System.Windows.Forms.MessageBoxIcon.Error);
                                    return null;
                                }

                                var quantity = QuantityHelper.GetQuantityWithCurrentValue(value, quantities[index], units);
                                if (quantity == null)
                                {
                                    UIMessageBox.Show(OblaLio.Properties.Resources.TimeVaryingBcFileImportFailed, System.Windows.Forms.MessageBoxIcon.Error);
                                    return null;
                                }
                                
                                importValues.Add(quantity);
                            }
                            // The whole row is parsed before these checks, so a bad value in a
                            // duplicate or negative row still aborts the import. For a repeated
                            // time, the first row is kept.
                            UnitsNet.IQuantity[] duplicateValues;
                            if (importData.TryGetValue(time, out duplicateValues))
                            {
                                hasDuplicateTime = true;
                                continue;
                            }
                            else if (time < 0)
                            {
                                hasNegativeTime = true;
                                continue;
                            }

                            importData.Add(time, importValues.ToArray());
                        }
                    }
                }

                return importData;
            }
            catch (IOException ex)
            {
                Trace.WriteLine(ex.Message);
                UIMessageBox.Show(OblaLio.Properties.Resources.TimeVaryingBcImportFileAccessError, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                // The finally block runs on every exit, including the early null returns, so these
                // notices are also reported when the import fails.
                if (hasDuplicateTime)
                    Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.TimeVaryingBcImportDuplicateTime);

                if (hasNegativeTime)
                    Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.TimeVaryingBcImportNegativeTime);
            }
        }

        /// <summary>
        /// Parses valueToParse twice: as a plain number in the current culture, and through the
        /// quantity's value info, which understands units. Without value info the plain parse
        /// decides. Otherwise validity always comes from the value info parse, even when the plain
        /// number is returned.
        /// </summary>
        public static bool IsValidValue(string valueToParse, UnitsNet.IQuantity qty, OblaLio.Numeric.IUnits units, out double value, bool getAsParsedValue = false)
        {
            value = 0;

            var valueInfo = SpecialResultsValueInfoHelper.GetValueInfoFromQuantity(qty) as OblaLio.Numeric.ValueInfo<double>;
            bool success;
            double result;
            success = double.TryParse(valueToParse, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out result);
            if (valueInfo == null)
            {
                value = result;
                return success;
            }
            double parsedValue;
            var isValid = valueInfo.TryParse(valueToParse, units, out parsedValue);

            // With getAsParsedValue set, the number as written is returned. When only the
            // unit-aware parse reads it, e.g. "5 kPa", its value is given in the document units.
            value = getAsParsedValue? (success ? result : valueInfo.ConvertTo(parsedValue, units)) : parsedValue;
            return isValid;
        }
    }
}
