/*
 * Turns QIF characteristic definition and nominal elements into model objects and files each one
 * under its integer id in the reader's dictionaries. GetCharacteristicDefinitions and
 * GetCharacteristicNominals walk the children of a container element and pick a builder for each
 * by its element name. Non-element nodes and unlisted names are skipped. Each builder reads the id
 * attribute and the optional and required children, multiplies lengths, linear tolerances and the
 * vertex point by UnitScale while leaving angles unscaled, then adds the new object with
 * Dictionary.Add, so a repeated id throws. The three definition builders here store into
 * dimDefinitionDict, GD&T nominals go to gdtNominalDict and dimensional nominals to
 * dimNominalDict.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    public partial class QIFReader
    {
        #region Dimensional characteristics

        /// <summary>
        /// Builds a distance-between definition from its DimensionType, Tolerance and NonTolerance
        /// children. Each of the three is optional and stays null when its element is absent, so
        /// the definition may carry none, some or all of them.
        /// </summary>
        void GetDistanceBetweenCharacteristicDefinition(XmlElement definition)
        {
            // The id attribute is required. If it is absent, the attribute indexer returns null
            // and .Value throws NullReferenceException. Text that is not an XML Schema integer
            // throws FormatException.
            int id = XmlConvert.ToInt32(definition.Attributes["id"].Value);

            DimensionModifier? modifier = null;
            // The child element is looked up twice, once for the test and once for its text.
            // Enum.Parse ignores case here, so text that differs from a member name only in letter
            // case still parses. A numeric string is accepted as that underlying value, and any
            // other text throws ArgumentException.
            if (QIFHelper.GetFirstChildElement(definition, "DimensionType") != null)
                modifier = (DimensionModifier)Enum.Parse(typeof(DimensionModifier),
                    QIFHelper.GetFirstChildElement(definition, "DimensionType").InnerText, ignoreCase: true);

            LinearTolerance tolerance = null;
            XmlElement toleranceElement = QIFHelper.GetFirstChildElement(definition, "Tolerance");
            // Inside a Tolerance element, no null check guards MaxValue, MinValue or
            // DefinedAsLimit. All three are therefore treated as required, and no partial
            // tolerance is ever built.
            if (toleranceElement != null)
            {
                // Both limits are multiplied by UnitScale. For example, with UnitScale 25.4 a
                // MaxValue of 0.1 becomes 2.54 and a MinValue of -0.1 becomes -2.54. XmlConvert
                // parses by XML Schema rules, so "0.1" reads the same under any culture, "0,1"
                // throws, and "INF" gives infinity.
                double max = this.UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(toleranceElement, "MaxValue").InnerText);
                double min = this.UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(toleranceElement, "MinValue").InnerText);
                // The text is read as an XML Schema boolean, so "1" and "true" both count as true,
                // and text that is not a boolean throws a FormatException.
                bool definedAsLimit = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(toleranceElement, "DefinedAsLimit").InnerText);
                // The maximum is passed before the minimum. The two are never compared, so a file
                // whose MinValue exceeds its MaxValue is stored as written.
                tolerance = new LinearTolerance(new LinearValue(max), new LinearValue(min), definedAsLimit);
            }

            NonTolerance? non = null;
            // NonTolerance is parsed with the same case-insensitive Enum.Parse rules as
            // DimensionType.
            if (QIFHelper.GetFirstChildElement(definition, "NonTolerance") != null)
                non = (NonTolerance)Enum.Parse(typeof(NonTolerance),
                    QIFHelper.GetFirstChildElement(definition, "NonTolerance").InnerText, ignoreCase: true);

            var def = new DistanceBetweenCharacteristicDefinition(id, modifier, tolerance, non);
            // All three definition builders in this file share dimDefinitionDict. An id used
            // twice, even across different definition kinds, makes Add throw ArgumentException,
            // which stops reading the definitions that follow.
            dimDefinitionDict.Add(id, def);
        }

        /// <summary>
        /// Reads the same children as the distance-between builder but produces an AngularTolerance
        /// and AngularValue limits.
        /// </summary>
        void GetAngleCharacteristicDefinition(XmlElement definition)
        {
            int id = XmlConvert.ToInt32(definition.Attributes["id"].Value);

            DimensionModifier? modifier = null;
            if (QIFHelper.GetFirstChildElement(definition, "DimensionType") != null)
                modifier = (DimensionModifier)Enum.Parse(typeof(DimensionModifier),
                    QIFHelper.GetFirstChildElement(definition, "DimensionType").InnerText, ignoreCase: true);

            AngularTolerance tolerance = null;
            XmlElement toleranceElement = QIFHelper.GetFirstChildElement(definition, "Tolerance");
            if (toleranceElement != null)
            {
                // Unlike the linear case, angular limits are not multiplied by UnitScale. A
                // MaxValue of 0.5 is stored as 0.5 whatever the scale.
                double max = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(toleranceElement, "MaxValue").InnerText);
                double min = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(toleranceElement, "MinValue").InnerText);
                // The text is read as an XML Schema boolean, so "1" and "true" both set
                // definedAsLimit.
                bool definedAsLimit = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(toleranceElement, "DefinedAsLimit").InnerText);
                tolerance = new AngularTolerance(new AngularValue(max), new AngularValue(min), definedAsLimit);
            }

            NonTolerance? non = null;
            if (QIFHelper.GetFirstChildElement(definition, "NonTolerance") != null)
                non = (NonTolerance)Enum.Parse(typeof(NonTolerance),
                    QIFHelper.GetFirstChildElement(definition, "NonTolerance").InnerText, ignoreCase: true);

            var def = new AngleCharacteristicDefinition(id, modifier, tolerance, non);
            // Angle definitions share the same dictionary, and therefore the same id space, as
            // distance-between definitions.
            dimDefinitionDict.Add(id, def);
        }
        
        /// <summary>
        /// Reads exactly the children the angle builder reads. The only difference is the
        /// definition type it constructs.
        /// </summary>
        void GetAngleBetweenCharacteristicDefinition(XmlElement definition)
        {
            int id = XmlConvert.ToInt32(definition.Attributes["id"].Value);

            DimensionModifier? modifier = null;
            if (QIFHelper.GetFirstChildElement(definition, "DimensionType") != null)
                modifier = (DimensionModifier)Enum.Parse(typeof(DimensionModifier),
                    QIFHelper.GetFirstChildElement(definition, "DimensionType").InnerText, ignoreCase: true);

            AngularTolerance tolerance = null;
            XmlElement toleranceElement = QIFHelper.GetFirstChildElement(definition, "Tolerance");
            if(toleranceElement != null)
            {
                // Again no UnitScale is applied, so these limits keep the numbers written in the
                // file.
                double max = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(toleranceElement, "MaxValue").InnerText);
                double min = XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(toleranceElement, "MinValue").InnerText);
                bool definedAsLimit = XmlConvert.ToBoolean(QIFHelper.GetFirstChildElement(toleranceElement, "DefinedAsLimit").InnerText);
                tolerance = new AngularTolerance(new AngularValue(max), new AngularValue(min), definedAsLimit);
            }

            NonTolerance? non = null;
            if (QIFHelper.GetFirstChildElement(definition, "NonTolerance") != null)
                non = (NonTolerance)Enum.Parse(typeof(NonTolerance),
                    QIFHelper.GetFirstChildElement(definition, "NonTolerance").InnerText, ignoreCase: true);

            var def = new AngleBetweenCharacteristicDefinition(id, modifier, tolerance, non);
            dimDefinitionDict.Add(id, def);
        }

        /// <summary>
        /// A null container is a no-op, so a caller can pass a possibly missing lookup result
        /// straight in.
        /// </summary>
        void GetCharacteristicDefinitions(XmlElement characteristicDefinitions)
        {
            if (characteristicDefinitions == null) return;
            // ChildNodes also holds whitespace, comments and processing instructions, and the
            // NodeType test drops them before the cast.
            foreach (XmlNode node in characteristicDefinitions.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    // Because the NodeType test has already passed, this as-cast always yields an
                    // XmlElement.
                    var definition = node as XmlElement;

                    // XmlNode.Name is the qualified name and the comparison is case-sensitive. An
                    // element written with a namespace prefix, or with different casing, matches
                    // no case. There is no default case, so any unlisted name is skipped with no
                    // error.
                    switch (definition.Name)
                    {
                        // GD&T
                        case "PositionCharacteristicDefinition":
                            this.GetPositionCharacteristicDefinition(definition);
                            break;
                        case "CircularityCharacteristicDefinition":
                            this.GetCircularityCharacteristicDefinition(definition);
                            break;
                        case "CylindricityCharacteristicDefinition":
                            this.GetCylindricityCharacteristicDefinition(definition);
                            break;
                        case "FlatnessCharacteristicDefinition":
                            this.GetFlatnessCharacteristicDefinition(definition);
                            break;
                        case "StraightnessCharacteristicDefinition":
                            this.GetStraightnessCharacteristicDefinition(definition);
                            break;
                        case "ConcentricityCharacteristicDefinition":
                            this.GetConcentricityCharacteristicDefinition(definition);
                            break;
                        case "SymmetryCharacteristicDefinition":
                            this.GetSymmetryCharacteristicDefinition(definition);
                            break;
                        case "AngularityCharacteristicDefinition":
                            this.GetAngularityCharacteristicDefinition(definition);
                            break;
                        case "ParallelismCharacteristicDefinition":
                            this.GetParallelismCharacteristicDefinition(definition);
                            break;
                        case "PerpendicularityCharacteristicDefinition":
                            this.GetPerpendicularityCharacteristicDefinition(definition);
                            break;
                        case "LineProfileCharacteristicDefinition":
                            this.GetLineProfileCharacteristicDefinition(definition);
                            break;
                        case "SurfaceProfileCharacteristicDefinition":
                            this.GetSurfaceProfileCharacteristicDefinition(definition);
                            break;
                        case "CircularRunoutCharacteristicDefinition":
                            this.GetCircularRunoutCharacteristicDefinition(definition);
                            break;
                        case "TotalRunoutCharacteristicDefinition":
                            this.GetTotalRunoutCharacteristicDefinition(definition);
                            break;
                        // Dimensional
                        case "LengthCharacteristicDefinition":
                            this.GetLengthCharacteristicDefinition(definition);
                            break;
                        case "DiameterCharacteristicDefinition":
                            this.GetDiameterCharacteristicDefinition(definition);
                            break;
                        case "RadiusCharacteristicDefinition":
                            this.GetRadiusCharacteristicDefinition(definition);
                            break;
                        case "CurveLengthCharacteristicDefinition":
                            this.GetCurveLengthCharacteristicDefinition(definition);
                            break;
                        case "DistanceBetweenCharacteristicDefinition":
                            // These last three cases reach the builders above, all of which store
                            // into dimDefinitionDict.
                            this.GetDistanceBetweenCharacteristicDefinition(definition);
                            break;
                        case "AngleCharacteristicDefinition":
                            this.GetAngleCharacteristicDefinition(definition);
                            break;
                        case "AngleBetweenCharacteristicDefinition":
                            this.GetAngleBetweenCharacteristicDefinition(definition);
                            break;
                    }
                }
            }
        }

        #endregion

        #region GD&T

        /// <summary>
        /// Each GD&amp;T nominal builder reads its id, a required CharacteristicDefinitionId and
        /// the FeatureNominalIds list. It passes null as the first constructor argument and stores
        /// the result in gdtNominalDict.
        /// </summary>
        void GetPositionCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            // The definition id is kept only as a number, and nothing here checks that a
            // definition with that id was read. As far as these methods go, definitions and
            // nominals can be loaded in either order.
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            // FeatureNominalIds is handed to GetIds without a null check, so how a missing list
            // behaves rests on that helper.
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            var pn = new PositionCharacteristicNominal(null, id, defId, ids);
            // A second GD&T nominal with the same id makes Add throw ArgumentException. The first
            // one stays stored.
            gdtNominalDict.Add(id, pn);
        }

        void GetCircularityCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            var cn = new CircularityCharacteristicNominal(null, id, defId, ids);
            // Like every builder in this region, this one differs from its neighbours only in the
            // nominal type it constructs.
            gdtNominalDict.Add(id, cn);
        }

        void GetCylindricityCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            var cn = new CylindricityCharacteristicNominal(null, id, defId, ids);
            gdtNominalDict.Add(id, cn);
        }

        void GetFlatnessCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            var fn = new FlatnessCharacteristicNominal(null, id, defId, ids);
            gdtNominalDict.Add(id, fn);
        }

        void GetStraightnessCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            var sn = new StraightnessCharacteristicNominal(null, id, defId, ids);
            gdtNominalDict.Add(id, sn);
        }

        void GetConcentricityCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            var gn = new ConcentricityCharacteristicNominal(null, id, defId, ids);
            gdtNominalDict.Add(id, gn);
        }

        void GetSymmetryCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            var sn = new SymmetryCharacteristicNominal(null, id, defId, ids);
            gdtNominalDict.Add(id, sn);
        }

        void GetAngularityCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            var an = new AngularityCharacteristicNominal(null, id, defId, ids);
            gdtNominalDict.Add(id, an);
        }

        void GetParallelismCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            var pn = new ParallelismCharacteristicNominal(null, id, defId, ids);
            gdtNominalDict.Add(id, pn);
        }

        void GetPerpendicularityCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            var pn = new PerpendicularityCharacteristicNominal(null, id, defId, ids);
            gdtNominalDict.Add(id, pn);
        }

        /// <summary>
        /// Of the GD&amp;T nominals in this file, only the line profile nominal also reads a Vector
        /// child.
        /// </summary>
        void GetLineProfileCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));
            // The Vector element has no null check here. GetVector is given 1 rather than
            // UnitScale, unlike the Vertex point read by the angle-between nominal.
            Vector vector = QIFHelper.GetVector(QIFHelper.GetFirstChildElement(nominal, "Vector"), 1d);

            var pn = new LineProfileCharacteristicNominal(null, id, defId, ids, vector);
            gdtNominalDict.Add(id, pn);
        }

        void GetSurfaceProfileCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            // Unlike the line profile nominal, this builder reads no Vector.
            var pn = new SurfaceProfileCharacteristicNominal(null, id, defId, ids);
            gdtNominalDict.Add(id, pn);
        }

        void GetCircularRunoutCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            var pn = new CircularRunoutCharacteristicNominal(null, id, defId, ids);
            gdtNominalDict.Add(id, pn);
        }

        void GetTotalRunoutCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            var pn = new TotalRunoutCharacteristicNominal(null, id, defId, ids);
            // The runout builders store into gdtNominalDict like every other builder in this
            // region.
            gdtNominalDict.Add(id, pn);
        }

        #endregion

        #region Dimensional

        /// <summary>
        /// Each dimensional nominal builder reads its id and definition id, two id lists
        /// (EntityInternalIds and FeatureNominalIds) and an optional TargetValue, then stores the
        /// result in dimNominalDict.
        /// </summary>
        void GetLengthCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> entityIds = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "EntityInternalIds"));
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            LinearValue target = null;
            // A missing TargetValue leaves target null. A present one is scaled, so with UnitScale
            // 0.001 a value of 250 becomes 0.25.
            if (QIFHelper.GetFirstChildElement(nominal, "TargetValue") != null)
                target = new LinearValue(this.UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(nominal, "TargetValue").InnerText));

            // The constructor takes the feature ids before the entity ids, the reverse of the
            // order they are read in. Swapping these two arguments would still compile but would
            // mix up the lists.
            var def = new LengthCharacteristicNominal(null, id, defId, ids, entityIds, target);
            dimNominalDict.Add(id, def);
        }

        /// <summary>
        /// Identical to the length builder except for the nominal type constructed.
        /// </summary>
        void GetDiameterCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> entityIds = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "EntityInternalIds"));
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            LinearValue target = null;
            if (QIFHelper.GetFirstChildElement(nominal, "TargetValue") != null)
                target = new LinearValue(this.UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(nominal, "TargetValue").InnerText));

            var def = new DiameterCharacteristicNominal(null, id, defId, ids, entityIds, target);
            // dimNominalDict is a different field from gdtNominalDict. A duplicate id throws only
            // among nominals routed to the same dictionary.
            dimNominalDict.Add(id, def);
        }

        /// <summary>
        /// Identical to the length builder except for the nominal type constructed.
        /// </summary>
        void GetRadiusCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> entityIds = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "EntityInternalIds"));
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            LinearValue target = null;
            if (QIFHelper.GetFirstChildElement(nominal, "TargetValue") != null)
                target = new LinearValue(this.UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(nominal, "TargetValue").InnerText));

            var def = new RadiusCharacteristicNominal(null, id, defId, ids, entityIds, target);
            dimNominalDict.Add(id, def);
        }

        /// <summary>
        /// Identical to the length builder except for the nominal type constructed.
        /// </summary>
        void GetCurveLengthCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> entityIds = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "EntityInternalIds"));
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            LinearValue target = null;
            if (QIFHelper.GetFirstChildElement(nominal, "TargetValue") != null)
                target = new LinearValue(this.UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(nominal, "TargetValue").InnerText));

            var def = new CurveLengthCharacteristicNominal(null, id, defId, ids, entityIds, target);
            dimNominalDict.Add(id, def);
        }

        /// <summary>
        /// Extends the length pattern with an optional AnalysisVector direction and a required
        /// AnalysisMode.
        /// </summary>
        void GetDistanceBetweenCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> entityIds = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "EntityInternalIds"));
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            LinearValue target = null;
            if (QIFHelper.GetFirstChildElement(nominal, "TargetValue") != null)
                target = new LinearValue(this.UnitScale * XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(nominal, "TargetValue").InnerText));

            Direction? direction = null;
            // direction stays null when AnalysisVector is absent. No UnitScale is passed when it
            // is read.
            if (QIFHelper.GetFirstChildElement(nominal, "AnalysisVector") != null)
                direction = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(nominal, "AnalysisVector"));

            // AnalysisMode has no null check, so it is required. Its text follows the same
            // case-insensitive Enum.Parse rules as the definition enums.
            var mode = (DistanceBetweenAnalysisMode)Enum.Parse(typeof(DistanceBetweenAnalysisMode),
                    QIFHelper.GetFirstChildElement(nominal, "AnalysisMode").InnerText, ignoreCase: true);

            var def = new DistanceBetweenCharacteristicNominal(null, id, defId, ids, entityIds, target, direction, mode);
            dimNominalDict.Add(id, def);
        }

        /// <summary>
        /// Same shape as the length builder, but the target is an AngularValue.
        /// </summary>
        void GetAngleCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> entityIds = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "EntityInternalIds"));
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            AngularValue target = null;
            // The target angle is read without UnitScale, so 90 in the file is stored as 90.
            if (QIFHelper.GetFirstChildElement(nominal, "TargetValue") != null)
                target = new AngularValue(XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(nominal, "TargetValue").InnerText));

            var def = new AngleCharacteristicNominal(null, id, defId, ids, entityIds, target);
            dimNominalDict.Add(id, def);
        }

        /// <summary>
        /// Combines the angle builder's unscaled target with an optional AnalysisVector, a required
        /// AnalysisMode and an optional Vertex point.
        /// </summary>
        void GetAngleBetweenCharacteristicNominal(XmlElement nominal)
        {
            int id = XmlConvert.ToInt32(nominal.Attributes["id"].Value);
            int defId = XmlConvert.ToInt32(QIFHelper.GetFirstChildElement(nominal, "CharacteristicDefinitionId").InnerText);
            IList<int> entityIds = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "EntityInternalIds"));
            IList<int> ids = QIFHelper.GetIds(QIFHelper.GetFirstChildElement(nominal, "FeatureNominalIds"));

            AngularValue target = null;
            if (QIFHelper.GetFirstChildElement(nominal, "TargetValue") != null)
                target = new AngularValue(XmlConvert.ToDouble(QIFHelper.GetFirstChildElement(nominal, "TargetValue").InnerText));

            Direction? direction = null;
            if (QIFHelper.GetFirstChildElement(nominal, "AnalysisVector") != null)
                direction = QIFHelper.GetDirection(QIFHelper.GetFirstChildElement(nominal, "AnalysisVector"));

            var mode = (AngleBetweenAnalysisMode)Enum.Parse(typeof(AngleBetweenAnalysisMode),
                    QIFHelper.GetFirstChildElement(nominal, "AnalysisMode").InnerText, ignoreCase: true);

            // GetPoint3D is given UnitScale, as linear values are, while the target angle above
            // gets no scaling. vertex stays null when the element is absent.
            Point3D? vertex = null;
            if (QIFHelper.GetFirstChildElement(nominal, "Vertex") != null)
                vertex = QIFHelper.GetPoint3D(QIFHelper.GetFirstChildElement(nominal, "Vertex"), this.UnitScale);

            var def = new AngleBetweenCharacteristicNominal(null, id, defId, ids, entityIds, target, direction, mode, vertex);
            dimNominalDict.Add(id, def);
        }

        /// <summary>
        /// Works like GetCharacteristicDefinitions, and a null container is again a no-op.
        /// </summary>
        void GetCharacteristicNominals(XmlElement characteristicNominals)
        {
            if (characteristicNominals == null) return;
            foreach (XmlNode node in characteristicNominals.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    var nominal = node as XmlElement;

                    // Elements are handled in document order. When an id repeats, the earlier
                    // nominals are already stored by the time Add throws on the second occurrence.
                    // Unlisted names are skipped.
                    switch (nominal.Name)
                    {
                        // GD&T
                        case "PositionCharacteristicNominal":
                            this.GetPositionCharacteristicNominal(nominal);
                            break;
                        case "CircularityCharacteristicNominal":
                            this.GetCircularityCharacteristicNominal(nominal);
                            break;
                        case "CylindricityCharacteristicNominal":
                            this.GetCylindricityCharacteristicNominal(nominal);
                            break;
                        case "FlatnessCharacteristicNominal":
                            this.GetFlatnessCharacteristicNominal(nominal);
                            break;
                        case "StraightnessCharacteristicNominal":
                            this.GetStraightnessCharacteristicNominal(nominal);
                            break;
                        case "ConcentricityCharacteristicNominal":
                            this.GetConcentricityCharacteristicNominal(nominal);
                            break;
                        case "SymmetryCharacteristicNominal":
                            this.GetSymmetryCharacteristicNominal(nominal);
                            break;
                        case "AngularityCharacteristicNominal":
                            this.GetAngularityCharacteristicNominal(nominal);
                            break;
                        case "ParallelismCharacteristicNominal":
                            this.GetParallelismCharacteristicNominal(nominal);
                            break;
                        case "PerpendicularityCharacteristicNominal":
                            this.GetPerpendicularityCharacteristicNominal(nominal);
                            break;
                        case "LineProfileCharacteristicNominal":
                            this.GetLineProfileCharacteristicNominal(nominal);
                            break;
                        case "SurfaceProfileCharacteristicNominal":
                            this.GetSurfaceProfileCharacteristicNominal(nominal);
                            break;
                        case "CircularRunoutCharacteristicNominal":
                            this.GetCircularRunoutCharacteristicNominal(nominal);
                            break;
                        case "TotalRunoutCharacteristicNominal":
                            this.GetTotalRunoutCharacteristicNominal(nominal);
                            break;
                        // Dimensional
                        case "LengthCharacteristicNominal":
                            // The dimensional cases route to builders that store into
                            // dimNominalDict rather than gdtNominalDict.
                            this.GetLengthCharacteristicNominal(nominal);
                            break;
                        case "DiameterCharacteristicNominal":
                            this.GetDiameterCharacteristicNominal(nominal);
                            break;
                        case "RadiusCharacteristicNominal":
                            this.GetRadiusCharacteristicNominal(nominal);
                            break;
                        case "CurveLengthCharacteristicNominal":
                            this.GetCurveLengthCharacteristicNominal(nominal);
                            break;
                        case "DistanceBetweenCharacteristicNominal":
                            this.GetDistanceBetweenCharacteristicNominal(nominal);
                            break;
                        case "AngleCharacteristicNominal":
                            this.GetAngleCharacteristicNominal(nominal);
                            break;
                        case "AngleBetweenCharacteristicNominal":
                            this.GetAngleBetweenCharacteristicNominal(nominal);
                            break;
                    }
                }
            }
        }


        #endregion
    }
}
