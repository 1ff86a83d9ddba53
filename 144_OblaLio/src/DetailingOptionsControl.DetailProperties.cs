/*
 * Supplies the detailing options panel with labels for enum values and with string access to
 * numeric settings. The static text methods map each enum value to a localized label for the
 * panel's combo boxes. The Get and Set detail property helpers read and write properties of a
 * settings object by name through reflection. Lengths are shown and parsed in the active window's
 * units, and small nonzero lengths get extra decimal places so they do not read as zero. The
 * public string properties route through these helpers to CurrentSettings, which is created on
 * first read, and any rejected input leaves a setter as a FormatException quoting the entered
 * text.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Controls;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;

using ComboItem = DevComponents.Editors.ComboItem;
using ComboBoxEx = DevComponents.DotNetBar.Controls.ComboBoxEx;

namespace OblaLio
{
    ///////////////////////////////////////////////////////////////////////////////////////////
    ///
    ///   DetailingOptionsControl.cs
    ///
    /// <summary>
    /// 
    ///     The options panel class for the detailing options.
    /// 
    /// </summary>
    ///
    ///////////////////////////////////////////////////////////////////////////////////////////
    internal partial class DetailingOptionsControl : BaseOptionsPanelControl
    {
        #region Static methods

        /// <summary>
        /// Maps a virtual sharp rendering type to its label; WitnessLine, Plus, Star and Dot have
        /// their own text.
        /// </summary>
        private static string GetVirtualSharpRenderingType(VirtualSharpRenderingType type)
        {
            switch (type)
            {
                case VirtualSharpRenderingType.WitnessLine:
                    return Resources.VirtualSharpRenderingType_Witness;
                case VirtualSharpRenderingType.Plus:
                    return Resources.VirtualSharpRenderingType_Plus;
                case VirtualSharpRenderingType.Star:
                    return Resources.VirtualSharpRenderingType_Star;
                case VirtualSharpRenderingType.Dot:
                    return Resources.VirtualSharpRenderingType_Dot;
                // Any value not listed above, including a None member if the enum has one, is
                // shown with the None label.
                default:
                    return Resources.VirtualSharpRenderingType_None;
            }
        }

        /// <summary>
        /// Maps a datum symbol frame to its label; only Circular gets its own text.
        /// </summary>
        private static string GetDatumSymbolFrame(DatumSymbolFrame type)
        {
            switch (type)
            {
                case DatumSymbolFrame.Circular:
                    return Resources.DatumSymbolFrame_Circular;
                case DatumSymbolFrame.Rectangular:
                // Rectangular and any unlisted value share the rectangular label, so a new frame
                // type would show as rectangular until it is added here.
                default:
                    return Resources.DatumSymbolFrame_Rectangular;
            }
        }

        /// <summary>
        /// Maps a datum symbol attachment to its label; only OffsetLine gets its own text, and
        /// everything else is labelled as a triangle.
        /// </summary>
        private static string GetDatumSymbolAttachment(DatumSymbolAttachment type)
        {
            switch (type)
            {
                case DatumSymbolAttachment.OffsetLine:
                    return Resources.DatumSymbolAttachment_OffsetLine;
                case DatumSymbolAttachment.Triangle:
                default:
                    return Resources.DatumSymbolAttachment_Triangle;
            }
        }

        /// <summary>
        /// Maps a hatch fill style to its label. The hatch text comes from
        /// BodyIntersectionPropertyProxy, so this label matches the one used there.
        /// </summary>
        private static string GetHatchFillStyle(HatchFillStyle type)
        {
            switch (type)
            {
                case HatchFillStyle.BoundaryRepresentation:
                    return BodyIntersectionPropertyProxy.HatchString;
                // Every style other than BoundaryRepresentation is shown with the shared None
                // label.
                default:
                    return Resources.None;
            }
        }

        /// <summary>
        /// Maps the detail view note placement to its label; OutsideBoundary is the only value with
        /// its own text.
        /// </summary>
        private static string GetDetailViewNoteBoundaryPlacement(DetailViewNoteBoundaryPlacement placement)
        {
            switch (placement)
            {
                case DetailViewNoteBoundaryPlacement.OutsideBoundary:
                    return Resources.DetailViewNoteBoundaryPlacement_Outside;
                case DetailViewNoteBoundaryPlacement.CenteredOnBoundary:
                default:
                    return Resources.DetailViewNoteBoundaryPlacement_Centered;
            }
        }

        /// <summary>
        /// Maps the detail view note layout to its label; TwoLines has its own text and all other
        /// values read as one line.
        /// </summary>
        private static string GetDetailViewNoteLayout(DetailViewNoteLayout layout)
        {
            switch (layout)
            {
                case DetailViewNoteLayout.TwoLines:
                    return Resources.DetailViewNoteLayout_TwoLines;
                case DetailViewNoteLayout.OneLine:
                default:
                    return Resources.DetailViewNoteLayout_OneLine;
            }
        }

        /// <summary>
        /// Get the label from the default drawing view position enum.
        /// </summary>
        private static string GetDefaultViewLayoutText(DefaultViewLayout position)
        {
            // TopLeft, TopRight and BottomRight have their own labels; BottomLeft and any unlisted
            // value share the bottom-left label.
            switch (position)
            {
                case DefaultViewLayout.TopLeft:
                    return Resources.DefaultFrontViewPosition_TopLeft;
                case DefaultViewLayout.TopRight:
                    return Resources.DefaultFrontViewPosition_TopRight;
                case DefaultViewLayout.BottomRight:
                    return Resources.DefaultFrontViewPosition_BottomRight;
                case DefaultViewLayout.BottomLeft:
                default:
                    return Resources.DefaultFrontViewPosition_BottomLeft;
            }
        }

        /// <summary>
        /// Returns the static array itself, so every caller gets the same instance and a change to
        /// its elements is seen by all later callers.
        /// </summary>
        private static MultiViewProjection[] GetUserVisibleMultiViewProjectionValues()
        {
            return userVisibleMultiViewProjectionValues;
        }

        /// <summary>
        /// Like the projection values above, this hands out the shared static array, not a copy.
        /// </summary>
        private static ProjectionArrowStyle[] GetUserVisibleProjectionArrowStyleValues()
        {
            return userVisibleProjectionArrowStyleValues;
        }

        /// <summary>
        /// Picks a translated car grid format for an axis. The row is chosen by the axis id minus
        /// one, so id 1 reads row 0 and id 2 reads row 1; column 0 is the letter-letter format and
        /// column 1 the number-letter format.
        /// </summary>
        private static string GetCarGridDefaultFormat(AxisId id, DefaultCarGridFormatOptions options)
        {
            switch (options)
            {
                case DefaultCarGridFormatOptions.LetterLetter:
                    // An axis id of 0 or one beyond the table's rows would index outside
                    // translatedCarGridFormats and throw IndexOutOfRangeException.
                    return translatedCarGridFormats[(int)id - 1][0];
                case DefaultCarGridFormatOptions.NumberLetter:
                    return translatedCarGridFormats[(int)id - 1][1];
                // Any option other than the two listed falls back to the letter-letter column, the
                // same as LetterLetter.
                default:
                    return translatedCarGridFormats[(int)id - 1][0];
            }
        }

        /// <summary>
        /// Maps the side on which horizontal car grid text is placed to its label; the vertical
        /// variant below uses a separate set of strings for the same four sides.
        /// </summary>
        private static string GetCarGridHorizontalTextLocationText(CarGridDescriptionSide side)
        {
            switch (side)
            {
                case CarGridDescriptionSide.None:
                    return CarGridSettingsStrings.CarGridHorizontalSideNone;
                case CarGridDescriptionSide.Smaller:
                    return CarGridSettingsStrings.CarGridHorizontalSideSmaller;
                case CarGridDescriptionSide.Bigger:
                    return CarGridSettingsStrings.CarGridHorizontalSideBigger;
                case CarGridDescriptionSide.Both:
                    return CarGridSettingsStrings.CarGridHorizontalSideBoth;
                // A side value outside None, Smaller, Bigger and Both produces an empty label
                // rather than an exception.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Same mapping as the horizontal version, drawn from the vertical strings so each axis can
        /// word the sides differently.
        /// </summary>
        private static string GetCarGridVerticalTextLocationText(CarGridDescriptionSide side)
        {
            switch (side)
            {
                case CarGridDescriptionSide.None:
                    return CarGridSettingsStrings.CarGridVerticalSideNone;
                case CarGridDescriptionSide.Smaller:
                    return CarGridSettingsStrings.CarGridVerticalSideSmaller;
                case CarGridDescriptionSide.Bigger:
                    return CarGridSettingsStrings.CarGridVerticalSideBigger;
                case CarGridDescriptionSide.Both:
                    return CarGridSettingsStrings.CarGridVerticalSideBoth;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps a projection arrow style to the strings defined on
        /// ExistingDrawingViewPropertiesProxy, keeping the labels identical to those on existing
        /// views; unknown styles give an empty string.
        /// </summary>
        private static string GetProjectionArrowStyleText(ProjectionArrowStyle style)
        {
            switch (style)
            {
                case ProjectionArrowStyle.SingleArrow:
                    return ExistingDrawingViewPropertiesProxy.SingleProjectionArrowString;
                case ProjectionArrowStyle.DoubleArrow:
                    return ExistingDrawingViewPropertiesProxy.DoubleProjectionArrowString;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps a multi-view projection to its label; Default, FirstAngle and ThirdAngle each have
        /// text, and anything else yields an empty string.
        /// </summary>
        private static string GetViewProjectionText(MultiViewProjection projection)
        {
            switch (projection)
            {
                case MultiViewProjection.Default:
                    return Resources.MultiViewProjection_Default;

                case MultiViewProjection.FirstAngle:
                    return Resources.MultiViewProjection_FirstAngle;

                case MultiViewProjection.ThirdAngle:
                    return Resources.MultiViewProjection_ThirdAngle;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Copies the untyped array from Enum.GetValues into a typed array. Enum.GetValues orders
        /// values by their numeric value, not by declaration order, so the result follows that
        /// order.
        /// </summary>
        private static TEnum[] GetEnumValues<TEnum>() where TEnum : struct
        {
            // The struct constraint does not ensure TEnum is an enum; a non-enum struct makes
            // Enum.GetValues throw ArgumentException.
            Array values = Enum.GetValues(typeof(TEnum));
            TEnum[] result = new TEnum[values.Length];
            int i = 0;

            // The foreach unboxes each element to TEnum, filling result in the same order the
            // array holds.
            foreach (TEnum value in values)
            {
                result[i++] = value;
            }

            return result;
        }

        /// <summary>
        /// Every declared value of the enum is offered to the user; there is no filtering here.
        /// </summary>
        private static ThreadDiameterDimensionDesignationTextOption[] GetUserVisibleThreadDiameterDimensionDesignationTextOptions()
        {
            return GetEnumValues<ThreadDiameterDimensionDesignationTextOption>();
        }

        private static ThreadDisplayStandard[] GetUserVisibleThreadDisplayStandards()
        {
            return GetEnumValues<ThreadDisplayStandard>();
        }

        /// <summary>
        /// Maps the thread display standard to its label; the four conventional or simplified
        /// standards are listed, and any other value yields an empty string.
        /// </summary>
        private static string GetThreadDisplayStandardText(ThreadDisplayStandard std)
        {
            switch (std)
            {
                case ThreadDisplayStandard.IsoConventional:
                    return Resources.ThreadDisplayStandardIsoConventional;
                case ThreadDisplayStandard.AsmeSimplified:
                    return Resources.ThreadDisplayStandardAsmeSimplified;
                case ThreadDisplayStandard.JisConventional:
                    return Resources.ThreadDisplayStandardJisConventional;
                case ThreadDisplayStandard.CbConventional:
                    return Resources.ThreadDisplayStandardCbConventional;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps a leader terminator shape to its label for dimension arrows.
        /// </summary>
        private static string GetDimensionArrowShapeText(LeaderTerminatorShape shape)
        {
            switch (shape)
            {
                // None reuses the panel-wide None label, while Oblique takes its text from
                // LeaderPropertiesProxy so it matches the leader properties wording.
                case LeaderTerminatorShape.None:
                    return Resources.None;
                case LeaderTerminatorShape.Circle:
                    return Resources.LeaderTerminatorShape_Circle;
                case LeaderTerminatorShape.Arrow:
                    return Resources.LeaderTerminatorShape_Arrow;
                case LeaderTerminatorShape.Oblique:
                    return LeaderPropertiesProxy.ObliqueStringTranslated;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps a chamfer dimension text format to the translated strings held by
        /// DimensionPropertiesProxy, so both places show the same wording; unknown values give an
        /// empty string.
        /// </summary>
        public static string GetChamferDimensionTextFormatTypeText(ChamferDimensionTextFormat style)
        {
            switch (style)
            {
                case ChamferDimensionTextFormat.Shortcut:
                    return DimensionPropertiesProxy.TranslatedCFormat;
                case ChamferDimensionTextFormat.FortyFive:
                    return DimensionPropertiesProxy.TranslatedX45Format;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps a chamfer dimension type to its translated label from DimensionPropertiesProxy;
        /// Linear and Normal are the only values with text.
        /// </summary>
        public static string GetChamferDimensionTypeText(ChamferDimensionType style)
        {
            switch (style)
            {
                case ChamferDimensionType.Linear:
                    return DimensionPropertiesProxy.TranslatedLinearType;
                case ChamferDimensionType.Normal:
                    return DimensionPropertiesProxy.TranslatedNormalToChamferType;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps a leader terminator fill style to its label. Solid is labelled as filled and
        /// BlankClosed as closed blank; any other value gives an empty string.
        /// </summary>
        public static string GetFillStyleText(LeaderTerminatorFillStyle style)
        {
            switch (style)
            {
                case LeaderTerminatorFillStyle.Default:
                    return Resources.LeaderTerminatorFillStyle_Default;
                case LeaderTerminatorFillStyle.Open:
                    return Resources.LeaderTerminatorFillStyle_Open;
                case LeaderTerminatorFillStyle.Closed:
                    return Resources.LeaderTerminatorFillStyle_Closed;
                case LeaderTerminatorFillStyle.Solid:
                    return Resources.LeaderTerminatorFillStyle_Filled;
                case LeaderTerminatorFillStyle.BlankClosed:
                    return Resources.LeaderTerminatorFillStyle_ClosedBlank;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps where a leader connects to the side of a text block to its label. The Under values
        /// use the underline wording and MiddleOfText uses the all-text wording.
        /// </summary>
        public static string GetTextSideLocationText(TextSideConnectPointLocation location)
        {
            switch (location)
            {
                case TextSideConnectPointLocation.MiddleOfTopLine:
                    return Resources.TextSideConnectPointLocation_MiddleOfTopLine;
                case TextSideConnectPointLocation.BelowTopLine:
                    return Resources.TextSideConnectPointLocation_BelowTopLine;
                case TextSideConnectPointLocation.UnderTopLine:
                    return Resources.TextSideConnectPointLocation_UnderlineTopLine;
                case TextSideConnectPointLocation.MiddleOfText:
                    return Resources.TextSideConnectPointLocation_MiddleOfAllText;
                case TextSideConnectPointLocation.MiddleOfBottomLine:
                    return Resources.TextSideConnectPointLocation_MiddleOfBottomLine;
                case TextSideConnectPointLocation.BelowBottomLine:
                    return Resources.TextSideConnectPointLocation_BelowBottomLine;
                case TextSideConnectPointLocation.UnderBottomLine:
                    return Resources.TextSideConnectPointLocation_UnderlineBottomLine;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps the welding symbol standard to its label; only AWS and ISO have text.
        /// </summary>
        private static string GetWeldingSymbolStandardText(WeldingSymbolStandard standard)
        {
            switch (standard)
            {
                case WeldingSymbolStandard.AWS:
                    return Resources.WeldingSymbolStandardAWS;
                case WeldingSymbolStandard.ISO:
                    return Resources.WeldingSymbolStandardISO;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps the GD&amp;T standard to its label; only ASME and ISO have text.
        /// </summary>
        private static string GetGDTStandardText(GDTStandard standard)
        {
            switch (standard)
            {
                case GDTStandard.ASME:
                    return Resources.GDTStandardASME;
                case GDTStandard.ISO:
                    return Resources.GDTStandardISO;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// If the values of the comboBoxEx's ComboItems are changed, this function will need to be updated.
        /// </summary>
        public static bool TryGetFontNameFromFontComboBox(ComboBoxEx comboBox, out string fontName)
        {
            // fontName stays null for every early return below, so callers only read it after a
            // true result.
            fontName = null;

            if (comboBox == null)
            {
                return false;
            }

            if (comboBox.SelectedIndex == -1)
            {
                return false;
            }

            // The selected item must be a DevComponents ComboItem, since the font name is read
            // from its FontName property rather than from its text.
            ComboItem comboItem = comboBox.SelectedItem as ComboItem;

            if (comboItem == null)
            {
                return false;
            }

            fontName = comboItem.FontName;

            // A selected item with no font name counts as failure; fontName then holds that null
            // or empty value instead of staying null.
            if (string.IsNullOrEmpty(fontName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses a whole number and writes it to the int property of that name on settingsObj.
        /// Empty or null text is ignored and nothing is written.
        /// </summary>
        public static void SetIntegerDetailProperty(string name, string value, object settingsObj, IUnits units)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            // The local int keeps the setter from seeing a partial value; the property is written
            // only after every check passes.
            int intValue = 0;

            try
            {
                intValue = int.Parse(value);

                // Zero and negative counts are rejected, so the smallest accepted value is 1; text
                // such as "0" or "-3" ends as a FormatException.
                if (intValue < 1)
                {
                    throw new Exception();
                }

                // GetProperty with a return type finds only a public property of type int with
                // this exact name, so a misspelled name or a property of another type leads to the
                // exception below.
                PropertyInfo prop = settingsObj.GetType().GetProperty(name, typeof(int));

                if (prop is null || !prop.CanWrite)
                {
                    throw new Exception();
                }

                // A setter that throws is wrapped by reflection in TargetInvocationException,
                // which the catch turns into the same FormatException as bad text.
                prop.SetValue(settingsObj, intValue, null);
            }
            catch (Exception)
            {
                // Parse errors, overflow from numbers beyond int range, the range check and
                // reflection failures all reach the caller as one FormatException built from the
                // entered text.
                throw new FormatException(string.Format(Resources.InvalidValueFormatString, value));
            }
        }

        /// <summary>
        /// Does nothing on a null or empty string. Parses the text in the given units and rejects
        /// negative lengths, except for DimensionTextOffset. It writes only to a writable double property with this name. Every
        /// failure becomes one FormatException built from the entered text.
        /// </summary>
        public static void SetGenericLengthDetailProperty(string name, string value, object settingsObj, IUnits units)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            double lengthValue = 0;
            try
            {
                // Length.Parse reads the text in the given units and yields the value in system
                // units, which is what the settings property stores.
                if (!Length.Parse(value, units, out lengthValue))
                {
                    throw new Exception();
                }
                // Negative lengths are rejected, except for DimensionTextOffset, whose getter formats
                // with DefaultAllowNegative.
                if (name != "DimensionTextOffset" && OblaLio.Geometry.Accuracy.LengthIsNegative(lengthValue))
                {
                    throw new Exception();
                }
                PropertyInfo prop = settingsObj.GetType().GetProperty(name, typeof(double));
                if (prop is null || !prop.CanWrite)
                    throw new Exception();

                prop.SetValue(settingsObj, lengthValue, null);
            }
            catch (Exception)
            {
                throw new FormatException(string.Format(Resources.InvalidValueFormatString, value));
            }
        }

        /// <summary>
        /// Parses an angle and writes it to the double property of that name. Unlike lengths, no
        /// sign check is made, so negative angles are stored as parsed.
        /// </summary>
        public static void SetGenericAngleDetailProperty(string name, string value, object settingsObj, IUnits units)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            double angleValue = 0;
            try
            {
                // A false result from Angle.Parse is turned into an exception so it joins the
                // single FormatException path in the catch.
                if (!Angle.Parse(value, out angleValue, true))
                {
                    throw new Exception();
                }

                // The target must be a public, writable double property; anything else is reported
                // as invalid input.
                PropertyInfo prop = settingsObj.GetType().GetProperty(name, typeof(double));

                if (prop is null || !prop.CanWrite)
                {
                    throw new Exception();
                }

                prop.SetValue(settingsObj, angleValue, null);
            }
            catch (Exception)
            {
                throw new FormatException(string.Format(Resources.InvalidValueFormatString, value));
            }
        }

        /// <summary>
        /// Double detail values need to make sure that they are valid.
        /// </summary>
        private void SetDoubleDetailProperty(string name, string value)
        {
            // Writes a unitless number such as a text height ratio to CurrentSettings. Empty or
            // null text is ignored, and no sign check is made.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            double doubleValue = 0;
            IScaleFormat format;
            try
            {
                // ScaleHelper.TryParse returns both a number and a scale format; only the number
                // is stored, the format is not kept.
                if (!ScaleHelper.TryParse(value, out doubleValue, out format))
                {
                    throw new Exception();
                }

                // Reading CurrentSettings here may create the settings object first, through the
                // property's lazy initialization.
                PropertyInfo prop = CurrentSettings.GetType().GetProperty(name, typeof(double));

                if (prop is null || !prop.CanWrite)
                {
                    throw new Exception();
                }

                prop.SetValue(CurrentSettings, doubleValue, null);
            }
            catch (Exception)
            {
                throw new FormatException(string.Format(Resources.InvalidValueFormatString, value));
            }
        }

        /// <summary>
        /// Reads a double property of CurrentSettings by name and formats it as plain text with no
        /// units. A missing or unreadable property gives an empty string.
        /// </summary>
        private string GetDoubleDetailProperty(string name)
        {
            PropertyInfo prop = CurrentSettings.GetType().GetProperty(name, typeof(double));

            if (prop is null || !prop.CanRead)
            {
                return string.Empty;
            }

            string value;

            try
            {
                // The cast to double is safe only because GetProperty above matched the double
                // type.
                value = Value.Format((double)prop.GetValue(CurrentSettings, null));
            }
            catch (TargetInvocationException)
            {
                value = string.Empty;
            }

            return value;
        }

        /// <summary>
        /// Formats a length so a small nonzero value does not round to zero in the display. The
        /// units are first widened by extra decimal places when needed, then Length.Format writes
        /// the text.
        /// </summary>
        public static string FormatNonZero(double systemLength, IUnits units, OblaLio.Numeric.Length.FormatOptions formatOptions)
        {
            IUnits workingUnits = TryGetUnitsWithIcreasedDecimalPlaces(units, systemLength, formatOptions);
            return Length.Format(systemLength, workingUnits, formatOptions);
        }

        /// <summary>
        /// Passes straight to Angle.Format with the given units; unlike FormatNonZero, no decimal
        /// places are added.
        /// </summary>
        public static string FormatNonZeroAngle(double angle, IUnits units)
        {
            return Angle.Format(angle, units);
        }

        /// <summary>
        /// Returns units with just enough decimal places for the length to survive a format and
        /// parse round trip as nonzero. Zero lengths, and units already at
        /// MaxFormattingDecimalPlaces, come back unchanged.
        /// </summary>
        public static IUnits TryGetUnitsWithIcreasedDecimalPlaces(IUnits units, double systemLength, OblaLio.Numeric.Length.FormatOptions formatOptions)
        {
            // A zero length would never read back as nonzero, so without this check the loop below
            // would always run up to the maximum decimal places.
            if (Accuracy.LengthIsZero(systemLength)
                || units.LengthProperties.DecimalPlaces >= MaxFormattingDecimalPlaces)
            {
                return units;
            }

            // workingUnits starts as the given units and is replaced each pass, so the caller's
            // units object is left as it was.
            IUnits workingUnits = units;
            LengthProperties lengthProperties;
            double testLength;
            // The text is parsed back in the same units; if it reads as zero, the chosen number of
            // decimal places hides the value.
            string workingString = Length.Format(systemLength, workingUnits, formatOptions);
            Length.Parse(workingString, workingUnits, out testLength);
            // For example, a length showing as 0.000 at three places is retried at four; if that
            // text parses back nonzero the loop stops, otherwise it goes on until
            // MaxFormattingDecimalPlaces.
            while (Accuracy.LengthIsZero(testLength)
                && workingUnits.LengthProperties.DecimalPlaces < MaxFormattingDecimalPlaces)
            {
                lengthProperties = workingUnits.LengthProperties;
                // Every length property is copied as it is except DecimalPlaces, which is raised
                // by one on each pass.
                LengthProperties alteredLengthProperties = new LengthProperties(
                    lengthProperties.LengthScale,
                    lengthProperties.Type,
                    lengthProperties.Factor,
                    lengthProperties.SymbolDisplay,
                    lengthProperties.AnnotationSymbolDisplay,
                    lengthProperties.TrailingZeros,
                    lengthProperties.Symbol,
                    lengthProperties.SecondSymbol,
                    lengthProperties.FractionSeparator,
                    lengthProperties.DecimalPlaces + 1,
                    lengthProperties.LargestDenominator,
                    lengthProperties.MinorsInMajor,
                    lengthProperties.AngularPrecision,
                    lengthProperties.AngularTrailingZeros
                    );

                // The changed properties are applied to the original units, and the result
                // replaces workingUnits. Because each pass reads DecimalPlaces from the previous
                // workingUnits, the count grows by one per pass.
                OblaLio.Numeric.Units.TryChangeUnitsLengthProperties(units, alteredLengthProperties, out workingUnits);
                workingString = Length.Format(systemLength, workingUnits, formatOptions);
                Length.Parse(workingString, workingUnits, out testLength);
            }

            // When the loop ends at the maximum decimal places, the units returned may still show
            // the value as zero.
            return workingUnits;
        }

        /// <summary>
        /// Uses the Default format options, so negative lengths are handled by that option's rules.
        /// </summary>
        public static string GetGenericLengthDetailProperty(string name, object settingsObj, IUnits units)
        {
            return GetGenericLengthDetailProperty(name, settingsObj, units, OblaLio.Numeric.Length.FormatOptions.Default);
        }
        // The LengthFormatOptions overload should be used to temporarily make the formatting not clamp on minimum non-zero values.
        public static string GetGenericLengthDetailProperty(string name, object settingsObj, IUnits units, OblaLio.Numeric.Length.FormatOptions formatOptions)
        {
            // Only a public, readable double property with this name is read; otherwise the result
            // is an empty string, not an exception.
            PropertyInfo prop = settingsObj.GetType().GetProperty(name, typeof(double));

            if (prop is null || !prop.CanRead)
            {
                return string.Empty;
            }

            string value;
            try
            {
                // The stored value is in system units; FormatNonZero converts it to text in the
                // given units, adding decimal places if needed.
                value = FormatNonZero((double)prop.GetValue(settingsObj, null), units, formatOptions);
            }
            catch (TargetInvocationException)
            {
                // A getter that throws is shown as an empty field rather than stopping the panel.
                value = string.Empty;
            }

            return value;
        }

        /// <summary>
        /// Reads an angle property by name and formats it in the given units; a missing, unreadable
        /// or failing property gives an empty string.
        /// </summary>
        public static string GetGenericAngleDetailProperty(string name, object settingsObj, IUnits units, OblaLio.Numeric.Length.FormatOptions formatOptions)
        {
            PropertyInfo prop = settingsObj.GetType().GetProperty(name, typeof(double));

            if (prop is null || !prop.CanRead)
            {
                return string.Empty;
            }
            string value;
            try
            {
                // The angle is passed to Angle.Format as stored, with no decimal place adjustment.
                value = FormatNonZeroAngle((double)prop.GetValue(settingsObj, null), units);
            }
            catch (TargetInvocationException)
            {
                value = string.Empty;
            }

            return value;
        }

        /// <summary>
        /// The instance length, angle and double helpers bind the generic ones to CurrentSettings
        /// and to the units of the active window.
        /// </summary>
        private void SetLengthDetailProperty(string name, string value)
        {
            SetGenericLengthDetailProperty(name, value, CurrentSettings, Units);
        }

        /// <summary>
        /// Uses the Default format options; DimensionTextOffset calls the generic getter itself to
        /// allow negative values.
        /// </summary>
        private string GetLengthDetailProperty(string name)
        {
            return GetGenericLengthDetailProperty(name, CurrentSettings, Units);
        }

        private void SetAngleDetailProperty(string name, string value)
        {
            SetGenericAngleDetailProperty(name, value, CurrentSettings, Units);
        }

        private string GetAngleDetailProperty(string name)
        {
            return GetGenericAngleDetailProperty(name, CurrentSettings, Units, OblaLio.Numeric.Length.FormatOptions.Default);
        }

        #endregion

        #region Properties

        /// <summary>
        /// These private properties only wrap their backing fields, with no checks or side effects
        /// on read or write.
        /// </summary>
        private bool AutoscaleDrawings { get { return autoScaleDrawings; } set { autoScaleDrawings = value; } }
        private DefaultDrawingScaleFormat DefaultDrawingScaleFormatOption { get { return defaultDrawingScaleFormatOption; } set { defaultDrawingScaleFormatOption = value; } }
        private double DefaultDrawingScale { get { return defaultDrawingScale; } set { defaultDrawingScale = value; } }
        private HatchFillStyle DefaultHatchFillStyle { get { return defaultHatchFillStyle; } set { defaultHatchFillStyle = value; } }
        private bool CreateTotalCrossSections { get { return createTotalCrossSections; } set { createTotalCrossSections = value; } }
        private string DefaultFontForNewWindows { get { return defaultFontForNewWindows; } set { defaultFontForNewWindows = value; } }
        private RenderingMode DefaultGraphicsStyle { get { return defaultGraphicsStyle; } set { defaultGraphicsStyle = value; } }

        /// <summary>
        /// The detail settings edited by this panel. Reading it when the field is null creates the
        /// settings through InitializeCurrentDetailSettings, so a read never returns null unless
        /// that method leaves the field null.
        /// </summary>
        public UserDetailSettings CurrentSettings
        {
            get
            {
                if (null == currentSettings)
                {
                    InitializeCurrentDetailSettings();
                }
                return currentSettings;
            }
            // Assigning null makes the next read initialize the settings again.
            set { currentSettings = value; }
        }

        /// <summary>
        /// The object of the active interaction window, or null when there is no active window.
        /// </summary>
        private static IEvaluation WindowObject
        {
            get
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                return (window == null) ? null : window.Object;
            }
        }

        /// <summary>
        /// The units come from the active window's document; with no window, or no units found for
        /// it, Units.Default is used, so this property never returns null.
        /// </summary>
        private IUnits Units
        {
            get
            {
                // if there is no window or it has no units, return the default units
                IEvaluation windowObject = WindowObject;
                if (windowObject == null)
                {
                    return OblaLio.Numeric.Units.Default;
                }
                return DocumentUnitHelper.GetUnits(windowObject) ?? OblaLio.Numeric.Units.Default;
            }
        }

        #region Sectioning and Projection

        /// <summary>
        /// This is the width of the solid part of the section arrowheads.
        /// </summary>
        public string SectionLineArrowSize
        {
            // Each string property names a double property of the settings object; the name must
            // match it exactly, or the getter returns an empty string and the setter throws
            // FormatException.
            get { return GetLengthDetailProperty("SectionLineArrowSize"); }
            set { SetLengthDetailProperty("SectionLineArrowSize", value); }
        }

        /// <summary>
        /// This is the length of each line segment that forms the section line (not inluding any overLaps).
        /// </summary>
        public string SectionLineLength
        {
            get { return GetLengthDetailProperty("SectionLineLength"); }
            set { SetLengthDetailProperty("SectionLineLength", value); }
        }

        /// <summary>
        /// This is the length of the section arrowheads.
        /// </summary>
        public string ProjectionArrowLength
        {
            get { return GetLengthDetailProperty("ProjectionArrowLength"); }
            set { SetLengthDetailProperty("ProjectionArrowLength", value); }
        }

        #endregion

        #region Lines and leaders

        /// <summary>
        /// This is the diameter of the virtual sharp's circles.
        /// </summary>
        public string LeaderCircleSize
        {
            get { return GetLengthDetailProperty("LeaderCircleSize"); }
            set { SetLengthDetailProperty("LeaderCircleSize", value); }
        }

        /// <summary>
        /// This is the length of the arrowheads.
        /// </summary>
        public string LeaderArrowLength
        {
            get { return GetLengthDetailProperty("LeaderArrowLength"); }
            set { SetLengthDetailProperty("LeaderArrowLength", value); }
        }

        /// <summary>
        /// This is the width of the arrowheads.
        /// </summary>
        public string LeaderArrowWidth
        {
            get { return GetLengthDetailProperty("LeaderArrowWidth"); }
            set { SetLengthDetailProperty("LeaderArrowWidth", value); }
        }

        /// <summary>
        /// This is the default length of the end segment in two-segment leaders.
        /// </summary>
        public string DefaultLeaderShoulderLength
        {
            get { return GetLengthDetailProperty("DefaultLeaderShoulderLength"); }
            set { SetLengthDetailProperty("DefaultLeaderShoulderLength", value); }
        }

        /// <summary>
        /// This is the gap between the dimension extension lines and the object edges.
        /// </summary>
        public string ExtensionLineGap
        {
            get { return GetLengthDetailProperty("ExtensionLineGap"); }
            set { SetLengthDetailProperty("ExtensionLineGap", value); }
        }

        /// <summary>
        /// The default text height is still handled in a separate function within special handling.
        /// </summary>
        public string DefaultTextHeight
        {
            get { return GetLengthDetailProperty("DefaultTextHeight"); }
            set { SetLengthDetailProperty("DefaultTextHeight", value); }
        }

        /// <summary>
        /// This is the default line weight for new thick lines.
        /// </summary>
        public string DefaultThickLineWeight
        {
            get { return GetLengthDetailProperty("DefaultThickLineWeight"); }
            set { SetLengthDetailProperty("DefaultThickLineWeight", value); }
        }

        /// <summary>
        /// This is the default line weight for new medium lines.
        /// </summary>
        public string DefaultMediumLineWeight
        {
            get { return GetLengthDetailProperty("DefaultMediumLineWeight"); }
            set { SetLengthDetailProperty("DefaultMediumLineWeight", value); }
        }

        /// <summary>
        /// This is the default line weight for new thin lines.
        /// </summary>
        public string DefaultThinLineWeight
        {
            get { return GetLengthDetailProperty("DefaultThinLineWeight"); }
            set { SetLengthDetailProperty("DefaultThinLineWeight", value); }
        }

        /// <summary>
        /// This is the default ratio of the text height of the detail view name to the text height of the detail view note.
        /// </summary>
        public string DetailViewNameTextHeightRatio
        {
            // A ratio, not a length: it is read and written through the double helpers, so no
            // units are applied and no sign check is made.
            get { return GetDoubleDetailProperty("DetailViewNameTextHeightRatio"); }
            set { SetDoubleDetailProperty("DetailViewNameTextHeightRatio", value); }
        }

        /// <summary>
        /// This is the extension length of the extension lines.
        /// </summary>
        public string ExtensionLineExtend
        {
            get { return GetLengthDetailProperty("ExtensionLineExtend"); }
            set { SetLengthDetailProperty("ExtensionLineExtend", value); }
        }

        /// <summary>
        /// This is the extension length of the dimension lines.
        /// </summary>
        public string DimensionLineExtend
        {
            get { return GetLengthDetailProperty("DimensionLineExtend"); }
            set { SetLengthDetailProperty("DimensionLineExtend", value); }
        }

        /// <summary>
        /// Default length of overlap from broken view to the clipped edges.
        /// </summary>
        public string DefaultBrokenViewClippedEdgeExtent
        {
            get { return GetLengthDetailProperty("DefaultBrokenViewClippedEdgeExtent"); }
            set { SetLengthDetailProperty("DefaultBrokenViewClippedEdgeExtent", value); }
        }

        /// <summary>
        /// This is the size of the gap between the leader line and the text in leader text boxes.
        /// </summary>
        public string LeaderTextBoxGap
        {
            get { return GetLengthDetailProperty("LeaderTextBoxGap"); }
            set { SetLengthDetailProperty("LeaderTextBoxGap", value); }
        }

        /// <summary>
        /// This is the length of the extensions beyond the side profile in ends of views with the centerline option
        /// turned on.
        /// </summary>
        public string CenterLinesExtend
        {
            get { return GetLengthDetailProperty("CenterLinesExtend"); }
            set { SetLengthDetailProperty("CenterLinesExtend", value); }
        }

        /// <summary>
        /// This is the selected scope of options to edit.
        /// </summary>
        public SettingsScope SelectedScope
        {
            // The combo box index is cast straight to SettingsScope, so the item order in
            // scopeComboBox must match the enum's numeric values; with no selection the index is
            // -1.
            get { return (SettingsScope)scopeComboBox.SelectedIndex; }
            set { scopeComboBox.SelectedIndex = (int)value; }
        }

        #endregion

        #region Dimensions

        /// <summary>
        /// This is the distance between the text and the dimension line for tight text-in-line dimensions and hidden
        /// part of the dimension line, if tight text-in-line display is turned on.
        /// </summary>
        public string TightDimensionTextDistance
        {
            get { return GetLengthDetailProperty("TightDimensionTextDistance"); }
            set { SetLengthDetailProperty("TightDimensionTextDistance", value); }
        }

        /// <summary>
        /// This is the length of the dimension text offset in leaders.
        /// </summary>
        public string DimensionTextOffset
        {
            // Formats with DefaultAllowNegative, so a negative offset is shown as it is. The
            // setter goes through the length parser, which accepts negatives for this offset.
            get { return GetGenericLengthDetailProperty("DimensionTextOffset", CurrentSettings, Units, OblaLio.Numeric.Length.FormatOptions.DefaultAllowNegative); }
            set { SetLengthDetailProperty("DimensionTextOffset", value); }
        }

        #endregion

        #region Foreshortening

        /// <summary>
        /// Foreshortened center size should never be set to a max beyond the paper's minimum dimension.
        /// </summary>
        public string ForeshortenedSize
        {
            // The public name differs from the settings property it edits, which is
            // DefaultForeshortenedCenterSize.
            get { return GetLengthDetailProperty("DefaultForeshortenedCenterSize"); }
            set { SetLengthDetailProperty("DefaultForeshortenedCenterSize", value); }
        }

        #endregion

        #region Cross Section

        /// <summary>
        /// This is the default length of the cross section arrows for the outward arrow head. 
        /// </summary>
        public string CrossSectionArrowOutwardDistance
        {
            get { return GetLengthDetailProperty("CrossSectionArrowOutwardDistance"); }
            set { SetLengthDetailProperty("CrossSectionArrowOutwardDistance", value); }
        }

        /// <summary>
        /// This is the default scale factor of the text height of GD&amp;T feature control frame callouts.
        /// </summary>
        public string DatumCalloutTextHeightRatio
        {
            // A scale factor with no units, handled through the double helpers like the detail
            // view name ratio.
            get { return GetDoubleDetailProperty("DatumCalloutTextHeightRatio"); }
            set { SetDoubleDetailProperty("DatumCalloutTextHeightRatio", value); }
        }

        /// <summary>
        /// This is the size of the datum target point symbols.
        /// </summary>
        public string DatumTargetPointSize
        {
            get { return GetLengthDetailProperty("DatumTargetPointSize"); }
            set { SetLengthDetailProperty("DatumTargetPointSize", value); }
        }

        /// <summary>
        /// This is the hatch spacing for rectangle and circle-shaped datum target symbols.
        /// </summary>
        public string DatumTargetHatchSpacing
        {
            get { return GetLengthDetailProperty("DatumTargetHatchSpacing"); }
            set { SetLengthDetailProperty("DatumTargetHatchSpacing", value); }
        }

        /// <summary>
        /// This is the hatch angle for the rectangle and circle-shaped datum target symbols.
        /// </summary>
        public string DatumTargetHatchAngle
        {
            // An angle, handled through the angle helpers in the active window's units.
            get { return GetAngleDetailProperty("DatumTargetHatchAngle"); }
            set { SetAngleDetailProperty("DatumTargetHatchAngle", value); }
        }
        #endregion

        #endregion

        #region Custom sheet sizes
        /// <summary>
        /// Created once on first read and then reused, so the same Binding instance is returned
        /// each time.
        /// </summary>
        private Binding SheetWidthBinding
        {
            get
            {
                if (sheetWidthBinding == null)
                {
                    // Binds a control's Text to this panel's CustomPaperSizeWidth property, looked
                    // up by name when the binding is used.
                    sheetWidthBinding = new Binding("Text", this, "CustomPaperSizeWidth");
                }
                return sheetWidthBinding;
            }
        }

        /// <summary>
        /// Lazily created in the same way as the width binding and reused after the first read.
        /// </summary>
        private Binding SheetHeightBinding
        {
            get
            {
                if (sheetHeightBinding == null)
                {
                    // Binds a control's Text to this panel's CustomPaperSizeHeight property.
                    sheetHeightBinding = new Binding("Text", this, "CustomPaperSizeHeight");
                }
                return sheetHeightBinding;
            }
        }
        #endregion

        /// <summary>
        /// Saves the panel's changes even if the panel has never been shown. When the panel is
        /// already loaded, this method does nothing.
        /// </summary>
        public void ForceSaveChanges()
        {
            // The save runs only when the panel has not been loaded, so a loaded panel is not
            // loaded a second time.
            if (!IsDetailingOptionsControlLoaded)
            {
                // OnLoad runs first so the panel holds its settings before SaveChanges writes
                // them; calling SaveChanges alone on an unloaded panel would skip that loading
                // step.
                this.OnLoad(EventArgs.Empty);
                this.SaveChanges();
            }
        }
    }
}
