/*
 * Reads one extended layer element from an XML reader positioned on it. The shared layer
 * attributes go to a LayerAttrib first, then the flags, etch factor, type and elevation are read
 * from the same element; either stage failing returns false.
 */
using System.Xml;
using System;

namespace Melmedex.Prireza.EdbBuilderUtils
{
	public class ELayer
	{
		public LayerAttrib Attribs { get; set; }             
		public bool Negative { get; set; }    
		public bool SolveInside { get; set; }
        public string EtchFactor { get; set; }
		public string Type { get; set; }
		public string Elevation { get; set; }

		public bool ReadELayerXml( XmlReader reader, string units )
		{
			LayerAttrib attrib = new LayerAttrib();
			if (!attrib.ReadLayerAttribXml(reader, units))
				return false;
			Attribs = attrib;

			try
			{
				// A missing or empty flag counts as false, while a non-boolean value throws and
				// the method returns false with Attribs already assigned.
				Negative = !string.IsNullOrEmpty(reader["Negative"]) && Convert.ToBoolean( reader["Negative"] );
				SolveInside = !string.IsNullOrEmpty(reader[ "SolveInside" ]) && Convert.ToBoolean(reader[ "SolveInside" ]);
                EtchFactor = reader["EtchFactor"];
                Type = reader[ "Type" ];
			    Elevation = SetupInfo.ParseDimensionAttribute( reader, "Elevation", units);
			}
			catch( Exception )
			{
				return false;
			}
			return true;
		}
	}
}
