/*
 * Holds the lowercase keys under which PMI attribute values are stored in a string-to-string
 * dictionary, and small static helpers that read, parse and add those values. Every read goes
 * through GetProperityFromAttrProperities, which returns null for a missing key. The typed getters
 * and the point reader build on it, and the point reader also treats an empty string as missing.
 * Points are parsed from comma-separated text in the invariant culture and multiplied by a
 * caller-supplied unit scale. Writes go through AddProperityToAttrProperities, which drops null or
 * empty values, so a value written and read back behaves the same as one never written.
 */
using System;
using System.Linq;

using OblaLio.Geometry;

/// <summary>
/// Helper methods for extracting PMI from JT.
/// </summary>
internal partial class PmiDimensionHelper {
		#region Constants

		/// <summary>
		/// These three sit outside the property-name region: two keys and one value, "CP_UTF8",
		/// that goes with the codepage key.
		/// </summary>
		private static string Company = "Company";
		private static string CodePage = "codepage";
		private static string UTF8CodePage = "CP_UTF8";

		#region Property Name Values

		/// <summary>
		/// Every key below is lowercase and must match the dictionary's keys exactly, unless the
		/// dictionary was built with a case-insensitive comparer. A few keys contain a space
		/// ("machining allowance", "waviness height", "obtention type", "applicability type"), and
		/// the space is part of the key.
		/// </summary>
		private static string Name = "name";
		private static string PMIName = "pminame";
		private static string PMIViewName = "viewname";
		private static string PMIViewOnTreeChecked = "datumischecked";
		private static string PMILayerIsVisible = "layerisvisible";
		private static string Type = "type";
		private static string DimType = "dimtype";
		private static string PMIType = "pmitype";
		private static string PMIID = "pmiid";
		private static string FontName = "fontname";
		private static string LowerDelta = "lowerdelta";
		private static string LowerLimit = "lowerlimit";
		private static string DualLowerLimit = "duallowerlimit";
		private static string VisibleLowerLimit = "visiblelowerlimit";
		private static string VisibleDualLowerLimit = "visibleduallowerlimit";
		private static string UpperDelta = "upperdelta";
		private static string UpperLimit = "upperlimit";
		private static string DualUpperLimit = "dualupperlimit";
		private static string VisibleUpperLimit = "visibleupperlimit";
		private static string VisibleDualUpperLimit = "visibledualupperlimit";
		private static string Value = "value";
		private static string Value2 = "value2";
		private static string DualValue = "dualvalue";
		private static string VisibleValue = "visiblevalue";
		private static string DualVisibleValue = "dualvisiblevalue";
		private static string VisibleText = "visibletext";
		private static string NumTexts = "numtexts";
		private static string Text = "text";
		private static string BeforeText = "beforetext";
		private static string DualBeforeText = "dualbeforetext";
		private static string PrefixText = "prefixtext";
		private static string DualPrefixText = "dualprefixtext";
		private static string AfterText = "aftertext";
		private static string DualAfterText = "dualaftertext";
		private static string UpperText = "uppertext";
		private static string LowerText = "lowertext";
		private static string TextFrameType = "textframetype";
		private static string Multiplicity = "multiplicity";
		private static string TabulatedLimit = "tabulatedlimit";
		private static string Deviation = "deviation";
		private static string Grade = "grade";
		private static string DimensionToleranceType = "dimensiontolerancetype";
		private static string FirstExtensionLinePoint = "firstextensionlinepoint";
		private static string SecondExtensionLinePoint = "secondextensionlinepoint";
		private static string DimensionCurveStart = "dimensioncurvestart";
		private static string DimensionCurveEnd = "dimensioncurveend";
		private static string CenterPointOfExtensionLines = "centerpointofextensionlines";
		private static string AngleDimensionCenter = "angledimensioncenter";
		private static string Arrow1Length = "arrow1length";
		private static string Arrow1Width = "arrow1width";
		private static string Arrow1FillStyle = "arrow1fillstyle";
		private static string Arrow1Shape = "arrow1shape";
		private static string Arrow2Length = "arrow2length";
		private static string Arrow2Width = "arrow2width";
		private static string Arrow2FillStyle = "arrow2fillstyle";
		private static string Arrow2Shape = "arrow2shape";
		private static string LeaderTerminatorPosition = "leaderterminatorposition";
		private static string EnforceDimensionLine = "enforcedimensionline";
		private static string OneLeaderTerminator = "oneleaderterminator";
		private static string Characteristic = "characteristic";
		private static string NumTolComps = "numtolcomps";
		/// <summary>
		/// These three keys already contain '_', the same separator AddPrefixString puts between a
		/// prefix and a key.
		/// </summary>
		private static string Primary_Label = "primary_label";
		private static string Secondary_Label = "secondary_label";
		private static string Tertiary_Label = "tertiary_label";
		private static string ToleranceZoneValue = "tolerancezonevalue";
		/// <summary>
		/// Unlike its neighbours this is a bracketed token rather than a plain property name.
		/// </summary>
		private static string Unilateral = "(u)";
		private static string CompositeFrame = "compositeframe";
		private static string Lay = "lay";
		private static string MachiningAllowance = "machining allowance";
		private static string MaxRoughness = "maxroughness";
		private static string MinRoughness = "minroughness";
		private static string Roughness = "roughness";
		private static string Spacing = "spacing";
		private static string WavinessHeight = "waviness height";
		private static string ObtentionType = "obtention type";
		private static string ApplicabilityType = "applicability type";
		private static string Diameter = "diameter";
		private static string DiameterValue = "diametervalue";
		private static string Label = "label";
		private static string PointSize = "pointsize";
		private static string Radius = "radius";
		private static string Width = "width";
		private static string Height = "height";
		private static string Rotation = "rotation";
		private static string HatchAngle = "hatchangle";
		private static string HatchSpacing = "hatchspacing";
		private static string ShowPoints = "showpoints";
		private static string Length = "length";
		private static string AttachmentPoint = "attachmentpoint";
		private static string DatumFeatureID = "datumfeatureid";
		private static string FilledTriangle = "filledtriangle";
		private static string BlockID = "blockid";
		/// <summary>
		/// The field name and the key differ here: the key is just "frame".
		/// </summary>
		private static string BlockFrame = "frame";
		private static string Scale = "scale";
		private static string NumLeaders = "numleaders";
		private static string NumLeaderPoints = "numleaderpoints";
		private static string LeaderPoint = "leaderpoint";
		private static string AllAround = "allaround";
		private static string AttachmentType = "attachmenttype";
		private static string Layer = "layer";
		private static string TextDirection = "textdirection";
		private static string Basic = "basic";
		private static string Norm = "norm";
		private static string Terminator = "terminator";
		private static string AllAroundSymbol = "allaroundsymbol";
		private static string NumToleranceCompartments = "numtolerancecompartments";
		private static string ProfileType = "profiletype";
		private static string ProfileValue = "profilevalue";
		private static string IndividuallyApplied = "individuallyapplied";

		#endregion

		#endregion

		private static string GetProperityFromAttrProperities(System.Collections.Generic.IDictionary<string, string> attrProps, string key)
		{
			// Checking ContainsKey before indexing is what turns a missing key into null; the
			// indexer alone would throw KeyNotFoundException. A key that is present with a null
			// value also comes back as null.
			string value = null;
			if (attrProps.ContainsKey(key))
			{
				value = attrProps[key];
			}
			return value;
		}

		/// <summary>
		/// A point stored under the key as "x,y,z" (invariant culture), scaled by the unit scale, as the terminator is
		/// read; null when the key is absent or empty.
		/// </summary>
		private static Point3D? GetPointFromAttrProperities(System.Collections.Generic.IDictionary<string, string> attrProps, string key, double unitScale)
		{
			string value = GetProperityFromAttrProperities(attrProps, key);
			// A present but empty value takes the same path as an absent key, so callers cannot
			// tell the two apart.
			if (string.IsNullOrEmpty(value))
			{
				return null;
			}
			string[] vectorValues = value.Trim().Split(new char[] { ',' });
			// Invariant culture means '.' is always the decimal separator, whatever the machine's
			// locale; a decimal comma would be split as a coordinate separator. Example:
			// "1,2.5,-3" with unitScale 0.001 gives (0.001, 0.0025, -0.003).
			return new Point3D(Convert.ToDouble(vectorValues[0], System.Globalization.CultureInfo.InvariantCulture) * unitScale,
			                   Convert.ToDouble(vectorValues[1], System.Globalization.CultureInfo.InvariantCulture) * unitScale,
			                   Convert.ToDouble(vectorValues[2], System.Globalization.CultureInfo.InvariantCulture) * unitScale);
		}

		/// <summary>
		/// The key of a value of one item of a list (a leader, a text): the item's prefix and the key, joined with '_' as
		/// the item's numbered points are ("leader0_numleaderpoints", "leader0_leaderpoint_2").
		/// </summary>
		private static string AddPrefixString(string prefix, string key)
		{
			// String concatenation treats null as empty, so a null prefix yields "_key" rather
			// than throwing.
			return prefix + "_" + key;
		}

		// The surface finish and datum target values, each read under its own key (null when absent).
		private static string GetMachiningAllowanceFromAttrProperities(System.Collections.Generic.IDictionary<string, string> attrProps)
		{
			return GetProperityFromAttrProperities(attrProps, MachiningAllowance);
		}

		private static string GetMaxRoughnessFromAttrProperities(System.Collections.Generic.IDictionary<string, string> attrProps)
		{
			return GetProperityFromAttrProperities(attrProps, MaxRoughness);
		}

		private static string GetMinRoughnessFromAttrProperities(System.Collections.Generic.IDictionary<string, string> attrProps)
		{
			return GetProperityFromAttrProperities(attrProps, MinRoughness);
		}

		private static string GetRoughnessFromAttrProperities(System.Collections.Generic.IDictionary<string, string> attrProps)
		{
			return GetProperityFromAttrProperities(attrProps, Roughness);
		}

		private static string GetSpacingFromAttrProperities(System.Collections.Generic.IDictionary<string, string> attrProps)
		{
			return GetProperityFromAttrProperities(attrProps, Spacing);
		}

		private static string GetWavinessHeightFromAttrProperities(System.Collections.Generic.IDictionary<string, string> attrProps)
		{
			return GetProperityFromAttrProperities(attrProps, WavinessHeight);
		}

		private static string GetLayFromAttrProperities(System.Collections.Generic.IDictionary<string, string> attrProps)
		{
			return GetProperityFromAttrProperities(attrProps, Lay);
		}

		/// <summary>
		/// "diameter" and "diametervalue" are separate keys, read independently; neither getter
		/// falls back to the other when its own key is missing.
		/// </summary>
		private static string GetDiameterFromAttrProperities(System.Collections.Generic.IDictionary<string, string> attrProps)
		{
			return GetProperityFromAttrProperities(attrProps, Diameter);
		}

		private static string GetDiameterValueFromAttrProperities(System.Collections.Generic.IDictionary<string, string> attrProps)
		{
			return GetProperityFromAttrProperities(attrProps, DiameterValue);
		}

		private static void AddProperityToAttrProperities(System.Collections.Generic.IDictionary<string, string> attrProps, string key, string value)
		{
			// Dropping null and empty values keeps the dictionary consistent with the readers,
			// which already treat an empty value as absent.
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			// Add does not overwrite. A key already in the dictionary makes it throw
			// ArgumentException, so each key may be added once per dictionary, and a later value
			// must be set through the indexer instead.
			attrProps.Add(key, value);
		}
	}
