using System;
using System.Globalization;
using Melmedex.Common.Interop.AnsCoreObjects;
using OblaLio.Geometry;

namespace OblaLio.CyroTra.SupplementalDataProcessing.CrossSections
{
    /// <summary>
    /// The data of a beam's cross section as the simulation model takes it, in the forms the other translators of
    /// the program write (110's XmlHelper): the section definition (AGP_CS_ATTR: kind, name, area, moments of
    /// inertia and the kind's dimensions), the section's offset from the beam path (OFFSET, and as numbers) and the
    /// beam's alignment (AGP_WIRE_ATTR: section, offset, definition and the section frame, and as numbers).
    /// </summary>
    internal static class MelmedexSectionDataHelper
    {
        public static SectionAttributeData GetSectionData(uint sectionId, string sectionName, IBeam beamBody)
        {
            Frame rotatedFrame;
            MelmedexSectionDefinition definition = MelmedexSectionDefinition.Create(beamBody, out rotatedFrame);
            var data = new SectionAttributeData();
            if (definition == null)
            {
                return data;
            }

            IFrame sectionFrame = beamBody.SectionFrame;
            string sectionXml = FormatXml("<CROSS_SECTION id={0} winding=\"0\"/>", sectionId.ToString(CultureInfo.InvariantCulture));
            string offsetXml = GetOffsetXml(beamBody, definition, rotatedFrame);
            double[] offset = GetOffsetData(beamBody, definition, rotatedFrame);

            data.SectionDefinition = GetSectionDefinitionXml(sectionId, sectionName, definition, beamBody);
            data.SectionOffset = "<AGP_BODY_ATTR>" + sectionXml + offsetXml + "</AGP_BODY_ATTR>";
            data.SectionOffset2 = ToDoubleColl(new[] { Convert.ToDouble(sectionId), offset[0], offset[1], offset[2], 0.0, 0.0 });
            if (sectionFrame != null)
            {
                data.SectionAlignment = GetBeamXml(sectionXml, offsetXml, data.SectionDefinition, sectionFrame);
                data.SectionAlignment2 = ToDoubleColl(GetBeamData(sectionId, offset, sectionFrame));
            }
            data.IsValid = sectionFrame != null;
            return data;
        }

        private static string GetSectionDefinitionXml(uint sectionId, string name, MelmedexSectionDefinition definition, IBeam beamBody)
        {
            CultureInfo culture = CultureInfo.InvariantCulture;
            BeamProfileAspect profileAspect = BeamProfileAspect.GetBeamProfileAspect(beamBody.SectionSource);
            BeamProperties properties = profileAspect == null ? null : profileAspect.BeamProperties;
            double area = properties == null ? 0 : properties.Area;
            double ixx = properties == null ? 0 : properties.Ixx;
            double iyy = properties == null ? 0 : properties.Iyy;
            double ixy = properties == null ? 0 : properties.Ixy;

            // The section's Ixx, Iyy and Ixy go to the Iyy, Izz and Iyz attributes: its x and y axes are the
            // solver's y and z.
            return FormatXml("<AGP_CS_ATTR id={0} type={1} name={2} area={3} Iyy={4} Izz={5} Iyz={6} >",
                       sectionId.ToString(culture), definition.PropertyType, name, area.ToString(culture),
                       ixx.ToString(culture), iyy.ToString(culture), ixy.ToString(culture))
                   + definition.PropertyValues + "</AGP_CS_ATTR>";
        }

        private static string GetOffsetXml(IBeam beam, MelmedexSectionDefinition definition, Frame rotatedFrame)
        {
            switch (beam.SectionAnchor)
            {
                case SectionAnchor.ShearCenter:
                    return "<OFFSET type=\"SHRC\"/>";

                case SectionAnchor.Location:
                    {
                        VectorUV offset = GetAnchorOffset(beam, definition, rotatedFrame);
                        if (offset.U == 0 && offset.V == 0)
                        {
                            return "<OFFSET type=\"ORIGIN\"/>";
                        }
                        return FormatXml("<OFFSET type=\"USER\" x={0} y={1}/>",
                                         offset.U.ToString(CultureInfo.InvariantCulture), offset.V.ToString(CultureInfo.InvariantCulture));
                    }
            }
            return "<OFFSET type=\"CENT\"/>";
        }

        /// <summary>
        /// The offset as numbers: the anchor kind (0 centroid, 1 shear center, 2 the section origin, 3 a point), then
        /// the point's offset from the section origin.
        /// </summary>
        private static double[] GetOffsetData(IBeam beam, MelmedexSectionDefinition definition, Frame rotatedFrame)
        {
            if (beam.SectionAnchor == SectionAnchor.ShearCenter)
            {
                return new[] { Convert.ToDouble(SectionAnchor.ShearCenter), 0.0, 0.0 };
            }
            if (beam.SectionAnchor != SectionAnchor.Location)
            {
                return new[] { Convert.ToDouble(SectionAnchor.Centroid), 0.0, 0.0 };
            }

            VectorUV offset = GetAnchorOffset(beam, definition, rotatedFrame);
            if (offset.U == 0 && offset.V == 0)
            {
                return new[] { Convert.ToDouble(SectionAnchor.Location), 0.0, 0.0 };
            }
            return new[] { 3.0, offset.U, offset.V };
        }

        /// <summary>
        /// The anchor location turned into the section's (recognized, rotated) frame, less the section origin.
        /// </summary>
        private static VectorUV GetAnchorOffset(IBeam beam, MelmedexSectionDefinition definition, Frame rotatedFrame)
        {
            Direction dirX = rotatedFrame.DirX;
            Direction dirY = rotatedFrame.DirY;
            var rotatedPoint = new ParamUV(dirX.X * beam.AnchorLocation.U + dirX.Y * beam.AnchorLocation.V,
                                           dirY.X * beam.AnchorLocation.U + dirY.Y * beam.AnchorLocation.V);
            return rotatedPoint - definition.Origin;
        }

        private static string GetBeamXml(string sectionXml, string offsetXml, string sectionDefinition, IFrame sectionFrame)
        {
            CultureInfo culture = CultureInfo.InvariantCulture;
            Point3D origin = sectionFrame.Origin;
            Direction yDir = sectionFrame.DirY;
            Direction zDir = sectionFrame.DirZ;
            return FormatXml("<AGP_WIRE_ATTR>" + sectionXml + offsetXml + sectionDefinition +
                             "<ORIGIN Ox={0} Oy={1} Oz={2}/>" +
                             "<ZDIR Zx={3} Zy={4} Zz={5}/>" +
                             "<YDIR Yx={6} Yy={7} Yz={8}/>" +
                             "<FRENET friendly=\"1\"/> </AGP_WIRE_ATTR>",
                             origin.X.ToString(culture), origin.Y.ToString(culture), origin.Z.ToString(culture),
                             zDir.X.ToString(culture), zDir.Y.ToString(culture), zDir.Z.ToString(culture),
                             yDir.X.ToString(culture), yDir.Y.ToString(culture), yDir.Z.ToString(culture));
        }

        /// <summary>
        /// Section id, the three offset numbers, the section frame's origin, Z and Y directions (in the beam's part),
        /// and 1 (a Frenet frame).
        /// </summary>
        private static double[] GetBeamData(uint sectionId, double[] offset, IFrame sectionFrame)
        {
            Point3D origin = sectionFrame.Origin;
            Direction yDir = sectionFrame.DirY;
            Direction zDir = sectionFrame.DirZ;
            return new[]
            {
                Convert.ToDouble(sectionId), offset[0], offset[1], offset[2],
                origin.X, origin.Y, origin.Z,
                zDir.X, zDir.Y, zDir.Z,
                yDir.X, yDir.Y, yDir.Z,
                1.0
            };
        }

        private static IAnsDoubleColl ToDoubleColl(double[] values)
        {
            var collection = new AnsDoubleColl();
            foreach (double value in values)
            {
                collection.Add(value);
            }
            return collection;
        }

        /// <summary>
        /// string.Format with every argument in double quotes, as XML attribute values.
        /// </summary>
        private static string FormatXml(string format, params string[] args)
        {
            var quoted = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                quoted[i] = "\"" + args[i] + "\"";
            }
            return string.Format(format, quoted);
        }
    }
}
