/*
 * Converts SIwave simulation setups to and from XML. WriteXml builds an SIwaveSetup element. It
 * holds either a Custom block with the advanced, DC and DC advanced settings, or an SISimulation
 * or PISimulation element, followed by one FreqSweep element per sweep. Each sweep's type element
 * comes from FreqSweep.WriteFreqSweepTypeElement. ReadXml starts from a new SIwaveSetupInfo with
 * constructor defaults and walks the element's subtree with one switch on element names. It hands
 * the DC blocks and each sweep to nested subtree readers. Any value absent from the XML keeps its
 * default.
 */
namespace Melmedex.Prireza.EdbBuilderUtils
{
    using Melmedex.Prireza.SimSetupData.Data.SIwave;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;

    public class SIwaveSetupInfo : SimulationSetup
    {
        #region variable
        /// <summary>
        /// These are the strings stored in SimulationSettingsType; the private constructor prevents
        /// instances, so the class only supplies the constants.
        /// </summary>
        public sealed class SIwaveSimulationSettingsTypeStr
        {
            public const string OptimumSpeed = "OptimumSpeed";
            public const string Balanced = "Balanced";
            public const string OptimumAccuracy = "OptimumAccuracy";

            private SIwaveSimulationSettingsTypeStr() { }
        }

        /// <summary>
        /// Selects SISimulation when true and PISimulation when false when writing, but only if
        /// UseCustomSetup is false.
        /// </summary>
        public bool UseSISettings { get; set; }

        /// <summary>
        /// SIwaveSimulationSettingTypeStr
        /// </summary>
        public string SimulationSettingsType { get; set; }


        /// <summary>
        /// When true, WriteXml emits the Custom block instead of a mode element, so
        /// SimulationSettingsType is not written at all.
        /// </summary>
        public bool UseCustomSetup { get; set; }

        /// <summary>
        /// These three settings objects are created by the constructor, and both WriteXml and
        /// ReadXml dereference them without null checks.
        /// </summary>
        public SIWAdvancedSettings AdvancedSettings { get; set; }

        public SIWDCSettings DCSettings { get; set; }  // SIwaveDCSettings

        public SIWDCAdvancedSettings DCAdvancedSettings { get; set; }  // SIwaveDCAdvancedSettings
        #endregion

        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        public SIwaveSetupInfo()
        {
            // ReadXml starts from these defaults. A document with a Custom block and no mode
            // element therefore reads back with UseSISettings true and SimulationSettingsType
            // Balanced.
            UseSISettings = true;
            SimulationSettingsType = SIwaveSimulationSettingsTypeStr.Balanced;
            UseCustomSetup = false;
            AdvancedSettings = new SIWAdvancedSettings();
            DCSettings = new SIWDCSettings();
            DCAdvancedSettings = new SIWDCAdvancedSettings();
        }
        #endregion

        #region static method
        /// <summary>
        /// WriteXml
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="inf"></param>
        /// <returns></returns>
        public static XmlElement WriteXml(XmlDocument doc, SimulationSetup inf)
        {
            // inf must be an SIwaveSetupInfo. Otherwise info is null and the first access to info
            // throws NullReferenceException. The Name and FreqSweeps read through inf come from
            // the same object.
            SIwaveSetupInfo info = inf as SIwaveSetupInfo;

            XmlElement setup = doc.CreateElement("SIwaveSetup");
            // The version attribute is written, but ReadXml does not read it.
            setup.SetAttribute("schemaVersion", "1.0");
            // A null, empty or whitespace name is left out. ReadXml then gets null from the
            // missing Name attribute.
            if (!string.IsNullOrWhiteSpace(inf.Name))
                setup.SetAttribute("Name", inf.Name);

            // The custom branch is checked first, so UseSISettings only matters when
            // UseCustomSetup is false.
            if (info.UseCustomSetup)
            {
                XmlElement custom = doc.CreateElement("Custom");

                // Convert.ToString writes booleans as True or False, which Convert.ToBoolean in
                // ReadXml accepts back. String settings are written exactly as stored.
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "CoplaneCoupling", Convert.ToString(info.AdvancedSettings.IncludeCoPlaneCoupling));
                // ReadXml maps this element name back to the same property, so the element name
                // and the property must be renamed together.
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "IntraPlaneCoupling", Convert.ToString(info.AdvancedSettings.IncludeInterPlaneCoupling));
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "SplitPlaneCoupling", Convert.ToString(info.AdvancedSettings.IncludeSplitPlaneCoupling));
                // CavityFieldCoupling maps to IncludeFringeCoupling in both directions.
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "CavityFieldCoupling", Convert.ToString(info.AdvancedSettings.IncludeFringeCoupling));
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "TraceCoupling", Convert.ToString(info.AdvancedSettings.IncludeTraceCoupling));
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "CrossTalkThreshold", info.AdvancedSettings.XtalkThreshold);
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "MinVoidArea", info.AdvancedSettings.MinVoidArea);
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "MinPadAreaToMesh", info.AdvancedSettings.MinPadAreaToMesh);
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "MinPlaneAreaToMesh", info.AdvancedSettings.MinPlaneAreaToMesh);
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "SnapLengthThreshold", info.AdvancedSettings.SnapLengthThreshold);
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "AutomaticMeshRefinement", Convert.ToString(info.AdvancedSettings.MeshAutoMatic));
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "MeshRefinementFrequency", info.AdvancedSettings.MeshFrequency);
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "TraceReturnCurrentDistribution", Convert.ToString(info.AdvancedSettings.ReturnCurrentDistribution));
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "IncludeVISourceConnections", Convert.ToString(info.AdvancedSettings.IncludeVISources));
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "AddInfiniteGroundPlaneBelowStackup", Convert.ToString(info.AdvancedSettings.IncludeInfGnd));
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "InfiniteGroundPlaneDistanceBelow", info.AdvancedSettings.InfGndLocation);
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "PerformERC", Convert.ToString(info.AdvancedSettings.PerformERC));
                SetupInfo.AppendChildElementWithInnerText(doc, custom, "ExcludeNonFunctionalPads", Convert.ToString(info.AdvancedSettings.IgnoreNonFunctionalPads));

                // The DC and DC advanced blocks are nested inside Custom, so they are written only
                // for custom setups.
                XmlElement svelemDC = doc.CreateElement("SIwaveDCSettings");
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDC, "ComputeInductance", Convert.ToString(info.DCSettings.ComputeInductance));
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDC, "UseDCCustomSettings", Convert.ToString(info.DCSettings.UseDCCustomSettings));
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDC, "PlotJV", Convert.ToString(info.DCSettings.PlotJV));
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDC, "ContactRadius", info.DCSettings.ContactRadius);
                custom.AppendChild(svelemDC);

                XmlElement svelemDCAdv = doc.CreateElement("SIwaveDCAdvancedSettings");
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDCAdv, "DcMinPlaneAreaToMesh", info.DCAdvancedSettings.DcMinPlaneAreaToMesh);
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDCAdv, "DcMinVoidAreaToMesh", info.DCAdvancedSettings.DcMinVoidAreaToMesh);
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDCAdv, "MaxInitMeshEdgeLength", info.DCAdvancedSettings.MaxInitMeshEdgeLength);
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDCAdv, "MeshBws", Convert.ToString(info.DCAdvancedSettings.MeshBws));
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDCAdv, "NumBwSides", Convert.ToString(info.DCAdvancedSettings.NumBwSides));
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDCAdv, "MeshVias", Convert.ToString(info.DCAdvancedSettings.MeshVias));
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDCAdv, "NumViaSides", Convert.ToString(info.DCAdvancedSettings.NumViaSides));
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDCAdv, "PerformAdaptiveRefinement", Convert.ToString(info.DCAdvancedSettings.PerformAdaptiveRefinement));
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDCAdv, "MinNumPasses", Convert.ToString(info.DCAdvancedSettings.MinNumPasses));
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDCAdv, "MaxNumPasses", Convert.ToString(info.DCAdvancedSettings.MaxNumPasses));
                // Doubles use the invariant culture, so 0.5 is written with a dot under any locale
                // and parses back in ReadXml, which uses the same culture.
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDCAdv, "PercentLocalRefinement", Convert.ToString(info.DCAdvancedSettings.PercentLocalRefinement, CultureInfo.InvariantCulture));
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDCAdv, "EnergyError", Convert.ToString(info.DCAdvancedSettings.EnergyError, CultureInfo.InvariantCulture));
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDCAdv, "RefineBws", Convert.ToString(info.DCAdvancedSettings.RefineBws));
                SetupInfo.AppendChildElementWithInnerText(doc, svelemDCAdv, "RefineVias", Convert.ToString(info.DCAdvancedSettings.RefineVias));
                custom.AppendChild(svelemDCAdv);

                setup.AppendChild(custom);
            }
            else if (info.UseSISettings)
            {
                // The mode is carried by the element name, and the settings type is its text; for
                // example, an SISimulation element containing Balanced.
                SetupInfo.AppendChildElementWithInnerText(doc, setup, "SISimulation", info.SimulationSettingsType);
            }
            else
            {
                SetupInfo.AppendChildElementWithInnerText(doc, setup, "PISimulation", info.SimulationSettingsType);
            }

            // Every entry must be an SIwaveFreqSweep. For any other subtype the as-cast yields
            // null, and the next line throws.
            foreach (FreqSweep fs in inf.FreqSweeps)
            {
                SIwaveFreqSweep freqSweep = fs as SIwaveFreqSweep;
                XmlElement elemfreqsweep = doc.CreateElement("FreqSweep");
                elemfreqsweep.SetAttribute("Name", freqSweep.Name);
                elemfreqsweep.SetAttribute("ComputeExactDCPoint", Convert.ToString(freqSweep.ComputeExactDCPoint));
                elemfreqsweep.SetAttribute("Use3DDDM", Convert.ToString(freqSweep.Use3DDDM));
                // The returned element is Interpolating or Discrete and wraps one LinearStep,
                // LinearCount, DecadeCount or Single element.
                XmlElement elemfsType = freqSweep.WriteFreqSweepTypeElement(doc);
                // RelativeErrorS goes on the Interpolating element only. ReadXml reads it from
                // there, so a discrete sweep keeps its default.
                if (!freqSweep.IsDiscrete)
                    elemfsType.SetAttribute("RelativeErrorS", freqSweep.RelativeErrorS);

                elemfreqsweep.AppendChild(elemfsType);
                setup.AppendChild(elemfreqsweep);
            }

            return setup;
        }

        /// <summary>
        /// ReadXml
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static SimulationSetup ReadXml(XmlReader reader)
        {
            // FreqSweeps gets a fresh list, so the result holds only the sweeps found in this XML.
            SIwaveSetupInfo setup = new SIwaveSetupInfo();
            setup.FreqSweeps = new List<FreqSweep>();

            // The reader must be positioned on the SIwaveSetup start element; the indexer returns
            // null if Name is absent.
            setup.Name = reader["Name"];

            // The subtree reader starts on SIwaveSetup itself, which falls to the default case.
            // Because Read descends into children, the elements inside Custom are reached by this
            // same loop and matched by the flat cases below.
            XmlReader readerOfSetup = reader.ReadSubtree();
            while (readerOfSetup.Read())
            {
                // IsStartElement filters out end tags, text and whitespace, so only opening tags
                // reach the switch.
                if (readerOfSetup.IsStartElement())
                {
                    switch (readerOfSetup.Name)
                    {
                        case "SISimulation":
                            {
                                setup.UseSISettings = true;
                                // Both mode elements set UseSISettings and the type, so if both
                                // appear the later one wins.
                                setup.SimulationSettingsType = SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup);
                                break;
                            }
                        case "PISimulation":
                            {
                                setup.UseSISettings = false;
                                setup.SimulationSettingsType = SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup);
                                break;
                            }
                        // This case only sets the flag; the following cases read Custom's children
                        // one by one as the loop descends into it.
                        case "Custom":
                            {
                                setup.UseCustomSetup = true;
                                break;
                            }
                        case "CoplaneCoupling":
                            // Convert.ToBoolean accepts True or False in any letter case. Other
                            // text throws a FormatException that is not caught here, so one bad
                            // value ends the whole read.
                            setup.AdvancedSettings.IncludeCoPlaneCoupling = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup));
                            break;
                        case "IntraPlaneCoupling":
                            setup.AdvancedSettings.IncludeInterPlaneCoupling = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup));
                            break;
                        case "SplitPlaneCoupling":
                            setup.AdvancedSettings.IncludeSplitPlaneCoupling = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup));
                            break;
                        case "CavityFieldCoupling":
                            setup.AdvancedSettings.IncludeFringeCoupling = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup));
                            break;
                        case "TraceCoupling":
                            setup.AdvancedSettings.IncludeTraceCoupling = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup));
                            break;
                        case "CrossTalkThreshold":
                            // String settings are stored as read, with no unit parsing or range
                            // check.
                            setup.AdvancedSettings.XtalkThreshold = SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup);
                            break;
                        case "MinVoidArea":
                            setup.AdvancedSettings.MinVoidArea = SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup);
                            break;
                        case "MinPadAreaToMesh":
                            setup.AdvancedSettings.MinPadAreaToMesh = SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup);
                            break;
                        case "MinPlaneAreaToMesh":
                            setup.AdvancedSettings.MinPlaneAreaToMesh = SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup);
                            break;
                        case "SnapLengthThreshold":
                            setup.AdvancedSettings.SnapLengthThreshold = SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup);
                            break;
                        case "AutomaticMeshRefinement":
                            setup.AdvancedSettings.MeshAutoMatic = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup));
                            break;
                        case "MeshRefinementFrequency":
                            setup.AdvancedSettings.MeshFrequency = SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup);
                            break;
                        case "TraceReturnCurrentDistribution":
                            setup.AdvancedSettings.ReturnCurrentDistribution = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup));
                            break;
                        case "IncludeVISourceConnections":
                            setup.AdvancedSettings.IncludeVISources = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup));
                            break;
                        case "AddInfiniteGroundPlaneBelowStackup":
                            setup.AdvancedSettings.IncludeInfGnd = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup));
                            break;
                        case "InfiniteGroundPlaneDistanceBelow":
                            setup.AdvancedSettings.InfGndLocation = SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup);
                            break;
                        case "PerformERC":
                            setup.AdvancedSettings.PerformERC = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup));
                            break;
                        case "ExcludeNonFunctionalPads":
                            setup.AdvancedSettings.IgnoreNonFunctionalPads = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(readerOfSetup));
                            break;
                        case "SIwaveDCSettings":
                            // The DC block gets its own subtree reader, and reading it to the end
                            // moves the shared underlying reader through the block. As a result,
                            // names such as ComputeInductance are matched only inside
                            // SIwaveDCSettings; anywhere else they fall to the outer default case.
                            XmlReader dcsr = readerOfSetup.ReadSubtree();
                            while (dcsr.Read())
                            {
                                if (dcsr.IsStartElement())
                                {
                                    switch (dcsr.Name)
                                    {
                                        case "ComputeInductance":
                                            setup.DCSettings.ComputeInductance = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(dcsr));
                                            break;
                                        case "UseDCCustomSettings":
                                            setup.DCSettings.UseDCCustomSettings = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(dcsr));
                                            break;
                                        case "PlotJV":
                                            setup.DCSettings.PlotJV = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(dcsr));
                                            break;
                                        case "ContactRadius":
                                            setup.DCSettings.ContactRadius = SetupInfo.ReadInnerXmlNoAdvance(dcsr);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }

                            break;
                        case "SIwaveDCAdvancedSettings":
                            // This block follows the same pattern as SIwaveDCSettings, so its
                            // child names are recognised only inside it.
                            XmlReader dcadv = readerOfSetup.ReadSubtree();
                            while (dcadv.Read())
                            {
                                if (dcadv.IsStartElement())
                                {
                                    switch (dcadv.Name)
                                    {
                                        case "DcMinPlaneAreaToMesh":
                                            setup.DCAdvancedSettings.DcMinPlaneAreaToMesh = SetupInfo.ReadInnerXmlNoAdvance(dcadv);
                                            break;
                                        case "DcMinVoidAreaToMesh":
                                            setup.DCAdvancedSettings.DcMinVoidAreaToMesh = SetupInfo.ReadInnerXmlNoAdvance(dcadv);
                                            break;
                                        case "MaxInitMeshEdgeLength":
                                            setup.DCAdvancedSettings.MaxInitMeshEdgeLength = SetupInfo.ReadInnerXmlNoAdvance(dcadv);
                                            break;
                                        case "MeshBws":
                                            setup.DCAdvancedSettings.MeshBws = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(dcadv));
                                            break;
                                        case "NumBwSides":
                                            // Integer settings use Convert.ToInt32, and
                                            // non-numeric text throws a FormatException that ends
                                            // the read.
                                            setup.DCAdvancedSettings.NumBwSides = Convert.ToInt32(SetupInfo.ReadInnerXmlNoAdvance(dcadv));
                                            break;
                                        case "MeshVias":
                                            setup.DCAdvancedSettings.MeshVias = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(dcadv));
                                            break;
                                        case "NumViaSides":
                                            setup.DCAdvancedSettings.NumViaSides = Convert.ToInt32(SetupInfo.ReadInnerXmlNoAdvance(dcadv));
                                            break;
                                        case "PerformAdaptiveRefinement":
                                            setup.DCAdvancedSettings.PerformAdaptiveRefinement = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(dcadv));
                                            break;
                                        case "MinNumPasses":
                                            setup.DCAdvancedSettings.MinNumPasses = Convert.ToInt32(SetupInfo.ReadInnerXmlNoAdvance(dcadv));
                                            break;
                                        case "MaxNumPasses":
                                            setup.DCAdvancedSettings.MaxNumPasses = Convert.ToInt32(SetupInfo.ReadInnerXmlNoAdvance(dcadv));
                                            break;
                                        case "PercentLocalRefinement":
                                            // The value is parsed with the invariant culture to
                                            // match WriteXml, so 0.5 reads back as one half on any
                                            // locale.
                                            setup.DCAdvancedSettings.PercentLocalRefinement = Convert.ToDouble(SetupInfo.ReadInnerXmlNoAdvance(dcadv), CultureInfo.InvariantCulture);
                                            break;
                                        case "EnergyError":
                                            setup.DCAdvancedSettings.EnergyError = Convert.ToDouble(SetupInfo.ReadInnerXmlNoAdvance(dcadv), CultureInfo.InvariantCulture);
                                            break;
                                        case "RefineBws":
                                            setup.DCAdvancedSettings.RefineBws = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(dcadv));
                                            break;
                                        case "RefineVias":
                                            setup.DCAdvancedSettings.RefineVias = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(dcadv));
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }

                            break;
                        case "FreqSweep":
                            {
                                // Each FreqSweep element yields a new sweep that starts with
                                // SIwaveFreqSweep's defaults, Name Sweep1 and RelativeErrorS 0.5,
                                // until the attributes and children below replace them.
                                SIwaveFreqSweep fs = new SIwaveFreqSweep();
                                // Attributes are read before ReadSubtree moves the reader. A
                                // missing boolean attribute gives null, which Convert.ToBoolean
                                // turns into false.
                                fs.Name = readerOfSetup["Name"];
                                fs.ComputeExactDCPoint = Convert.ToBoolean(readerOfSetup["ComputeExactDCPoint"]);
                                fs.Use3DDDM = Convert.ToBoolean(readerOfSetup["Use3DDDM"]);

                                // The sub-reader starts on the FreqSweep element itself, which
                                // falls to the default case, then visits the Interpolating or
                                // Discrete wrapper and the sweep-type element inside it.
                                XmlReader freqr = readerOfSetup.ReadSubtree();
                                while (freqr.Read())
                                {
                                    if (freqr.IsStartElement())
                                    {
                                        switch (freqr.Name)
                                        {
                                            case "Interpolating":
                                                // Only the Interpolating element carries
                                                // RelativeErrorS; a missing attribute sets it to
                                                // null.
                                                fs.IsDiscrete = false;
                                                fs.RelativeErrorS = freqr["RelativeErrorS"];
                                                break;
                                            case "Discrete":
                                                fs.IsDiscrete = true;
                                                break;
                                            case "LinearStep":
                                                fs.Type = FreqSweep.TypeStr.LinearStep;
                                                fs.Start = freqr["Start"];
                                                fs.Stop = freqr["Stop"];
                                                fs.Step = freqr["Step"];
                                                // The fields that do not belong to this type are
                                                // cleared because WriteFreqSweepTypeElement writes
                                                // the first non-empty value of Step, Count and
                                                // Single. A leftover Step would make a LinearCount
                                                // sweep write Step instead of Count.
                                                fs.Single = null;
                                                fs.Count = null;
                                                break;
                                            case "LinearCount":
                                                fs.Type = FreqSweep.TypeStr.LinearCount;
                                                fs.Start = freqr["Start"];
                                                fs.Stop = freqr["Stop"];
                                                fs.Count = freqr["Count"];
                                                fs.Step = null;
                                                fs.Single = null;
                                                break;
                                            case "DecadeCount":
                                                fs.Type = FreqSweep.TypeStr.DecadeCount;
                                                fs.Start = freqr["Start"];
                                                fs.Stop = freqr["Stop"];
                                                fs.Count = freqr["Count"];
                                                fs.Step = null;
                                                fs.Single = null;
                                                break;
                                            // A single value is element text, not an attribute,
                                            // which matches the InnerText that
                                            // WriteFreqSweepTypeElement writes.
                                            case "Single":
                                                fs.Type = FreqSweep.TypeStr.SingleValue;
                                                fs.Single = SetupInfo.ReadInnerXmlNoAdvance(freqr);
                                                fs.Start = null;
                                                fs.Stop = null;
                                                fs.Count = null;
                                                fs.Step = null;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }

                                // Each sweep is added after its whole subtree is read, so the
                                // sweeps keep document order.
                                setup.FreqSweeps.Add(fs);
                                break;
                            }
                        default:
                            break;
                    }
                }
            }

            // Elements with unknown names were skipped by the default cases, so extra content does
            // not fail the read.
            return setup;
        }
        #endregion
    }
}
