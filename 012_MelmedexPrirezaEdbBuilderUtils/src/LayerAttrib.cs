using System;
using System.Xml;
using Melmedex.Prireza.Edb.Cell;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public class LayerAttrib
    {
        #region Class Members

        /// <summary>
        /// Name of Layer
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Color of Layer
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Material of Layer
        /// </summary>
        public string Material { get; set; }

        /// <summary>
        /// Thickness of Layer
        /// </summary>
        public string Thickness { get; set; }

        /// <summary>
        /// Hall Huray Surface Ratio for Roughness
        /// </summary>
        public string HallHuraySurfaceRatio { get; set; }

        /// <summary>
        /// Roughness Value
        /// </summary>
        public string RoughnessVal { get; set; }
        #endregion

        /// <summary>
        /// Returns false only when reading an attribute throws. Missing attributes become null, and
        /// the thickness gets the unit appended only when it is present.
        /// </summary>
        public bool ReadLayerAttribXml(XmlReader reader, string units)
        {
            try
            {
                Name = reader["Name"];
                Color = reader["Color"];
                Material = reader["Material"];
                Thickness = SetupInfo.ParseDimensionAttribute(reader, "Thickness", units);
                HallHuraySurfaceRatio = reader["HallHuraySurfaceRatio"];
                RoughnessVal = reader["RoughnessVal"];
                return true;
            }
            catch (Exception)
            {
                //ignored
            }
            return false;
        }
    }
}
