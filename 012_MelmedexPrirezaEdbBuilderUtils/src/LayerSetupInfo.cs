/*
 * Carries per-layer stackup settings and moves them between three forms: layers of a layout (the
 * Layer constructor and GetFromLayout), a "Layers" XML element (WriteXml and ReadXml), and an
 * "ELayers" XML element that ReadELayersXml turns straight into an overlapping LayerCollection.
 * Colors travel as "#RRGGBB" text, produced by GetRGBString and parsed back by GetLayerColor.
 * WriteXml and ReadXml mirror each other's conventions: SolveInside appears only when
 * UseSolverProperties is set, an EtchFactor of 0.0 means unset, and Delete appears only when true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System;
using System.Text.RegularExpressions;

using Melmedex.Prireza.Edb.Cell;
using Melmedex.Prireza.Edb.Utility;
using Logger = Melmedex.Prireza.Edb.Utility.Logger;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public class LayerSetupInfo
    {
        //<Layer Name="NorthLargeStrip_compTop" Color="#3F3FC33F" Material="copper" Thickness="1.7374999999999999e-05" 
        // Type="conductor" Delete="false"/>
        //<Layer Name="NorthLargeStrip_SolGndPlnLy2" Color="#1F1FC31F" Material="FR4_epoxy" Thickness="4.19865e-05" 
        // Type="dielectric" Delete="false" HallHuraySurfaceRatio="2.0" RoughnessVal="5e-07"/>

        public string Name { get; set; }
        public string Color { get; set; }
        public string Material { get; set; }
        public string FillMaterial { get; set; }
        /// <summary>
        /// Kept as text; ReadXml fills it through ParseDimensionAttribute with the element's
        /// LengthUnit, and WriteXml parses it back through Value before writing.
        /// </summary>
        public string Thickness { get; set; }
        public string Type { get; set; }

        /// <summary>
        /// Decides whether SolveInside is written at all, so a false SolveInside is only exported
        /// when this flag is set.
        /// </summary>
        public bool UseSolverProperties { get; set; }
        public bool SolveInside { get; set; }
        /// <summary>
        /// 0.0 doubles as "not set": WriteXml omits it and ReadXml yields 0.0 when the attribute is
        /// missing.
        /// </summary>
        public double EtchFactor { get; set; }

        public string RoughnessVal { get; set; }
        public string HallHuraySurfaceRatio { get; set; }

        public bool Delete { get; set; }

        public LayerSetupInfo()
        {
            Delete = false;
            UseSolverProperties = false;
            SolveInside = false;
            EtchFactor = 0.0;
        }

		/// <summary>
		/// Type stays null for layer kinds other than signal and dielectric, and material,
		/// thickness, roughness, etch and solver settings are filled only when the layer is a
		/// StackupLayer.
		/// </summary>
		public LayerSetupInfo( Layer other )
		{
			Name = other.GetName();
			Color = GetRGBString( other.GetColor() );
			LayerType type = other.GetLayerType();
			if( LayerType.SignalLayer == type )
				Type = "conductor";
			else if (LayerType.DielectricLayer == type)
				Type = "dielectric";
            StackupLayer stackupLayer = other as StackupLayer;
            if (stackupLayer.IsNotNull())
            {
                Material = stackupLayer.GetMaterial(true);
                FillMaterial = stackupLayer.GetFillMaterial(true);
                Thickness = stackupLayer.GetThicknessValue().ToString();
                // Only the top-side roughness model is read. A Groiss model gives RoughnessVal
                // alone; a Hurray model gives its nodule radius plus the surface ratio, and
                // ReadELayersXml later picks the Hurray model by the ratio's presence.
                if (stackupLayer.IsRoughnessEnabled())
                {
                    GroissRoughnessModel groissModel = stackupLayer.GetRoughnessModel(RoughnessModel.Region.TopSideRoughness) as GroissRoughnessModel;
                    if (groissModel.IsNotNull())
                    {
                        RoughnessVal = groissModel.Roughness.ToString();
                    }
                    HurrayRoughnessModel hallhurayModel = stackupLayer.GetRoughnessModel(RoughnessModel.Region.TopSideRoughness) as HurrayRoughnessModel;
                    if (hallhurayModel.IsNotNull())
                    {
                        RoughnessVal = hallhurayModel.NoduleRadius.ToString();
                        HallHuraySurfaceRatio = hallhurayModel.SurfaceRatio.ToString();
                    }
                }
                // Left at 0.0 when etching is disabled, which WriteXml then treats as absent.
                if (stackupLayer.IsEtchFactorEnabled())
                {
                    EtchFactor = stackupLayer.GetEtchFactor().ToDouble();
                }

                HFSSSolverProperties solverProperties = stackupLayer.GetHFSSSolverProperties();
                SolveInside = solverProperties.SolveInside;
                UseSolverProperties = stackupLayer.GetUseSolverProperties();
            }
        }

        /// <summary>
        /// Builds a "Layers" element with one "Layer" child per entry, in input order, under a
        /// fixed "meter" LengthUnit. Type is always set; every other attribute is written only when
        /// it holds a value.
        /// </summary>
        public static XmlElement WriteXml( XmlDocument doc, IEnumerable<LayerSetupInfo> layers )
        {
            XmlElement layersEle = doc.CreateElement( "Layers" );
            layersEle.SetAttribute( "LengthUnit", "meter" );

            foreach( LayerSetupInfo info in layers )
            {
                XmlElement layerEle = doc.CreateElement( "Layer" );
                if( !string.IsNullOrEmpty( info.Name ) )
                    layerEle.SetAttribute( "Name", info.Name );

				layerEle.SetAttribute("Type", info.Type);

				if ( !string.IsNullOrEmpty( info.Color ) )
                    layerEle.SetAttribute( "Color", info.Color );

                if( !string.IsNullOrEmpty( info.Material ) )
                    layerEle.SetAttribute( "Material", info.Material );
                if (!string.IsNullOrEmpty(info.FillMaterial))
                    layerEle.SetAttribute("FillMaterial", info.FillMaterial);
                if( !string.IsNullOrEmpty( info.Thickness ) )
                {
                    Value thickness = new Value(info.Thickness);
                    // The thickness text goes through Value and is written as a plain double in
                    // invariant culture, so "1.7374999999999999e-05" comes out as a dot-decimal
                    // number whatever the machine's culture.
                    layerEle.SetAttribute("Thickness", Convert.ToString(thickness.ToDouble(), System.Globalization.CultureInfo.InvariantCulture));
                }
                if (!string.IsNullOrEmpty(info.HallHuraySurfaceRatio))
                    layerEle.SetAttribute("HallHuraySurfaceRatio", info.HallHuraySurfaceRatio);

                if (!string.IsNullOrEmpty(info.RoughnessVal))
                    layerEle.SetAttribute("RoughnessVal", info.RoughnessVal);

                // A real etch factor of zero is omitted here and reads back as 0.0 anyway.
                if (info.EtchFactor != 0.0)
                    layerEle.SetAttribute("EtchFactor", Convert.ToString(info.EtchFactor, System.Globalization.CultureInfo.InvariantCulture));
                if (info.UseSolverProperties)
                    layerEle.SetAttribute("SolveInside", Convert.ToString(info.SolveInside));

                if ( info.Delete )
                    layerEle.SetAttribute("Delete", Convert.ToString(info.Delete) );

                layersEle.AppendChild( layerEle );
            }

            return layersEle;
        }

        /// <summary>
        /// Expects the reader on the "Layers" element, because LengthUnit is read from the current
        /// node. ReadSubtree keeps the search for "Layer" children inside that element. A layer
        /// whose attributes fail to convert is dropped by the empty catch while later layers are
        /// still read. No Layer child gives an empty list.
        /// </summary>
        public static IList<LayerSetupInfo> ReadXml( XmlReader reader )
        {
            List<LayerSetupInfo> layers = new List<LayerSetupInfo>();

            // A missing LengthUnit becomes "" before it is passed to ParseDimensionAttribute.
            string units = reader["LengthUnit"] == null ? "" : reader["LengthUnit"];

            XmlReader parseReader = reader.ReadSubtree();
            if (!parseReader.ReadToFollowing( "Layer" ))
                return layers;

            do
            {
                try
                {
                    LayerSetupInfo layer = new LayerSetupInfo();

                    layer.Name = parseReader["Name"];
                    layer.Color = parseReader["Color"];
                    layer.Material = parseReader["Material"];
                    layer.FillMaterial = parseReader["FillMaterial"];
                    layer.Thickness = SetupInfo.ParseDimensionAttribute(parseReader, "Thickness", units);
                    layer.Type = parseReader["Type"];
                    // The attribute's mere presence turns on UseSolverProperties, matching
                    // WriteXml, which only writes SolveInside when that flag is set.
                    if (!string.IsNullOrEmpty(parseReader["SolveInside"]))
                    {
                        layer.UseSolverProperties = true;
                        layer.SolveInside = Convert.ToBoolean(parseReader["SolveInside"]);
                    }
                    // Parsed in invariant culture, so "0.5" gives 0.5 and a comma-decimal value
                    // either throws or parses differently, dropping the layer via the catch in the
                    // first case.
                    layer.EtchFactor = string.IsNullOrEmpty(parseReader["EtchFactor"]) ? 0.0 : Convert.ToDouble(parseReader["EtchFactor"], System.Globalization.CultureInfo.InvariantCulture);
                    layer.RoughnessVal = parseReader["RoughnessVal"];
                    layer.HallHuraySurfaceRatio = parseReader["HallHuraySurfaceRatio"];
                    layer.Delete = !string.IsNullOrEmpty( parseReader[ "Delete" ] ) && Convert.ToBoolean( parseReader[ "Delete" ] );

                    layers.Add(layer);
                }
                catch (System.Exception)
                {
                }
            }
            while( parseReader.ReadToFollowing( "Layer" ) );

            return layers;
        }

		/// <summary>
		/// Reads forward until a node named "ELayers". Layer elements seen before the first
		/// "Layers" element become dielectric stackup layers; those after it become ELayers, and
		/// only conductor ELayers are kept as signal layers. A layer that fails to parse is skipped
		/// by the continue, which restarts the read loop. Returns null when nothing is built or the
		/// collection rejects the layers.
		/// </summary>
		public static LayerCollection ReadELayersXml(XmlReader reader)
		{
			string units = reader["LengthUnit"] == null ? "" : reader["LengthUnit"];

			List<LayerAttrib> stackup = new List<LayerAttrib>();
            List<ELayer> ext_layers = new List<ELayer>();
			// Flips once, on the first "Layers" start element, and never flips back.
			bool stackup_mode = true;

            while (reader.Read() && reader.Name != "ELayers")
			{
				if (reader.IsStartElement())
				{
					switch (reader.Name)
					{
						case "Layer":
						{
							if (stackup_mode)
							{
								LayerAttrib new_layer = new LayerAttrib();
								if (!new_layer.ReadLayerAttribXml(reader, units))
									continue;
                                stackup.Add(new_layer);
                            }
                            else
                            {
                                ELayer new_layer = new ELayer();
                                if (!new_layer.ReadELayerXml(reader, units))
                                    continue;
                                ext_layers.Add(new_layer);
                            }
                            break;
                        }
                        case "Layers":
                        {
                            stackup_mode = false;
                            break;
                        }
					}
				}                   
			}

			// Reversing makes the last listed layer the first one placed, at z = 0, with each
			// earlier-listed layer stacked above it.
			stackup.Reverse();
			ext_layers.Reverse();

			List<Layer> layers = new List<Layer>();

			{
				// Dielectric elevations accumulate thickness: thicknesses 1e-5 then 2e-5 place the
				// layers at 0 and 1e-5, and a third would start at 3e-5. An empty thickness
				// becomes 0, so the next layer shares the same z.
				double z = 0.0;

				foreach (LayerAttrib layerAttrib in stackup)
				{
					Value thickness = string.IsNullOrEmpty(layerAttrib.Thickness) ? new Value(0) : new Value(layerAttrib.Thickness);
					StackupLayer layer = new StackupLayer(layerAttrib.Name, LayerType.DielectricLayer, thickness, z, layerAttrib.Material);
				
					byte red = 0, green = 0, blue = 0;
					if (GetLayerColor(layerAttrib.Color, ref red, ref green, ref blue ))
						layer.SetColor(red, green, blue);

					layers.Add(layer);
					z += thickness.ToDouble();
				}
			}

			{
				// The conductor z runs separately from the dielectric stack and also starts at 0.
				double z = 0.0;

				foreach (ELayer elayer in ext_layers)
				{
					// The comparison ignores case, and a null Type never matches, so such layers
					// are skipped with the warning too.
					if (string.Compare(elayer.Type, "conductor", true) != 0)
                    {
                        Logger.Warning( $"Layer type \"{elayer.Type}\" is not supported by this import.  Skipping", "" );
                        continue;
					}

					Value thickness = string.IsNullOrEmpty(elayer.Attribs.Thickness) ? new Value(0) : new Value(elayer.Attribs.Thickness);
					// Without an explicit Elevation, a conductor sits on top of the previous kept
					// conductor: elevation 0 and thickness 1.7e-5 put the next one at 1.7e-5. An
					// explicit Elevation restarts the chain from that value.
					Value elev = string.IsNullOrEmpty(elayer.Elevation) ? new Value(z) : new Value(elayer.Elevation);

					StackupLayer layer = new StackupLayer(elayer.Attribs.Name, LayerType.SignalLayer, thickness, elev, elayer.Attribs.Material);

					// A surface ratio selects the Hurray model, with RoughnessVal as its first
					// value; RoughnessVal alone selects Groiss. In both branches one model
					// instance is set on the top, bottom and side regions.
					if (!string.IsNullOrEmpty(elayer.Attribs.HallHuraySurfaceRatio))
					{
						HurrayRoughnessModel roughnessModel = new HurrayRoughnessModel(new Value(elayer.Attribs.RoughnessVal), new Value(elayer.Attribs.HallHuraySurfaceRatio));
						layer.SetRoughnessEnabled( true );
						layer.SetRoughnessModel(RoughnessModel.Region.TopSideRoughness, roughnessModel);
						layer.SetRoughnessModel(RoughnessModel.Region.BotSideRoughness, roughnessModel);
						layer.SetRoughnessModel(RoughnessModel.Region.SideRoughness, roughnessModel);
					}
					else if (!string.IsNullOrEmpty(elayer.Attribs.RoughnessVal))
					{
						GroissRoughnessModel roughnessModel = new GroissRoughnessModel(new Value(elayer.Attribs.RoughnessVal));
						layer.SetRoughnessEnabled( true );
						layer.SetRoughnessModel(RoughnessModel.Region.TopSideRoughness, roughnessModel);
						layer.SetRoughnessModel(RoughnessModel.Region.BotSideRoughness, roughnessModel);
						layer.SetRoughnessModel(RoughnessModel.Region.SideRoughness, roughnessModel);
					}

					byte red = 0, green = 0, blue = 0;
					if (GetLayerColor(elayer.Attribs.Color, ref red, ref green, ref blue))
						layer.SetColor(red, green, blue);

                    // skip settings below because its not supported, warn user                    
                    if (!string.IsNullOrEmpty(elayer.EtchFactor))
                        Logger.Warning($"EtchFactor for layer \"{elayer.Attribs.Name}\" is not supported by this import", "");
                    if (elayer.Negative)
                        Logger.Warning($"Negative for layer \"{elayer.Attribs.Name}\" is not supported by this import", "");
                    if (elayer.SolveInside)
                        Logger.Warning($"SolveInside for layer \"{elayer.Attribs.Name}\" is not supported by this import", "");

					layers.Add(layer);
					// Only skipped layers leave z unchanged; each kept layer moves it to its own
					// top.
					z = elev.ToDouble() + thickness.ToDouble();
				}
			}

			if (layers.Count() == 0)
				return null;

			LayerCollection layerCollection = new LayerCollection();
			// Conductor elevations are derived independently of the dielectric stack, so their z
			// ranges can overlap, and the collection is put in Overlapping mode before the layers
			// are added.
			layerCollection.SetMode(LayerCollectionMode.Overlapping);

			if (!layerCollection.AddLayers( layers ))
				return null;

			return layerCollection;
		}

        /// <summary>
        /// Returns one entry per layer that the collection yields for the board layer set, in that
        /// order, each built from the layer's Clone(true).
        /// </summary>
        public static IList<LayerSetupInfo> GetFromLayout(Layout layout)
        {
            List<LayerSetupInfo> layers = new List<LayerSetupInfo>();
            LayerCollection collection = layout.GetLayerCollection();
            foreach ( ILayerReadOnly layer in  collection.Layers( LayerTypeSet.BoardLayerSet ) )
            {
                layers.Add(new LayerSetupInfo(layer.Clone(true)));
            }
            return layers;
        }
        /// <summary>
        /// Formats each channel as at least two uppercase hex digits, so (16, 32, 255) gives
        /// "#1020FF".
        /// </summary>
        private string GetRGBString(Tuple<uint, uint, uint> rgb)
        {
            return $"#{rgb.Item1.ToString("X2")}{rgb.Item2.ToString("X2")}{rgb.Item3.ToString("X2")}";
        }

        /// <summary>
        /// The pattern is not anchored, so the first "#" followed by six hex digits anywhere in the
        /// text matches. An eight-digit form uses only its first six digits: "#102030FF" gives 16,
        /// 32 and 48. On false, r, g and b are left untouched.
        /// </summary>
        public static bool GetLayerColor(string rgb, ref byte r, ref byte g, ref byte b)
        {
            if (string.IsNullOrEmpty(rgb))
                return false;

            Match m = Regex.Match(rgb, "#(?<R>[0-9a-fA-F]{2})(?<G>[0-9a-fA-F]{2})(?<B>[0-9a-fA-F]{2})");

            if (!m.Success)
                return false;

            r = byte.Parse(m.Groups["R"].Value, System.Globalization.NumberStyles.HexNumber);
            g = byte.Parse(m.Groups["G"].Value, System.Globalization.NumberStyles.HexNumber);
            b = byte.Parse(m.Groups["B"].Value, System.Globalization.NumberStyles.HexNumber);

            return true;
        }
    }
}
