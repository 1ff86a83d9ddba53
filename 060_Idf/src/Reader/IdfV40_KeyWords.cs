namespace Idf.Reader
{
	/// <summary>
	/// Keywords defined in the IDF V4.0 specification.
	/// </summary>
	public static class IdfV40_KeyWords
	{
		/// <summary>
		/// Label that indicates the start of the header section. Always set to IDF_Header.
		/// </summary>
		public const string IDF_Header = "IDF_Header";

		/// <summary>
		/// IDF standard version number. Always set to 4.0.
		/// </summary>
		public const string Version = "Version";

		/// <summary>
		/// Creation date and time in YYYY-MMM-DD HH:MM:SS format.
		/// </summary>
		public const string Creation_Date_Time = "Creation_Date_Time";

		/// <summary>
		/// Name (e.g. last name) of the person that created the IDF file.
		/// </summary>
		public const string Owner_Name = "Owner_Name";

		/// <summary>
		/// Contact phone number of the IDF owner.
		/// </summary>
		public const string Owner_Phone = "Owner_Phone";

		/// <summary>
		/// Contact e-mail address of the IDF owner.
		/// </summary>
		public const string Owner_EMail = "Owner_EMail";

		/// <summary>
		/// Software application category that created the IDF. Examples: MCAD, ECAD, and Documentation.
		/// </summary>
		public const string Source_App_Type = "Source_App_Type";

		/// <summary>
		/// Software application vendor that created the IDF field.
		/// </summary>
		public const string Source_App_Vendor = "Source_App_Vendor";

		/// <summary>
		/// Software application product name that created the IDF.
		/// </summary>
		public const string Source_App_Name = "Source_App_Name";

		/// <summary>
		/// Software application product version that created the IDF.
		/// </summary>
		public const string Source_App_Version = "Source_App_Version";

		/// <summary>
		/// Name of software that generated the IDF by translation.
		/// </summary>
		public const string IDF_Tx_Name = "IDF_Tx_Name";

		/// <summary>
		/// Version number of software that generated the IDF by translation.
		/// </summary>
		public const string IDF_Tx_Version = "IDF_Tx_Version";

		/// <summary>
		/// Specifies the design size by giving the number of following data lines (up
		/// to the next .SECTION marker) that define the design geometry.
		/// </summary>
		public const string Entity_Count = "Entity_Count";

		/// <summary>
		/// Specifies the number of following data lines (up to the next .SECTION
		/// marker) that define component parts.
		/// </summary>
		public const string Comp_Part = "Comp_Part";

		/// <summary>
		/// Specifies the number of following data lines (up to the next .SECTION
		/// marker) that define board parts.
		/// </summary>
		public const string Board_Part = "Board_Part";

		/// <summary>
		/// Specifies the number of following data lines (up to the next .SECTION
		/// marker) that define board assemblies.
		/// </summary>
		public const string Board_Assy = "Board_Assy";

		/// <summary>
		/// Format is a triplet: measurement unit, export accuracy, and rotation accuracy. For example, MM 3 5 means dimensions are in MM, accurate to 0.001mm and 1/100,000 of a degree.
		/// </summary>
		public const string Default_Units = "Default_Units";

		/// <summary>
		/// IDF file measurement error for an idealized CAD drawing.
		/// </summary>
		public const string Min_Res = "Min_Res";

		/// <summary>
		/// Specifies the top side of the marker section. The .NOTES section provides text information about the IDF. The .NOTES section also provides some methods to annotate the board.
		/// </summary>
		public const string Notes = "Notes";

		/// <summary>
		/// Specifies the top part of the library section. The .PARTS section defines all parts that are used in the geometry. It contains the entire part library.
		/// </summary>
		public const string Parts = "Parts";

		/// <summary>
		/// Specifies the top side of the board assembly section. The .ASSEMBLIES section defines the board, sublayouts, and components.
		/// </summary>
		public const string Assemblies = "Assemblies";

		/// <summary>
		/// Specifies the top of the references section. This section is obsolete and is retained only for backward compatibility with IDF V1.0.
		/// </summary>
		public const string Ref_Entities = "Ref_Entities";

		/// <summary>
		/// Specifies the top side of the electrical section. The .ELECTRICAL section defines electrical features such as tracks, pads, injections (flood fills) and interior board shapes.
		/// </summary>
		public const string Electrical_Part = "Electrical_Part";

		/// <summary>
		/// Specifies the top side of the mechanical section. The .MECHANICAL section defines mechanical elements such as drill holes, silkscreen, part development, etc.
		/// </summary>
		public const string Mechanical_Part = "Mechanical_Part";

		/// <summary>
		/// Specifies the top side of the annotation sections. Annotation sections define screenprint elements such as titles, reference designators, silkscreen, etc.
		/// </summary>
		public const string Annotation = "Annotation";

		/// <summary>
		/// Layer specification. The application views this level as either a sensible top side, bottom side, or ALL board sides.
		/// </summary>
		public const string Level = "Level";

		/// <summary>
		/// Specifies the component placement section.
		/// </summary>
		public const string Entities = "Entities";

		/// <summary>
		/// The board assembly name.
		/// </summary>
		public const string Board_Assembly = "Board_Assembly";

		/// <summary>
		/// Specifies the ID of the component placement definition.
		/// </summary>
		public const string Entity_ID = "Entity_ID";

		/// <summary>
		/// Specifies the top board assembly or sublayout name.
		/// </summary>
		public const string Assy_Name = "Assy_Name";

		/// <summary>
		/// The part number used during CAD library design.
		/// </summary>
		public const string Part_Number = "Part_Number";

		/// <summary>
		/// The part name (typically figure or fully qualified library name describing the shape).
		/// </summary>
		public const string Part_Name = "Part_Name";

		/// <summary>
		/// Specifies the electrical component placement definition that follows.
		/// </summary>
		public const string Type = "Type";

		/// <summary>
		/// Specifies the board placement instance that follows. The linkage is based on part names.
		/// </summary>
		public const string Board_Inst = "Board_Inst";

		/// <summary>
		/// This keyword has no summary. It is the literal text matched in a file, so changing its
		/// spelling or case changes which lines are recognised.
		/// </summary>
		public const string Comp_Insts = "Comp_Insts";

		/// <summary>
		/// The plural and singular forms are separate keywords. Keep both spellings exact so
		/// neither matches the other.
		/// </summary>
		public const string Sublayouts = "Sublayouts";

		/// <summary>
		/// Singular counterpart of Sublayouts.
		/// </summary>
		public const string Sublayout = "Sublayout";

		/// <summary>
		/// Spelled with an underscore like most of the identifiers here. Compare it with EntityID
		/// below, which uses a hyphen.
		/// </summary>
		public const string Sublayout_ID = "Sublayout_ID";

		/// <summary>
		/// The three *_Part_Instance keywords share a suffix. Code that looks for a keyword by
		/// prefix must not confuse them with the *_Part_Insts keywords.
		/// </summary>
		public const string Board_Part_Instance = "Board_Part_Instance";

		public const string Electrical_Part_Instance = "Electrical_Part_Instance";

		public const string Mechanical_Part_Instance = "Mechanical_Part_Instance";

		/// <summary>
		/// Shape and Opp_Shape are separate literals. Matching by prefix would confuse Shape with
		/// Shape_Type.
		/// </summary>
		public const string Shape = "Shape";

		/// <summary>
		/// Counterpart of Shape.
		/// </summary>
		public const string Opp_Shape = "Opp_Shape";

		/// <summary>
		/// Specifies a physical layer for a component or board material.
		/// </summary>
		public const string Phy_Layers = "Phy_Layers";

		/// <summary>
		/// Keywords without summaries are still matched literally. Their exact text, including
		/// underscores and case, is the contract with the file.
		/// </summary>
		public const string Features = "Features";

		/// <summary>
		/// Footprints and Footprint differ only by the trailing "s". A prefix or StartsWith
		/// comparison would match Footprint against both.
		/// </summary>
		public const string Footprints = "Footprints";

		public const string Footprint = "Footprint";

		/// <summary>
		/// Material is a plain keyword string with no dot.
		/// </summary>
		public const string Material = "Material";

		public const string Properties = "Properties";

		public const string Refdes = "Refdes";

		/// <summary>
		/// Written with an upper-case XY like XY_Pts. Changing the case affects case-sensitive
		/// comparisons.
		/// </summary>
		public const string XY_Loc = "XY_Loc";

		/// <summary>
		/// Mnt_Offset and Mnt_Shape share the "Mnt_" prefix.
		/// </summary>
		public const string Mnt_Offset = "Mnt_Offset";

		public const string Rotation = "Rotation";

		/// <summary>
		/// The geometry keywords from here to Depth are matched as literals. A prefix comparison
		/// would make Polycurve also match Polycurve_Area.
		/// </summary>
		public const string Circle = "Circle";

		public const string Extrusion = "Extrusion";

		public const string Filled_Area = "Filled_Area";

		public const string Graphic = "Graphic";

		public const string Hole = "Hole";

		public const string Keepout = "Keepout";

		public const string Leader = "Leader";

		public const string Pad = "Pad";

		/// <summary>
		/// Specifies a physical layer for a component or board material.
		/// </summary>
		public const string Physical_Layer = "Physical_Layer";

		/// <summary>
		/// Polycurve is a prefix of Polycurve_Area, so exact comparison is needed to tell them
		/// apart.
		/// </summary>
		public const string Polycurve = "Polycurve";

		/// <summary>
		/// Polyline and Polygon both start with "Poly".
		/// </summary>
		public const string Polyline = "Polyline";

		public const string Trace = "Trace";

		public const string Surface = "Surface";

		/// <summary>
		/// Depth is a single bare word with no underscore.
		/// </summary>
		public const string Depth = "Depth";

		/// <summary>
		/// Ordered loop of XY pairs [[x1 y1][x2 y2] [x3 y3]...[xn yn]]. The first and
		/// last pairs are automatically linked. Inches or millimeters.
		/// Format: 
		///     Outline 
		///         Entries of the XY pairs 
		///     End_Outline
		/// </summary>
		public const string Outline = "Outline";

		/// <summary>
		/// Radius is a bare keyword.
		/// </summary>
		public const string Radius = "Radius";

		/// <summary>
		/// Longer form of Polycurve.
		/// </summary>
		public const string Polycurve_Area = "Polycurve_Area";

		/// <summary>
		/// Shares the "Poly" prefix with Polyline and Polycurve.
		/// </summary>
		public const string Polygon = "Polygon";

		/// <summary>
		/// Text is a prefix of Text_String, so exact comparison is needed to tell them apart.
		/// </summary>
		public const string Text = "Text";

		/// <summary>
		/// Specifies the layer this feature is on. Available values:
		/// TOP: For surface mount and mechanical components, or board features on
		/// the top board surface
		/// BOTTOM: For surface mount and mechanical components or board features on the bottom board surface
		/// BOTH: For through-mount components and through-board features like drill holes
		/// </summary>
		public const string Side = "Side";

		/// <summary>
		/// Identifies this entry on the bill of materials. Available values:
		/// YES: Entry is on bill of materials (BOM)
		/// NO: Entry is not on bill of materials.
		/// </summary>
		public const string In_BOM = "In_BOM";

		/// <summary>
		/// Specifies a physical layer for a component or board material.
		/// </summary>
		public const string Layer = "Layer";

		/// <summary>
		/// Specifies the shape name of the mounting locator.
		/// </summary>
		public const string Mnt_Shape = "Mnt_Shape";

		/// <summary>
		/// Annos is distinct from Annotation, which has its own keyword.
		/// </summary>
		public const string Annos = "Annos";

		/// <summary>
		/// Pins is distinct from Pin and Pin_ID. All three are separate literals.
		/// </summary>
		public const string Pins = "Pins";

		/// <summary>
		/// Specifies the electronic component library
		/// </summary>
		public const string Elec_Part_Defs = "Elec_Part_Defs";

		/// <summary>
		/// Specifies the mechanical library
		/// </summary>
		public const string Mech_Part_Defs = "Mech_Part_Defs";

		/// <summary>
		/// Defines the electrical, mechanical, and other elements that comprise the
		/// design. Each element is identified with a unique alphanumeric string and
		/// an integer quantity defining the number of occurrences for that element in
		/// the design. If an electrical or mechanical element is used multiple times
		/// within a design, each different cross-reference designator must be
		/// specified. For example, R1 R2 R3 R4 specifies a resistor with a quantity
		/// of four
		/// </summary>
		public const string Elec_Part_Insts = "Elec_Part_Insts";

		/// <summary>
		/// Defines the electrical, mechanical, and other elements that comprise the
		/// design. Each element is identified with a unique alphanumeric string and
		/// an integer quantity defining the number of occurrences for that element in
		/// the design. If an electrical or mechanical element is used multiple times
		/// within a design, each different cross-reference designator must be
		/// specified. For example, R1 R2 R3 R4 specifies a resistor with a quantity
		/// of four
		/// </summary>
		public const string Mech_Part_Insts = "Mech_Part_Insts";

		/// <summary>
		/// Specifies the board and panel part library section.
		/// </summary>
		public const string Board_Part_Defs = "Board_Part_Defs";

		/// <summary>
		/// The Board_*, Board_Assy_* and Panel_* keywords come in Defs and Insts pairs. Each pair
		/// must keep the same stem.
		/// </summary>
		public const string Board_Part_Insts = "Board_Part_Insts";

		/// <summary>
		/// Board_Assy_Defs shares the "Board_Assy" prefix with Board_Assy and Board_Assy_Insts.
		/// </summary>
		public const string Board_Assy_Defs = "Board_Assy_Defs";

		/// <summary>
		/// Instance counterpart of Board_Assy_Defs.
		/// </summary>
		public const string Board_Assy_Insts = "Board_Assy_Insts";

		/// <summary>
		/// Specifies the board and panel part library section.
		/// </summary>
		public const string Panel_Part_Defs = "Panel_Part_Defs";

		/// <summary>
		/// Instance counterpart of Panel_Part_Defs.
		/// </summary>
		public const string Panel_Part_Insts = "Panel_Part_Insts";

		/// <summary>
		/// Panel_Assy_Defs has no summary. It pairs with Panel_Assy_Insts.
		/// </summary>
		public const string Panel_Assy_Defs = "Panel_Assy_Defs";

		/// <summary>
		/// Instance counterpart of Panel_Assy_Defs.
		/// </summary>
		public const string Panel_Assy_Insts = "Panel_Assy_Insts";

		/// <summary>
		/// Specifies the maximum vertical height of a component mounted on the top
		/// surface of a board. Inches/mms.
		/// </summary>
		public const string Top_Height = "Top_Height";

		/// <summary>
		/// Specifies the maximum vertical height of a component mounted on the bottom
		/// surface of a board. 
		/// </summary>
		public const string Bot_Height = "Bot_Height";

		/// <summary>
		/// Specifies the entity beginning a new section.
		/// </summary>
		public const string Entity = "Entity";

		/// <summary>
		/// The only keyword here that uses a hyphen. It is a different literal from Entity_ID,
		/// which uses an underscore, so the two never match each other.
		/// </summary>
		public const string EntityID = "Entity-ID";

		/// <summary>
		/// Specifies the feature type.
		/// </summary>
		public const string Feature_ID = "Feature_ID";

		/// <summary>
		/// Specifies the component lock out region information.
		/// </summary>
		public const string Lock = "Lock";

		/// <summary>
		/// Keepin, Figure, Cutout and Cavity are bare keywords. Keepin differs from Keepout only in
		/// its last letters.
		/// </summary>
		public const string Keepin = "Keepin";

		/// <summary>
		/// Figure is a prefix of Figure_ID and Figure_Name, so exact comparison is needed.
		/// </summary>
		public const string Figure = "Figure";

		/// <summary>
		/// Cutout is a bare keyword.
		/// </summary>
		public const string Cutout = "Cutout";

		/// <summary>
		/// Cavity is a bare keyword.
		/// </summary>
		public const string Cavity = "Cavity";

		/// <summary>
		/// Used by Character Placement and Mapping IDF. A unique identifier used to
		/// express every board and package outline/arc/circle/cutout in a project.
		/// </summary>
		public const string Figure_ID = "Figure_ID";

		/// <summary>
		/// Free-form string
		/// </summary>
		public const string Figure_Name = "Figure_Name";

		/// <summary>
		/// A geometric location inside a loop that contains all the children figures.
		/// </summary>
		public const string Voids = "Voids";

		/// <summary>
		/// Net_Name has no summary. It is matched literally like the rest.
		/// </summary>
		public const string Net_Name = "Net_Name";

		/// <summary>
		/// Refers to a Character Placement and Mapping instance. Format: !!Instance.
		/// </summary>
		public const string Assoc_Instance = "Assoc_Instance";

		/// <summary>
		/// <Red><Green><Blue> where each color is specified as a value from 0.0 to 1.0.
		/// </summary>
		public const string Line_Color = "Line_Color";

		/// <summary>
		/// <A-Red><A-Green><A-Blue> where each color is specified as a value from 0.0 to 1.0.
		/// </summary>
		public const string Fill_Color = "Fill_Color";

		/// <summary>
		/// <Style><Line Width><Scale> Style = One of {Solid, Dot, Dotted, DashedDot,
		/// Dash, Dashed, Phantom, User}. Constraints: Line Width = {0.0 ... 1.0},
		/// Scale = {0.0 ... 1.0}
		/// </summary>
		public const string Line_Font = "Line_Font";

		/// <summary>
		/// Supplies the relationship between a Character Placement and Mapping item
		/// and a pin/pad.
		/// </summary>
		public const string Assoc_Pin_ID = "Assoc_Pin_ID";

		/// <summary>
		/// The expected width (in mms or inches) of the dimension line.
		/// </summary>
		public const string Span = "Span";

		/// <summary>
		/// Determines if a hole is plated though. Values: {PLATED, NOTPLATED}.
		/// </summary>
		public const string Plated = "Plated";

		/// <summary>
		/// The start of the arrow.
		/// </summary>
		public const string Arrow_Start = "Arrow_Start";

		/// <summary>
		/// The end of the arrow.
		/// </summary>
		public const string Arrow_End = "Arrow_End";

		/// <summary>
		/// A leader line that includes an arrow head; it may also:
		/// 1) Have an unordered set of rectangles or squares that constitute the text
		/// box.
		/// Format:
		/// Curve X1 Y1 X2 Y2 B1 W1 H1 X3 Y3 B2 W2 H2 ... XN YN BN WN HN End_Curve
		/// The (X1,Y1) and (X2,Y2) pairs specify the start and end of the leader. B1,
		/// W1, H1, specifies the lower left and width and height of the text-box
		/// constraint. B2 specifies the justification of the text box on that leader
		/// (i.e. above, below, etc). 
		/// </summary>
		public const string Curve = "Curve";

		/// <summary>
		/// Specifies the testpoint information. Example: .Annotation .Type TOP TITLE 5 Testpoint X Y Radius Pad 
		/// </summary>
		public const string Testpoint = "Testpoint";

		/// <summary>
		/// Specifies the geometry type.
		/// </summary>
		public const string Geometry = "Geometry";

		/// <summary>
		/// Position and Thickness are bare keywords.
		/// </summary>
		public const string Position = "Position";

		/// <summary>
		/// Thickness is distinct from the Height keywords.
		/// </summary>
		public const string Thickness = "Thickness";

		/// <summary>
		/// Specifies the device pin ID.
		/// Format: 
		///     Pin 
		///         <Pin number integer> 
		///     End_Pin
		/// </summary>
		public const string Pin_ID = "Pin_ID";

		/// <summary>
		/// Format: 
		///     Vertices 
		///         <Ordered loop of XY pairs in PutPlanUnits>
		///     End_Vertices Vertices communicate the board outline.
		/// </summary>
		public const string Vertices = "Vertices";

		/// <summary>
		/// Specifies the width of the line. Note that this will be further associated
		/// to other physical layers.
		/// </summary>
		public const string Width = "Width";

		/// <summary>
		/// Ordered boundary (XY) pairs for an island
		/// </summary>
		public const string XY_Pts = "XY_Pts";

		/// <summary>
		/// Figure or cmp must provide PadStack if figure type is “Opening”, “Mounting_Pin”, “Thru_Pin”, or “Pin
		/// </summary>
		public const string PadStack_Name = "PadStack_Name";

		/// <summary>
		/// Required for figure or cmp type “Opening”.
		/// </summary>
		public const string KI_Comp_Height = "KI_Comp_Height";

		/// <summary>
		/// Required for figure or cmp type “Opening”.
		/// </summary>
		public const string KO_Comp_Height = "KO_Comp_Height";

		/// <summary>
		/// Required for figure or cmp type “Passive”.
		/// </summary>
		public const string EL_Power_Nominal = "EL_Power_Nominal";

		/// <summary>
		/// Required for figure or cmp type “Passive”.
		/// </summary>
		public const string EL_Tolerance = "EL_Tolerance";

		/// <summary>
		/// Required for figure or cmp type “Passive”.
		/// </summary>
		public const string EL_Capacitance = "EL_Capacitance";

		/// <summary>
		/// Specifies the color of an object, fill and/or border, where red, green,
		/// and blue values are between 0.0f and 1.0f. Example:
		/// .MCAD
        ///     Back_Lid TOP 1
        /// 		Color .5 .3 .1 Filled
        ///     End_MCAD
		/// </summary>
		public const string Color = "Color";

		/// <summary>
		///  This string defines the text to be displayed. This is the only required
        ///  data for a dynamic text symbol. The text string supports embedded
        ///  tokens, which are expressed in the format of %tokenName. Any text append
        ///  to a Pad_Description, in case of a AUTOMATED_DESIGN_NETCLASS or
        ///  IDF+PAD_SPEC pad style, will be show as a Text and is not related to this
        ///  tokenName.
		/// </summary>
		public const string Text_String = "Text_String";

		/// <summary>
		///  value from 89.99 to -89.99 degrees where
        ///  positive indicates a slant to the right of vertical
        ///  for horizontal text and above horizontal for vertical
        ///  left and right text. Defaults to 0. 
		/// </summary>
		public const string Slant = "Slant";

		/// <summary>
		///  value of ‘x_axis’ or ‘y_axis’. Defaults to none.
        ///  Information on how to mirror the text. This is independent of the
        ///  rotation angle given in the symbols reference geometric information
		/// </summary>
		public const string Mirror = "Mirror";

		/// <summary>
		///  Identifies the font used to display the text
        ///  string. The font string used must follow the format
        ///  specified for fonts in the IDF standard.
		/// </summary>
		public const string Font = "Font";

		/// <summary>
		/// Examples: MIL (thousands of an inch) MM (millimeters) IN (inches) 
		/// </summary>
		public const string Units = "Units";

		/// <summary>
		/// Specifies the Pin of a Pin_ID.
		/// </summary>
		public const string Pin = "Pin";

		/// <summary>
		/// The type of a board shape: TOP, BOTTOM, or BOTH (always use TOP/BOTTOM in place of FRONT/BACK).
		/// </summary>
		public const string Shape_Type = "Shape_Type";

		/// <summary>
		/// Specifies a physical layer for a component or board material.
		/// </summary>
		public const string Layers = "Layers";

		/// <summary>
		/// Specifies a physical layer for a component or board material.
		/// </summary>
		public const string Layer_Name = "Layer_Name";

		/// <summary>
		/// Height is distinct from Top_Height, Bot_Height, KI_Comp_Height and KO_Comp_Height.
		/// Height is a suffix of each of them, so a suffix comparison would not tell them apart.
		/// </summary>
		public const string Height = "Height";
	}
}
