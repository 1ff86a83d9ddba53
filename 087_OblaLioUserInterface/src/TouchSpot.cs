using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The round marks shown on the screen under each touch contact while the touch spots option is
    /// on: one small top-most window a contact, kept by the contact's id, centred on the contact's
    /// screen point. The windows never take the focus.
    /// </summary>
    internal static class TouchSpot
    {
        private const int Diameter = 40;

        private static readonly Dictionary<int, SpotWindow> spots = new Dictionary<int, SpotWindow>();

        public static void Show(int id, Point screenPoint)
        {
            if (!spots.TryGetValue(id, out SpotWindow spot))
            {
                spot = new SpotWindow();
                spots.Add(id, spot);
            }
            spot.MoveTo(screenPoint);
            if (!spot.Visible)
                spot.Show();
        }

        public static void Update(int id, Point screenPoint)
        {
            if (spots.TryGetValue(id, out SpotWindow spot))
                spot.MoveTo(screenPoint);
        }

        public static void Hide(int id)
        {
            if (spots.TryGetValue(id, out SpotWindow spot))
            {
                spots.Remove(id);
                spot.Close();
                spot.Dispose();
            }
        }

        public static void HideAll()
        {
            foreach (SpotWindow spot in spots.Values)
            {
                spot.Close();
                spot.Dispose();
            }
            spots.Clear();
        }

        private class SpotWindow : Form
        {
            public SpotWindow()
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                TopMost = true;
                StartPosition = FormStartPosition.Manual;
                Size = new Size(Diameter, Diameter);
                BackColor = Color.Orange;
                Opacity = 0.5;
                using (var path = new GraphicsPath())
                {
                    path.AddEllipse(0, 0, Diameter, Diameter);
                    Region = new System.Drawing.Region(path);
                }
            }

            protected override bool ShowWithoutActivation => true;

            public void MoveTo(Point screenPoint)
            {
                Location = new Point(screenPoint.X - Diameter / 2, screenPoint.Y - Diameter / 2);
            }
        }
    }
}
