using System;
using System.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    public class DefaultFormatSetting : ICloneable<DefaultFormatSetting>, ICloneable
    {
        #region Methods for ICloneable

        public DefaultFormatSetting Clone()
        {
            // MemberwiseClone gives a shallow copy. Every field here is a value type or an
            // immutable string, so the clone shares no mutable state with the original.
            return (DefaultFormatSetting)MemberwiseClone();
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion

        #region members

        double width;
        double height;
        bool useFormat;
        string relativeFormatPath;
        bool isCustom;

        #endregion

        #region Methods

        private static readonly string systemDefaultFormatName = "B Landscape";
        public void SetSizeToDefault()
        {
            // Sizes are in metres. 17 in × 0.0254 = 0.4318 m and 11 in × 0.0254 = 0.2794 m.
            Width = 0.4318; // 17 in (B landscape)
            Height = 0.2794; // 11 in (B landscape)
        }

        #endregion

        #region Properties and attributes

        /// <summary>
        /// This property indicates whether an IDW format should be associated with the newly created drawing view.
        /// The format is defined by the FormatName property.
        /// </summary>
        public bool UseFormat
        {
            get { return useFormat; }
            set { useFormat = value; }
        }


		/// <summary>
		/// This property indicates whether the format specified in RelativeFormatName is just the built in system
		/// standard for custom sizes or an actual file has to be loaded.
		/// 
		/// When this property is set to true, the attribute RelativeFormatName
		/// has to contain the actually chosen size without further prints e.g. (1:1) or (1 : 10).
		/// </summary>
		public bool IsCustom
        {
            get { return isCustom; }
            set { isCustom = value; }
        }
        /// <summary>
        /// The desired width of the newly created drawing view
        /// </summary>
        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// The desired height of the newly created drawing view
        /// </summary>
        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// This property gives the possibility to set a SC1 format and therefor a preview mode for a drawing view.
        /// in combination with the FormatName property. If FormatName is not set, or UseFormat is false, this property
        /// automatically returns string.empty for FormatName.
        /// </summary>
        public string RelativeFormatName
        {
            get
            {
                // The stored path is kept while UseFormat is false. Switching UseFormat back on
                // brings the earlier path back without setting it again.
                if (!useFormat) return string.Empty;
                return relativeFormatPath;
            }
            set
            {
                // Assigning null or an empty name also turns UseFormat off. Null is stored as an
                // empty string; only a path never assigned is still null.
                if (string.IsNullOrEmpty(value))
                {
                    useFormat = false;
                    value = value ?? string.Empty;
                }
                relativeFormatPath = value;
            }
        }

        /// <summary>
        /// Only the relative form goes to XML. The expanded path depends on the environment of the
        /// machine reading it.
        /// </summary>
        [XmlIgnore]
        public string FullFormatName
        {
            // This is empty whenever UseFormat is false or no path was ever set. Otherwise
            // environment variables in the relative path are expanded to a full path.
            get { return Environment.ExpandEnvironmentVariables(RelativeFormatName ?? string.Empty); }
            set { RelativeFormatName = FileSettings.CompressFormatPath(value); }
        }


        #endregion
    }
}
