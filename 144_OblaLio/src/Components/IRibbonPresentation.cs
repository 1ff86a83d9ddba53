/*
 * Exposes the ribbon's style, color scheme, color generator and optional tint. These are read-only
 * here, so changes go through Set, whose arguments are all nullable, or through ForceUpdate.
 * PresentationChanged is the change notification.
 */
using System;

namespace OblaLio.Components
{
    public interface IRibbonPresentation
    {
        event EventHandler PresentationChanged;

        OblaLio.RibbonStyle Style { get; }

        OblaLio.RibbonColorScheme ColorScheme { get; }

        OblaLio.RibbonColorGenerator ColorGenerator { get; }

        System.Drawing.Color? Tint { get; }

        bool Set(OblaLio.RibbonStyle? style, OblaLio.RibbonColorScheme? colorScheme, OblaLio.RibbonColorGenerator? colorGenerator, System.Drawing.Color? tint);

        void ForceUpdate();
    }
}
