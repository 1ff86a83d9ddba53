/*
 * Converts PMI annotation data between annotation objects and flat string-keyed attribute
 * dictionaries, and sends annotations to a leader-point routine chosen by their kind.
 * CreateLeaderOrAdjustLeaderPoint picks that routine from the annotation type and, for dimensions,
 * from the dimension type. The Get...FromAttrProperities readers look up one or more keys in a
 * fixed order of precedence and return null, an empty string or a default when none is present.
 * Most Add...ToAttrProperities writers skip null or empty values and otherwise add a single key.
 * ReplaceGDTSymbol and RestoreGDTSymbol swap symbol characters with angle-bracket name tags and
 * back, while GetNoteFrameType and GetNoteOutlineType map between outline types and frame types.
 */
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Pmi;
using DimensionType = OblaLio.Pmi.DimensionType;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Debug = System.Diagnostics.Debug;
using System.Globalization;


partial class PmiDimensionHelper
{
    /// <summary>
    /// Chooses one leader routine by annotation kind: notes, datums with feature control frames,
    /// dimensions, symbols and frames each go to their own method, and any other type is left
    /// untouched. A Dimension-typed annotation must be a PmiAnnotationDimension, or the cast throws
    /// InvalidCastException. Only diameter, radius and length dimensions are handled, and a
    /// diameter also has its validation attributes adjusted after its leader point.
    /// annotationsInPart is passed on only for datums and feature control frames.
    /// </summary>
    public static void CreateLeaderOrAdjustLeaderPoint(PmiAnnotation annotation,
           ICollection<ITopology> annLinkedTopos, ICollection<PmiAnnotation> annotationsInPart)
    {
        if (annotation.Type == AnnotationType.Note)
        {
            AdjustLeaderPointForText(annotation, annLinkedTopos);
        }
        else if ((annotation.Type == AnnotationType.Datum) || (annotation.Type == AnnotationType.FeatureControlFrame))
        {
            CreateLeaderPointForDatumFeatureAndGDT(annotation, annLinkedTopos, annotationsInPart);
        }
        else if (annotation.Type == AnnotationType.Dimension)
        {
            PmiAnnotationDimension annotationDimension = (PmiAnnotationDimension)annotation;
            if (annotationDimension.DimensionType == DimensionType.Diameter)
            {
                AdjustLeaderPointForDiameterDimension(annotationDimension, annLinkedTopos);
                AdjustPMIValidateAttrForDimension(annotationDimension, annLinkedTopos);
            }
            else if (annotationDimension.DimensionType == DimensionType.Radius)
            {
                AdjustLeaderPointForRadiusDimension(annotationDimension, annLinkedTopos);
            }
            else if (annotationDimension.DimensionType == DimensionType.Length)
            {
                AdjustLeaderPointForLengthDimension(annotationDimension, annLinkedTopos);
            }
        }
        else if (annotation.Type == AnnotationType.Symbol)    // process Rough Symbol  
        {
            CreateLeaderPointForRough(annotation, annLinkedTopos);
        }
        else if (annotation.Type == AnnotationType.Frame)   // process Datum Target Frame
        {
            CreateOrAdjustLeaderPointForDatumTarget(annotation, annLinkedTopos);
        }
    }
    #region GDTSymbol

    /// <summary>
    /// Turns every character whose code equals a GDTSymbolUnicode member's value into the tag
    /// "&lt;Name&gt;", using that member's name, so a member NAME with value v turns each char v
    /// into "&lt;NAME&gt;". PLUS, RADIUS, MINUS and DIAMETER are skipped, so those characters stay
    /// as they are. Null or empty input is returned unchanged, and replacements run in the order
    /// Enum.GetNames returns the names, which is sorted by value.
    /// </summary>
    private static string ReplaceGDTSymbol(string textString)
    {
        if (string.IsNullOrEmpty(textString))
        {
            return textString;
        }

        // Strings are immutable, so each Replace below returns a new string and the caller's input
        // is never altered.
        string processedTextString = textString;

        string[] gDTSymbolNames = System.Enum.GetNames(typeof(GDTSymbolUnicode));
        string gDTSymbolName = null;
        for (int i = 0; i < gDTSymbolNames.Length; ++i)
        {
            gDTSymbolName = gDTSymbolNames[i];
            // Parsing a name that GetNames has just returned always succeeds and yields the
            // member's numeric value, which is then used as a UTF-16 code unit.
            GDTSymbolUnicode gDTSymbol = (GDTSymbolUnicode)Enum.Parse(typeof(GDTSymbolUnicode), gDTSymbolName, true);
            if ((gDTSymbol == GDTSymbolUnicode.PLUS) ||
                (gDTSymbol == GDTSymbolUnicode.RADIUS) ||
                (gDTSymbol == GDTSymbolUnicode.MINUS) ||
                (gDTSymbol == GDTSymbolUnicode.DIAMETER))
            {
                continue;
            }
            string replaceString = string.Format("<{0}>", gDTSymbolName);
            // Convert.ToChar throws OverflowException if a member's value lies outside 0 to 65535.
            processedTextString = processedTextString.Replace(Convert.ToChar((int)gDTSymbol).ToString(), replaceString);
        }
        return processedTextString;
    }
    /// <summary>
    /// Reverses ReplaceGDTSymbol: each "&lt;Name&gt;" tag, matched by the ordinal, case-sensitive
    /// string.Replace, becomes the character whose code is that member's value. Unlike
    /// ReplaceGDTSymbol it skips no member, so "&lt;PLUS&gt;", "&lt;RADIUS&gt;", "&lt;MINUS&gt;" or
    /// "&lt;DIAMETER&gt;" tags already in the text are converted too. Tags in any other letter case
    /// are left as they are.
    /// </summary>
    private static string RestoreGDTSymbol(string textString)
    {
        if (string.IsNullOrEmpty(textString))
        {
            return textString;
        }

        string processedTextString = textString;

        string[] gDTSymbolNames = System.Enum.GetNames(typeof(GDTSymbolUnicode));
        string gDTSymbolName = null;
        for (int i = 0; i < gDTSymbolNames.Length; ++i)
        {
            gDTSymbolName = gDTSymbolNames[i];
            GDTSymbolUnicode gDTSymbol = (GDTSymbolUnicode)Enum.Parse(typeof(GDTSymbolUnicode), gDTSymbolName, true);
            string replaceString = string.Format("<{0}>", gDTSymbolName);
            processedTextString = processedTextString.Replace(replaceString, Convert.ToChar((int)gDTSymbol).ToString());
        }
        return processedTextString;
    }
    #endregion GDTSymbol

    /// <summary>
    /// Prefers the Value key and falls back to VisibleValue, returning null when neither is
    /// present. A present key with an empty value is returned as it is and does not trigger the
    /// fallback, and the same holds for every precedence chain below.
    /// </summary>
    private static string GetValueFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(Value))
        {
            value = attrProps[Value];
        }
        else if (attrProps.ContainsKey(VisibleValue))
        {
            value = attrProps[VisibleValue];
        }
        return value;
    }
    /// <summary>
    /// Writes under Value only, never VisibleValue, so GetValueFromAttrProperities finds it first
    /// on a read-back. Null or empty values add nothing, and adding when Value already exists
    /// throws ArgumentException, as IDictionary.Add does for an existing key.
    /// </summary>
    private static void AddValueToAttrProperities(string value, IDictionary<string, string> attrProps)
    {
        if (string.IsNullOrEmpty(value))
        {
            return;
        }

        attrProps.Add(Value, value);
    }

    /// <summary>
    /// Returns the first present key's value among LowerDelta, LowerLimit and VisibleLowerLimit, or
    /// null. A delta and a limit come back through the same string, so the result does not say
    /// which key supplied it.
    /// </summary>
    private static string GetToleranceLowFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(LowerDelta))
        {
            value = attrProps[LowerDelta];
        }
        else if (attrProps.ContainsKey(LowerLimit))
        {
            value = attrProps[LowerLimit];
        }
        else if (attrProps.ContainsKey(VisibleLowerLimit))
        {
            value = attrProps[VisibleLowerLimit];
        }
        return value;
    }
    /// <summary>
    /// Always stores under LowerDelta, whichever key the value was originally read from, and skips
    /// null or empty input.
    /// </summary>
    private static void AddToleranceLowToAttrProperities(string toleranceLow, IDictionary<string, string> attrProps)
    {
        if (string.IsNullOrEmpty(toleranceLow))
        {
            return;
        }

        attrProps.Add(LowerDelta, toleranceLow);
    }

    /// <summary>
    /// Same precedence as the low tolerance, applied to UpperDelta, then UpperLimit, then
    /// VisibleUpperLimit; null when none exists.
    /// </summary>
    private static string GetToleranceHighFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(UpperDelta))
        {
            value = attrProps[UpperDelta];
        }
        else if (attrProps.ContainsKey(UpperLimit))
        {
            value = attrProps[UpperLimit];
        }
        else if (attrProps.ContainsKey(VisibleUpperLimit))
        {
            value = attrProps[VisibleUpperLimit];
        }
        return value;
    }
    /// <summary>
    /// Stores under UpperDelta only; null or empty input is skipped and an existing UpperDelta key
    /// makes Add throw.
    /// </summary>
    private static void AddToleranceHighToAttrProperities(string toleranceHigh, IDictionary<string, string> attrProps)
    {
        if (string.IsNullOrEmpty(toleranceHigh))
        {
            return;
        }

        attrProps.Add(UpperDelta, toleranceHigh);
    }

    /// <summary>
    /// Reads only the Label key, with no fallback, and returns null when it is absent.
    /// </summary>
    private static string GetLabelFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(Label))
        {
            value = attrProps[Label];
        }
        return value;
    }
    private static void AddLabelToAttrProperities(string label, IDictionary<string, string> attrProps)
    {
        if (string.IsNullOrEmpty(label))
        {
            return;
        }

        attrProps.Add(Label, label);
    }

    /// <summary>
    /// Reads only the Type key and returns null when it is absent; AddTypeToAttrProperities writes
    /// the same key.
    /// </summary>
    private static string GetTypeFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(Type))
        {
            value = attrProps[Type];
        }
        return value;
    }
    private static void AddTypeToAttrProperities(string type, IDictionary<string, string> attrProps)
    {
        if (string.IsNullOrEmpty(type))
        {
            return;
        }

        attrProps.Add(Type, type);
    }

    /// <summary>
    /// Parses the Terminator entry as three comma-separated numbers in invariant culture, each
    /// multiplied by unitScale, so "1.5, 2, 0" with unitScale 10 gives (15, 20, 0). With no plane
    /// that point is returned directly; otherwise it is multiplied by the inverse of the frame
    /// matrix built from the plane's origin and its X and Y directions. Returns null when the key
    /// is missing or its value is empty.
    /// </summary>
    private static Point3D? GetTerminatorFromAttrProperities(IDictionary<string, string> attrProps, Double unitScale, IPlane annotationPlane)
    {
        string value = null;
        value = null;
        Point3D? result = null;
        if (attrProps.ContainsKey(Terminator))
        {
            value = attrProps[Terminator];
            if (!string.IsNullOrEmpty(value))
            {
                string[] vectorValues = value.Trim().Split(new char[] { ',' });
                // a point has 3 values
                Debug.Assert(vectorValues.Length == 3);
                Point3D point3D = new Point3D(Convert.ToDouble(vectorValues[0], CultureInfo.InvariantCulture) * unitScale,
                                                  Convert.ToDouble(vectorValues[1], CultureInfo.InvariantCulture) * unitScale,
                                                  Convert.ToDouble(vectorValues[2], CultureInfo.InvariantCulture) * unitScale);
                if (annotationPlane == null)
                {
                    result = point3D;
                }
                else
                {
                    Direction yDir = annotationPlane.DirY;
                    Direction xDir = annotationPlane.DirX;
                    var matrix =
                        Matrix.CreateTransformToFrame(annotationPlane.Origin, xDir, yDir);
                    result = matrix.Inverse * point3D;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Defaults to true when the PMIViewOnTreeChecked key is missing or empty. Otherwise
    /// Convert.ToBoolean accepts "True" or "false" in any letter case and throws FormatException
    /// for anything else, such as "1".
    /// </summary>
    private static bool GetPMIViewOnTreeCheckedAttrFromAttrProperities(IDictionary<string, string> attrProps)
    {
        var pmiViewOnTreCheckedStr = string.Empty;
        pmiViewOnTreCheckedStr = null;
        if (attrProps.ContainsKey(PMIViewOnTreeChecked))
        {
            pmiViewOnTreCheckedStr = attrProps[PMIViewOnTreeChecked];
        }
        var retVal = false;
        if (!string.IsNullOrEmpty(pmiViewOnTreCheckedStr))
        {
            retVal = Convert.ToBoolean(pmiViewOnTreCheckedStr, CultureInfo.InvariantCulture);
        }
        else
        {
            retVal = true;
        }
        return retVal;
    }
    /// <summary>
    /// Parses like the tree-checked reader, but a missing or empty PMILayerIsVisible entry yields
    /// false rather than true.
    /// </summary>
    private static bool GetPMILayerVisibleAttrFromAttrProperities(IDictionary<string, string> attrProps)
    {
        var pmiViewOnLayerVisibleStr = string.Empty;
        pmiViewOnLayerVisibleStr = null;
        if (attrProps.ContainsKey(PMILayerIsVisible))
        {
            pmiViewOnLayerVisibleStr = attrProps[PMILayerIsVisible];
        }
        var retVal = false;
        if (!string.IsNullOrEmpty(pmiViewOnLayerVisibleStr))
        {
            retVal = Convert.ToBoolean(pmiViewOnLayerVisibleStr, CultureInfo.InvariantCulture);
        }
        else
        {
            retVal = false;
        }
        return retVal;
    }
    /// <summary>
    /// Skips null or empty names; GetPMIViewNameFromAttrProperities reads the same PMIViewName key.
    /// </summary>
    private static void AddPMIViewNameToAttrProperities(string pmiViewName, IDictionary<string, string> attrProps)
    {
        if (string.IsNullOrEmpty(pmiViewName))
        {
            return;
        }

        attrProps.Add(PMIViewName, pmiViewName);
    }
    /// <summary>
    /// Returns string.Empty rather than null when PMIViewName is absent, unlike most readers here;
    /// a null stored under the key would still come back as null.
    /// </summary>
    private static string GetPMIViewNameFromAttrProperities(IDictionary<string, string> attrProps)
    {
        var pmiViewName = string.Empty;
        pmiViewName = string.Empty;
        if (attrProps.ContainsKey(PMIViewName))
        {
            pmiViewName = attrProps[PMIViewName];
        }
        return pmiViewName;
    }

    /// <summary>
    /// Gathers display texts from the first source found, in this order: a single VisibleText, a
    /// single Text, a NumTexts count of numbered entries, and finally an open-ended run of indexed
    /// entries. Returns null when no source yields anything, including a NumTexts of zero or less.
    /// </summary>
    private static ICollection<string> GetTextsFromAttrProperities(IDictionary<string, string> attrProps)
    {
        ICollection<string> values = null;
        values = null;
        if (attrProps.ContainsKey(VisibleText))
        {
            values = CollectionHelper.Create<string>(new string[] { attrProps[VisibleText] });
        }
        else if (attrProps.ContainsKey(Text))
        {
            values = CollectionHelper.Create<string>(new string[] { attrProps[Text] });
        }
        else if (attrProps.ContainsKey(NumTexts))
        {
            // NumTexts must parse as an integer, or Convert.ToInt32 throws FormatException.
            int numTexts = Convert.ToInt32(attrProps[NumTexts], CultureInfo.InvariantCulture);
            if (numTexts > 0)
            {
                values = new List<string>();
                for (int i = 0; i < numTexts; ++i)
                {
                    // Both placeholders take the same one-based number, so a count of 2 reads
                    // "Text_1_Item_1_Content" and "Text_2_Item_2_Content"; a missing key throws
                    // KeyNotFoundException from the indexer.
                    string strContent = string.Format("Text_{0}_Item_{0}_Content", i + 1);
                    string value = attrProps[strContent];
                    values.Add(value);
                }
            }
        }
        else
        {
            // attributes of the form:
            // Text[0].Item[0].symbol
            // Text[0].Item[0].string

            bool shouldContinue = true;
            int index = 0;
            string strAttrName, strAttrName2;
            while (shouldContinue)
            {
                shouldContinue = false;
                // Key names are lower-cased before lookup, for example "text[0].item[3].string",
                // so they match only lower-case keys unless the dictionary compares keys without
                // regard to case.
                strAttrName = string.Format("Text[0].Item[{0}].string", index).ToLowerInvariant();
                strAttrName2 = string.Format("Text[0].Item[{0}].symbol", index).ToLowerInvariant();
                // The index advances before the lookup, so the next pass tests the following item.
                index++;
                string value = null;
                // The string entry wins over the symbol entry for the same index, and the loop
                // stops at the first index that has neither, so items 0, 1 and 3 return only items
                // 0 and 1.
                if (attrProps.TryGetValue(strAttrName, out value) || attrProps.TryGetValue(strAttrName2, out value))
                {
                    if (values == null)
                    {
                        values = new List<string>();
                    }
                    values.Add(value);
                    shouldContinue = true;
                }
            }
        }
        return values;
    }

    /// <summary>
    /// Reads only BeforeText and returns null when it is absent; the dual variants below use their
    /// own keys.
    /// </summary>
    private static string GetBeforeTextFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(BeforeText))
        {
            value = attrProps[BeforeText];
        }
        return value;
    }
    /// <summary>
    /// Skips null or empty text; otherwise adds BeforeText, which throws if that key already
    /// exists.
    /// </summary>
    private static void AddBeforeTextToAttrProperities(string beforeText, IDictionary<string, string> attrProps)
    {
        if (string.IsNullOrEmpty(beforeText))
        {
            return;
        }

        attrProps.Add(BeforeText, beforeText);
    }
    private static string GetDualBeforeTextFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(DualBeforeText))
        {
            value = attrProps[DualBeforeText];
        }
        return value;
    }

    /// <summary>
    /// Uses the PrefixText entry whenever its key exists, even if the value is empty. Otherwise it
    /// scans DimensionText[0] to DimensionText[2] for the first block whose position parses to 0,
    /// and returns that block's first text item, or null.
    /// </summary>
    private static string GetPrefixTextFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string resVal = null;
        if (attrProps.ContainsKey(PrefixText))
        {
            resVal = attrProps[PrefixText];
        }
        else
        {
            resVal = null;
            for (int i = 0; i < 3; ++i)
            {
                string positionKey = string.Format("DimensionText[{0}].position", i);
                string positionValue = GetProperityFromAttrProperities(attrProps, positionKey);
                // Blocks without a position are skipped, while a non-integer position throws
                // FormatException. For example, positions "1" and "0" at indexes 0 and 1 select
                // DimensionText[1].Text.Item[0].string.
                if (!string.IsNullOrEmpty(positionValue) &&
                    Convert.ToInt32(positionValue, CultureInfo.InvariantCulture) == 0)
                {
                    string textKey = string.Format("DimensionText[{0}].Text.Item[0].string", i);
                    string textValue = GetProperityFromAttrProperities(attrProps, textKey);
                    if (!string.IsNullOrEmpty(textValue))
                    {
                        resVal = textValue;
                    }
                    // The scan stops at the first position-0 block even when its text is empty,
                    // leaving null, so later blocks are never consulted.
                    break;
                }
            }
        }
        return resVal;
    }
    private static string GetDualPrefixTextFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(DualPrefixText))
        {
            value = attrProps[DualPrefixText];
        }
        return value;
    }

    /// <summary>
    /// Reads only AfterText and returns null when it is absent; AddAfterTextToAttrProperities
    /// writes the same key.
    /// </summary>
    private static string GetAfterTextFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(AfterText))
        {
            value = attrProps[AfterText];
        }
        return value;
    }
    private static void AddAfterTextToAttrProperities(string afterText, IDictionary<string, string> attrProps)
    {
        if (string.IsNullOrEmpty(afterText))
        {
            return;
        }

        attrProps.Add(AfterText, afterText);
    }
    private static string GetDualAfterTextFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(DualAfterText))
        {
            value = attrProps[DualAfterText];
        }
        return value;
    }

    /// <summary>
    /// Reads only UpperText and returns null when it is absent; the matching writer skips null or
    /// empty text.
    /// </summary>
    private static string GetUpperTextFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(UpperText))
        {
            value = attrProps[UpperText];
        }
        return value;
    }
    private static void AddUpperTextToAttrProperities(string upperText, IDictionary<string, string> attrProps)
    {
        if (string.IsNullOrEmpty(upperText))
        {
            return;
        }

        attrProps.Add(UpperText, upperText);
    }

    /// <summary>
    /// Reads only LowerText and returns null when it is absent; the matching writer skips null or
    /// empty text.
    /// </summary>
    private static string GetLowerTextFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(LowerText))
        {
            value = attrProps[LowerText];
        }
        return value;
    }
    private static void AddLowerTextToAttrProperities(string lowerText, IDictionary<string, string> attrProps)
    {
        if (string.IsNullOrEmpty(lowerText))
        {
            return;
        }

        attrProps.Add(LowerText, lowerText);
    }

    /// <summary>
    /// Returns string.Empty when FontName is absent, as the view-name reader does, rather than
    /// null.
    /// </summary>
    private static string GetTextFontNameFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string fontName = string.Empty;
        fontName = string.Empty;
        if (attrProps.ContainsKey(FontName))
        {
            fontName = attrProps[FontName];
        }
        return fontName;
    }
    private static void AddTextFontNameToAttrProperities(string fontNameText, IDictionary<string, string> attrProps)
    {
        if (string.IsNullOrEmpty(fontNameText))
        {
            return;
        }

        attrProps.Add(FontName, fontNameText);
    }

    /// <summary>
    /// Maps a JtkPMITextOutlineType to a FrameType case by case, and any value not listed keeps the
    /// NoFrame start value. The pairs mirror GetNoteOutlineType except that BOX gives NoFrame here,
    /// while NoFrame has no case there and becomes NONE, which maps back to Oval.
    /// </summary>
    private static FrameType GetNoteFrameType(JtkPMITextOutlineType outlinetyp)
    {
        FrameType frameType = FrameType.NoFrame;
        switch (outlinetyp)
        {
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_NONE:
                frameType = FrameType.Oval;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_CIRCLE:
                frameType = FrameType.RoundCorner;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_HEXAGON:
                frameType = FrameType.Isosceles;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_OCTAGON:
                frameType = FrameType.Wedge;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_BOX:
                frameType = FrameType.NoFrame;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_PARALLELOGRAM:
                frameType = FrameType.Pentagon;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_QUADRILATERAL:
                frameType = FrameType.Halfarrow;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SEMI_HORIZONTAL_HEXAGON:
                frameType = FrameType.Triangle;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SIMPLE_SQUARE:
                frameType = FrameType.FlatBottom;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_BOX:
                frameType = FrameType.FlatTop;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_HEXAGON:
                frameType = FrameType.Flag;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_OCTAGON:
                frameType = FrameType.Trapezoid;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_PARALLELOGRAM:
                frameType = FrameType.Crossbar;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_QUADRILATERAL:
                frameType = FrameType.Circle;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_CIRCLE:
                frameType = FrameType.Hexagram;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_SEMI_HORIZONTAL_HEXAGON:
                frameType = FrameType.PentagonSansPointRight;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_BOX_WITH_LEFT_PART:
                frameType = FrameType.PentagonNumberFlag;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_BOX_WITH_RIGHT_PART:
                frameType = FrameType.Pentagram;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_WITHOUT_QUADRILATERAL:
                frameType = FrameType.Bullet;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_WITHOUT_SEMI_HORIZONTAL_HEXAGON:
                frameType = FrameType.Dot;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_WITHOUT_BOX_WITH_LEFT_PART:
                frameType = FrameType.Line;
                break;
            case JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_WITHOUT_BOX_WITH_RIGHT_PART:
                frameType = FrameType.Pill;
                break;

            default:
                break;
        }
        return frameType;
    }
    /// <summary>
    /// Returns NONE for a null annotation, for one that is not a Note and for any frame type
    /// without a case, including NoFrame; every other frame type gets the outline that
    /// GetNoteFrameType turns back into it.
    /// </summary>
    private static JtkPMITextOutlineType GetNoteOutlineType(PmiAnnotation annotation)
    {
        if ((annotation == null) || (annotation.Type != AnnotationType.Note))
        {
            return JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_NONE;
        }
        JtkPMITextOutlineType retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_NONE;
        FrameType frameType = annotation.FrameType;
        switch (frameType)
        {
            case FrameType.Oval:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_NONE;
                break;
            case FrameType.Pentagon:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_PARALLELOGRAM;
                break;
            case FrameType.Isosceles:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_HEXAGON;
                break;
            case FrameType.Halfarrow:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_QUADRILATERAL;
                break;
            case FrameType.Triangle:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SEMI_HORIZONTAL_HEXAGON;
                break;
            case FrameType.RoundCorner:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_CIRCLE;
                break;
            case FrameType.FlatBottom:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SIMPLE_SQUARE;
                break;
            case FrameType.FlatTop:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_BOX;
                break;
            case FrameType.Flag:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_HEXAGON;
                break;
            case FrameType.Trapezoid:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_OCTAGON;
                break;
            case FrameType.Wedge:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_OCTAGON;
                break;
            case FrameType.Crossbar:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_PARALLELOGRAM;
                break;
            case FrameType.Circle:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_QUADRILATERAL;
                break;
            case FrameType.Hexagram:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_CIRCLE;
                break;
            case FrameType.PentagonSansPointRight:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_SEMI_HORIZONTAL_HEXAGON;
                break;
            case FrameType.PentagonNumberFlag:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_BOX_WITH_LEFT_PART;
                break;
            case FrameType.Pentagram:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_SPECIAL_BOX_WITH_RIGHT_PART;
                break;
            case FrameType.Bullet:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_WITHOUT_QUADRILATERAL;
                break;
            case FrameType.Dot:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_WITHOUT_SEMI_HORIZONTAL_HEXAGON;
                break;
            case FrameType.Line:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_WITHOUT_BOX_WITH_LEFT_PART;
                break;
            case FrameType.Pill:
                retJtkOutlineType = JtkPMITextOutlineType.JTKPMITEXTOUTLINETYPE_WITHOUT_BOX_WITH_RIGHT_PART;
                break;
            default:
                break;
        }
        return retJtkOutlineType;
    }
    /// <summary>
    /// Stores the frame type text under TextFrameType, which
    /// GetNoteTextFrameTypeFromAttrProperities resolves by enum name.
    /// </summary>
    private static void AddNoteTextFramTypeToAttrProperities(string textframetypeText, IDictionary<string, string> attrProps)
    {
        if (string.IsNullOrEmpty(textframetypeText))
        {
            return;
        }
        attrProps.Add(TextFrameType, textframetypeText);
    }
    /// <summary>
    /// Resolves the TextFrameType entry to a FrameType by comparing it, trimmed and ignoring case,
    /// with each enum name. A null dictionary, a missing or empty entry, or text that matches no
    /// name yields NoFrame. Only names are compared, so a numeric string such as "3" never matches
    /// and also yields NoFrame.
    /// </summary>
    unsafe private static FrameType GetNoteTextFrameTypeFromAttrProperities(IDictionary<string, string> attrProps, JtkPMINote* jtkNote)
    {
        string value = null;
        FrameType retFrameType = FrameType.NoFrame;
        value = string.Empty;
        if ((attrProps != null) && attrProps.ContainsKey(TextFrameType))
        {
            value = attrProps[TextFrameType];
        }
        if (!string.IsNullOrEmpty(value))
        {
            string[] frameTypeNames = Enum.GetNames(typeof(FrameType));
            string frameTypeName = null;
            for (int i = 0; i < frameTypeNames.Length; ++i)
            {
                frameTypeName = frameTypeNames[i];
                if (string.Compare(frameTypeName, value.Trim(), true, CultureInfo.InvariantCulture) == 0)
                {
                    // Enum.Parse gets the untrimmed value with ignoreCase; it tolerates
                    // surrounding whitespace, so the name matched above parses to that same
                    // member.
                    retFrameType = (FrameType)Enum.Parse(typeof(FrameType)
                                                                        , value, true);
                    break;
                }
            }
        }
        return retFrameType;
    }
    private static string GetMultiplicityFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(Multiplicity))
        {
            value = attrProps[Multiplicity];
        }
        return value;
    }
    private static string GetTabulatedLimitFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(TabulatedLimit))
        {
            value = attrProps[TabulatedLimit];
        }
        return value;
    }
    /// <summary>
    /// Returns the raw DimensionToleranceType text or null;
    /// AddDimensionToleranceTypeToAttrProperities writes the same key and skips null or empty
    /// input.
    /// </summary>
    private static string GetDimensionToleranceTypeFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string value = null;
        value = null;
        if (attrProps.ContainsKey(DimensionToleranceType))
        {
            value = attrProps[DimensionToleranceType];
        }
        return value;
    }
    private static void AddDimensionToleranceTypeToAttrProperities(string type, IDictionary<string, string> attrProps)
    {
        if (string.IsNullOrEmpty(type))
        {
            return;
        }
        attrProps.Add(DimensionToleranceType, type);
    }
    /// <summary>
    /// Builds a LeaderTerminatorState from three optional entries, and sets each field only when
    /// its entry is non-empty, so absent entries keep whatever the new state starts with. The
    /// position is parsed as a LeaderTerminatorPosition name ignoring case, and the two flags with
    /// Convert.ToBoolean; text that does not parse throws.
    /// </summary>
    private static LeaderTerminatorState GetLeaderTerminatorStateFromAttrProperities(IDictionary<string, string> attrProps)
    {
        string strLeaderTerminatorPosition, strEnforceDimensionLine, strOneLeaderTerminator;

        strLeaderTerminatorPosition = strEnforceDimensionLine = strOneLeaderTerminator = null;
        LeaderTerminatorState retLeaderTerminatorState = new LeaderTerminatorState();
        strLeaderTerminatorPosition = GetProperityFromAttrProperities(attrProps, LeaderTerminatorPosition);
        if (!string.IsNullOrEmpty(strLeaderTerminatorPosition))
        {
            retLeaderTerminatorState.LeaderTerminatorPosition =
                (OblaLio.LeaderTerminatorPosition)Enum.Parse(typeof(OblaLio.LeaderTerminatorPosition),
                strLeaderTerminatorPosition, true);
        }
        strEnforceDimensionLine = GetProperityFromAttrProperities(attrProps, EnforceDimensionLine);
        if (!string.IsNullOrEmpty(strEnforceDimensionLine))
        {
            retLeaderTerminatorState.EnforceDimensionLine = Convert.ToBoolean(strEnforceDimensionLine,
                CultureInfo.InvariantCulture);
        }
        strOneLeaderTerminator = GetProperityFromAttrProperities(attrProps, OneLeaderTerminator);
        if (!string.IsNullOrEmpty(strOneLeaderTerminator))
        {
            retLeaderTerminatorState.OneLeaderTerminator = Convert.ToBoolean(strOneLeaderTerminator,
                CultureInfo.InvariantCulture);
        }
        return retLeaderTerminatorState;
    }
    /// <summary>
    /// Writes all three fields as invariant strings: the enum as its name, or its number if
    /// undefined, and the flags as "True" or "False". GetLeaderTerminatorStateFromAttrProperities
    /// parses each of these back to the same value. Unlike most writers here it does no empty check
    /// itself, so AddProperityToAttrProperities decides how an existing key is treated.
    /// </summary>
    private static void AddLeaderTerminatorStateToAttrProperities(LeaderTerminatorState leaderTerminatorState,
                IDictionary<string, string> attrProps)
    {
        AddProperityToAttrProperities(attrProps,
            LeaderTerminatorPosition, Convert.ToString(leaderTerminatorState.LeaderTerminatorPosition, CultureInfo.InvariantCulture));
        AddProperityToAttrProperities(attrProps, EnforceDimensionLine,
            Convert.ToString(leaderTerminatorState.EnforceDimensionLine, CultureInfo.InvariantCulture));
        AddProperityToAttrProperities(attrProps, OneLeaderTerminator,
            Convert.ToString(leaderTerminatorState.OneLeaderTerminator, CultureInfo.InvariantCulture));
    }
}
