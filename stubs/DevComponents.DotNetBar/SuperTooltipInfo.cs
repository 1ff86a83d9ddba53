// Stand-in for DevComponents.DotNetBar.SuperTooltipInfo (ribbon suite, no registry serves it): what a rich tooltip
// shows: a header, a body (text and image) and a footer, each of which may be hidden, its color and size.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class SuperTooltipInfo
    {
        public SuperTooltipInfo() { }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage,
            eTooltipColor color, bool headerVisible, bool footerVisible, Size customSize)
        {
            HeaderText = headerText;
            FooterText = footerText;
            BodyText = bodyText;
            BodyImage = bodyImage;
            FooterImage = footerImage;
            Color = color;
            HeaderVisible = headerVisible;
            FooterVisible = footerVisible;
            CustomSize = customSize;
        }

        public string HeaderText { get; set; } = "";

        public string BodyText { get; set; } = "";

        public string FooterText { get; set; } = "";

        public Image BodyImage { get; set; }

        public Image FooterImage { get; set; }

        public eTooltipColor Color { get; set; } = eTooltipColor.System;

        public bool HeaderVisible { get; set; } = true;

        public bool FooterVisible { get; set; } = true;

        public Size CustomSize { get; set; } = Size.Empty;
    }
}
