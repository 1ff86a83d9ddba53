/*
 * Resolves display names for object types from the assembly's string resources. A single shared
 * instance, built on first access, reads the invariant-culture string for each listed
 * ObjectNameType once and caches it. Afterwards GetName serves that cached invariant text whenever
 * the current UI culture resolves to Japanese. Otherwise it asks the resource manager for a string
 * localized to the current UI culture.
 */
using OblaLio.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;

namespace OblaLio
{
    public sealed class ObjectNameFactory
    {
        #region Singleton
        public static ObjectNameFactory Instance { get { return Singleton<ObjectNameFactory>.Instance; } }
        #endregion

        #region State data
        /// <summary>
        /// Cache filled only by the constructor and only read afterwards; it holds just the types
        /// whose invariant string was found and non-empty.
        /// </summary>
        private readonly Dictionary<ObjectNameType, string> invariantNames = new Dictionary<ObjectNameType, string>();
        #endregion

        /// <summary>
        /// Private, so instances come only through Instance; any ObjectNameType not listed here is
        /// never cached and always goes through the localized lookup.
        /// </summary>
        ObjectNameFactory()
        {
            var strings = Resources.ResourceManager;
            StoreInvariantName(strings, ObjectNameType.Design);
            StoreInvariantName(strings, ObjectNameType.Component);
            StoreInvariantName(strings, ObjectNameType.Solid);
            StoreInvariantName(strings, ObjectNameType.Surface);
            StoreInvariantName(strings, ObjectNameType.Plane);
            StoreInvariantName(strings, ObjectNameType.SketchingPlane);
            StoreInvariantName(strings, ObjectNameType.Sketch);
            StoreInvariantName(strings, ObjectNameType.Axis);
            StoreInvariantName(strings, ObjectNameType.DatumPoint);
            StoreInvariantName(strings, ObjectNameType.Origin);
            StoreInvariantName(strings, ObjectNameType.MfgCurveTable);
            StoreInvariantName(strings, ObjectNameType.Group);
            StoreInvariantName(strings, ObjectNameType.Volume);
            StoreInvariantName(strings, ObjectNameType.Midsurface);
            StoreInvariantName(strings, ObjectNameType.Enclosure);
            StoreInvariantName(strings, ObjectNameType.Workpiece);
            StoreInvariantName(strings, ObjectNameType.WeldSurface);
            StoreInvariantName(strings, ObjectNameType.Arc);
            StoreInvariantName(strings, ObjectNameType.Circle);
            StoreInvariantName(strings, ObjectNameType.Line);
            StoreInvariantName(strings, ObjectNameType.Spline);
            StoreInvariantName(strings, ObjectNameType.ConstructionLine);
            StoreInvariantName(strings, ObjectNameType.ConstructionCircle);
            StoreInvariantName(strings, ObjectNameType.Curve);
            StoreInvariantName(strings, ObjectNameType.Ellipse);
            StoreInvariantName(strings, ObjectNameType.Point);
            StoreInvariantName(strings, ObjectNameType.Polygon);
            StoreInvariantName(strings, ObjectNameType.Helix);
            StoreInvariantName(strings, ObjectNameType.Parameter);
            StoreInvariantName(strings, ObjectNameType.Area);
            StoreInvariantName(strings, ObjectNameType.Mass);
            StoreInvariantName(strings, ObjectNameType.CoordinateSystem);
            StoreInvariantName(strings, ObjectNameType.DatumLine);
            StoreInvariantName(strings, ObjectNameType.Value);
        }

        void StoreInvariantName(System.Resources.ResourceManager resourceManager, ObjectNameType nameType)
        {
            try
            {
                // The resource key is the enum member's name, so the Design type looks up the
                // resource named "Design".
                var name = resourceManager.GetString(nameType.ToString(), CultureInfo.InvariantCulture);
                if (!string.IsNullOrEmpty(name))
                {
                    // Indexer assignment, so storing the same type twice keeps the later value
                    // instead of throwing.
                    invariantNames[nameType] = name;
                }
            }
            catch(Exception)
            {
                // We can't guarantee all strings will be found in the base resx (such as
                // culture-specific strings).
            }

        }

        public string GetName(ObjectNameType nameType)
        {
            string name;
            // If the type has no cached invariant name, even Japanese falls through to the
            // localized lookup below.
            if (ForceInvariant)
            {
                if (invariantNames.TryGetValue(nameType, out name))
                    return invariantNames[nameType];
            }
            // Uses the current UI culture; the result can be null when no resource with that key
            // exists.
            return Resources.ResourceManager.GetString(nameType.ToString());
        }

        bool ForceInvariant
        {
            get
            {
                // Evaluated on every GetName call, so a thread's culture change takes effect
                // immediately.
                return GetCultureName(Thread.CurrentThread.CurrentUICulture) == "ja";
            }
        }


        private string GetCultureName(CultureInfo cultureInfo)
        {
            if (cultureInfo.IsNeutralCulture)
            {
                return cultureInfo.Name;
            }
            // A specific culture maps to its neutral parent, for example "ja-JP" yields "ja".
            if (cultureInfo.Parent != null && cultureInfo.Parent.IsNeutralCulture)
            {
                return cultureInfo.Parent.Name;
            }

            // Any other culture is treated as English, which makes ForceInvariant false.
            Trace.WriteLine("Unknown culture '" + cultureInfo.Name + "'. Defaulting to English.");
            return "en";
        }
    }
}
