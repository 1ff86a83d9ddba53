/*
 * Holds the setup of one component model, whose kind is chosen by the RLCType string: series or
 * parallel RLC, port, Touchstone S-parameter file, or netlist. It converts that setup to and from
 * XML elements, the library's Rlc object, and a layout component's RLC property. WriteXml writes
 * one element for the kind: RLCModel with an R, L or C attribute for each enabled part, NPortModel
 * with FileName, or NetlistModel with the netlist as its text. ReadXml reverses this from the
 * reader's current element, treating any R, L or C attribute that is present as enabled. PinPair
 * children carry the pin pairs in both directions for the RLC and N-port elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using Melmedex.Prireza.Edb;
using Melmedex.Prireza.Edb.Cell;
using Melmedex.Prireza.Edb.Utility;
using Melmedex.Prireza.Edb.Cell.Hierarchy;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public class ModelInfo
    {
        /// <summary>
        /// Each of R, L and C has an enable flag and a value string; WriteXml writes a value only
        /// when its flag is set, and ReadXml sets the flag whenever the attribute is present.
        /// </summary>
        public bool REnabled { get; set; }
        public string RValue { get; set; }
        public bool LEnabled { get; set; }
        public string LValue { get; set; }
        public bool CEnabled { get; set; }
        public string CValue { get; set; }
        /// <summary>
        /// Each tuple is (first pin, second pin). The constructor creates the list empty, so the
        /// readers can add to it and the writers can iterate it without a null check.
        /// </summary>
        public IList<Tuple<string, string>> PinPairs { get; set; }
        public string TSFileName { get; set; }
        public string Netlist { get; set; }
        public bool SolveIndependent { get; set; }
        /// <summary>
        /// Compared by exact, case-sensitive equality with the RLCModelTypeStr constants, so any
        /// other value, including null, makes every Is check false.
        /// </summary>
        public String RLCType { get; set; }

        /// <summary>
        /// Holds only string constants, and the private constructor keeps it from being
        /// instantiated.
        /// </summary>
        public sealed class RLCModelTypeStr
        {
            // RLC Model type
            public const string Series = "Series";
            public const string Parallel = "Parallel";
            /// <summary>
            /// WriteXml has no branch for this type, so a Port model produces null there.
            /// </summary>
            public const string Port = "Port";
            public const string Touchstone = "Touchstone";
            public const string Netlist = "Netlist";

            private RLCModelTypeStr()
            {
            }
        }

        /// <summary>
        /// SolveIndependent starts false and is written to XML only when true.
        /// </summary>
        public ModelInfo()
        {
            SolveIndependent = false;
            PinPairs = new List<Tuple<string, string>>();
        }

        // Check if it is Series or Parallel RLC
        public bool IsRLC()
        {
            return RLCType == RLCModelTypeStr.Series || RLCType == RLCModelTypeStr.Parallel;
        }

        // Check if it is Parallel RLC
        public bool IsParallelRLC()
        {
            return RLCType == RLCModelTypeStr.Parallel;
        }

        // Check if it is port model
        public bool IsPort()
        {
            return RLCType == RLCModelTypeStr.Port;
        }

        // Check if it is S parameter model
        public bool IsSParameter() { return RLCType == RLCModelTypeStr.Touchstone; }

        // Check if it is netlist model
        public bool IsNetlist() { return RLCType == RLCModelTypeStr.Netlist; }

        // Get Rlc model
        public Rlc GetRlc()
        {
            // Gives null when there is no type and for any type other than Series or Parallel, for
            // example Touchstone.
            if (string.IsNullOrWhiteSpace(RLCType))
            {
                return null;
            }

            if (!IsRLC()) { return null; }
            var rlc = new Rlc();
            rlc.IsParallel = IsParallelRLC();
            rlc.REnabled = REnabled;
            rlc.LEnabled = LEnabled;
            rlc.CEnabled = CEnabled;
            // A blank value leaves the Rlc's own R, L or C in place, while the enable flags above
            // are copied regardless.
            if (!string.IsNullOrWhiteSpace(RValue))
            {
                rlc.R = RValue;
            }
            if (!string.IsNullOrWhiteSpace(LValue))
            {
                rlc.L = LValue;
            }
            if (!string.IsNullOrWhiteSpace(CValue))
            {
                rlc.C = CValue;
            }
            return rlc;
        }

        /// <summary>
        /// Creates an element owned by doc but does not append it; the caller must insert it.
        /// Returns null for a null model, an empty type, Port or any unknown type, Touchstone with
        /// a blank file name, or Netlist with blank text.
        /// </summary>
        public static XmlElement WriteXml(XmlDocument doc, ModelInfo model)
        {
            if (model == null || String.IsNullOrEmpty(model.RLCType)) { return null; }

            // RLCModel
            if (model.IsRLC())
            {
                XmlElement rlcModel = doc.CreateElement("RLCModel");
                rlcModel.SetAttribute("Type", model.RLCType);
                // Disabled parts are omitted instead of being written with a flag; ReadXml depends
                // on this, because it treats any attribute that is present as enabled.
                if (model.REnabled)
                {
                    rlcModel.SetAttribute("R", model.RValue);
                }
                if (model.LEnabled)
                {
                    rlcModel.SetAttribute("L", model.LValue);
                }
                if (model.CEnabled)
                {
                    rlcModel.SetAttribute("C", model.CValue);
                }
                if (model.SolveIndependent)
                {
                    // Convert.ToString(true) writes "True", which Convert.ToBoolean in ReadXml
                    // parses back. When the flag is false, the missing attribute reads back as the
                    // default false.
                    rlcModel.SetAttribute("SolveIndependent", Convert.ToString(model.SolveIndependent));
                }
                // Pin pair definition
                foreach (var pair in model.PinPairs)
                {
                    // Each pair becomes a PinPair child with p1 and p2 in list order, and ReadXml
                    // rebuilds the list in the same order.
                    var pinPairElement = doc.CreateElement("PinPair");
                    pinPairElement.SetAttribute("p1", pair.Item1);
                    pinPairElement.SetAttribute("p2", pair.Item2);
                    rlcModel.AppendChild(pinPairElement);
                }
                // end of RLCModel definition
                return rlcModel;
            }

            // write out S-parameter based model
            if (model.IsSParameter() && !string.IsNullOrWhiteSpace(model.TSFileName))
            {
                var sparaModel = doc.CreateElement("NPortModel");
                sparaModel.SetAttribute("FileName", model.TSFileName);
                if (model.SolveIndependent)
                {
                    sparaModel.SetAttribute("SolveIndependent", Convert.ToString(model.SolveIndependent));
                }
                // Pin pair definition
                foreach (var pair in model.PinPairs)
                {
                    var pinPairElement = doc.CreateElement("PinPair");
                    pinPairElement.SetAttribute("p1", pair.Item1);
                    pinPairElement.SetAttribute("p2", pair.Item2);
                    sparaModel.AppendChild(pinPairElement);
                }
                // end of sparamModel
                return sparaModel;
            }

            // write out netlist
            if (model.IsNetlist() && !string.IsNullOrWhiteSpace(model.Netlist))
            {
                var netlistModel = doc.CreateElement("NetlistModel");
                if (model.SolveIndependent)
                {
                    netlistModel.SetAttribute("SolveIndependent", Convert.ToString(model.SolveIndependent));
                }
                // The netlist is stored as the element's text content, and ReadXml trims
                // surrounding whitespace when it reads the text back.
                netlistModel.InnerText = model.Netlist;
                return netlistModel;
            }

            return null;
        }

        // Read PinPairModel data from XmlReader
        public static ModelInfo ReadXml(XmlReader reader, FilePathResolver resolver = null)
        {
            // The reader must be positioned on the model element, and its name chooses the branch.
            // An unrecognised name returns a ModelInfo with a null RLCType, not null.
            var modelInfo = new ModelInfo();

            // read pin model
            switch (reader.Name)
            {
                case "RLCModel":
                    {
                        // The Type attribute is stored without checking, so a value other than
                        // Series or Parallel makes IsRLC false later.
                        modelInfo.RLCType = reader["Type"];

                        string str = reader["R"];
                        if (str != null)
                        {
                            modelInfo.REnabled = true;
                            modelInfo.RValue = str;
                        }
                        str = reader["L"];
                        if (str != null)
                        {
                            modelInfo.LEnabled = true;
                            modelInfo.LValue = str;
                        }
                        str = reader["C"];
                        if (str != null)
                        {
                            modelInfo.CEnabled = true;
                            modelInfo.CValue = str;
                        }
                        str = reader["SolveIndependent"];
                        if (str != null)
                        {
                            // Convert.ToBoolean accepts only true or false, ignoring case, and
                            // throws FormatException for any other text.
                            modelInfo.SolveIndependent = Convert.ToBoolean(str);
                        }

                        // Read Pin Pair sub elements
                        var pinpairreader = reader.ReadSubtree();
                        // The subtree reader first returns the RLCModel element itself, which
                        // matches no case. After that it collects PinPair elements nested at any
                        // depth below it.
                        while (pinpairreader.Read())
                        {
                            if (!pinpairreader.IsStartElement()) continue;
                            switch (pinpairreader.Name)
                            {
                                case "PinPair":
                                    {
                                        var firstPin = pinpairreader["p1"];
                                        var secondPin = pinpairreader["p2"];
                                        // A missing p1 or p2 attribute is stored as null in the
                                        // pair.
                                        modelInfo.PinPairs.Add(new Tuple<string, string>(firstPin, secondPin));
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                case "NPortModel":
                    {
                        // Nport based S-paramter model
                        modelInfo.RLCType = RLCModelTypeStr.Touchstone;
                        // Without FileName, TSFileName stays null, and WriteXml later produces
                        // nothing for this model.
                        var tsFileName = reader["FileName"];
                        if (tsFileName != null)
                        {
                            modelInfo.TSFileName = tsFileName;
                            if (resolver != null)
                            {
                                // The resolved path replaces the stored name unless the resolver
                                // returns null or blank text, in which case the raw attribute
                                // value is kept.
                                modelInfo.TSFileName = resolver.ResolveFilePath(tsFileName);
                                if (string.IsNullOrWhiteSpace(modelInfo.TSFileName))
                                {
                                    modelInfo.TSFileName = tsFileName;
                                }
                            }
                        }
                        var str = reader["SolveIndependent"];
                        if (str != null)
                        {
                            modelInfo.SolveIndependent = Convert.ToBoolean(str);
                        }

                        // Read Pin Pair sub elements
                        var pinpairreader = reader.ReadSubtree();
                        while (pinpairreader.Read())
                        {
                            if (!pinpairreader.IsStartElement()) continue;
                            switch (pinpairreader.Name)
                            {
                                case "PinPair":
                                    {
                                        var firstPin = pinpairreader["p1"];
                                        var secondPin = pinpairreader["p2"];
                                        modelInfo.PinPairs.Add(new Tuple<string, string>(firstPin, secondPin));
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                case "NetlistModel":
                    {
                        modelInfo.RLCType = RLCModelTypeStr.Netlist;
                        var str = reader["SolveIndependent"];
                        if (str != null)
                        {
                            modelInfo.SolveIndependent = Convert.ToBoolean(str);
                        }
                        // read Netlist
                        modelInfo.Netlist = reader.ReadElementContentAsString().Trim();
                        break;
                    }
            }
            return modelInfo;
        }

        /// <summary>
        /// Sets cmpSetup.Model only when the component has a non-null RLC property with at least
        /// one pin pair; otherwise cmpSetup is left as it was passed in. The parallel flag and the
        /// R, L and C values come from the first pin pair only, while every pin pair is copied into
        /// the list.
        /// </summary>
        public static void GetModelSetupInfo(Layout layout, Component cmp, ref ComponentSetupInfo cmpSetup)
        {
            var rlcProperty = cmp.GetComponentProperty() as RLCComponentProperty;
            if (null != rlcProperty && !rlcProperty.IsNull())
            {
                var pinPairModel = rlcProperty.GetModel() as PinPairModel;
                var pinPairs = pinPairModel.PinPairs.ToList();
                if (pinPairs.Count > 0)
                {
                    Rlc rlc = pinPairModel.GetPinPairRlc(pinPairs.First());
                    cmpSetup.Model = new ModelInfo();
                    cmpSetup.Model.RLCType = rlc.IsParallel ? RLCModelTypeStr.Parallel : RLCModelTypeStr.Series;
                    cmpSetup.Model.REnabled = rlc.REnabled;
                    // The values are turned into text with ToString, so their form follows the
                    // value types' own formatting.
                    cmpSetup.Model.RValue = rlc.R.ToString();
                    cmpSetup.Model.LEnabled = rlc.LEnabled;
                    cmpSetup.Model.LValue = rlc.L.ToString();
                    cmpSetup.Model.CEnabled = rlc.CEnabled;
                    cmpSetup.Model.CValue = rlc.C.ToString();

                    foreach (var pair in pinPairs)
                    {
                        cmpSetup.Model.PinPairs.Add(new Tuple<string, string>(pair.FirstPin, pair.SecondPin));
                    }
                }
            }
        }
    }
}
