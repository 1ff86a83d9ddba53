/*
 * Adds a button for one symbol character to a parent item and binds it to a command whose name
 * comes from the symbol code and GD&T standard, creating the command when none is registered.
 * Glyph images are drawn from the standard's font and cached in static per-standard dictionaries
 * shared across calls, so each code is rendered once per standard.
 */
using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar;
using OblaLio.Fonts;
using OblaLio.UICommands;

namespace OblaLio
{
    public static class SymbolHelper
    {
        /// <summary>
        /// Keyed by character code; kept apart because the same code is drawn from a different font
        /// under each standard.
        /// </summary>
        static readonly Dictionary<int, Image> asmeImages = new Dictionary<int, Image>();
        static readonly Dictionary<int, Image> isoImages = new Dictionary<int, Image>();

        public static void AddSymbol(ImageItem parentItem, int symbol, UICommandEventHandler executeEventHandler, GdtStandard gdtStandard)
        {
            var buttonItem = new ButtonItem(string.Format("insertSymbol_{0:X}_ButtonItem", symbol))
                {
                    CanCustomize = false,
                    ButtonStyle = eButtonStyle.Default,
                    Tag = "nokeytipvalidation",
                };
            // For symbol 0x2300 this gives InsertSymbol_2300_Command under ASME and
            // InsertSymbol_2300_Iso_Command otherwise.
            var commandName = string.Format(gdtStandard == GdtStandard.Asme ? "InsertSymbol_{0:X}_Command" : "InsertSymbol_{0:X}_Iso_Command", symbol);
            var uiCommand = UICommandManager.Instance.GetUICommand(commandName);
            // Only a newly created command gets this handler and Tag; a reused command keeps
            // whatever it already has.
            if (uiCommand == null)
            {
                uiCommand = new UICommand
                    {
                        CommandName = commandName,
                        Journal = false
                    };
                uiCommand.Execute += executeEventHandler;
                uiCommand.Tag = symbol;
            }

            var d = (gdtStandard == GdtStandard.Asme) ? asmeImages : isoImages;
            string fontName = (gdtStandard == GdtStandard.Asme) ? FontHelper.AsmeFontName : FontHelper.IsoFontName;
            Image image;
            if (!d.TryGetValue(symbol, out image))
                d[symbol] = image = ResourceHelper.GenerateImageFromString(((char) symbol).ToString(), fontName, 22, 28);
            // The image is set even on a reused command; commands are kept apart per standard,
            // so buttons sharing one always show the same standard's glyph.
            uiCommand.Image = image;

            UICommandManager.Instance.SetUICommand(buttonItem, uiCommand);
            parentItem.SubItems.Add(buttonItem);
        }
    }
}
