/*
 * Builds the barcode options group: a type combo, a check digit combo, a data text input, three
 * length inputs and a show-text check box, in that order. Static parallel lists map each combo's
 * display names back to their values by index, and these lists are shared by every instance. The
 * type lists are filled once from Barcode.SupportedBarcodes in the static constructor. The check
 * digit lists start empty and are filled only by SetBarcodeCheckDigitMethods, which also loads
 * that combo.
 */
#pragma warning disable 1591

#region Using directives

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Properties;

#endregion

namespace OblaLio.UserInterface
{
    internal class BarcodeLabelToolOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly IComboOption<string> barcodeTypesCombo;
        private readonly IComboOption<string> barcodeCheckDigitMethodsCombo;
        private readonly ITextInputOption barcodeData;
        private readonly ICheckBoxOption showBarcodeTextCheckBoxItem;
        private readonly INumericInputOption barcodeModuleWidth;
        private readonly INumericInputOption barcodeWidth;
        private readonly INumericInputOption barcodeHeight;

        /// <summary>
        /// barcodeTypes and barcodeTypeNames stay in step: the name at index i belongs to the type
        /// at index i, and GetCurrentBarcodeType relies on that.
        /// </summary>
        private static readonly List<BarcodeType> barcodeTypes;
        private static readonly List<string> barcodeTypeNames;
        /// <summary>
        /// These two lists follow the same index rule for check digit methods. They are empty until
        /// SetBarcodeCheckDigitMethods runs.
        /// </summary>
        private static readonly List<CheckDigitMethod> barcodeCheckDigitMethods;
        private static readonly List<string> barcodeCheckDigitMethodNames;

        static BarcodeLabelToolOptionsPanelGroup()
        {
            barcodeTypes = new List<BarcodeType>();
            barcodeTypeNames = new List<string>();
            foreach (BarcodeType type in Barcode.SupportedBarcodes)
            {
                barcodeTypes.Add(type);
                barcodeTypeNames.Add(type.Name());
            }

            barcodeCheckDigitMethods = new List<CheckDigitMethod>();
            barcodeCheckDigitMethodNames = new List<string>();
        }

        public BarcodeLabelToolOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            // The counter gives each input its position: the type combo gets 0, the check digit
            // combo 1, the data input 2, and the height input 5. The check box is then appended to
            // SubItems directly.
            int index = 0;
            barcodeTypesCombo = CreateComboInput(SubItems, () => Resources.BarcodeType, barcodeTypeNames, handler, index++);
            barcodeCheckDigitMethodsCombo = CreateComboInput(SubItems, () => Resources.BarcodeCheckDigitMethod, barcodeCheckDigitMethodNames, handler, index++);
            barcodeData = CreateStringTextInput(SubItems, () => Resources.BarcodeData, handler, index++);
            barcodeModuleWidth = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.BarcodeModuleWidth, handler, index++);
            barcodeWidth = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.BarcodeWidth, handler, index++);
            barcodeHeight = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.BarcodeHeight, handler, index++);
            showBarcodeTextCheckBoxItem = CreateCheckBox("ShowBarcodeText");
            SubItems.Add(showBarcodeTextCheckBoxItem);
        }

        /// <summary>
        /// A linear scan with exact, case-sensitive matching. For a null or unknown name it returns
        /// Code39, so a mistyped name falls back to Code39 without an error.
        /// </summary>
        public static BarcodeType GetCurrentBarcodeType(
            string str)
        {
            for (int i = 0; i < barcodeTypeNames.Count; i++)
            {
                if (string.Equals(barcodeTypeNames[i], str))
                {
                    return barcodeTypes[i];
                }
            }
            return BarcodeType.Code39;
        }

        public void SetBarcodeTypes()
        {
            foreach (string barcodeTypeName in barcodeTypeNames)
            {
                barcodeTypesCombo.SetItems(barcodeTypeNames, barcodeTypeName);
            }
        }

        /// <summary>
        /// Both static lists are cleared and refilled together from
        /// Barcode.AllSupportedCheckDigitMethods so their indices stay aligned. The combo is then
        /// loaded with the name of None as its second argument. Because the lists are static, this
        /// also changes what GetCurrentBarcodeCheckDigitMethod returns for every instance.
        /// </summary>
        public void SetBarcodeCheckDigitMethods(BarcodeType type)
        {
            barcodeCheckDigitMethods.Clear();
            barcodeCheckDigitMethodNames.Clear();
            barcodeCheckDigitMethods.AddRange(Barcode.AllSupportedCheckDigitMethods);
            foreach (CheckDigitMethod digit in barcodeCheckDigitMethods)
            {
                barcodeCheckDigitMethodNames.Add(digit.Name());
            }
            barcodeCheckDigitMethodsCombo.SetItems(barcodeCheckDigitMethodNames, CheckDigitMethod.None.Name());
        }

        /// <summary>
        /// Returns None when no name matches, including every call made before
        /// SetBarcodeCheckDigitMethods has filled the lists.
        /// </summary>
        public static CheckDigitMethod GetCurrentBarcodeCheckDigitMethod(string str)
        {
            for (int i = 0; i < barcodeCheckDigitMethodNames.Count; i++)
            {
                if (string.Equals(barcodeCheckDigitMethodNames[i], str))
                {
                    return barcodeCheckDigitMethods[i];
                }
            }
            return CheckDigitMethod.None;
        }

        protected override string HeaderText => Resources.Barcode;
        protected override Image HeaderImage => ImageResources.BarcodeLabel;

        public IComboOption<string> BarcodeTypesCombo => barcodeTypesCombo;

        public IComboOption<string> BarcodeCheckDigitMethodsCombo => barcodeCheckDigitMethodsCombo;

        public ITextInputOption BarcodeData => barcodeData;

        public INumericInputOption BarcodeModuleWidth => barcodeModuleWidth;

        public INumericInputOption BarcodeWidth => barcodeWidth;

        public INumericInputOption BarcodeHeight => barcodeHeight;

        public ICheckBoxOption ShowBarcodeTextCheckBoxItem => showBarcodeTextCheckBoxItem;
    }
}
