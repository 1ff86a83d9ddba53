/*
 * Stores the display settings for a grid: font, color, line style and weight, spacing, where axis
 * descriptions go, an auto-create mode, a description label and a nested CarGridFormatSettings.
 * The string setters for label, font name and line style pass values through
 * StringHelper.GetStandardString with CarGridFormatSettings.standardStringDictionary. CopyFrom and
 * CreateLocalCopy both produce settings whose format settings object is not shared with the
 * source. Equals compares every stored field, and the color reaches XML only as an invariant
 * string through CarGridColorString.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio
{
    [Serializable]
    public class CarGridSettings : ExtensibleData, IEquatable<CarGridSettings>
    {
        #region Methods

        public bool DrawBaloon
        {
            get { return drawBaloon; }
            set { drawBaloon = value; }
        }

        public bool AutomaticallyShowCarGridDescription
        {
            get { return automaticallyShowCarGridDescription; }
            set { automaticallyShowCarGridDescription = value; }
        }

        public string CarGridDescriptionLabel
        {
            get { return carGridDescriptionLabel; }
            // The stored label may differ from the assigned text, because it is run through the
            // shared standard-string dictionary first.
            set { carGridDescriptionLabel = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value); }
        }



        public CarGridFormatSettings FormatSettings
        {
            get { return formatSettings; }
            set { formatSettings = value; }
        }

        /// <summary>
        /// Overwrites every field of this instance with the values of other, and leaves it
        /// unchanged when other is null. Fields are assigned directly, so the string values are
        /// taken as stored in other without passing through the standardizing setters again.
        /// </summary>
        public void CopyFrom(CarGridSettings other)
        {
            if (other == null) return;

            fontName = other.fontName;
            fontSize = other.fontSize;
            carGridColor = other.carGridColor;
            lineStyle = other.lineStyle;
            lineWeight = other.lineWeight;
            // When this instance already has format settings, that same object is updated in
            // place, so anything holding a reference to it sees the new values. Otherwise a
            // private copy is made so the two settings never share one instance.
            if (other.formatSettings != null)
            {
                if (formatSettings != null) formatSettings.CopyFrom(other.formatSettings);
                else formatSettings = other.formatSettings.CreateLocalCopy();
            }
            else
                formatSettings = null;
            horizontalAxisDescriptionLocation = other.horizontalAxisDescriptionLocation;
            verticalAxisDescriptionLocation = other.verticalAxisDescriptionLocation;
            interval = other.interval;
            automaticallyShowCarGridDescription = other.automaticallyShowCarGridDescription;
            autoCreateMode = other.autoCreateMode;
            carGridDescriptionLabel = other.carGridDescriptionLabel;
            intervalsPerGridLine = other.intervalsPerGridLine;
            drawBaloon = other.drawBaloon;
            automaticallyShowOrigin = other.automaticallyShowOrigin;
        }

        /// <summary>
        /// Similar to Active settings the contained class members which are referenced in this class
        /// will be copied in the sense that their values(.!.) will be passed to the returned copy by reference.
        /// However in this case the members are cloned locally, because they would otherwise be changed in the currently active
        /// settings.
        /// </summary>
        /// <returns>
        /// A clone of this class which holds the same values as this, but its references are independent
        /// </returns>
        public CarGridSettings CreateLocalCopy()
        {
            // MemberwiseClone copies every field, including the formatSettings reference, so that
            // reference is replaced on the next line to keep the copy's format settings
            // independent.
            var copy = (CarGridSettings) MemberwiseClone();
            copy.FormatSettings = FormatSettings == null ? null : FormatSettings.CreateLocalCopy();
            return copy;
        }

        public string FontName
        {
            get { return fontName; }
            set { fontName = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value); }
        }

        public double FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        public CarGridAutoCreateMode AutoCreateMode
        {
            get { return autoCreateMode; }
            set { autoCreateMode = value; }
        }

        public bool AutomaticallyShowOrigin
        {
            get { return automaticallyShowOrigin; }
            set { automaticallyShowOrigin = value; }
        }

        [XmlIgnore]
        public Color CarGridColor
        {
            get { return carGridColor; }
            set { carGridColor = value; }
        }

        /// <summary>
        /// Color itself is ignored by XmlSerializer, so the color is written and read through this
        /// string in invariant form.
        /// </summary>
        [XmlElement("CarGridColor")]
        public string CarGridColorString
        {
            get { return StringHelper.ConvertToInvariantString(carGridColor); }
            set
            {
                // If the string cannot be converted, the exception is swallowed and the previous
                // color stays, so a malformed XML value leaves the color unchanged rather than
                // failing deserialization.
                try
                {
                    carGridColor = StringHelper.ConvertFromInvariantStringTo<Color>(value);
                }
                catch (Exception)
                {
                    // ignored
                }
            }
        }

        public string LineStyle
        {
            get { return lineStyle; }
            set { lineStyle = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value); }
        }

        /// <summary>
        /// The backing field is an ExtensibleEnum while the property exposes the plain enum, so
        /// each get and set converts between the two types.
        /// </summary>
        public LogicalLineWeight LineWeight
        {
            get { return lineWeight; }
            set { lineWeight = value; }
        }

        /// <summary>
        /// No range check is made here, so zero or negative spacing is stored as given.
        /// </summary>
        public double Interval
        {
            get { return interval; }
            set { interval = value; }
        }

        /// <summary>
        /// Also stored without validation, including zero or negative counts.
        /// </summary>
        public int IntervalsPerGridLine
        {
            get { return intervalsPerGridLine; }
            set { intervalsPerGridLine = value; }
        }

        public CarGridDescriptionSide HorizontalAxisDescriptionLocation
        {
            get { return horizontalAxisDescriptionLocation; }
            set { horizontalAxisDescriptionLocation = value; }
        }

        public CarGridDescriptionSide VerticalAxisDescriptionLocation
        {
            get { return verticalAxisDescriptionLocation; }
            set { verticalAxisDescriptionLocation = value; }
        }

        #endregion

        #region members

        [NonSerialized]
        public static readonly string DefaultBansenDescriptionLabel = " Modular grid : ";

        string fontName;
        double fontSize;
        Color carGridColor;
        string lineStyle;
        /// <summary>
        /// This and the other ExtensibleEnum fields are compared with != in Equals and copied by
        /// plain assignment in CopyFrom.
        /// </summary>
        ExtensibleEnum<LogicalLineWeight> lineWeight;
        double interval;
        int intervalsPerGridLine;
        CarGridFormatSettings formatSettings;
        ExtensibleEnum<CarGridDescriptionSide> horizontalAxisDescriptionLocation;
        ExtensibleEnum<CarGridDescriptionSide> verticalAxisDescriptionLocation;
        ExtensibleEnum<CarGridAutoCreateMode> autoCreateMode;
        bool automaticallyShowCarGridDescription;
        bool automaticallyShowOrigin;
        string carGridDescriptionLabel;
        bool drawBaloon;

        #endregion

        #region Methods for IFastEquatable

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool Equals(CarGridSettings first, CarGridSettings second)
        {
            // Reference equality comes first, so two nulls are equal; exactly one null then gives
            // false.
            if (ReferenceEquals(first, second)) return true;
            if (ReferenceEquals(first, null) || ReferenceEquals(second, null)) return false;
            // Fields are compared one after another and the first difference returns false.
            // Strings are compared by value, so two separately built but identical labels count as
            // equal.
            if (first.fontName != second.fontName) return false;
            if (first.fontSize != second.fontSize) return false;
            if (first.carGridColor != second.carGridColor) return false;
            if (first.lineStyle != second.lineStyle) return false;
            if (first.lineWeight != second.lineWeight) return false;
            if (first.interval != second.interval) return false;
            // object.Equals treats two null format settings as equal and otherwise defers to the
            // format settings' own Equals override.
            if (object.Equals(first.formatSettings, second.formatSettings) == false) return false;
            if (first.horizontalAxisDescriptionLocation != second.horizontalAxisDescriptionLocation) return false;
            if (first.verticalAxisDescriptionLocation != second.verticalAxisDescriptionLocation) return false;
            if (first.autoCreateMode != second.autoCreateMode) return false;
            if (first.automaticallyShowCarGridDescription != second.automaticallyShowCarGridDescription) return false;
            if (first.automaticallyShowOrigin != second.automaticallyShowOrigin) return false;
            if (first.carGridDescriptionLabel != second.carGridDescriptionLabel) return false;
            if (first.intervalsPerGridLine != second.intervalsPerGridLine) return false;
            if (first.drawBaloon != second.drawBaloon) return false;
            return true;
        }

        public bool Equals(CarGridSettings other)
        {
            return Equals(this, other);
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a CarGridSettings, including null, gives false before the
            // typed comparison runs.
            var auto = obj as CarGridSettings;
            if (auto == null) return false;
            else return Equals(auto);
        }

        #endregion
    }
}
