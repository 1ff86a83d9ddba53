// Stand-in for DevComponents.DotNetBar.SuperTooltip (ribbon suite, no registry serves it): gives controls and items a
// rich tooltip: it holds each one's tooltip info and shows it (header, body, footer) in a small window, after asking
// the BeforeTooltipDisplay handlers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTooltip : Component
    {
        private readonly Dictionary<object, SuperTooltipInfo> infos = new Dictionary<object, SuperTooltipInfo>();
        private Form window;

        public SuperTooltip() { }

        public SuperTooltip(IContainer container)
        {
            container?.Add(this);
        }

        public event SuperTooltipEventHandler BeforeTooltipDisplay;

        public bool Enabled { get; set; } = true;

        public bool PositionBelowControl { get; set; } = true;

        /// <summary>The smallest size a tooltip window takes.</summary>
        public Size MinimumTooltipSize { get; set; }

        /// <summary>The window that shows the tooltip now, or null.</summary>
        public Control SuperTooltipControl => window;

        public bool IsTooltipVisible => window != null && window.Visible;

        /// <summary>The tooltip of a control or item, or null.</summary>
        public SuperTooltipInfo GetSuperTooltip(object component)
        {
            return component != null && infos.TryGetValue(component, out SuperTooltipInfo info) ? info : null;
        }

        /// <summary>Sets the tooltip of a control or item; null removes it.</summary>
        public void SetSuperTooltip(object component, SuperTooltipInfo info)
        {
            if (component == null) return;
            if (info == null) infos.Remove(component);
            else infos[component] = info;
        }

        /// <summary>Shows the component's tooltip at this screen point unless a BeforeTooltipDisplay handler cancels.</summary>
        public void ShowTooltip(object component, Point screenLocation)
        {
            if (!Enabled) return;
            var args = new SuperTooltipEventArgs(component, GetSuperTooltip(component), screenLocation);
            BeforeTooltipDisplay?.Invoke(this, args);
            if (args.Cancel || args.TooltipInfo == null) return;
            HideTooltip();
            SuperTooltipInfo info = args.TooltipInfo;
            var label = new Label
            {
                AutoSize = true,
                Padding = new Padding(6),
                Text = string.Join(Environment.NewLine + Environment.NewLine, Parts(info)),
            };
            window = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedSingle,
                ControlBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                Location = args.Location,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                BackColor = SystemColors.Info,
            };
            window.MinimumSize = info.CustomSize.IsEmpty ? MinimumTooltipSize : info.CustomSize;
            window.Controls.Add(label);
            window.Show();
        }

        public void ShowTooltip(object component) => ShowTooltip(component, Cursor.Position);

        public void HideTooltip()
        {
            window?.Dispose();
            window = null;
        }

        private static IEnumerable<string> Parts(SuperTooltipInfo info)
        {
            if (info.HeaderVisible && !string.IsNullOrEmpty(info.HeaderText)) yield return info.HeaderText;
            if (!string.IsNullOrEmpty(info.BodyText)) yield return info.BodyText;
            if (info.FooterVisible && !string.IsNullOrEmpty(info.FooterText)) yield return info.FooterText;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) HideTooltip();
            base.Dispose(disposing);
        }
    }
}
