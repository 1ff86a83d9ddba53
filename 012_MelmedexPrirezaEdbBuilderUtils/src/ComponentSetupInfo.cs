/*
 * Builds per-component setup records and moves them between an EDB layout, an XML document and
 * model lookup. GetFromLayout walks the layout's component groups and calls GetFromComponent.
 * GetFromComponent fills the common fields, then hands off by component type to the RLC, IC or
 * IO/Other helper; the IC and IO helpers share SetSolderballPropertyInfo and SetPortPropertyInfo.
 * WriteXml and ReadXml map the records to a Components element with DieProperties,
 * SolderballProperties and PortProperties children, holding die, solderball and port settings as
 * text drawn from the nested constant classes. GetModelInfo chooses a model from the component or
 * from part-name definitions, and ComponentComparer orders records with active ones first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Edb = Melmedex.Prireza.Edb;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public class ComponentSetupInfo
    {
        /// <summary>
        /// Labels stored in DieType and written as the Type attribute of DieProperties; the private
        /// constructor keeps the class a holder of constants only.
        /// </summary>
        public sealed class DieTypeStr
        {
            public const string None = "None";
            public const string FlipChip = "Flip chip";
            public const string Wirebond = "Wire bond";

            private DieTypeStr() { }
        }

        /// <summary>
        /// Labels stored in DieOrientation; the IC path picks between them from the die property or
        /// from pin placement.
        /// </summary>
        public sealed class DieOrientationStr
        {
            public const string ChipDown = "Chip down";
            public const string ChipUp = "Chip up";

            private DieOrientationStr() { }
        }

        /// <summary>
        /// Labels stored in SBallShape, mapped one-to-one from the EDB solderball shape enum in
        /// SetSolderballPropertyInfo.
        /// </summary>
        public sealed class SolderballShapeStr
        {
            public const string None = "None";
            public const string Cylinder = "Cylinder";
            public const string Spheroid = "Spheroid";

            private SolderballShapeStr() { }
        }

        /// <summary>
        /// Labels stored in PartType; IsDiscrete compares against the first three.
        /// </summary>
        public sealed class ComponentTypeStr
        {
            public const string Resistor = "Resistor";
            public const string Inductor = "Inductor";
            public const string Capacitor = "Capacitor";
            public const string IC = "IC";
            public const string IO = "IO";
            public const string Other = "Other";

            private ComponentTypeStr() { }
        }

        public string RefDes { get; set; }
        public bool IsActive { get; set; }
        public string PartName { get; set; }
        public string PartType { get; set; }
        public int NumPins { get; set; }
        /// <summary>
        /// Left null by the constructor, so it must be assigned before WriteXml, whose comma join
        /// would otherwise be given a null list.
        /// </summary>
        public IList<string> Nets { get; set; }
        public string DieType { get; set; }                 // DieTypeStr
        public string DieOrientation { get; set; }          // DieOrientationStr
        /// <summary>
        /// Sizes are kept as text that Edb.Utility.Value can parse back, for example "0.0" in the
        /// default paths.
        /// </summary>
        public string DieHeight { get; set; }
        public string SBallShape { get; set; }              // SolderballShapeStr
        public string SBallDiameter { get; set; }
        public string SBallMid { get; set; }
        public string SBallHeight { get; set; }
        public string SBallMaterial { get; set; }
        /// <summary>
        /// Filled from the port property's reference height, or "0.0" when defaults are requested
        /// and no port property exists.
        /// </summary>
        public string ReferenceOffset { get; set; }
        public bool ReferenceSizeAuto { get; set; }
        public string ReferenceSizeX { get; set; }
        public string ReferenceSizeY { get; set; }
        public ModelInfo Model { get; set; }
        public IList<PinGroup> PinGroups { get; set; }
        public IList<PinPort> PinPorts { get; set; }

        /// <summary>
        /// Starts a record as active with automatic reference size and empty pin group and port
        /// lists; every other field stays null or zero until a reader or builder sets it.
        /// </summary>
        public ComponentSetupInfo(string refdes)
        {
            RefDes = refdes;
            IsActive = true;
            ReferenceSizeAuto = true;
            PinGroups = new List<PinGroup>();
            PinPorts = new List<PinPort>();
        }

        /// <summary>
        /// Uses exact, case-sensitive comparison, so a null or differently cased PartType gives
        /// false.
        /// </summary>
        public bool IsDiscrete()
        {
            return (PartType == ComponentTypeStr.Resistor ||
                    PartType == ComponentTypeStr.Inductor ||
                    PartType == ComponentTypeStr.Capacitor);
        }

        /// <summary>
        /// Builds one Component element per record under a Components root marked schemaVersion
        /// 1.0. Pin groups, pin ports and IsActive are not written here.
        /// </summary>
        public static XmlElement WriteXml(XmlDocument doc, IEnumerable<ComponentSetupInfo> components)
        {
            XmlElement cmpsNode = doc.CreateElement("Components");
            cmpsNode.SetAttribute("schemaVersion", "1.0");

            foreach (ComponentSetupInfo inf in components)
            {
                XmlElement cmpNode = doc.CreateElement("Component");
                cmpNode.SetAttribute("RefDes", inf.RefDes);
                cmpNode.SetAttribute("PartName", inf.PartName);
                cmpNode.SetAttribute("PartType", inf.PartType);
                // Written as decimal text, which ReadXml turns back into an int with
                // Convert.ToInt32.
                cmpNode.SetAttribute("NumPins", Convert.ToString(inf.NumPins));
                // For example, nets GND and VDD become "GND,VDD", and ReadXml splits that back
                // into two entries.
                cmpNode.SetAttribute("Nets", string.Join(",", inf.Nets));

                XmlElement dieNode = doc.CreateElement("DieProperties");
                dieNode.SetAttribute("Type", inf.DieType);
                dieNode.SetAttribute("Orientation", inf.DieOrientation);
                dieNode.SetAttribute("Height", inf.DieHeight);
                cmpNode.AppendChild(dieNode);

                XmlElement sballNode = doc.CreateElement("SolderballProperties");
                sballNode.SetAttribute("Shape", inf.SBallShape);
                sballNode.SetAttribute("Diameter", inf.SBallDiameter);
                sballNode.SetAttribute("MidDiameter", inf.SBallMid);
                sballNode.SetAttribute("Height", inf.SBallHeight);
                sballNode.SetAttribute("Material", inf.SBallMaterial);
                cmpNode.AppendChild(sballNode);

                XmlElement portNode = doc.CreateElement("PortProperties");
                portNode.SetAttribute("ReferenceOffset", inf.ReferenceOffset);
                // Convert.ToString gives "True" or "False", and ReadXml parses either with
                // Convert.ToBoolean.
                portNode.SetAttribute("ReferenceSizeAuto", Convert.ToString(inf.ReferenceSizeAuto));
                portNode.SetAttribute("ReferenceSizeX", inf.ReferenceSizeX);
                portNode.SetAttribute("ReferenceSizeY", inf.ReferenceSizeY);
                cmpNode.AppendChild(portNode);

                // ModelInfo.WriteXml can return null, and in that case the component gets no model
                // child.
                XmlElement modelNode = ModelInfo.WriteXml(doc, inf.Model);
                if (modelNode != null)
                {
                    cmpNode.AppendChild(modelNode);
                }

                cmpsNode.AppendChild(cmpNode);
            }

            return cmpsNode;
        }

        /// <summary>
        /// Scans the subtree of the reader's current element. Each Component start element becomes
        /// one record. Child elements fill in die, solderball, port, model, pin group and port data
        /// by name, and attributes that are absent leave their fields null.
        /// </summary>
        public static IList<ComponentSetupInfo> ReadXml(XmlReader reader, FilePathResolver resolver = null)
        {
            List<ComponentSetupInfo> components = new List<ComponentSetupInfo>();
            XmlReader st = reader.ReadSubtree();

            while (st.Read())
            {
                if (st.IsStartElement())
                {
                    switch (st.Name)
                    {
                        case "Component":
                            {
                                string refdes = st["RefDes"];
                                ComponentSetupInfo inf = new ComponentSetupInfo(refdes);
                                inf.PartName = st["PartName"];
                                inf.PartType = st["PartType"];
                                // A missing or empty attribute gives 0, while non-numeric text
                                // makes Convert.ToInt32 throw.
                                inf.NumPins = String.IsNullOrEmpty(st["NumPins"]) ? 0 : Convert.ToInt32(st["NumPins"]);
                                // Missing nets give an empty list rather than null, so the record
                                // can be written again without a null join.
                                inf.Nets = String.IsNullOrEmpty(st["Nets"]) ? new List<string>() : st["Nets"].Split(new Char[] { ',' }).ToList();

                                // A nested subtree keeps the child scan inside this Component
                                // element, so its children are not taken by the next component.
                                XmlReader cmpReader = st.ReadSubtree();
                                while (cmpReader.Read())
                                {
                                    switch (cmpReader.Name)
                                    {
                                        case "DieProperties":
                                            inf.DieType = cmpReader["Type"];
                                            inf.DieOrientation = cmpReader["Orientation"];
                                            inf.DieHeight = cmpReader["Height"];
                                            break;

                                        case "SolderballProperties":
                                            inf.SBallShape = cmpReader["Shape"];
                                            inf.SBallDiameter = cmpReader["Diameter"];
                                            inf.SBallMid = cmpReader["MidDiameter"];
                                            inf.SBallHeight = cmpReader["Height"];
                                            inf.SBallMaterial = cmpReader["Material"];
                                            break;

                                        case "PortProperties":
                                            inf.ReferenceOffset = cmpReader["ReferenceOffset"];
                                            // A missing attribute gives false because
                                            // Convert.ToBoolean treats null as false; the parse
                                            // ignores case, and any text other than true or false
                                            // throws.
                                            inf.ReferenceSizeAuto = Convert.ToBoolean(cmpReader["ReferenceSizeAuto"]);
                                            inf.ReferenceSizeX = cmpReader["ReferenceSizeX"];
                                            inf.ReferenceSizeY = cmpReader["ReferenceSizeY"];
                                            break;

                                        // All three model element names share the same reader
                                        // call, which receives the optional resolver.
                                        case "RLCModel":
                                        case "NPortModel":
                                        case "NetlistModel":

                                            inf.Model = ModelInfo.ReadXml(reader, resolver);
                                            break;

                                        case "PinGroup":
                                            {
                                                // Pin group and port readers get the component's
                                                // refdes; a null result is dropped rather than
                                                // added.
                                                PinGroup grp = PinGroup.ReadXml(refdes, reader);
                                                if (grp != null)
                                                    inf.PinGroups.Add(grp);
                                            }
                                            break;

                                        case "Port":
                                            {
                                                PinPort port = PinPort.ReadXml(refdes, reader);
                                                if (port != null)
                                                    inf.PinPorts.Add(port);
                                            }
                                            break;
                                    }
                                }

                                components.Add(inf);
                            }
                            break;
                    }
                }
            }

            return components;
        }

        /// <summary>
        /// Resolves the model in priority order: a part-name override when the environment variable
        /// is set, then the component's own model, then the part-name definitions, then null.
        /// </summary>
        public ModelInfo GetModelInfo(DefinitionsInfo defs = null)
        {
            // Any non-whitespace value of this variable lets a part-name entry in defs replace the
            // component's own model.
            if (!String.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("PINTOPIN_USE_PARTMAP_DEFINITIONS_OVERRIDE")))
            {
                if (defs != null && defs.PartModelDefs.ContainsKey(PartName))
                {
                    var partMappedModel = defs.PartModelDefs[PartName];
                    
                    {
                        string mType = partMappedModel.RLCType;
                        // The label is used only for the log line; for example, "Series" is logged
                        // as "Series RLC", and other types are logged unchanged.
                        switch (mType)
                        {
                            case "Series":
                            case "Parallel":
                                mType = mType + " RLC";
                                break;
                            default:
                                break;
                        }
                        Logger.Info(String.Format("{0}: {1} model mapped from definitions as part {2}", RefDes, mType, PartName), "");

                    }
                    return partMappedModel;
                }
            }

            var edbModel = Model;
            // The component's own model wins when it has an RLC type, and also when no definitions
            // are given, even if Model is null.
            if (edbModel?.RLCType != null || defs == null)
            {
                return edbModel;
            }
            // fallback for disc comp without pinpairmodel in edb (.brd)
            if (defs.PartModelDefs.ContainsKey(PartName))
            {
                return defs.PartModelDefs[PartName];
            }

            return null;
        }

        /// <summary>
        /// Fills RLC fields only for resistors, inductors and capacitors, returning at once for any
        /// other type. Model data comes from ModelInfo.GetModelSetupInfo.
        /// </summary>
        private static void GetRlcComponentSetupInfo(Edb.Cell.Layout layout, Edb.Cell.Hierarchy.Component cmp, bool setDefaultValues, ref ComponentSetupInfo cmpSetup, Edb.LayoutInstance.LayoutInstance linst = null)
        {
            switch (cmp.GetComponentType())
            {
                case Edb.Definition.ComponentType.Resistor:
                    cmpSetup.PartType = ComponentTypeStr.Resistor;
                    break;
                case Edb.Definition.ComponentType.Inductor:
                    cmpSetup.PartType = ComponentTypeStr.Inductor;
                    break;
                case Edb.Definition.ComponentType.Capacitor:
                    cmpSetup.PartType = ComponentTypeStr.Capacitor;
                    break;
                default:
                    return;
            }

            ModelInfo.GetModelSetupInfo(layout, cmp, ref cmpSetup);

            // The defaults describe no die and no solderball shape, but still give solderball
            // sizes from HfssUtilities so later steps have usable values.
            if (setDefaultValues)
            {
                cmpSetup.DieType = DieTypeStr.None;
                cmpSetup.DieOrientation = DieOrientationStr.ChipUp;
                cmpSetup.DieHeight = "0.0";
                cmpSetup.SBallShape = SolderballShapeStr.None;

                Edb.Utility.Value sballHeight, sballDiameter;
                HfssUtilities.GetDefaultSolderballSize(cmp, out sballHeight, out sballDiameter, linst);
                cmpSetup.SBallHeight = sballHeight.ToString();
                cmpSetup.SBallDiameter = sballDiameter.ToString();
                // Without a separate mid value, the mid diameter is set equal to the full
                // diameter.
                cmpSetup.SBallMid = cmpSetup.SBallDiameter;

                cmpSetup.ReferenceOffset = "0.0";
                cmpSetup.ReferenceSizeAuto = true;
            }
        }

        /// <summary>
        /// Reads the solderball property of IC, IO and Other components and leaves other types
        /// untouched. With setDefaultValues, it fills sizes when no shape and no height are
        /// present.
        /// </summary>
        private static void SetSolderballPropertyInfo(Edb.Cell.Hierarchy.Component cmp, bool setDefaultValues, ref ComponentSetupInfo cmpSetup, Edb.LayoutInstance.LayoutInstance linst = null)
        {
            Edb.Cell.Hierarchy.ISolderBallPropertyReadOnly sballProp = null;
            switch (cmp.GetComponentType())
            {
                case Edb.Definition.ComponentType.IC:
                    sballProp = (cmp.GetComponentProperty() as Edb.Cell.Hierarchy.ICComponentProperty).GetSolderBallProperty();
                    break;
                case Edb.Definition.ComponentType.IO:
                case Edb.Definition.ComponentType.Other:
                    sballProp = (cmp.GetComponentProperty() as Edb.Cell.Hierarchy.IOComponentProperty).GetSolderBallProperty();
                    break;
                default:
                    return;
            }

            // When the property is null, the shape, sizes and material keep whatever earlier steps
            // set.
            if (!sballProp.IsNull())
            {
                switch (sballProp.GetShape())
                {
                    case Edb.Definition.SolderballShape.NoSolderball:
                        cmpSetup.SBallShape = SolderballShapeStr.None;
                        break;
                    case Edb.Definition.SolderballShape.Cylinder:
                        cmpSetup.SBallShape = SolderballShapeStr.Cylinder;
                        break;
                    case Edb.Definition.SolderballShape.Spheroid:
                        cmpSetup.SBallShape = SolderballShapeStr.Spheroid;
                        break;
                }
                Edb.Utility.Value diam, mdiam;
                // The diameters are copied only when GetDiameterValue reports success; otherwise
                // the earlier values stay.
                if (sballProp.GetDiameterValue(out diam, out mdiam))
                {
                    cmpSetup.SBallDiameter = diam.ToString();
                    cmpSetup.SBallMid = mdiam.ToString();
                }
                cmpSetup.SBallHeight = sballProp.GetHeightValue().ToString();
                cmpSetup.SBallMaterial = sballProp.GetMaterialName();
            }

            if (setDefaultValues)
            {
                // For example, a shape of None with height "0" gets the default height and
                // diameter, while a Cylinder shape keeps its values even with a zero height.
                if (cmpSetup.SBallShape == null || cmpSetup.SBallShape == SolderballShapeStr.None)
                {
                    if (cmpSetup.SBallHeight == null || new Edb.Utility.Value(cmpSetup.SBallHeight).ToDouble() == 0)
                    {
                        Edb.Utility.Value sballHeight, sballDiameter;
                        HfssUtilities.GetDefaultSolderballSize(cmp, out sballHeight, out sballDiameter, linst);
                        cmpSetup.SBallHeight = sballHeight.ToString();
                        cmpSetup.SBallDiameter = sballDiameter.ToString();
                        cmpSetup.SBallMid = cmpSetup.SBallDiameter;
                    }
                }
            }
        }

        /// <summary>
        /// Copies reference offset, auto flag and reference size from the component's port
        /// property. When no usable property exists and setDefaultValues is true, it falls back to
        /// offset "0.0" with auto size on.
        /// </summary>
        private static void SetPortPropertyInfo(Edb.Cell.Hierarchy.Component cmp, bool setDefaultValues, ref ComponentSetupInfo cmpSetup)
        {
            Edb.Cell.Hierarchy.IPortPropertyReadOnly portProp = null;
            switch (cmp.GetComponentType())
            {
                case Edb.Definition.ComponentType.IC:
                    portProp = (cmp.GetComponentProperty() as Edb.Cell.Hierarchy.ICComponentProperty).GetPortProperty();
                    break;
                case Edb.Definition.ComponentType.IO:
                case Edb.Definition.ComponentType.Other:
                    portProp = (cmp.GetComponentProperty() as Edb.Cell.Hierarchy.IOComponentProperty).GetPortProperty();
                    break;
                default:
                    return;
            }

            if (portProp != null && !portProp.IsNull())
            {
                cmpSetup.ReferenceOffset = portProp.GetReferenceHeightValue().ToString();
                cmpSetup.ReferenceSizeAuto = portProp.GetReferenceSizeAuto();
                Edb.Utility.Value refSizeX, refSizeY;
                // X and Y sizes change only when the size query succeeds; the auto flag and offset
                // are set regardless.
                if (portProp.GetReferenceSizeValue(out refSizeX, out refSizeY))
                {
                    cmpSetup.ReferenceSizeX = refSizeX.ToString();
                    cmpSetup.ReferenceSizeY = refSizeY.ToString();
                }
            }
            else if (setDefaultValues)
            {
                cmpSetup.ReferenceOffset = "0.0";
                cmpSetup.ReferenceSizeAuto = true;
            }
        }

        /// <summary>
        /// Fills die data for an IC from its die property, then lets the shared solderball and port
        /// helpers fill in the rest.
        /// </summary>
        private static void GetICComponentSetupInfo(Edb.Cell.Layout layout, Edb.Cell.Hierarchy.Component cmp, bool setDefaultValues, ref ComponentSetupInfo cmpSetup, Edb.LayoutInstance.LayoutInstance linst = null)
        {
            cmpSetup.PartType = ComponentTypeStr.IC;

            Edb.Cell.Hierarchy.IDiePropertyReadOnly dieProp = (cmp.GetComponentProperty() as Edb.Cell.Hierarchy.ICComponentProperty).GetDieProperty();
            switch (dieProp.GetType())
            {
                case Edb.Definition.DieType.NoDie:
                    // With no die defined, defaults are inferred from the layout instead of
                    // copied.
                    if (setDefaultValues)
                    {
                        // Any bondwire among the component's layout objects makes the default die
                        // a wire bond; otherwise it is a flip chip.
                        bool usingWirebond = cmp.LayoutObjs.Where(obj => obj is Edb.Cell.Primitive.Bondwire).Any();
                        cmpSetup.DieType = usingWirebond ? DieTypeStr.Wirebond : DieTypeStr.FlipChip;

                        Edb.Cell.ILayerReadOnly topLayer, botLayer;
                        // If the top and bottom signal layers cannot be found, DieOrientation is
                        // left unset.
                        if (HfssUtilities.GetTopBottomSignalLayers(layout, out topLayer, out botLayer)) // determine die orientation
                        {
                            bool topPlacement, botPlacement;
                            HfssUtilities.GetComponentPlacementByPins(cmp, topLayer, botLayer, out topPlacement, out botPlacement);
                            // Bottom placement reverses meaning between the two die types: a
                            // bottom-placed wire bond is chip down, while a bottom-placed flip
                            // chip is chip up.
                            if (cmpSetup.DieType == DieTypeStr.Wirebond)
                            {
                                cmpSetup.DieOrientation = botPlacement ? DieOrientationStr.ChipDown : DieOrientationStr.ChipUp;
                            }
                            else
                            {
                                cmpSetup.DieOrientation = botPlacement ? DieOrientationStr.ChipUp : DieOrientationStr.ChipDown;
                            }
                        }
                    }
                    else
                    {
                        // Without defaults, the record reports no die but still copies the stored
                        // orientation, and any orientation other than chip down maps to chip up.
                        cmpSetup.DieType = DieTypeStr.None;
                        cmpSetup.DieOrientation = dieProp.GetOrientation() == Edb.Definition.DieOrientation.ChipDown ? DieOrientationStr.ChipDown : DieOrientationStr.ChipUp;
                    }
                    break;
                case Edb.Definition.DieType.FlipChip:
                    cmpSetup.DieType = DieTypeStr.FlipChip;
                    cmpSetup.DieOrientation = dieProp.GetOrientation() == Edb.Definition.DieOrientation.ChipDown ? DieOrientationStr.ChipDown : DieOrientationStr.ChipUp;
                    break;
                case Edb.Definition.DieType.WireBond:
                    cmpSetup.DieType = DieTypeStr.Wirebond;
                    cmpSetup.DieOrientation = dieProp.GetOrientation() == Edb.Definition.DieOrientation.ChipDown ? DieOrientationStr.ChipDown : DieOrientationStr.ChipUp;
                    break;
            }
            // The die height is copied in every case, including when defaults were inferred.
            cmpSetup.DieHeight = dieProp.GetHeightValue().ToString();


            // Solderball and port data are filled after the die data and do not depend on it.
            SetSolderballPropertyInfo(cmp, setDefaultValues, ref cmpSetup, linst);
            SetPortPropertyInfo(cmp, setDefaultValues, ref cmpSetup);
        }

        /// <summary>
        /// Sets PartType for IO and Other components and returns early for any other type. The die
        /// defaults mean no die and chip up, with height "0.0".
        /// </summary>
        private static void GetIOComponentSetupInfo(Edb.Cell.Layout layout, Edb.Cell.Hierarchy.Component cmp, bool setDefaultValues, ref ComponentSetupInfo cmpSetup, Edb.LayoutInstance.LayoutInstance linst = null)
        {
            switch (cmp.GetComponentType())
            {
                case Edb.Definition.ComponentType.Other:
                    cmpSetup.PartType = ComponentTypeStr.Other;
                    break;
                case Edb.Definition.ComponentType.IO:
                    cmpSetup.PartType = ComponentTypeStr.IO;
                    break;
                default:
                    return;
            }

            if (setDefaultValues)
            {
                cmpSetup.DieType = DieTypeStr.None;
                cmpSetup.DieOrientation = DieOrientationStr.ChipUp;
                cmpSetup.DieHeight = "0.0";
            }

            SetSolderballPropertyInfo(cmp, setDefaultValues, ref cmpSetup, linst);
            SetPortPropertyInfo(cmp, setDefaultValues, ref cmpSetup);
        }

        /// <summary>
        /// The refdes, part name, pin count and nets are filled for every component, while
        /// type-specific fields come from the helper matching the component type.
        /// </summary>
        public static ComponentSetupInfo GetFromComponent(Edb.Cell.Layout layout, Edb.Cell.Hierarchy.Component cmp, bool setDefaultValues = true, Edb.LayoutInstance.LayoutInstance linst = null)
        {
            ComponentSetupInfo cmpSetup = new ComponentSetupInfo(cmp.GetName());
            cmpSetup.PartName = cmp.GetComponentDef().GetName();
            cmpSetup.NumPins = cmp.GetNumberOfPins();
            // Takes the net name of each connectable layout object and keeps one copy of each
            // name.
            cmpSetup.Nets = cmp.LayoutObjs.Select((Edb.Cell.Connectable x) => x.GetNet().GetName()).Distinct().ToList();
            // Removes the empty net name; after Distinct at most one such entry exists.
            cmpSetup.Nets.Remove("");

            // Component types not listed keep only the common fields.
            switch (cmp.GetComponentType())
            {
                case Edb.Definition.ComponentType.Resistor:
                case Edb.Definition.ComponentType.Inductor:
                case Edb.Definition.ComponentType.Capacitor:
                    GetRlcComponentSetupInfo(layout, cmp, setDefaultValues, ref cmpSetup, linst);
                    break;
                case Edb.Definition.ComponentType.IC:
                    GetICComponentSetupInfo(layout, cmp, setDefaultValues, ref cmpSetup, linst);
                    break;
                case Edb.Definition.ComponentType.IO:
                case Edb.Definition.ComponentType.Other:
                    GetIOComponentSetupInfo(layout, cmp, setDefaultValues, ref cmpSetup, linst);
                    break;
                default:
                    break;
            }

            return cmpSetup;
        }

        /// <summary>
        /// A null layout gives an empty list, and null components are skipped.
        /// </summary>
        public static IList<ComponentSetupInfo> GetFromLayout(Edb.Cell.Layout layout, bool setDefaultValues = true)
        {
            List<ComponentSetupInfo> cmpsInf = new List<ComponentSetupInfo>();

            if (layout != null)
            {
                // One layout instance is fetched once and shared by every component's solderball
                // default lookup.
                var linst = layout.GetLayoutInstance();
            foreach (var obj in layout.Groups.Where(obj => obj is Edb.Cell.Hierarchy.Component))
            {
                var cmp = obj as Edb.Cell.Hierarchy.Component;
                if (cmp.IsNull())
                {
                    continue;
                }

                ComponentSetupInfo cmpSetup = GetFromComponent(layout, cmp, setDefaultValues, linst);
                cmpsInf.Add(cmpSetup);
            }
            }

            return cmpsInf;
        }
    }

    /// <summary>
    /// Sorts active components before inactive ones; within the same activity, records are ordered
    /// by refdes.
    /// </summary>
    public class ComponentComparer : Comparer<ComponentSetupInfo>
    {
        public override int Compare(ComponentSetupInfo x, ComponentSetupInfo y)
        {
            if (x.IsActive && !y.IsActive)
            {
                return -1;
            }

            if(y.IsActive && !x.IsActive)
            {
                return 1;
            }

            // Ties in activity are broken by AlphanumComparatorFast on RefDes.
            return new AlphanumComparatorFast().Compare(x.RefDes, y.RefDes);
        }
    }
}
