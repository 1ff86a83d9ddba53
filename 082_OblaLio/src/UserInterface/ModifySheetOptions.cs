using System.Globalization;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The options of the drawing sheet changes (paper size and formats) that the sheet dialogs and
    /// commands share for the session: apply to all sheets, and which format sheet to take and what
    /// to copy from it.
    /// </summary>
    public class ModifySheetOptions
    {
        private static readonly ModifySheetOptions instance = new ModifySheetOptions();
        private string formatSheetNumberString;

        public static ModifySheetOptions Instance
        {
            get { return instance; }
        }

        public bool ApplyPaperChangesToAllSheets { get; set; }

        public bool CopyBoms { get; set; }

        public bool CopyViews { get; set; }

        public bool UseSpecificSheetNumber { get; set; }

        /// <summary>
        /// The number (from 1) of the sheet of the format file to take.
        /// </summary>
        public int FormatSheetNumber { get; set; }

        /// <summary>
        /// The sheet number as typed. A positive whole number sets FormatSheetNumber and clears the
        /// error; anything else is kept as typed and sets FormatSheetNumberStringError.
        /// </summary>
        public string FormatSheetNumberString
        {
            get { return formatSheetNumberString ?? FormatSheetNumber.ToString(CultureInfo.CurrentCulture); }
            set
            {
                formatSheetNumberString = value;
                int number;
                if (int.TryParse(value, NumberStyles.Integer, CultureInfo.CurrentCulture, out number) && number > 0)
                {
                    FormatSheetNumber = number;
                    FormatSheetNumberStringError = null;
                }
                else
                    FormatSheetNumberStringError = string.Format(Properties.Resources.InvalidValueFormatString, value);
            }
        }

        /// <summary>
        /// Null or empty when the typed sheet number is valid.
        /// </summary>
        public string FormatSheetNumberStringError { get; private set; }

        /// <summary>
        /// Clears the typed sheet number and its error before the format dialog opens.
        /// </summary>
        public void InitializeFormatSheetNumber()
        {
            formatSheetNumberString = null;
            FormatSheetNumberStringError = null;
        }
    }
}
