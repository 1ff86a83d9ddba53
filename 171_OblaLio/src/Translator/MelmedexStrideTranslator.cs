/*
 * Runs the Stride translator as an external process through a TranslationWorker. It builds the
 * command line from the caller's arguments plus a source unit scale, destination units, thread
 * count and logging flags. Unit names map to scale factors in millimetres per unit, and the same
 * mapping feeds TranslatorExportUnits. After the process returns, the options and log files are
 * deleted.
 */
namespace OblaLio.Translator
{
    using System;
    using System.Globalization;
    using System.IO;
    using OblaLio.TranslatorUtilities;

    public class MelmedexStrideTranslator : OblaLioTranslator
    {
        readonly int numThreads = 1;

        public MelmedexStrideTranslator(TranUtil.SuffixAndType suffixAndType, ModelerImplementation modeler,
                                     string translatorDirectory, bool interactive)
            : base(suffixAndType, modeler, translatorDirectory, interactive)
        {
            // One thread is used on up to four cores; above that, all cores but one are used, so
            // eight cores give 7.
            var numCores = Environment.ProcessorCount;

            if (numCores > 4)
            {
                numThreads = numCores - 1;
            }

            StrideSourceUnits = "M";
            StrideDestinationUnits = "M";
        }

        /// <summary>
        /// Returns an empty string rather than throwing when the executable is absent, and writes a
        /// trace line.
        /// </summary>
        public override string GetTranslatorExeName()
        {
            var path = Path.Combine(TranslationEnvironment.GetScTranslatorFolder(FileType), ExeName);
            if (File.Exists(path))
            {
                return path;
            }
            else
            {
                System.Diagnostics.Trace.WriteLine("ERROR: Translator excutable not found at: " + path);
                return "";
            }
        }

        public override TranslatorExitCode Run(TranslatorArguments transArgs)
        {
            //Put together process arguments
            string sourceUnitScale = string.Empty;
            // The -iu flag is added only for a recognised unit name; otherwise the source scale is
            // left out.
            if (TryGetUnitScale(StrideSourceUnits, out double? unitScale))
            {
                sourceUnitScale = " -iu " + unitScale.Value.ToString(CultureInfo.InvariantCulture);
            }

            string destinationUnits = " -u " + TranslatorExportUnits.ToString(CultureInfo.InvariantCulture);
            // The -fallback flag is passed only when the application is not in Disco mode.
            string fallBackString = ApplicationHelper.Instance.IsDisco ? "" : " -fallback ";
            string processArgs = transArgs.ProcessArguments + $"{sourceUnitScale}"
                                + $"{destinationUnits} -mp {numThreads}{fallBackString} -show 1 " + $" -v -log \"{transArgs.LogFile}\"";
            // The worker is created on the first run and reused afterwards.
            if (TranslationWorker == null)
            {
                TranslationWorker = new TranslationWorker(TranslatorDirectory, string.Empty, false,
                                                          ExeType.Stride, FileType, Interactive, false, IsModelerParasolid());
            }

            var translatorExitCode = TranslationWorker.RunTranslatorProcess(transArgs, processArgs, false);

            // Both files are deleted whatever exit code the process returned.
            DeleteFile(transArgs.OptionsFile);
            DeleteFile(transArgs.LogFile);

            return translatorExitCode;
        }

        public string StrideSourceUnits { get; set; }
        public string StrideDestinationUnits { get; set; }

        bool TryGetUnitScale(string unitsString, out double? unitScale)
        {
            unitScale = null;
            // Factors are in millimetres per unit, for example "M" gives 1000 and "INCHES" gives
            // 25.4. Any other string returns false with a null scale.
            switch (unitsString)
            {
                case "MM":
                    unitScale = 1;
                    break;
                case "CM":
                    unitScale = 10;
                    break;
                case "M":
                    unitScale = 1000;
                    break;
                case "FEET":
                    unitScale = 304.79999999999995;
                    break;
                case "INCHES":
                    unitScale = 25.4;
                    break;
                default:
                    return false;
            }

            return true;
        }

        public override double TranslatorExportUnits
        {
            get
            {
                // An unrecognised destination unit falls back to the base class value.
                if (TryGetUnitScale(StrideDestinationUnits, out var unitScale))
                {
                    return unitScale.Value;
                }
                else
                {
                    return base.TranslatorExportUnits;
                }
            }
        }
    }
}
