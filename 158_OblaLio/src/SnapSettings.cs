using System;
using System.Reflection;
using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// Which snaps are on, and the snapping increments. The user's choice is kept in the user
    /// settings; tools make their own copies to override it while they run.
    /// </summary>
    public class SnapSettings : SettingsBase
    {
        /// <summary>Every snap off.</summary>
        public static readonly SnapSettings AllSketchDisabled = new SnapSettings(false);

        /// <summary>Every snap on except the sketch snaps (sketch grid and sketch angles).</summary>
        public static readonly SnapSettings NoSketch = new SnapSettings(true) { SnapSketchEnabled = false, SnapSketchAngularEnabled = false };

        /// <summary>Every snap on.</summary>
        public SnapSettings()
            : this(true)
        {
        }

        /// <summary>Every snap on or every snap off; the increments keep their defaults.</summary>
        public SnapSettings(bool enabled)
        {
            SnapAxisParallel = enabled;
            SnapCenter = enabled;
            SnapCurve = enabled;
            SnapCurveAngle = enabled;
            SnapCurveParallel = enabled;
            SnapCurvePerpendicular = enabled;
            SnapCurveTangent = enabled;
            SnapCylinderRadius = enabled;
            SnapEdge = enabled;
            SnapEndpoint = enabled;
            SnapEndpointAngle = enabled;
            SnapEndpointPerpendicular = enabled;
            SnapEndpointTangent = enabled;
            SnapFaceGeometry = enabled;
            SnapFaceParallel = enabled;
            SnapFaceRotateParallel = enabled;
            SnapFaceRotatePerpendicular = enabled;
            SnapFilletRadius = enabled;
            SnapGrid = enabled;
            SnapGridParallel = enabled;
            SnapIntersection = enabled;
            SnapMidpoint = enabled;
            SnapSketchAngularEnabled = enabled;
            SnapSketchEnabled = enabled;
            SnapSolidsAngularEnabled = enabled;
            SnapSolidsEnabled = enabled;
            SnapSolidsLinearEnabled = enabled;
            SnapToEdge = enabled;
            SnapToSurface = enabled;
        }

        /// <summary>A copy of the other settings.</summary>
        public SnapSettings(SnapSettings other)
        {
            foreach (PropertyInfo property in typeof(SnapSettings).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (property.CanRead && property.CanWrite)
                    property.SetValue(this, property.GetValue(other, null), null);
            }
        }

        public bool SnapAxisParallel { get; set; }
        public bool SnapCenter { get; set; }
        public bool SnapCurve { get; set; }
        public bool SnapCurveAngle { get; set; }
        public bool SnapCurveParallel { get; set; }
        public bool SnapCurvePerpendicular { get; set; }
        public bool SnapCurveTangent { get; set; }
        public bool SnapCylinderRadius { get; set; }
        public bool SnapEdge { get; set; }
        public bool SnapEndpoint { get; set; }
        public bool SnapEndpointAngle { get; set; }
        public bool SnapEndpointPerpendicular { get; set; }
        public bool SnapEndpointTangent { get; set; }
        public bool SnapFaceGeometry { get; set; }
        public bool SnapFaceParallel { get; set; }
        public bool SnapFaceRotateParallel { get; set; }
        public bool SnapFaceRotatePerpendicular { get; set; }
        public bool SnapFilletRadius { get; set; }
        public bool SnapGrid { get; set; }
        public bool SnapGridParallel { get; set; }
        public bool SnapIntersection { get; set; }
        public bool SnapMidpoint { get; set; }
        public bool SnapSketchAngularEnabled { get; set; }
        public bool SnapSketchEnabled { get; set; }
        public bool SnapSolidsAngularEnabled { get; set; }
        public bool SnapSolidsEnabled { get; set; }
        public bool SnapSolidsLinearEnabled { get; set; }
        public bool SnapToEdge { get; set; }
        public bool SnapToSurface { get; set; }

        /// <summary>How near the cursor, in pixels, a snap takes it.</summary>
        public int SnapPixels { get; set; }
        /// <summary>The angle, in radians, within which faces count as parallel for rotation snapping.</summary>
        public double RotationSnapTolerance { get; set; }
        /// <summary>The sketch angle increment, in degrees.</summary>
        public double SnapSketchAngleIncrement { get; set; }
        /// <summary>The solid angle increment, in degrees.</summary>
        public double SnapSolidsAngleIncrement { get; set; }
        /// <summary>The solid length increment, in the default units (Units.Default) it was entered in.</summary>
        public double SnapSolidsLinearIncrement { get; set; }

        /// <summary>
        /// Turns the named snap on or off. Throws ArgumentException when no snap has that name.
        /// </summary>
        public void SetState(string snapName, bool state)
        {
            PropertyInfo property = typeof(SnapSettings).GetProperty(snapName, BindingFlags.Instance | BindingFlags.Public);
            if (property == null || property.PropertyType != typeof(bool))
                throw new ArgumentException("No snap named " + snapName, nameof(snapName));
            property.SetValue(this, state, null);
        }

        /// <summary>
        /// The solid length increment in system units (metres), for a document in the given units.
        /// The increment is a number in the default units; a document in the other unit system
        /// takes the number in its own units, so that a round metric step does not become an odd
        /// imperial one.
        /// </summary>
        public double GetEffectiveSnapSolidsLinearIncrement(IUnits units)
        {
            IUnits enteredIn = units.SameUnitSystemAs(Units.Default) ? Units.Default : units;
            return Length.ConvertFrom(SnapSolidsLinearIncrement, enteredIn);
        }
    }
}
