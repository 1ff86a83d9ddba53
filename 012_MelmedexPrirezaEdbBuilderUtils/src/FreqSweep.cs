/*
 * Models frequency sweeps for simulation setups and writes the XML element that describes a
 * sweep's type. FreqSweep holds the range as strings with units, plus a Type chosen from the
 * TypeStr constants. WriteFreqSweepTypeElement turns these into an Interpolating or Discrete
 * element that wraps one sweep-type element. HfssFreqSweep and SIwaveFreqSweep add solver-specific
 * settings and constructor defaults. SIwaveSetupInfo writes the SIwave settings around the element
 * this method returns.
 */
namespace Melmedex.Prireza.EdbBuilderUtils
{
    using System.Xml;

    /// <summary>
    /// Abstract Frequency Sweep
    /// </summary>
    public abstract class FreqSweep
    {
        /// <summary>
        /// These are the values Type is compared against by string equality, so a Type outside
        /// these four is written as a Single element.
        /// </summary>
        public sealed class TypeStr
        {
            public const string LinearStep = "Linear Step";
            public const string LinearCount = "Linear Count";
            public const string DecadeCount = "Decade Count";
            public const string SingleValue = "Single Value";

            private TypeStr() { }
        }

        public string Name { get; set; }
        /// <summary>
        /// Whether is a discrete sweep or an interpolating sweep.
        /// </summary>
        public bool IsDiscrete { get; set; }

        /// <summary>
        /// Start, Stop and Step hold text with units, such as 0GHz, and go into the XML unparsed.
        /// </summary>
        public string Type { get; set; }
        public string Start { get; set; }
        public string Stop { get; set; }
        public string Step { get; set; }
        public string Count { get; set; }
        public string Single { get; set; }

        /// <summary>
        /// Returns an element that belongs to doc but is not yet attached, so the caller must
        /// append it. Start and Stop are written when non-empty. After them, only the first
        /// non-empty value of Step, Count and Single is written, whatever Type says. For example,
        /// with Type LinearCount, Step 0.1GHz and Count 100, the output is a LinearCount element
        /// carrying a Step attribute.
        /// </summary>
        public XmlElement WriteFreqSweepTypeElement(XmlDocument doc)
        {
            XmlElement elemfsin = doc.CreateElement(this.IsDiscrete ? "Discrete" : "Interpolating");
            XmlElement sweepType;
            if (this.Type == FreqSweep.TypeStr.LinearStep)
            {
                sweepType = doc.CreateElement("LinearStep");
            }
            else if (this.Type == FreqSweep.TypeStr.LinearCount)
            {
                sweepType = doc.CreateElement("LinearCount");
            }
            else if (this.Type == FreqSweep.TypeStr.DecadeCount)
            {
                sweepType = doc.CreateElement("DecadeCount");
            }
            else
            {
                // This branch is reached for SingleValue and also for a null or unrecognised Type
                // string.
                sweepType = doc.CreateElement("Single");
            }

            if (!string.IsNullOrEmpty(this.Start))
                sweepType.SetAttribute("Start", this.Start);
            if (!string.IsNullOrEmpty(this.Stop))
                sweepType.SetAttribute("Stop", this.Stop);
            if (!string.IsNullOrEmpty(this.Step))
                sweepType.SetAttribute("Step", this.Step);
            else if (!string.IsNullOrEmpty(this.Count))
                sweepType.SetAttribute("Count", this.Count);
            else if (!string.IsNullOrEmpty(this.Single))
                sweepType.InnerText = this.Single;
            elemfsin.AppendChild(sweepType);
            return elemfsin;
        }
    }

    public class HfssFreqSweep : FreqSweep
    {
        public bool UseQ3DForDC { get; set; }
        public bool SaveFields { get; set; }
        public bool SaveRadFieldsOnly { get; set; }
        public string RelativeErrorS { get; set; }
        public bool UseErrorZ0 { get; set; }
        public string PercentErrorZ0 { get; set; }
        public bool EnforceCausality { get; set; }
        public bool EnforcePassivity { get; set; }
        public string PassivityTolerance { get; set; }

        public HfssFreqSweep()
        {
            this.Name = "Sweep1";
            this.IsDiscrete = false;
            // The defaults describe an interpolating linear sweep from 0GHz to 20GHz in 0.1GHz
            // steps, which is 200 steps.
            this.Type = FreqSweep.TypeStr.LinearStep;
            this.Start = "0GHz";
            this.Stop = "20GHz";
            this.Step = "0.1GHz";
            this.UseQ3DForDC = false;
            this.SaveFields = false;
            this.SaveRadFieldsOnly = false;
            this.RelativeErrorS = "0.5";
            this.UseErrorZ0 = false;
            this.PercentErrorZ0 = "1";
            this.EnforceCausality = false;
            this.EnforcePassivity = false;
            this.PassivityTolerance = "0.0001";
        }
    }

    public class SIwaveFreqSweep : FreqSweep
    {
        public bool ComputeExactDCPoint { get; set; }
        public bool Use3DDDM { get; set; }
        public string RelativeErrorS { get; set; }

        /// <summary>
        /// Type and the range fields stay null here, so a sweep that was never filled is written as
        /// an empty Single element.
        /// </summary>
        public SIwaveFreqSweep()
        {
            this.Name = "Sweep1";
            this.ComputeExactDCPoint = false;
            this.Use3DDDM = false;
            this.RelativeErrorS = "0.5";
        }
    }
}
