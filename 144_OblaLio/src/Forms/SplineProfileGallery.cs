/*
 * Offers a fixed set of spline profile expressions in t, each paired with a display name. It
 * pre-renders a small curve icon for every profile, once in a red tint and once in a blue tint.
 * Update checks the gallery buttons whose profile name matches the given expression.
 * OnProfilePicked re-raises a pick with the gallery as sender.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.Geometry;

namespace OblaLio.Forms
{
    internal class SplineProfileGallery : GalleryContainer
    {
        /// <summary>
        /// Row i holds a display name in column 0 and its expression in column 1; both icon lists
        /// follow the same row order.
        /// </summary>
        public static readonly string[,] Profiles;

        static SplineProfileGallery()
        {
            Profiles = new string[,] {
                {Resources.PointSplineProfileName, "step(0.00000000000001 - abs(t))"},
                {Resources.StepSplineProfileName, "step(1 - 0.00000000000001 - t)"},
                {Resources.LinearSplineProfileName, "1 - t"},
                {Resources.QuadraticSplineProfileName, "1 - t^2"}
            };

            UProfileIcons = new List<Image>();
            VProfileIcons = new List<Image>();

            for (int i = 0; i < Profiles.GetLength(0); i++)
                UProfileIcons.Add(DrawProfile(Profiles[i, 1], Color.FromArgb(70, 255, 0, 0), 32, 32));
            for (int i = 0; i < Profiles.GetLength(0); i++)
                VProfileIcons.Add(DrawProfile(Profiles[i, 1], Color.FromArgb(70, 0, 0, 255), 32, 32));
        }

        public static string DefaultProfile
        {
            get { return Profiles[0, 1]; }
        }

        public event EventHandler<SubjectEventArgs<string>> ProfilePicked;
        private char suffix;

        private void OnProfilePicked(object sender, SubjectEventArgs<string> e)
        {
            if (ProfilePicked != null)
                ProfilePicked(this, e);
        }

        /// <summary>
        /// Uses an exact string match on the expression. An unknown expression yields null, which
        /// matches no button that has a non-null name.
        /// </summary>
        private static string GetProfileName(string profile)
        {
            for (int i = 0; i < Profiles.GetLength(0); ++i)
                if (Profiles[i, 1] == profile)
                    return Profiles[i, 0];
            return null;
        }

        public void Update(string currentProfile)
        {
            string profileName = GetProfileName(currentProfile);
            foreach (SplineProfileGalleryButton button in SubItems.Filter<SplineProfileGalleryButton>())
                button.Checked = button.ProfileName == profileName;
        }

        /// <summary>
        /// Draws at four times the requested size, then scales down with bicubic interpolation,
        /// which smooths the curve and dots in the 32 by 32 icons.
        /// </summary>
        private static Image DrawProfile(string profile, Color fillColor, int width, int height)
        {
            //set up a very big profile
            width *= 4;
            height *= 4;
            using (var bmp = new Bitmap(width, height))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);

                    // Evaluates the profile with t bound. If the parser rejects the expression,
                    // the result falls back to 1 when t equals 0 and to 0 elsewhere.
                    Converter<double, double> fun = t =>
                   {
                       var expression = new VariableExpressionParser(
                           CollectionHelper.Create(new KeyValuePair<string, double>("t", t)));
                       try
                       {
                           return expression.Parse(profile).Value;
                       }
                       catch (ExpressionException)
                       {
                           return Accuracy.EqualDoubles(t, 0) ? 1 : 0;
                       }
                   };

                    // For 32 pixels scaled to 128, the border is (int)25.6 = 25, which leaves a 78
                    // pixel square in the middle.
                    float border = (int)(0.20 * width);
  
                    float usableWidth = width - 2 * border;
                    float usableHeight = height - 2 * border;
                    float[] heights = new float[3];
                    // Samples t = 1, 0.5 and 0, and higher values sit nearer the top. For 1 - t
                    // the heights are 25 + 78, 25 + 39 and 25, that is 103, 64 and 25.
                    for (int i = 0; i < 3; ++i)
                        heights[i] = (float)(border + usableHeight * (1 - fun((2 - i) / 2.0)));
                    PointF[] points = new PointF[5];
                    // Five points at x 25, 44.5, 64, 83.5 and 103 reuse heights 0, 1, 2, 1, 0. The
                    // curve is therefore symmetric about the centre, where t = 0 is drawn.
                    for (int i = 0; i < 5; ++i)
                        points[i] = new PointF(border + i * usableWidth / 4, heights[i < 2 ? i : 4 - i]);

                    g.SmoothingMode = SmoothingMode.AntiAlias;

                    using (LinearGradientBrush br = new LinearGradientBrush(new Rectangle(0, 0, width, height), Color.White, fillColor, 90.0f))
                        g.FillRegion(br, new System.Drawing.Region(new Rectangle(0, 0, width, height)));

                    using (Pen pen = new Pen(Color.Black, 2f))
                        g.DrawCurve(pen, points);
                    using (Pen pen = new Pen(Color.Green, 1f))
                        foreach (PointF pt in points)
                            g.FillEllipse(pen.Brush, pt.X - 5, pt.Y - 5, 11, 11);
                }

                //scale it down
                var ret = new Bitmap(width / 4, height / 4);
                using (var g = Graphics.FromImage(ret))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(bmp, 0, 0, width / 4, height / 4);
                }

                return ret;
            }
        }

        public static List<Image> UProfileIcons;
        public static List<Image> VProfileIcons;
    }
}
