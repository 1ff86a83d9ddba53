using System;
using System.Linq;
using System.Xml.Serialization;
using System.Drawing;
using OblaLio.Scripting;

namespace OblaLio
{
    /// <summary>
    /// SheetMetal specific settings.
    /// </summary>
    /// <remarks>
    /// The sheet metal setting are currently a bit of a mess.
    /// <para>
    /// Mostly because they have been added over time and not refactored.
    /// The ValueType setting are an example. They are explanded in a Single setting and only kept for persistence as
    /// the explanded property is handle with a change in XML format.
    /// </para>
    /// <para>
    /// Other setting does not directly map and sometimes not used anymore since the sheet metal rewrite, ex. Jog(Wall)Clearance.
    /// </para>
    /// </remarks>
    public class SheetMetalSettings : SettingsBase
#if !CLAIM
        , IScripted
#endif
    {
        #region ValueTypes

        public enum KFactorType
        {
            Variable,
            Constant,
        }

        public enum ValueType
        {
            Ratio,
            AbsoluteValue,
        }

        #endregion

        #region Bendrelief

        public enum BendReliefType
        {
            SquareNotch,
            RoundedNotch,
            Rip,
            NoBendRelief
        }

        /// <summary>
        /// added corner reliefs
        /// </summary>
        public enum CornerReliefType
        {
            Default,
            Filled,
            Smooth,
            Square,
            Circular,
            Triangular,
            Rectangular,
            Oblong,
            Diagonal,
            LaserEdge,
            LaserSymmetric,
            Punch,
            Watertight,
            /// <summary>
            /// The options page's reliefs (144 SheetMetalOptionsControl), appended in the order it lists them:
            /// ReliefWithDefault gets no item in its combo; Miter keeps the relief sizes unsaved.
            /// </summary>
            ReliefWithDefault,
            CircleRelief,
            TearRelief,
            Slot180Relief,
            Slot90ExternalRelief,
            Slot90InternalRelief,
            Slot90PartialOnSideRelief,
            Slot90PartialAcrossBendsRelief,
            Slot90FromFlatEdgeRelief,
            Slot90FromFlatAcrossBendsRelief,
            RoundRelief,
            Miter
        }

        #endregion


        #region Colors

        public static Color DefaultBaseColor
        {
            get { return System.Drawing.Color.FromArgb(143, 159, 175); }
        }

        public static Color DefaultJunctionColor
        {
            get { return System.Drawing.Color.FromArgb(183, 120, 210); }
        }

        public static Color DefaultJoggleColor
        {
            get { return System.Drawing.Color.FromArgb(255, 147, 198); }
        }

        public static Color DefaultEdgeReliefColor
        {
            get { return System.Drawing.Color.FromArgb(254, 253, 134); }
        }

        public static Color DefaultCornerReliefColor
        {
            get { return System.Drawing.Color.FromArgb(254, 253, 134); }
        }

        public static Color DefaultFormColor
        {
            get { return System.Drawing.Color.FromArgb(191, 139, 64); }
        }
        public static Color DefaultBeadColor
        {
            get { return System.Drawing.Color.FromArgb(191, 139, 64); }
        }

        public static Color DefaultGussetColor
        {
            get { return System.Drawing.Color.FromArgb(191, 139, 64); }
        }

        public static Color DefaultHemColor
        {
            get { return System.Drawing.Color.FromArgb(140, 180, 14); }
        }

        public static Color DefaultNotchColor
        {
            get { return System.Drawing.Color.FromArgb(10, 255, 139); }
        }

        public static Color DefaultTabColor
        {
            get { return System.Drawing.Color.FromArgb(0, 255, 255); }
        }

        public static Color DefaultHingeColor
        {
            get { return System.Drawing.Color.FromArgb(0, 255, 255); }
        }

        public static Color DefaultMiterColor
        {
            get { return System.Drawing.Color.FromArgb(254, 200, 134); }
        }

        public static Color DefaultPanelBendColor
        {
            get { return System.Drawing.Color.FromArgb(191, 139, 64); }
        }

        #endregion

        #region Layer

        #region BendAnnotation

        public enum BendAnnotationType
        {
            None,
            PlusMinusAngle,
            PlusMinusAngleAndRadius,
            UpDownAngle,
            UpDownAngleAndRadius,
        }

        #endregion

        #endregion

        // Properties

        #region Settings

        /// <summary>
        /// Default material thickness.
        /// </summary>
        /// <remarks>
        /// Used when creating (new) and editing sheet metal parts.
        /// </remarks>
        public double DefaultThickness
        {
            get
            {
                return defaultThickness;
            }
            set
            {
                defaultThickness = value;
            }
        }

        /// <summary>
        /// An absolute value for the inner bend radius.
        /// </summary>
        /// <remarks>
        /// Used when creating (new) and editing sheet metal parts and contextual edit of (selected) bends.
        /// </remarks>
        public double DefaultInnerBendRadius
        {
            get
            {
                return defaultInnerBendRadius;
            }
            set
            {
                defaultInnerBendRadius = value;
            }
        }

        /// <summary>
        /// A ratio (0..1) of the material thickness for the inner bend radius.
        /// </summary>
        /// <remarks>
        /// Used when creating (new) and editing sheet metal parts and contextual editing of (selecting) bends.
        /// </remarks>
        public double DefaultInnerBendRadiusRatio
        {
            get
            {
                return defaultInnerBendRadiusRatio;
            }
            set
            {
                defaultInnerBendRadiusRatio = value;
            }
        }

        /// <summary>
        /// Inner bend radius mode.
        /// </summary>
        /// <remarks>
        /// Radius/thickness ration or absolute radius.
        /// </remarks>
        public SheetMetalSettings.ValueType DefaultInnerBendRadiusValueType
        {
            get
            {
                return defaultInnerBendRadiusValueType;
            }
            set
            {
                defaultInnerBendRadiusValueType = value;
            }
        }

        /// <summary>
        /// Bend table filename.
        /// </summary>
        public string DefaultBendTable
        {
            get
            {
                return defaultBendTable;
            }
            set
            {
                defaultBendTable = value;
            }
        }

        /// <summary>
        /// K-Factor mode.
        /// </summary>
        /// <remarks>
        /// Constant value or variable (from the bend table).
        /// </remarks>
        public SheetMetalSettings.KFactorType DefaultKFactorType
        {
            get
            {
                return defaultKFactorType;
            }
            set
            {
                defaultKFactorType = value;
            }
        }

        /// <summary>
        /// K-Factor value.
        /// </summary>
        /// <remarks>
        /// Used if the K-Factor type is set to constant.
        /// </remarks>
        public double DefaultKFactor
        {
            get
            {
                return defaultKFactor;
            }
            set
            {
                defaultKFactor = value;
            }
        }

        /// <summary>
        /// Face rip/clearance ratio.
        /// </summary>
        /// <remarks>
        /// Ratio (0..1) of the material thickness to clear.
        /// </remarks>
        public double DefaultFaceRipRatioWidth
        {
            get
            {
                return defaultFaceRipRatioWidth;
            }
            set
            {
                defaultFaceRipRatioWidth = value;
            }
        }

        /// <summary>
        /// Absolute face rip/clearance.
        /// </summary>
        public double DefaultFaceRipAbsoluteWidth
        {
            get
            {
                return defaultFaceRipAbsoluteWidth;
            }
            set
            {
                defaultFaceRipAbsoluteWidth = value;
            }
        }

        /// <summary>
        /// Face rip/clearance mode.
        /// </summary>
        /// <remarks>
        /// Ratio/thickness or absolute clearance.
        /// </remarks>
        public SheetMetalSettings.ValueType DefaultFaceRipWidthValueType
        {
            get
            {
                return defaultFaceRipWidthValueType;
            }
            set
            {
                defaultFaceRipWidthValueType = value;
            }
        }

        /// <summary>
        /// Rip/malformed face clearance.
        /// </summary> 
        /// <remarks>
        /// Obsolete.
        /// </remarks>
        public double DefaultJunctionOverlap
        {
            get
            {
                return defaultJunctionOverlap;
            }
            set
            {
                defaultJunctionOverlap = value;
            }
        }

        /// <summary>
        /// Wall clearance ratio.
        /// </summary>
        /// <remarks>
        /// Ratio (0..1) on material thickness.
        /// </remarks>
        public double DefaultWallClearanceRatio
        {
            get
            {
                return defaultWallClearanceRatio;
            }
            set
            {
                defaultWallClearanceRatio = value;
            }
        }

        /// <summary>
        /// Absolute clearance from wallclearance, (obsolete)
        /// </summary>
        public double DefaultWallClearanceAbsolute
        {
            get
            {
                return defaultWallClearanceAbsolute;
            }
            set
            {
                defaultWallClearanceAbsolute = value;
            }
        }

        /// <summary>
        /// Wall clearance mode.
        /// </summary>
        /// <remarks>
        /// Ratio/thickness or absolute clearance.
        /// </remarks>
        public SheetMetalSettings.ValueType DefaultWallClearanceValueType
        {
            get
            {
                return defaultWallClearanceValueType;
            }
            set
            {
                defaultWallClearanceValueType = value;
            }
        }

        /// <summary>
        /// Bend relief type.
        /// </summary>
        public SheetMetalSettings.BendReliefType DefaultBendReliefType
        {
            get
            {
                return defaultBendReliefType;
            }
            set
            {
                if (defaultBendReliefType == value)
                    return;
                defaultBendReliefType = value;
                NotifyPropertyChanged("DefaultBendReliefType");
            }
        }
        
        /// <summary>
        /// Bend relief width mode - Unused.
        /// </summary>
        /// <remarks>
        /// Unused, as bend relief width is currently not configurable.
        /// </remarks>
        public SheetMetalSettings.ValueType DefaultBendReliefWidthValueType
        {
            get
            {
                return defaultBendReliefWidthValueType;
            }
            set
            {
                defaultBendReliefWidthValueType = value;
            }
        }

        /// <summary>
        /// Bend relief width ratio - Unused.
        /// </summary>
        /// <remarks>
        /// Unused, as bend relief width is currently not configurable.
        /// </remarks>
        public double DefaultBendReliefRatioWidth
        {
            get
            {
                return defaultBendReliefRatioWidth;
            }
            set
            {
                defaultBendReliefRatioWidth = value;
            }
        }

        /// <summary>
        /// Absolute bend relief width - Unused.
        /// </summary>
        /// <remarks>
        /// Unused, as bend relief width is currently not configurable.
        /// </remarks>
        public double DefaultBendReliefAbsoluteWidth
        {
            get
            {
                return defaultBendReliefAbsoluteWidth;
            }
            set
            {
                defaultBendReliefAbsoluteWidth = value;
            }
        }

        /// <summary>
        /// Bend relief depth mode - Unused.
        /// </summary>
        /// <remarks>
        /// Unused, as bend relief depth is currently not configurable.
        /// </remarks>
        public SheetMetalSettings.ValueType DefaultBendReliefDepthValueType
        {
            get
            {
                return defaultBendReliefDepthValueType;
            }
            set
            {
                defaultBendReliefDepthValueType = value;
            }
        }

        /// <summary>
        /// Bend relief depth ratio.
        /// </summary>
        public double DefaultBendReliefRatioDepth
        {
            get
            {
                return defaultBendReliefRatioDepth;
            }
            set
            {
                defaultBendReliefRatioDepth = value;
            }
        }

        /// <summary>
        /// Absolute bend relief depth - Unused.
        /// </summary>
        /// <remarks>
        /// Unused, as bend relief depth is currently not configurable.
        /// </remarks>
        public double DefaultBendReliefAbsoluteDepth
        {
            get
            {
                return defaultBendReliefAbsoluteDepth;
            }
            set
            {
                defaultBendReliefAbsoluteDepth = value;
            }
        }

        /// <summary>
        /// Corner relief type.
        /// </summary>
        public SheetMetalSettings.CornerReliefType DefaultCornerReliefType
        {
            get
            {
                return defaultCornerReliefType;
            }
            set
            {
                if (defaultCornerReliefType == value)
                    return;
                defaultCornerReliefType = value;
                NotifyPropertyChanged("DefaultCornerReliefType");
            }
        }

        /// <summary>
        /// Corner relief depth mode - Unused.
        /// </summary>
        /// <remarks>
        /// Unused, as corner relief depth is currently not configurable.
        /// </remarks>
        public SheetMetalSettings.ValueType DefaultCornerReliefDepthValueType
        {
            get
            {
                return defaultCornerReliefDepthValueType;
            }
            set
            {
                defaultCornerReliefDepthValueType = value;
            }
        }

        /// <summary>
        /// Corner relief depth ratio - Unused.
        /// </summary>
        /// <remarks>
        /// Unused, as corner relief depth is currently not configurable.
        /// </remarks>
        public double DefaultCornerReliefRatioDepth
        {
            get
            {
                return defaultCornerReliefRatioDepth;
            }
            set
            {
                defaultCornerReliefRatioDepth = value;
            }
        }

        /// <summary>
        /// Absolute corner relief depth - Unused.
        /// </summary>
        /// <remarks>
        /// Unused, as corner relief depth is currently not configurable.
        /// </remarks>
        public double DefaultCornerReliefAbsoluteDepth
        {
            get
            {
                return defaultCornerReliefAbsoluteDepth;
            }
            set
            {
                defaultCornerReliefAbsoluteDepth = value;
            }
        }

        
        /// <summary>
        /// Corner relief width was not specified in settings, leave to tool defaults.
        /// </summary>
        [XmlIgnore]
        public bool DefaultCornerReliefWidthSpecified
        { 
            get { return DefaultCornerReliefWidth.HasValue; } 
            set { } 
        }


        /// <summary>
        /// Used by round, LaserSymmetric, LaserEdge.
        /// </summary>
        public double? DefaultCornerReliefWidth
        {
            get
            { 
                return defaultCornerReliefWidth;
            }
            set
            { 
                defaultCornerReliefWidth = value;

            }
        }

        /// <summary>
        /// Corner relief height was not specified in settings, leave to tool defaults.
        /// </summary>
        [XmlIgnore]
        public bool DefaultCornerReliefHeightSpecified
        {
            get { return DefaultCornerReliefHeight.HasValue; }
            set { }
        }


        /// <summary>
        /// Used by LaserSymmetric, LaserEdge.
        /// </summary>
        public double? DefaultCornerReliefHeight
        {
            get
            { 
                return defaultCornerReliefHeight;
            }
            set
            { 
                defaultCornerReliefHeight = value;
            }
        }

        /// <summary>
        /// Corner relief diameter was not specified in settings, leave to tool defaults.
        /// </summary>
        [XmlIgnore]
        public bool DefaultCornerReliefDiameterSpecified
        {
            get { return DefaultCornerReliefDiameter.HasValue; }
            set { }
        }

        /// <summary>
        /// Used by Punch.
        /// </summary>
        public double? DefaultCornerReliefDiameter
        {
            get
            {
                return defaultCornerReliefDiameter;
            }
            set
            { 
                defaultCornerReliefDiameter = value;

            }
        }

        /// <summary>
        /// Create 2D corners for LayOut.
        /// </summary>
        public bool Create2DCorners
        {
            get
            {
                return create2DConers;
            }
            set
            {
                create2DConers = value;
            }
        }

        /// <summary>
        /// Round corner radius mode.
        /// </summary>
        /// <remarks>
        /// Mixes up the usage of "AutoRoundDXF" for too many things!!!
        /// </remarks>
        public SheetMetalSettings.ValueType AutoRoundDXFRadiusValueType
        {
            get
            {
                return autoRoundDXFRadiusValueType;
            }
            set
            {
                autoRoundDXFRadiusValueType = value;
            }
        }

        /// <summary>
        /// Round corner radius mode/rule.
        /// </summary> 
        /// <remarks>
        /// Mixes up the usage of "AutoRoundDXF" for too many things!!!
        /// </remarks>
        public bool AutoRoundDXF
        {
            get
            {
                return autoRoundDXF;
            }
            set
            {
                autoRoundDXF = value;
            }
        }

        /// <summary>
        /// Round corner ratio radius.
        /// </summary>
        public double AutoRoundDXFRadiusRatio
        {
            get
            {
                return autoRoundDXFRadiusRatio;
            }
            set
            {
                autoRoundDXFRadiusRatio = value;
            }
        }

        /// <summary>
        /// Round corner absolute radius.
        /// </summary>
        public double AutoRoundDXFRadiusAbsolute
        {
            get
            {
                return autoRoundDXFRadiusAbsolute;
            }
            set
            {
                autoRoundDXFRadiusAbsolute = value;
            }
        }

        /// <summary>
        /// Export bend extent line for DXF.
        /// </summary>
        public bool ExportBendExtentLinesDXF
        {
            get
            {
                return exportBendExtentLinesDXF;
            }
            set
            {
                exportBendExtentLinesDXF = value;
            }
        }

        #region Highlight

        /// <summary>
        /// Helper - Set any sheet metal highlight.
        /// </summary>
        public void SetHighlight(bool value)
        {
            HighlightSheets = value;
            HighlightBaselines = value;
            HighlightJunctions = value;
            HighlightReliefs = value;
            HighlightForms = value;
            HighlightJoggles = value;
            HighlightNotches = value;
            HighlightBeads = value;
            HighlightHems = value;
            HighlightGussets = value;
            HighlightTabs = value;
            HighlightHinges = value;
            HighlightMiters = value;
            HighlightPanelBends = value;
        }

        /// <summary>
        /// Helper - True if all sheet metal highlights where set (to exist for back-compatibility reasons).
        /// </summary> 
        public bool AllHighligted
        {
            get 
            {
                return 
                    HighlightSheets &&
                    HighlightBaselines &&
                    HighlightJunctions &&
                    HighlightReliefs &&
                    HighlightForms &&
                    HighlightJoggles &&
                    HighlightNotches &&
                    HighlightBeads &&
                    HighlightHems &&
                    HighlightGussets &&
                    HighlightTabs &&
                    HighlightHinges &&
                    HighlightMiters &&
                    HighlightPanelBends;
            }
        }

        /// <summary>
        /// Highlight sheets when hovering.
        /// </summary>
        public bool HighlightSheets 
        { 
            get => highlightSheets;
            set
            {
                if (highlightSheets == value)
                    return;
                highlightSheets = value;
                NotifyPropertyChanged(nameof(HighlightSheets));
            }
        }

        /// <summary>
        /// Highlight baselines when hovering.
        /// </summary>
        public bool HighlightBaselines
        {
            get => highlightBaselines;
            set
            {
                if (highlightBaselines == value)
                    return;
                highlightBaselines = value;
                NotifyPropertyChanged(nameof(HighlightBaselines));
            }
        }

        /// <summary>
        /// Highlight junctions when hovering.
        /// </summary>
        public bool HighlightJunctions
        {
            get => highlightJunctions;
            set
            {
                if (highlightJunctions == value)
                    return;
                highlightJunctions = value;
                NotifyPropertyChanged(nameof(HighlightJunctions));
            }
        }

        /// <summary>
        /// Highlight reliefs when hovering.
        /// </summary>
        public bool HighlightReliefs
        {
            get => highlightReliefs;
            set
            {
                if (highlightReliefs == value)
                    return;
                highlightReliefs = value;
                NotifyPropertyChanged(nameof(HighlightReliefs));
            }
        }

        /// <summary>
        /// Highlight forms when hovering.
        /// </summary>
        public bool HighlightForms
        {
            get => highlightForms;
            set
            {
                if (highlightForms == value)
                    return;
                highlightForms = value;
                NotifyPropertyChanged(nameof(HighlightForms));
            }
        }

        /// <summary>
        /// Highlight joggles when hovering.
        /// </summary>
        public bool HighlightJoggles
        {
            get => highlightJoggles;
            set
            {
                if (highlightJoggles == value)
                    return;
                highlightJoggles = value;
                NotifyPropertyChanged(nameof(HighlightJoggles));
            }
        }

        /// <summary>
        /// Highlight notches when hovering.
        /// </summary>
        public bool HighlightNotches
        {
            get => highlightNotches;
            set
            {
                if (highlightNotches == value)
                    return;
                highlightNotches = value;
                NotifyPropertyChanged(nameof(HighlightNotches));
            }
        }

        /// <summary>
        /// Highlight beads when hovering.
        /// </summary>
        public bool HighlightBeads
        {
            get => highlightBeads;
            set
            {
                if (highlightBeads == value)
                    return;
                highlightBeads = value;
                NotifyPropertyChanged(nameof(HighlightBeads));
            }
        }

        /// <summary>
        /// Highlight hems when hovering.
        /// </summary>
        public bool HighlightHems
        {
            get => highlightHems;
            set
            {
                if (highlightHems == value)
                    return;
                highlightHems = value;
                NotifyPropertyChanged(nameof(HighlightHems));
            }
        }

        /// <summary>
        /// Highlight gussets when hovering.
        /// </summary>
        public bool HighlightGussets
        {
            get => highlightGussets;
            set
            {
                if (highlightGussets == value)
                    return;
                highlightGussets = value;
                NotifyPropertyChanged(nameof(HighlightGussets));
            }
        }

        /// <summary>
        /// Highlight tabs when hovering.
        /// </summary>
        public bool HighlightTabs
        {
            get => highlightTabs;
            set
            {
                if (highlightTabs == value)
                    return;
                highlightTabs = value;
                NotifyPropertyChanged(nameof(HighlightTabs));
            }
        }

        /// <summary>
        /// Highlight hinges when hovering.
        /// </summary>
        public bool HighlightHinges
        {
            get => highlightHinges;
            set
            {
                if (highlightHinges == value)
                    return;
                highlightHinges = value;
                NotifyPropertyChanged(nameof(HighlightHinges));
            }
        }

        /// <summary>
        /// Highlight miters when hovering.
        /// </summary>
        public bool HighlightMiters
        {
            get => highlightMiters;
            set
            {
                if (highlightMiters == value)
                    return;
                highlightMiters = value;
                NotifyPropertyChanged(nameof(HighlightMiters));
            }
        }

        /// <summary>
        /// Highlight panel bends when hovering.
        /// </summary>
        public bool HighlightPanelBends
        {
            get => highlightPanelBends;
            set
            {
                if (highlightPanelBends == value)
                    return;
                highlightPanelBends = value;
                NotifyPropertyChanged(nameof(HighlightPanelBends));
            }
        }

        #endregion 

        /// <summary>
        /// Render bend endpoints as a vertical plane (Bend Line - Flat Bend Extent).
        /// </summary>
        public bool ShowFlatBendExtents
        {
            get => showFlatBendExtents;
            set
            {
                if (showFlatBendExtents == value)
                    return;
                showFlatBendExtents = value;
                NotifyPropertyChanged(nameof(ShowFlatBendExtents));
            }
        }

        #region Color

        /// <summary>
        /// Base color
        /// </summary>
        [XmlIgnore]
        public Color BaseColor
        {
            get { return baseColor; }
            set
            {
                baseColor = value;
                NotifyPropertyChanged("BaseColor");
            }
        }

        [XmlElement("BaseColor")]
        public string BaseColorString
        {
            get { return StringHelper.ConvertToInvariantString(baseColor); }
            set 
            {
                try
                { 
                    baseColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Junction color
        /// </summary>
        [XmlIgnore]
        public Color JunctionColor
        {
            get { return junctionColor; }
            set
            {
                junctionColor = value;
                NotifyPropertyChanged("JunctionColor");
            }
        }

        [XmlElement("JunctionColor")]
        public string JunctionColorString
        {
            get { return StringHelper.ConvertToInvariantString(junctionColor); }
            set 
            {
                try
                { 
                    junctionColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Edge relief color
        /// </summary>
        [XmlIgnore]
        public Color EdgeReliefColor
        {
            get { return edgeReliefColor; }
            set
            {
                edgeReliefColor = value;
                NotifyPropertyChanged("EdgeReliefColor");
            }
        }

        [XmlElement("EdgeReliefColor")]
        public string EdgeReliefColorString
        {
            get { return StringHelper.ConvertToInvariantString(edgeReliefColor); }
            set 
            {
                try
                { 
                    edgeReliefColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }

            }
        }

        /// <summary>
        /// Corner relief color
        /// </summary>
        [XmlIgnore]
        public Color CornerReliefColor
        {
            get { return cornerReliefColor; }
            set
            {
                cornerReliefColor = value;
                NotifyPropertyChanged("CornerReliefColor");
            }
        }

        [XmlElement("CornerReliefColor")]
        public string CornerReliefColorString
        {
            get { return StringHelper.ConvertToInvariantString(cornerReliefColor); }
            set 
            {
                try
                { 
                    cornerReliefColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Joggle color
        /// </summary>
        [XmlIgnore]
        public Color JoggleColor
        {
            get { return joggleColor; }
            set
            {
                joggleColor = value;
                NotifyPropertyChanged("JoggleColor");
            }
        }

        [XmlElement("JoggleColor")]
        public string JoggleColorString
        {
            get { return StringHelper.ConvertToInvariantString(joggleColor); }
            set 
            {
                try
                { 
                    joggleColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Form color
        /// </summary>
        [XmlIgnore]
        public Color FormColor
        {
            get { return formColor; }
            set
            {
                formColor = value;
                NotifyPropertyChanged("FormColor");
            }
        }

        [XmlElement("FormColor")]
        public string FormColorString
        {
            get { return StringHelper.ConvertToInvariantString(formColor); }
            set 
            {
                try
                { 
                    formColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Notch color
        /// </summary>
        [XmlIgnore]
        public Color NotchColor
        {
            get { return notchColor; }
            set
            {
                notchColor = value;
                NotifyPropertyChanged("NotchColor");
            }
        }

        [XmlElement("NotchColor")]
        public string NotchColorString
        {
            get { return StringHelper.ConvertToInvariantString(notchColor); }
            set 
            {
                try
                { 
                    notchColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Bead color
        /// </summary>
        [XmlIgnore]
        public Color BeadColor
        {
            get { return beadColor; }
            set
            {
                beadColor = value;
                NotifyPropertyChanged("BeadColor");
            }
        }

        [XmlElement("BeadColor")]
        public string BeadColorString
        {
            get { return StringHelper.ConvertToInvariantString(beadColor); }
            set
            {
                try
                {
                    beadColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Hem color
        /// </summary>
        [XmlIgnore]
        public Color HemColor
        {
            get { return hemColor; }
            set
            {
                hemColor = value;
                NotifyPropertyChanged("HemColor");
            }
        }

        [XmlElement("HemColor")]
        public string HemColorString
        {
            get { return StringHelper.ConvertToInvariantString(hemColor); }
            set 
            {
                try
                { 
                    hemColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Gusset color
        /// </summary>
        [XmlIgnore]
        public Color GussetColor
        {
            get { return gussetColor; }
            set
            {
                gussetColor = value;
                NotifyPropertyChanged("GussetColor");
            }
        }

        [XmlElement("GussetColor")]
        public string GussetColorString
        {
            get { return StringHelper.ConvertToInvariantString(gussetColor); }
            set 
            {
                try
                { 
                    gussetColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Tab color
        /// </summary>
        [XmlIgnore]
        public Color TabColor
        {
            get { return tabColor; }
            set
            {
                tabColor = value;
                NotifyPropertyChanged("TabColor");
            }
        }

        [XmlElement("TabColor")]
        public string TabColorString
        {
            get { return StringHelper.ConvertToInvariantString(tabColor); }
            set 
            {
                try
                {
                    tabColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Hinge color
        /// </summary>
        [XmlIgnore]
        public Color HingeColor
        {
            get { return hingeColor; }
            set
            {
                hingeColor = value;
                NotifyPropertyChanged("HingeColor");
            }
        }

        [XmlElement("HingeColor")]
        public string HingeColorString
        {
            get { return StringHelper.ConvertToInvariantString(hingeColor); }
            set 
            {
                try
                { 
                    hingeColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Miter color
        /// </summary>
        [XmlIgnore]
        public Color MiterColor
        {
            get { return miterColor; }
            set
            {
                miterColor = value;
                NotifyPropertyChanged("MiterColor");
            }
        }

        [XmlElement("MiterColor")]
        public string MiterColorString
        {
            get { return StringHelper.ConvertToInvariantString(miterColor); }
            set 
            {
                if (string.IsNullOrEmpty(value))
                    return;

                try
                {
                    miterColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// PanelBend color
        /// </summary>
        [XmlIgnore]
        public Color PanelBendColor
        {
            get { return panelBendColor; }
            set
            {
                panelBendColor = value;
                NotifyPropertyChanged("PanelBendColor");
            }
        }

        [XmlElement("PanelBendColor")]
        public string PanelBendColorString
        {
            get { return StringHelper.ConvertToInvariantString(panelBendColor); }
            set 
            {
                if (string.IsNullOrEmpty(value))
                    return;

                try
                { 
                    panelBendColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                { }
            }
        }
        

        #endregion

        #region Layer

        public SheetMetalUnfoldedLayerSetting LayerBendLinesUp
        {
            get
            {
                return layerBendLinesUp;
            }
            set
            {
                layerBendLinesUp = value;
            }
        }

        public SheetMetalUnfoldedLayerSetting LayerBendLinesDown
        {
            get
            {
                return layerBendLinesDown;
            }
            set
            {
                layerBendLinesDown = value;
            }
        }

        public SheetMetalUnfoldedLayerSetting LayerForms
        {
            get
            {
                return layerForms;
            }
            set
            {
                layerForms = value;
            }
        }

        public SheetMetalUnfoldedLayerSetting LayerBendText
        {
            get
            {
                return layerBendText;
            }
            set
            {
                layerBendText = value;
            }
        }

        public SheetMetalUnfoldedLayerSetting LayerDimensions
        {
            get
            {
                return layerDimensions;
            }
            set
            {
                layerDimensions = value;
            }
        }

        public SheetMetalUnfoldedLayerSetting LayerMarkers
        {
            get
            {
                return layerMarkers;
            }
            set
            {
                layerMarkers = value;
            }
        }

        public BendAnnotationType BendAnnotations
        {
            get
            {
                return bendAnnotationType;
            }
            set
            {
                bendAnnotationType = value;
            }
        }

        public bool TrimBendLinesUnfolded
        {
            get
            {
                return trimBendLinesUnfolded;
            }
            set
            {
                trimBendLinesUnfolded = value;
            }
        }

        #endregion

        #region ToolOptions

        public SheetMetalToolOptionsSetting ToolOptionsSetting
        {
            get
            {
                return this.toolOptionsSetting;
            }

            set
            {
                this.toolOptionsSetting = value;
            }
        }

        #endregion

        #endregion


        #region Fields

        private double defaultThickness;

        private SheetMetalSettings.ValueType defaultInnerBendRadiusValueType;
        private double defaultInnerBendRadiusRatio;
        private double defaultInnerBendRadius;

        private string defaultBendTable;
        private SheetMetalSettings.KFactorType defaultKFactorType;
        private double defaultKFactor;

        private SheetMetalSettings.ValueType defaultFaceRipWidthValueType;
        private double defaultFaceRipRatioWidth;
        private double defaultFaceRipAbsoluteWidth;
        private double defaultJunctionOverlap;

        private SheetMetalSettings.ValueType defaultWallClearanceValueType;
        private double defaultWallClearanceRatio;
        private double defaultWallClearanceAbsolute;

        private SheetMetalSettings.BendReliefType defaultBendReliefType;

        private SheetMetalSettings.ValueType defaultBendReliefWidthValueType;
        private double defaultBendReliefRatioWidth;
        private double defaultBendReliefAbsoluteWidth;

        private SheetMetalSettings.ValueType defaultBendReliefDepthValueType;
        private double defaultBendReliefRatioDepth;
        private double defaultBendReliefAbsoluteDepth;

        private SheetMetalSettings.CornerReliefType defaultCornerReliefType;

        private SheetMetalSettings.ValueType defaultCornerReliefDepthValueType;
        private double defaultCornerReliefRatioDepth;
        private double defaultCornerReliefAbsoluteDepth;

        /// <summary>
        /// these are optional.  don't define a default in older user settings files; instead allow the tool to provide a default.
        /// if user has chosen to set default, default will be set at tool definition.
        /// </summary>
        private double? defaultCornerReliefWidth;
        private double? defaultCornerReliefHeight;
        private double? defaultCornerReliefDiameter;

        

        private bool create2DConers;

        private bool autoRoundDXF;
        private SheetMetalSettings.ValueType autoRoundDXFRadiusValueType;
        private double autoRoundDXFRadiusRatio;
        private double autoRoundDXFRadiusAbsolute;

        private bool exportBendExtentLinesDXF;

        private bool highlightSheets;
        private bool highlightBaselines;
        private bool highlightJunctions;
        private bool highlightReliefs;
        private bool highlightForms;
        private bool highlightJoggles;
        private bool highlightNotches;
        private bool highlightBeads;
        private bool highlightHems;
        private bool highlightGussets;
        private bool highlightTabs;
        private bool highlightHinges;
        private bool highlightMiters;
        private bool highlightPanelBends;

        private bool showFlatBendExtents;

        private Color baseColor;
        private Color junctionColor;
        private Color edgeReliefColor;
        private Color cornerReliefColor;
        private Color joggleColor;
        private Color formColor;
        private Color notchColor;
        private Color beadColor;
        private Color hemColor;
        private Color gussetColor;
        private Color tabColor;
        private Color hingeColor;
        private Color miterColor;
        private Color panelBendColor;

        // Layers
        private SheetMetalUnfoldedLayerSetting layerBendLinesUp;
        private SheetMetalUnfoldedLayerSetting layerBendLinesDown;
        private SheetMetalUnfoldedLayerSetting layerForms;
        private SheetMetalUnfoldedLayerSetting layerBendText;
        private SheetMetalUnfoldedLayerSetting layerDimensions;
        private SheetMetalUnfoldedLayerSetting layerMarkers;
        private BendAnnotationType bendAnnotationType;
        private bool trimBendLinesUnfolded;

        private SheetMetalToolOptionsSetting toolOptionsSetting;

        #endregion
    }
}
