/*
 * Defines a setup base carrying a name and a list of frequency sweeps, plus a derived setup
 * holding adaptive, solver, defeature, via and curve-approximation settings, with conversion to
 * and from XML. WriteXml turns the derived setup into a detached Setup element. Flat values become
 * child elements with inner text, the three settings objects become nested groups, and each sweep
 * becomes a FreqSweep element. ReadXml walks a Setup subtree, switches on each start element's
 * name and opens nested subtree readers for the groups and sweeps. It assigns into the settings
 * objects the constructor creates. Basis order uses long names in memory but short tokens in XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Melmedex.Prireza.SimSetupData.Data;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    /// <summary>
    /// FreqSweeps is never set here and stays null until a caller or ReadXml assigns a list.
    /// </summary>
    public abstract class SimulationSetup
    {
        public string Name { get; set; }
        /// <summary>
        /// WriteXml iterates this list and expects each entry to be an HfssFreqSweep.
        /// </summary>
        public IList<FreqSweep> FreqSweeps { get; set; }
        
        protected SimulationSetup() {}

    } // SimulationSetup


    /// <summary>
    /// Most adaptive and solver values are plain strings that pass to and from XML without parsing;
    /// only flags and the numeric fields of the settings objects are converted.
    /// </summary>
    public class HfssSetupInfo : SimulationSetup
    {
        public string Fadapt { get; set; }
        public string MaxNumPasses { get; set; }
        public string MaxMagDeltaS { get; set; }
        public bool DoLambdaRefinement { get; set; }
        public bool UseDefaultLambdaTarget { get; set; }
        public string LambdaTarget { get; set; }
        public string MaxRefinementPerPass { get; set; }
        public string MinNumPasses { get; set; }
        public string MinConvergedPasses { get; set; }
        public string VoidAreaThreshold { get; set; }

        /// <summary>
        /// Long display values for BasisOrder; WriteXml maps each one to its first word, for
        /// example "Mixed Order" to "Mixed", and ReadXml maps it back.
        /// </summary>
        public sealed class BasisOrderTypeStr
        {
            public const string ZeroOrder = "Zero Order";
            public const string FirstOrder = "First Order";
            public const string SecondOrder = "Second Order";
            public const string MixedOrder = "Mixed Order";
            private BasisOrderTypeStr() {} 
        } // BasisOrderTypeStr

        /// <summary>
        /// Meant to hold one of the BasisOrderTypeStr values; any other value, including null, is
        /// written as an empty BasisOrder element.
        /// </summary>
        public string BasisOrder { get; set; }

        public bool UseIterativeSolver { get; set; }
        public string IterativeSolverRelativeResidual { get; set; }
        /// <summary>
        /// Created by the constructor; WriteXml dereferences it and ReadXml assigns into its
        /// members, so replacing it with null breaks both.
        /// </summary>
        public DefeatureSettings DefeatureSettings { get; set; }
        public ViaSettings ViaSettings { get; set; }
        public CurveApproxSettings CurveApprox { get; set; }

        /// <summary>
        /// Creates the three settings objects so WriteXml can read them and ReadXml can fill them
        /// in place. FreqSweeps and the string settings are left null.
        /// </summary>
        public HfssSetupInfo()
        {
            DoLambdaRefinement = true;
            UseDefaultLambdaTarget = true;
            UseIterativeSolver = false;
            DefeatureSettings = new DefeatureSettings();
            ViaSettings = new ViaSettings();
            CurveApprox = new CurveApproxSettings();
            // Override initial value.
            CurveApprox.ArcAngle = "15deg";
        }

        /// <summary>
        /// Requires inf to be an HfssSetupInfo with non-null FreqSweeps and settings objects; the
        /// as cast gives null for any other type, and the first settings access then throws. The
        /// returned element is not attached to doc.
        /// </summary>
        public static XmlElement WriteXml(XmlDocument doc, SimulationSetup inf)
        {
            HfssSetupInfo hfssSetup = inf as HfssSetupInfo;
            XmlElement simElem = doc.CreateElement("Setup");
            // schemaVersion is fixed at "1.0"; ReadXml does not look at it.
            simElem.SetAttribute("schemaVersion", "1.0");
            // Name is left out when null, empty or whitespace only; ReadXml then gets null from
            // reader["Name"].
            if (!string.IsNullOrWhiteSpace(inf.Name))
            {
                simElem.SetAttribute("Name", inf.Name);
            }
            // Adaptive settings
            SetupInfo.AppendChildElementWithInnerText(doc, simElem, "Fadapt", hfssSetup.Fadapt);
            // Adaptive values are written as stored, in this fixed order; ReadXml matches by
            // element name, so sibling order does not matter when reading back.
            SetupInfo.AppendChildElementWithInnerText(doc, simElem, "MaxNumPasses", hfssSetup.MaxNumPasses);
            SetupInfo.AppendChildElementWithInnerText(doc, simElem, "MaxMagDeltaS", hfssSetup.MaxMagDeltaS);
            // Flags become "True" or "False", which Convert.ToBoolean in ReadXml accepts in any
            // letter case.
            SetupInfo.AppendChildElementWithInnerText(doc, simElem, "DoLambdaRefinement", Convert.ToString(hfssSetup.DoLambdaRefinement));
            SetupInfo.AppendChildElementWithInnerText(doc, simElem, "UseDefaultLambdaTarget", Convert.ToString(hfssSetup.UseDefaultLambdaTarget));
            SetupInfo.AppendChildElementWithInnerText(doc, simElem, "LambdaTarget", hfssSetup.LambdaTarget);
            SetupInfo.AppendChildElementWithInnerText(doc, simElem, "MaxRefinementPerPass", hfssSetup.MaxRefinementPerPass);
            SetupInfo.AppendChildElementWithInnerText(doc, simElem, "MinNumPasses", hfssSetup.MinNumPasses);
            SetupInfo.AppendChildElementWithInnerText(doc, simElem, "MinConvergedPasses", hfssSetup.MinConvergedPasses);
            SetupInfo.AppendChildElementWithInnerText(doc, simElem, "VoidAreaThreshold", hfssSetup.VoidAreaThreshold);
            // Advanced-mesh settings
            string orderStr = "";
            // Shortens the display value to its first word. For example, "Second Order" gives
            // "Second", while an unmatched value keeps the empty string set just above.
            if (hfssSetup.BasisOrder == "Zero Order")
            {
                orderStr = "Zero";
            }
            else if (hfssSetup.BasisOrder == "First Order")
            {
                orderStr = "First";
            }
            else if (hfssSetup.BasisOrder == "Second Order")
            {
                orderStr = "Second";
            }
            else if (hfssSetup.BasisOrder == "Mixed Order")
            {
                orderStr = "Mixed";
            }
            // The BasisOrder element is always written, empty when no mapping matched.
            SetupInfo.AppendChildElementWithInnerText(doc, simElem, "BasisOrder", orderStr);
            SetupInfo.AppendChildElementWithInnerText(doc, simElem, "UseIterativeSolver", Convert.ToString(hfssSetup.UseIterativeSolver));
            SetupInfo.AppendChildElementWithInnerText(doc, simElem, "IterativeSolverRelativeResidual", hfssSetup.IterativeSolverRelativeResidual);
            // Defeature settings
            XmlElement deSettingElem = doc.CreateElement("DefeatureSettings");
            // Defeature values go into their own nested element so that ReadXml can hand them to a
            // separate subtree reader.
            SetupInfo.AppendChildElementWithInnerText(doc, deSettingElem, "UnionPolygons", Convert.ToString(hfssSetup.DefeatureSettings.UnionPolygons));
            SetupInfo.AppendChildElementWithInnerText(doc, deSettingElem, "UseDefeature", Convert.ToString(hfssSetup.DefeatureSettings.UseDefeature));
            SetupInfo.AppendChildElementWithInnerText(doc, deSettingElem, "UseDefeatureAbsLength", Convert.ToString(hfssSetup.DefeatureSettings.UseDefeatureAbsLength));
            SetupInfo.AppendChildElementWithInnerText(doc, deSettingElem, "RemoveFloatingGeometry", Convert.ToString(hfssSetup.DefeatureSettings.RemoveFloatingGeometry));
            SetupInfo.AppendChildElementWithInnerText(doc, deSettingElem, "DefeatureAbsLength", hfssSetup.DefeatureSettings.DefeatureAbsLength);
            // Doubles use the invariant culture, so the decimal separator is always a period; 0.25
            // stays "0.25" even where the current culture would write "0,25". ReadXml parses with
            // the same culture.
            SetupInfo.AppendChildElementWithInnerText(doc, deSettingElem, "DefeatureRatio", Convert.ToString(hfssSetup.DefeatureSettings.DefeatureRatio, System.Globalization.CultureInfo.InvariantCulture));
            SetupInfo.AppendChildElementWithInnerText(doc, deSettingElem, "SmallVoidArea", Convert.ToString(hfssSetup.DefeatureSettings.SmallVoidArea, System.Globalization.CultureInfo.InvariantCulture));
            simElem.AppendChild(deSettingElem);
            // Via settings
            XmlElement viaSettingElem = doc.CreateElement("ViaSettings");
            // The via style enum is written as its integer value and cast back in ReadXml, so a
            // stored number keeps its meaning only while the enum member values stay the same.
            SetupInfo.AppendChildElementWithInnerText(doc, viaSettingElem, "ViaStyle", Convert.ToString((int)hfssSetup.ViaSettings.ViaStyle));
            SetupInfo.AppendChildElementWithInnerText(doc, viaSettingElem, "ViaNumSides", Convert.ToString(hfssSetup.ViaSettings.ViaNumSides));
            SetupInfo.AppendChildElementWithInnerText(doc, viaSettingElem, "ViaDensity", Convert.ToString(hfssSetup.ViaSettings.ViaDensity, System.Globalization.CultureInfo.InvariantCulture));
            SetupInfo.AppendChildElementWithInnerText(doc, viaSettingElem, "ViaMaterial", hfssSetup.ViaSettings.ViaMaterial);
            simElem.AppendChild(viaSettingElem);
            // Curve approximation settings
            XmlElement curveAppElem = doc.CreateElement("CurveApproxSettings");
            // ArcAngle, StartAzimuth and ArcToChordError are strings written as stored;
            // MaxArcPoints and the flag are converted.
            SetupInfo.AppendChildElementWithInnerText(doc, curveAppElem, "ArcAngle", hfssSetup.CurveApprox.ArcAngle);
            SetupInfo.AppendChildElementWithInnerText(doc, curveAppElem, "StartAzimuth", hfssSetup.CurveApprox.StartAzimuth);
            SetupInfo.AppendChildElementWithInnerText(doc, curveAppElem, "MaxArcPoints", Convert.ToString(hfssSetup.CurveApprox.MaxArcPoints));
            SetupInfo.AppendChildElementWithInnerText(doc, curveAppElem, "UseArcToChordError", Convert.ToString(hfssSetup.CurveApprox.UseArcToChordError));
            SetupInfo.AppendChildElementWithInnerText(doc, curveAppElem, "ArcToChordError", hfssSetup.CurveApprox.ArcToChordError);
            simElem.AppendChild(curveAppElem);
            // FreqSweep elements
            foreach (FreqSweep inFreqSweep in inf.FreqSweeps)
            {
                // Each sweep must be an HfssFreqSweep; for any other FreqSweep the as cast yields
                // null and the next line throws.
                HfssFreqSweep hfssFreqSweep = inFreqSweep as HfssFreqSweep;
                XmlElement freqSweepElem = doc.CreateElement("FreqSweep");
                freqSweepElem.SetAttribute("Name", hfssFreqSweep.Name);
                freqSweepElem.SetAttribute("UseQ3DForDC", Convert.ToString(hfssFreqSweep.UseQ3DForDC));
                // The sweep builds its own type element, and only the attributes chosen by
                // IsDiscrete are added to it here.
                XmlElement typeElem = hfssFreqSweep.WriteFreqSweepTypeElement(doc);
                if (hfssFreqSweep.IsDiscrete)
                {
                    // Discrete sweeps carry only the two field-saving flags.
                    typeElem.SetAttribute("SaveFields", Convert.ToString(hfssFreqSweep.SaveFields));
                    typeElem.SetAttribute("SaveRadFieldsOnly", Convert.ToString(hfssFreqSweep.SaveRadFieldsOnly));
                }
                else
                {
                    // Interpolating sweeps carry the error and enforcement settings;
                    // RelativeErrorS and PassivityTolerance are written as stored strings.
                    typeElem.SetAttribute("RelativeErrorS", hfssFreqSweep.RelativeErrorS);
                    typeElem.SetAttribute("UseErrorZ0", Convert.ToString(hfssFreqSweep.UseErrorZ0));
                    typeElem.SetAttribute("EnforceCausality", Convert.ToString(hfssFreqSweep.EnforceCausality));
                    typeElem.SetAttribute("EnforcePassivity", Convert.ToString(hfssFreqSweep.EnforcePassivity));
                    typeElem.SetAttribute("PassivityTolerance", hfssFreqSweep.PassivityTolerance);
                }
                freqSweepElem.AppendChild(typeElem);
                // Sweeps follow the settings groups, in list order.
                simElem.AppendChild(freqSweepElem);
            }

            return simElem;
        }

        /// <summary>
        /// Expects reader on a Setup element: Name is read from its attributes before ReadSubtree
        /// confines the loop to that element's descendants. Elements are matched by name and
        /// unknown names are ignored, so missing elements leave the constructor defaults.
        /// </summary>
        public static SimulationSetup ReadXml(XmlReader reader)
        {
            HfssSetupInfo info = new HfssSetupInfo();
            // A fresh list is needed because the constructor does not create one; it holds only
            // the sweeps found in this subtree.
            info.FreqSweeps = new List<FreqSweep>();
            // Returns null when the attribute is absent, matching a setup written without a name.
            info.Name = reader["Name"];

            XmlReader subReader = reader.ReadSubtree();
            while (subReader.Read())
            {
                if (subReader.IsStartElement())
                {
                    switch (subReader.Name)
                    {
                        // Text is stored as returned by SetupInfo.ReadInnerXmlNoAdvance, without
                        // parsing or validation.
                        case "Fadapt":
                            info.Fadapt = SetupInfo.ReadInnerXmlNoAdvance(subReader);
                            break;
                        case "MaxNumPasses":
                            info.MaxNumPasses = SetupInfo.ReadInnerXmlNoAdvance(subReader);
                            break;
                        case "MaxMagDeltaS":
                            info.MaxMagDeltaS = SetupInfo.ReadInnerXmlNoAdvance(subReader);
                            break;
                        case "DoLambdaRefinement":
                            // Convert.ToBoolean accepts "True" or "False" in any case and throws
                            // FormatException for other text.
                            info.DoLambdaRefinement = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(subReader));
                            break;
                        case "UseDefaultLambdaTarget":
                            info.UseDefaultLambdaTarget = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(subReader));
                            break;
                        case "LambdaTarget":
                            info.LambdaTarget = SetupInfo.ReadInnerXmlNoAdvance(subReader);
                            break;
                        case "MaxRefinementPerPass":
                            info.MaxRefinementPerPass = SetupInfo.ReadInnerXmlNoAdvance(subReader);
                            break;
                        case "MinNumPasses":
                            info.MinNumPasses = SetupInfo.ReadInnerXmlNoAdvance(subReader);
                            break;
                        case "MinConvergedPasses":
                            info.MinConvergedPasses = SetupInfo.ReadInnerXmlNoAdvance(subReader);
                            break;
                        case "VoidAreaThreshold":
                            info.VoidAreaThreshold = SetupInfo.ReadInnerXmlNoAdvance(subReader);
                            break;
                        case "BasisOrder":
                            // Maps the short token back to the long form. An unknown token leaves
                            // BasisOrder unchanged, which is null on a fresh instance.
                            string orderStr = SetupInfo.ReadInnerXmlNoAdvance(subReader);
                            switch (orderStr)
                            {
                                case "Zero":
                                    info.BasisOrder = "Zero Order";
                                    break;
                                case "First":
                                    info.BasisOrder = "First Order";
                                    break;
                                case "Second":
                                    info.BasisOrder = "Second Order";
                                    break;
                                case "Mixed":
                                    info.BasisOrder = "Mixed Order";
                                    break;
                            }
                            break;
                        case "UseIterativeSolver":
                            info.UseIterativeSolver = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(subReader));
                            break;
                        case "IterativeSolverRelativeResidual":
                            info.IterativeSolverRelativeResidual = SetupInfo.ReadInnerXmlNoAdvance(subReader);
                            break;
                        case "DefeatureSettings":
                            // A nested subtree reader limits this loop to the DefeatureSettings
                            // children and fills the object the constructor created; unlisted
                            // child names are skipped.
                            XmlReader deSettingsSubReader = subReader.ReadSubtree();
                            while (deSettingsSubReader.Read())
                            {
                                if (deSettingsSubReader.IsStartElement())
                                {
                                    switch (deSettingsSubReader.Name)
                                    {
                                        case "UnionPolygons":
                                            info.DefeatureSettings.UnionPolygons = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(deSettingsSubReader));
                                            break;
                                        case "UseDefeature":
                                            info.DefeatureSettings.UseDefeature = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(deSettingsSubReader));
                                            break;
                                        case "UseDefeatureAbsLength":
                                            info.DefeatureSettings.UseDefeatureAbsLength = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(deSettingsSubReader));
                                            break;
                                        case "RemoveFloatingGeometry":
                                            info.DefeatureSettings.RemoveFloatingGeometry = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(deSettingsSubReader));
                                            break;
                                        case "DefeatureAbsLength":
                                            info.DefeatureSettings.DefeatureAbsLength = SetupInfo.ReadInnerXmlNoAdvance(deSettingsSubReader);
                                            break;
                                        case "DefeatureRatio":
                                            // Parsed with the invariant culture to match WriteXml,
                                            // so "0.25" gives 0.25 on every machine.
                                            info.DefeatureSettings.DefeatureRatio = Convert.ToDouble(SetupInfo.ReadInnerXmlNoAdvance(deSettingsSubReader), System.Globalization.CultureInfo.InvariantCulture);
                                            break;
                                        case "SmallVoidArea":
                                            info.DefeatureSettings.SmallVoidArea = Convert.ToDouble(SetupInfo.ReadInnerXmlNoAdvance(deSettingsSubReader), System.Globalization.CultureInfo.InvariantCulture);
                                            break;
                                    }
                                }
                            }
                            break;
                        case "ViaSettings":
                            XmlReader viaSettingsSubReader = subReader.ReadSubtree();
                            while (viaSettingsSubReader.Read())
                            {
                                if (viaSettingsSubReader.IsStartElement())
                                {
                                    switch (viaSettingsSubReader.Name)
                                    {
                                        case "ViaStyle":
                                            // The integer is cast to the enum with no range check,
                                            // so a number with no matching member is kept as is.
                                            info.ViaSettings.ViaStyle = (ViaSettings.T25DViaStyle)Convert.ToInt32(SetupInfo.ReadInnerXmlNoAdvance(viaSettingsSubReader));
                                            break;
                                        case "ViaNumSides":
                                            info.ViaSettings.ViaNumSides = Convert.ToInt32(SetupInfo.ReadInnerXmlNoAdvance(viaSettingsSubReader));
                                            break;
                                        case "ViaDensity":
                                            info.ViaSettings.ViaDensity = Convert.ToDouble(SetupInfo.ReadInnerXmlNoAdvance(viaSettingsSubReader), System.Globalization.CultureInfo.InvariantCulture);
                                            break;
                                        case "ViaMaterial":
                                            info.ViaSettings.ViaMaterial = SetupInfo.ReadInnerXmlNoAdvance(viaSettingsSubReader);
                                            break;
                                    }
                                }
                            }
                            break;
                        case "CurveApproxSettings":
                            // Fills the constructor's CurveApprox object, so an absent ArcAngle
                            // keeps the "15deg" override.
                            XmlReader curveApproxSettingsSubReader = subReader.ReadSubtree();
                            while (curveApproxSettingsSubReader.Read())
                            {
                                if (curveApproxSettingsSubReader.IsStartElement())
                                {
                                    switch (curveApproxSettingsSubReader.Name)
                                    {
                                        case "ArcAngle":
                                            info.CurveApprox.ArcAngle = SetupInfo.ReadInnerXmlNoAdvance(curveApproxSettingsSubReader);
                                            break;
                                        case "StartAzimuth":
                                            info.CurveApprox.StartAzimuth = SetupInfo.ReadInnerXmlNoAdvance(curveApproxSettingsSubReader);
                                            break;
                                        case "MaxArcPoints":
                                            // Convert.ToInt32 here uses the current culture, while
                                            // the doubles above use the invariant one.
                                            info.CurveApprox.MaxArcPoints = Convert.ToInt32(SetupInfo.ReadInnerXmlNoAdvance(curveApproxSettingsSubReader));
                                            break;
                                        case "UseArcToChordError":
                                            info.CurveApprox.UseArcToChordError = Convert.ToBoolean(SetupInfo.ReadInnerXmlNoAdvance(curveApproxSettingsSubReader));
                                            break;
                                        case "ArcToChordError":
                                            info.CurveApprox.ArcToChordError = SetupInfo.ReadInnerXmlNoAdvance(curveApproxSettingsSubReader);
                                            break;
                                    }
                                }
                            }
                            break;
                        case "FreqSweep":
                            // One new sweep per FreqSweep element; its attributes are read while
                            // subReader still sits on that element, before ReadSubtree moves on to
                            // the children.
                            HfssFreqSweep freqSweep = new HfssFreqSweep();
                            freqSweep.Name = subReader["Name"];
                            // A missing UseQ3DForDC attribute reads as false, since
                            // Convert.ToBoolean returns false for null.
                            freqSweep.UseQ3DForDC = Convert.ToBoolean(subReader["UseQ3DForDC"]);
                            XmlReader freqSweepSubReader = subReader.ReadSubtree();
                            while (freqSweepSubReader.Read())
                            {
                                if (freqSweepSubReader.IsStartElement())
                                {
                                    switch (freqSweepSubReader.Name)
                                    {
                                        case "Interpolating":
                                            // Interpolating and Discrete set IsDiscrete; if both
                                            // appear, the later one wins. Missing boolean
                                            // attributes read as false.
                                            freqSweep.IsDiscrete = false;
                                            freqSweep.RelativeErrorS = freqSweepSubReader["RelativeErrorS"];
                                            freqSweep.UseErrorZ0 = Convert.ToBoolean(freqSweepSubReader["UseErrorZ0"]);
                                            freqSweep.PercentErrorZ0 = freqSweepSubReader["PercentErrorZ0"];
                                            freqSweep.EnforceCausality = Convert.ToBoolean(freqSweepSubReader["EnforceCausality"]);
                                            freqSweep.EnforcePassivity = Convert.ToBoolean(freqSweepSubReader["EnforcePassivity"]);
                                            freqSweep.PassivityTolerance = freqSweepSubReader["PassivityTolerance"];
                                            break;
                                        case "Discrete":
                                            freqSweep.IsDiscrete = true;
                                            freqSweep.SaveFields = Convert.ToBoolean(freqSweepSubReader["SaveFields"]);
                                            freqSweep.SaveRadFieldsOnly = Convert.ToBoolean(freqSweepSubReader["SaveRadFieldsOnly"]);
                                            break;
                                        // Each range element sets Type to a display string and
                                        // nulls the fields its kind does not use. For example, a
                                        // LinearCount element with Start "1GHz", Stop "10GHz" and
                                        // Count "10" leaves Step and Single null, even if an
                                        // earlier range element set them.
                                        case "LinearStep":
                                            freqSweep.Type = "Linear Step";
                                            freqSweep.Start = freqSweepSubReader["Start"];
                                            freqSweep.Stop = freqSweepSubReader["Stop"];
                                            freqSweep.Step = freqSweepSubReader["Step"];
                                            freqSweep.Count = null;
                                            freqSweep.Single = null;
                                            break;
                                        case "LinearCount":
                                            freqSweep.Type = "Linear Count";
                                            freqSweep.Start = freqSweepSubReader["Start"];
                                            freqSweep.Stop = freqSweepSubReader["Stop"];
                                            freqSweep.Count = freqSweepSubReader["Count"];
                                            freqSweep.Step = null;
                                            freqSweep.Single = null;
                                            break;
                                        // Uses the same fields as LinearCount and differs only in
                                        // the Type string.
                                        case "DecadeCount":
                                            freqSweep.Type = "Decade Count";
                                            freqSweep.Start = freqSweepSubReader["Start"];
                                            freqSweep.Stop = freqSweepSubReader["Stop"];
                                            freqSweep.Count = freqSweepSubReader["Count"];
                                            freqSweep.Step = null;
                                            freqSweep.Single = null;
                                            break;
                                        // The single frequency is the element's inner content
                                        // rather than an attribute, and all range fields are
                                        // cleared.
                                        case "Single":
                                            freqSweep.Type = "Single Value";
                                            freqSweep.Single = SetupInfo.ReadInnerXmlNoAdvance(freqSweepSubReader);
                                            freqSweep.Start = null;
                                            freqSweep.Stop = null;
                                            freqSweep.Step = null;
                                            freqSweep.Count = null;
                                            break;
                                    }
                                }
                            }
                            // Added once its subtree has been read, so sweeps appear in the list
                            // in document order.
                            info.FreqSweeps.Add(freqSweep);
                            break;
                        } // switch (subReader.Name)
                } // if (subReader.IsStartElement())
            }

            return info;
        }
    } // HfssSetupInfo

} // namespace Melmedex.Prireza.EdbBuilderUtils
