/*
 * Describes a beam cross-section of arbitrary shape, tagged "MESH", whose values are the beam's
 * computed section properties rather than fitted dimensions. GetSection creates one only for a
 * beam that has a section profile. The instance then reads that beam on demand to export its
 * profile loops as point lists or to tessellate its section body.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported.Internal;

namespace SyreNor.Utilities
{
    internal class ArbitrarySection : SectionDefinition
    {
        /// <summary>
        /// Every member reads this beam's section properties, profile or section body; nothing is
        /// cached, so each call reflects the beam's current state.
        /// </summary>
        private readonly Beam _beam;
        /// <summary>
        /// Passes zero quarter turns to the base, so this section carries no rotation; the origin
        /// is stored as given.
        /// </summary>
        public ArbitrarySection(Beam beam, PointUV origin) : base(0, origin)
        {
            _beam = beam;
        }
        /// <summary>
        /// Gets the section type name.
        /// </summary>
        public override string PropertyType => "MESH";
        /// <summary>
        /// Gets the section definition values.
        /// </summary>
        public override string PropertyValues
        {
            get
            {
                SectionProperties property = _beam.SectionProperties;
                // Emits ten space-separated numbers: area, Ixx, Ixy, Iyy, warping constant,
                // torsion constant, centroid U and V, then shear center U and V; invariant culture
                // keeps a period as the decimal separator in any locale.
                return string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}", property.Area.ToString(CultureInfo.InvariantCulture), property.Ixx.ToString(CultureInfo.InvariantCulture), property.Ixy.ToString(CultureInfo.InvariantCulture), property.Iyy.ToString(CultureInfo.InvariantCulture),
                    property.WarpingConstant.ToString(CultureInfo.InvariantCulture), property.TorsionConstant.ToString(CultureInfo.InvariantCulture), property.Centroid.U.ToString(CultureInfo.InvariantCulture), property.Centroid.V.ToString(CultureInfo.InvariantCulture), property.ShearCenter.U.ToString(CultureInfo.InvariantCulture), property.ShearCenter.V.ToString(CultureInfo.InvariantCulture));
            }
        }
        public static SectionDefinition GetSection(Beam beam)
        {
            // Returns null when the profile has no head; the head itself is discarded, since only
            // its presence matters.
            if (!ListHelper.TryGetHead(beam.SectionProfile, out var _))
                return null;

            return new ArbitrarySection(beam, PointUV.Origin);
        }
        public IList<ICollection<Point>> GetProfileLoopPoints()
        {
            IList<ICollection<Point>> result = new List<ICollection<Point>>();
            PolylineOptions options = new PolylineOptions();
            foreach (ICollection<ITrimmedCurve> profile in _beam.SectionProfile)
            {
                ICollection<Point> profileLoop = new System.Collections.ObjectModel.Collection<Point>();
                foreach (var fv in profile)
                {
                    var ports = fv.GetPolyline(options);
                    // Reversed curves have their polyline points flipped so that each loop's
                    // points run in the loop's own direction.
                    var untmfv = fv.IsReversed ? ports.Reverse() : ports;
                    foreach (var portss in untmfv)
                    {
                        profileLoop.Add(portss);
                    }
                }
                result.Add(profileLoop);
            }
            return result;
        }
        public FaceTessellation GetSectionTessellation()
        {

            Body sectionBody = OblaLio.Api.V23.Unsupported.Internal.BeamMethods.GetSectionBody(_beam);
            if (sectionBody == null)
                return null;
           
            Box box = sectionBody.GetBoundingBox(Matrix.Identity);
            double distance = box.Size.Magnitude;
            TessellationOptions option = new TessellationOptions();
            double surfaceDeviation = option.SurfaceDeviation;
            double angleDeviation = option.AngleDeviation;
            double normalDeviation = 1;
            // Maximum edge length is a tenth of the bounding box diagonal; a 3 by 4 by 0 box gives
            // magnitude 5 and edge length 0.5.
            double edgeLength = distance * 0.1;
            TessellationOptions tessellationOptions = new TessellationOptions(surfaceDeviation, angleDeviation, normalDeviation, edgeLength);
            ICollection<Face> faces = sectionBody.Faces;
            FaceTessellation newTess = null;
            IDictionary<Face, FaceTessellation> tess = sectionBody.GetTessellation(faces, tessellationOptions);
            foreach (Face face in faces)
            {
                // Each TryGetValue overwrites newTess, so the method returns the last face's
                // tessellation, or null if that face has no entry.
                tess.TryGetValue(face, out newTess);
            }
            return newTess;
        }
    }
}
