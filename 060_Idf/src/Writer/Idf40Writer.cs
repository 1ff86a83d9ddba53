/*
 * Serializes the model held by an IdfReader into a text file of nested keyword blocks in brackets,
 * writing the header, assemblies, parts and referenced entities sections one after another from
 * Write. Each section method resets the indent depth to zero. Every nested block writer prints its
 * keyword, raises the shared Level, writes its fields one tab per level deep, prints its closing
 * bracket and lowers Level again, so it returns Level as it found it. Optional items are left out
 * when null, empty, negative or zero, depending on the check each writer makes. All text goes to
 * one StreamWriter opened by the constructor and closed by Dispose.
 */
using Idf.Reader;
using OblaLio;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Idf.Writer
{
    /// <summary>
    /// Holds one output stream and the current indentation depth for a whole export. Write can be
    /// called again on the same instance, and its text then follows the earlier output in the same
    /// stream.
    /// </summary>
    public class Idf40Writer : IDisposable
    {
        /// <summary>
        /// Opened in the constructor and closed only in Dispose, and every write method in the
        /// class writes to it, so text may stay buffered until Dispose.
        /// </summary>
        StreamWriter writer;
        /// <summary>
        /// Current nesting depth, read and changed through Level; WriteTabs emits one tab per unit
        /// of it before each line.
        /// </summary>
        int m_level;

        #region Constructors
        /// <summary>
        /// The false argument makes StreamWriter replace any existing file at the path instead of
        /// appending to it. A path that cannot be opened throws here, before any output is
        /// produced.
        /// </summary>
        public Idf40Writer(String exportFileName, Encoding encoding)
        {
            writer = new StreamWriter(exportFileName, false, encoding);
            m_level = 0;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Public and settable, so outside code that changes it between writes shifts the
        /// indentation of the lines that follow. Each section writer resets it to zero when it
        /// starts.
        /// </summary>
        public int Level { get => m_level; set => m_level = value; }
        #endregion

        #region Public methods
        /// <summary>
        /// Closing the writer flushes buffered text to the file; without this call the tail of the
        /// export can be lost. Write never calls it, not even on failure.
        /// </summary>
        public void Dispose()
        {
            writer.Close();
        }
        #endregion

        /// <summary>
        /// Writes the four sections in fixed order: header, assemblies, parts, referenced entities.
        /// Any exception is traced and then rethrown to the caller. The stream is closed only by
        /// Dispose.
        /// </summary>
        public void Write(IdfReader idfReader)
        {
            try
            {
                writer.WriteLine("/******************/");
                writer.WriteLine("/* Board Assembly */");
                writer.WriteLine("/******************/");
                // WriteHeader and the other section writers each set Level back to zero first, so
                // a section that ends at a deeper level does not shift the indentation of the next
                // one.
                WriteHeader(idfReader);
                writer.WriteLine();
                writer.WriteLine("/***********************/");
                writer.WriteLine("/* Assemblies Section */");
                writer.WriteLine("/***********************/");
                WriteAssemblies(idfReader);
                writer.WriteLine();
                writer.WriteLine("/*****************/");
                writer.WriteLine("/* Parts Section */");
                writer.WriteLine("/*****************/");
                WriteParts(idfReader);
                writer.WriteLine();
                writer.WriteLine("/*******************************/");
                writer.WriteLine("/* Referenced Entities Section */");
                writer.WriteLine("/*******************************/");
                WriteRefEntities(idfReader);
            }
            catch (Exception ex)
            {
                // The message is traced and the exception rethrown. Output written before the
                // failure stays in the file once the writer is disposed.
                System.Diagnostics.Trace.WriteLine(ex.Message);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        #region Assemblies
        /// <summary>
        /// Writes the Assemblies keyword flush left, then one bracketed block at Level 1 that holds
        /// every board assembly. Level is still 1 on return, which is harmless because the next
        /// section resets it.
        /// </summary>
        private void WriteAssemblies(IdfReader idfReader)
        {
            Level = 0;
            writer.WriteLine(IdfV40_KeyWords.Assemblies);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteBoardAssembly(idfReader);
            WriteTabs(Level);
            // Section closers end in a semicolon and carry a trailing comment, while most nested
            // blocks close with a comma.
            writer.WriteLine(");   /* {0} */", "End Assemblies Section");
        }
        #endregion

        #region Parts
        /// <summary>
        /// Writes the board part of board index 0 first, then each entry of ComponentsList in list
        /// order. Entries that are neither ElectricalPart nor MechanicalPart are passed over
        /// without output. Because ElectricalPart is tested first, an object that matches both
        /// types is written as electrical.
        /// </summary>
        private void WriteParts(IdfReader idfReader)
        {
            Level = 0;
            writer.WriteLine(IdfV40_KeyWords.Parts);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");


            // Only the board returned by GetBoard(0) is written in this section.
            WriteBoardPart(idfReader.GetBoard(0));
            foreach (var comp in idfReader.ComponentsList)
            {
                if (comp is ElectricalPart)
                {
                    WriteElectricalPart(comp as ElectricalPart);
                }
                else if (comp is MechanicalPart)
                {
                    WriteMechanicalPart(comp as MechanicalPart);
                }
            }
            WriteTabs(Level);
            writer.WriteLine(");   /* {0} */", "End Parts Section");
        }

        /// <summary>
        /// Writes one electrical part block. It holds four fixed fields, then the mount shape, then
        /// the optional opposite shape, properties, pins and annotations in that order. Name, units
        /// and type go through Quote. The entity id is not quoted and instead gets a # prefix, so
        /// EntityId 12 is written as (#12) after the Entity_ID keyword.
        /// </summary>
        private void WriteElectricalPart(ElectricalPart part)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Electrical_Part);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Entity_ID, part.EntityId);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Part_Name, part.PartName.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Units, part.Units.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Type, part.Type.Quote());

            // Shape is read without a null check and must be set. The members after it are each
            // skipped when null.
            WriteMntShape(part.Shape);
            if (part.OppShape != null)
            {
                WriteOppShape(part.OppShape);
            }
            if (part.Properties != null)
            {
                WriteProperties(part.Properties);
            }
            if (part.Pins != null)
            {
                WritePins(part.Pins);
            }
            if (part.Annos != null)
            {
                WriteAnnotations(part.Annos);
            }

            // The closer is printed at the part's inner Level, and Level then drops back to the
            // depth the caller had.
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Wraps the pins in a Pins block one level deeper. An empty list still writes the keyword
        /// and an empty pair of brackets.
        /// </summary>
        private void WritePins(IList<Pin> pins)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Pins);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");

            foreach (var pin in pins)
            {
                WritePin(pin);
            }
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Writes one pin with its id, type and pin id, then its location. XYLoc is indexed at 0
        /// and 1, so it needs at least two elements.
        /// </summary>
        private void WritePin(Pin pin)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Pin);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Entity_ID, pin.EntityId);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Type, pin.Type.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Pin_ID, pin.PinId.Quote());
            WriteTabs(Level);
            // The location is formatted with the invariant culture, so the decimal separator is a
            // point. It is the last field of the pin and has no trailing comma.
            writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2})", IdfV40_KeyWords.XY_Loc, pin.XYLoc[0], pin.XYLoc[1]));
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Mount shape, opposite shape and board shape blocks share one layout, a single extrusion
        /// between brackets. They differ only in keyword and trailing comment.
        /// </summary>
        private void WriteMntShape(Shape shape)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Mnt_Shape);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");

            WriteExtrusion(shape.Extrusion);

            WriteTabs(Level);
            writer.WriteLine("),   /* {0} */", "End Mnt_Shape");
            Level--;
        }

        private void WriteOppShape(Shape shape)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Opp_Shape);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");

            WriteExtrusion(shape.Extrusion);

            WriteTabs(Level);
            writer.WriteLine("),   /* {0} */", "End Opp_Shape");
            Level--;
        }

        /// <summary>
        /// Uses the same field sequence as WriteElectricalPart under the mechanical part keyword.
        /// The two methods are separate copies, so a change to one layout does not reach the other.
        /// </summary>
        private void WriteMechanicalPart(MechanicalPart part)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Mechanical_Part);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Entity_ID, part.EntityId);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Part_Name, part.PartName.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Units, part.Units.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Type, part.Type.Quote());

            WriteMntShape(part.Shape);
            if (part.OppShape != null)
            {
                WriteOppShape(part.OppShape);
            }
            if (part.Properties != null)
            {
                WriteProperties(part.Properties);
            }
            if (part.Pins != null)
            {
                WritePins(part.Pins);
            }
            if (part.Annos != null)
            {
                WriteAnnotations(part.Annos);
            }

            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;


        }

        /// <summary>
        /// Writes the board part block with id, name, units and type. These are followed by the
        /// board Shape and then the optional physical layers, features, footprints and properties,
        /// each written only when its member is not null.
        /// </summary>
        private void WriteBoardPart(BoardPart boardPart)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Board_Part);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Entity_ID, boardPart.EntityId);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Part_Name, boardPart.PartName.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Units, boardPart.Units.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Type, boardPart.Type.Quote());

            // Shape must be non-null because WriteShape reads its Extrusion directly.
            WriteShape(boardPart.Shape);


            if (boardPart.PhysicalLayerList != null)
            {
                WritePhysicalLayers(boardPart.PhysicalLayerList);
            }

            if (boardPart.Features != null)
            {
                WriteFeatures(boardPart.Features);
            }

            if (boardPart.Footprints != null)
            {
                WriteFootprints(boardPart.Footprints);
            }

            if (boardPart.Properties != null)
            {
                WriteProperties(boardPart.Properties);
            }
            WriteTabs(Level);
            writer.WriteLine("),   /* {0} */", "End Board_Part");
            Level--;
        }

        /// <summary>
        /// One Physical_Layer block per layer, in list order, inside a Phy_Layers block.
        /// </summary>
        private void WritePhysicalLayers(IList<PhysicalLayer> physicalLayerList)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Phy_Layers);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");

            foreach (var layer in physicalLayerList)
            {
                WritePhysicalLayer(layer);
            }

            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Also called from WriteRefEntities when a layer appears among the referenced entities, so
        /// a layer is written the same way in both places. Thickness is the last field and has no
        /// comma.
        /// </summary>
        private void WritePhysicalLayer(PhysicalLayer layer)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Physical_Layer);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Entity_ID, layer.EntityId);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Layer_Name, layer.LayerName.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Type, ConvertPhysicalLayerType(layer.Type).Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Position, layer.Position);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1})", IdfV40_KeyWords.Thickness, layer.Thickness);
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Maps the three named enum members to mixed-case text, for example DIELECTRIC to
        /// Dielectric. Any other value falls through the switch and null is returned.
        /// </summary>
        private string ConvertPhysicalLayerType(PhysicalLayerType type)
        {
            string strType = null;
            switch (type)
            {
                case PhysicalLayerType.CONDUCTIVE:
                    strType = "Conductive";
                    break;
                case PhysicalLayerType.DIELECTRIC:
                    strType = "Dielectric";
                    break;
                case PhysicalLayerType.SILKSCREEN:
                    strType = "Silkscreen";
                    break;
            }
            return strType;
        }

        /// <summary>
        /// Footprints block with one Footprint entry per list item, closed with an End Footprints
        /// comment.
        /// </summary>
        private void WriteFootprints(IList<Footprint> footprints)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Footprints);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");

            foreach (var footprint in footprints)
            {
                WriteFootprint(footprint);
            }

            WriteTabs(Level);
            writer.WriteLine("),   /* {0} */", "End Footprints");
            Level--;
        }

        /// <summary>
        /// Writes one footprint: id, associated instance and units, an optional Lock line,
        /// location, side and rotation, then optional nested features and properties. Lock is
        /// omitted when it equals LockType.NONE. Any other value is written unquoted as its enum
        /// member name by the format string.
        /// </summary>
        private void WriteFootprint(Footprint footprint)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Footprint);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Entity_ID, footprint.EntityId);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Assoc_Instance, footprint.AssocInstance.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Units, footprint.Units.Quote());
            if (footprint.Lock != Idf.Reader.LockType.NONE)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Lock, footprint.Lock);
            }
            WriteTabs(Level);
            writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}),", IdfV40_KeyWords.XY_Loc, footprint.XYLoc[0], footprint.XYLoc[1]));
            WriteTabs(Level);
            // Any side other than BoardSide.TOP is written as Bottom; the same two-way choice is
            // used for every side and surface field in this class.
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Side, footprint.Side == BoardSide.TOP ? "Top".Quote() : "Bottom".Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Rotation, footprint.Rotation);
            if (footprint.Features != null)
            {
                WriteFeatures(footprint.Features);
            }
            if (footprint.Properties != null)
            {
                WriteProperties(footprint.Properties);
            }
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }


        /// <summary>
        /// Writes every non-null feature list in a fixed order: holes, pads, traces, keepouts,
        /// keepins, filled areas, figures, cutouts, annotations, graphics and cavities. The output
        /// is therefore grouped by feature kind and does not follow the order in which features
        /// were read. A figure can carry its own FeatureLists, so this method can reenter itself
        /// through WriteFigure. The paired Level changes put each nested level one tab deeper.
        /// </summary>
        private void WriteFeatures(FeatureLists features)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Features);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            // Each list is optional and a null list writes nothing, while the Features keyword and
            // its brackets are always written.
            if (features.HoleList != null)
            {
                foreach (var hole in features.HoleList)
                {
                    WriteHole(hole);
                }
            }
            if (features.PadList != null)
            {
                foreach (var pad in features.PadList)
                {
                    WritePad(pad);
                }
            }
            if (features.TraceList != null)
            {
                foreach (var trace in features.TraceList)
                {
                    WriteTrace(trace);
                }
            }
            if (features.KeepoutList != null)
            {
                foreach (var keepout in features.KeepoutList)
                {
                    WriteKeepout(keepout);
                }
            }
            if (features.KeepinList != null)
            {
                foreach (var keepin in features.KeepinList)
                {
                    WriteKeepin(keepin);
                }
            }
            if (features.FilledAreaList != null)
            {
                foreach (var filledArea in features.FilledAreaList)
                {
                    WriteFilledArea(filledArea);
                }
            }
            if (features.FigureList != null)
            {
                foreach (var figure in features.FigureList)
                {
                    WriteFigure(figure);
                }
            }
            if (features.CutoutList != null)
            {
                foreach (var cutout in features.CutoutList)
                {
                    WriteCutout(cutout);
                }
            }
            if (features.AnnotationList != null)
            {
                foreach (var annotation in features.AnnotationList)
                {
                    WriteAnnotation(annotation);
                }
            }
            if (features.GraphicList != null)
            {
                foreach (var graphic in features.GraphicList)
                {
                    WriteGraphic(graphic);
                }
            }
            if (features.CavityList != null)
            {
                foreach (var cavity in features.CavityList)
                {
                    WriteCavity(cavity);
                }
            }
            WriteTabs(Level);
            writer.WriteLine("),   /* {0} */", "End Features");
            Level--;
        }

        /// <summary>
        /// Cavity fields come first, then its outline, then the shared FeatureBase fields. As a
        /// result the entity id appears near the end of the block, while in parts it comes first.
        /// </summary>
        private void WriteCavity(Cavity cavity)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Cavity);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Surface, cavity.Surface == BoardSide.TOP ? "Top".Quote() : "Bottom".Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Depth, cavity.Depth);
            WriteOutline(cavity.Outline);
            WriteFeatureBase(cavity);
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Writes layer and type, then the Entities block, which is required because WriteEntities
        /// reads its lists directly, and then the FeatureBase fields.
        /// </summary>
        private void WriteGraphic(Graphic graphic)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Graphic);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Layer, graphic.Layer.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Type, graphic.Type.Quote());
            WriteEntities(graphic.Entities);
            WriteFeatureBase(graphic);
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Annos block used by parts. Each annotation inside it gets the same text that
        /// WriteAnnotation gives when the annotation appears in a Features list.
        /// </summary>
        private void WriteAnnotations(IList<Annotation> anns)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Annos);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");

            foreach (var ann in anns)
            {
                WriteAnnotation(ann);
            }

            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// The annotation's Level is a string member of the annotation and goes through Quote. It
        /// is unrelated to the writer's own Level property, which controls indentation.
        /// </summary>
        private void WriteAnnotation(Annotation ann)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Annotation);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Level, ann.Level.Quote());
            WriteEntities(ann.Entities);
            WriteFeatureBase(ann);
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Writes each non-null geometry list in a fixed order: pads, outlines, polylines, circles,
        /// polycurves, texts, leaders and polygons. Mixed entities therefore come out grouped by
        /// kind, not in their read order.
        /// </summary>
        private void WriteEntities(Entities entities)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Entities);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            if (entities.Pads != null)
            {
                foreach (var pad in entities.Pads)
                {
                    WritePad(pad);
                }
            }
            if (entities.Outlines != null)
            {
                foreach (var outline in entities.Outlines)
                {
                    WriteOutline(outline);
                }
            }
            if (entities.Polylines != null)
            {
                foreach (var polyline in entities.Polylines)
                {
                    WritePolyline(polyline);
                }
            }
            if (entities.Circles != null)
            {
                foreach (var circle in entities.Circles)
                {
                    WriteCircle(circle);
                }
            }
            if (entities.Polycurves != null)
            {
                foreach (var polycurve in entities.Polycurves)
                {
                    WritePolycurve(polycurve);
                }
            }
            if (entities.Texts != null)
            {
                foreach (var text in entities.Texts)
                {
                    WriteText(text);
                }
            }
            if (entities.Leaders != null)
            {
                foreach (var leader in entities.Leaders)
                {
                    WriteLeader(leader);
                }
            }
            if (entities.Polygons != null)
            {
                foreach (var polygon in entities.Polygons)
                {
                    WritePolygon(polygon);
                }
            }
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// The arrow flags are written as True or False through Quote. The curve is required and
        /// the properties are optional.
        /// </summary>
        private void WriteLeader(Leader leader)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Leader);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Entity_ID, leader.EntityId);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Arrow_Start, leader.ArrowStart ? "True".Quote() : "False".Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Arrow_End, leader.ArrowEnd ? "True".Quote() : "False".Quote());
            WriteCurve(leader.Curve);
            if (leader.Properties != null)
            {
                WriteProperties(leader.Properties);
            }
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// All text fields are required and written in a fixed order. Color goes through
        /// ConvertColor and stays unquoted as three comma-separated percentages, and XY_Loc uses
        /// the invariant culture. Height, width, rotation and slant go through the writer's own
        /// format provider instead.
        /// </summary>
        private void WriteText(Text text)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Text);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Entity_ID, text.EntityId);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Color, ConvertColor(text.Color));
            WriteTabs(Level);
            writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}),", IdfV40_KeyWords.XY_Loc, text.XYLoc[0], text.XYLoc[1]));
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Text_String, text.TextString.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Height, text.Height);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Width, text.Width);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Rotation, text.Rotation);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Slant, text.Slant);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Mirror, text.Mirror ? "True".Quote() : "False".Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Font, text.Font.Quote());
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// A cutout is only an outline followed by the FeatureBase fields.
        /// </summary>
        private void WriteCutout(Cutout cutout)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Cutout);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteOutline(cutout.Outline);
            WriteFeatureBase(cutout);
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Writes the figure's name, units, location, side and rotation, then FeatureBase, then any
        /// nested features. The FeatureBase fields come before the nested Features block here, so
        /// the figure's own id is written before its children.
        /// </summary>
        private void WriteFigure(Figure figure)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Figure);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Figure_Name, figure.FigureName.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Units, figure.Units.Quote());
            WriteTabs(Level);
            writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}),", IdfV40_KeyWords.XY_Loc, figure.XYLoc[0], figure.XYLoc[1]));
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Side, figure.BoardSide == BoardSide.TOP ? "Top".Quote() : "Bottom".Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Rotation, figure.Rotation);
            WriteFeatureBase(figure);
            if (figure.Features != null)
            {
                WriteFeatures(figure.Features);
            }
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Writes the layer, then the outline; WriteOutline returns at once when the outline is
        /// null. Optional voids and net name follow, and the FeatureBase fields come last.
        /// </summary>
        private void WriteFilledArea(FilledArea filledArea)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Filled_Area);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Layer, filledArea.Layer.Quote());
            WriteOutline(filledArea.Outline);
            if (filledArea.Voids != null)
            {
                WriteVoids(filledArea.Voids);
            }
            if (!String.IsNullOrEmpty(filledArea.NetName))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Net_Name, filledArea.NetName.Quote());
            }
            WriteFeatureBase(filledArea);
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Void polygons are written before void circles, followed by an optional net name. With
        /// both lists null, only the Voids keyword and its brackets appear.
        /// </summary>
        private void WriteVoids(Voids voids)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Voids);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            if (voids.Polygons != null)
            {
                foreach (var polygon in voids.Polygons)
                {
                    WritePolygon(polygon);
                }
            }
            if (voids.Circles != null)
            {
                foreach (var circle in voids.Circles)
                {
                    WriteCircle(circle);
                }
            }
            if (!String.IsNullOrEmpty(voids.NetName))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Net_Name, voids.NetName.Quote());
            }
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Keepin and keepout blocks share one layout, with layers joined by ConvertStringList. The
        /// Type line appears only when ConvertKeepinoutType maps the type, so a type outside its
        /// seven cases omits the line instead of writing an empty value.
        /// </summary>
        private void WriteKeepin(Keepin keepin)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Keepin);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            if (keepin.Layers != null)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Layers, ConvertStringList(keepin.Layers));
            }
            // The conversion runs twice, once for the test and once for the output. It is a pure
            // switch, so both calls return the same text.
            if (!String.IsNullOrEmpty(ConvertKeepinoutType(keepin.Type)))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Type, ConvertKeepinoutType(keepin.Type).Quote());
            }
            WriteOutline(keepin.Outline);
            WriteFeatureBase(keepin);
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Same layout as WriteKeepin, under the keepout keyword.
        /// </summary>
        private void WriteKeepout(Keepout keepout)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Keepout);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            if (keepout.Layers != null)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Layers, ConvertStringList(keepout.Layers));
            }
            if (!String.IsNullOrEmpty(ConvertKeepinoutType(keepout.Type)))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Type, ConvertKeepinoutType(keepout.Type).Quote());
            }
            WriteOutline(keepout.Outline);
            WriteFeatureBase(keepout);
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Maps seven enum members to their output names, for example TRACE to Trace_All and
        /// COMP_BY_HEIGHT to Comp_By_Height. Any other value returns null, which both callers treat
        /// as having no Type line.
        /// </summary>
        private string ConvertKeepinoutType(KeepinoutType type)
        {
            string strType = null;
            switch (type)
            {
                case KeepinoutType.TRACE:
                    strType = "Trace_All";
                    break;
                case KeepinoutType.COMP_BY_HEIGHT:
                    strType = "Comp_By_Height";
                    break;
                case KeepinoutType.ROUTE:
                    strType = "Route_All";
                    break;
                case KeepinoutType.VIA:
                    strType = "Via_All";
                    break;
                case KeepinoutType.TESTPOINT:
                    strType = "Testpoint_All";
                    break;
                case KeepinoutType.SILKSCREEN:
                    strType = "Silkscreen_All";
                    break;
                case KeepinoutType.HOLE:
                    strType = "Hole_All";
                    break;
            }
            return strType;
        }

        /// <summary>
        /// Writes the layer, an optional net name, the curve and then FeatureBase. The curve must
        /// be present because WriteCurve reads its Polyline.
        /// </summary>
        private void WriteTrace(Trace trace)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Trace);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Layer, trace.Layer.Quote());
            if (!String.IsNullOrEmpty(trace.NetName))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Net_Name, trace.NetName.Quote());
            }
            WriteCurve(trace.Curve);
            WriteFeatureBase(trace);
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// A Curve block wraps exactly one polyline, one level deeper.
        /// </summary>
        private void WriteCurve(Curve curve)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Curve);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WritePolyline(curve.Polyline);
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Joins the quoted strings with a comma and a space and adds no separator after the last
        /// one; for the list A, B it gives Quote(A), a comma and a space, then Quote(B). An empty
        /// list yields an empty string, so the caller's line ends with empty brackets.
        /// </summary>
        private string ConvertStringList(IList<String> stringList)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < stringList.Count; i++)
            {
                if (i == stringList.Count - 1)
                {
                    sb.AppendFormat("{0}", stringList[i].Quote());
                }
                else
                {
                    sb.AppendFormat("{0}, ", stringList[i].Quote());
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Pad fields come in this order: type, optional pin id, testpoint flag, location,
        /// rotation, optional layers, geometry reference, optional net name and FeatureBase. The
        /// local idfLevel copy has the same effect as Level++ before the fields and Level-- after
        /// the closer.
        /// </summary>
        private void WritePad(Pad pad)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Pad);
            int idfLevel = Level;
            Level = idfLevel + 1;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Type, pad.Type.Quote());
            // A negative AssocPinId means there is no associated pin and the line is dropped. A
            // value of 0 or more is turned into a string and then passed through Quote.
            if (pad.AssocPinId >= 0)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Assoc_Pin_ID, pad.AssocPinId.ToString().Quote());
            }
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Testpoint, pad.Testpoint ? "True".Quote() : "False".Quote());
            WriteTabs(Level);
            writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}),", IdfV40_KeyWords.XY_Loc, pad.XYLoc[0], pad.XYLoc[1]));
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Rotation, pad.Rotation);
            if (pad.Layers != null)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Layer, ConvertStringList(pad.Layers));
            }
            WriteTabs(Level);
            // Geometry is written with the same # prefix the entity id lines use, so a value of 40
            // becomes #40.
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Geometry, pad.Geometry);
            if (!String.IsNullOrEmpty(pad.NetName))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Net_Name, pad.NetName.Quote());
            }
            WriteFeatureBase(pad);
            WriteTabs(Level);
            writer.WriteLine("),");
            idfLevel = Level;
            Level = idfLevel - 1;
        }

        /// <summary>
        /// Writes the type, optional pin id, side, shape type, outline, location and rotation. The
        /// optional span, plated and net name lines follow, and the FeatureBase fields come last.
        /// </summary>
        private void WriteHole(Hole hole)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Hole);
            int idfLevel = Level;
            Level = idfLevel + 1;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Type, hole.Type.Quote());
            if (hole.AssocPinId >= 0)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Assoc_Pin_ID, hole.AssocPinId.ToString().Quote());
            }
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Side, hole.Side == BoardSide.TOP ? "Top".Quote() : "Bottom".Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Shape_Type, hole.ShapeType.Quote());
            WriteOutline(hole.Outline);
            WriteTabs(Level);
            writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}),", IdfV40_KeyWords.XY_Loc, hole.XYLoc[0], hole.XYLoc[1]));
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Rotation, hole.Rotation);
            // Span is joined the same way ConvertStringList joins a list: each element is quoted,
            // and the elements are separated by a comma and a space with none after the last. A
            // null Span omits the line, and an empty one writes empty brackets.
            if (hole.Span != null)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hole.Span.Length; i++)
                {
                    if (i == hole.Span.Length - 1)
                    {
                        sb.AppendFormat("{0}", hole.Span[i].Quote());
                    }
                    else
                    {
                        sb.AppendFormat("{0}, ", hole.Span[i].Quote());
                    }
                }
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Span, sb.ToString());
            }
            if (!String.IsNullOrEmpty(hole.Plated))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Plated, hole.Plated.Quote());
            }
            if (!String.IsNullOrEmpty(hole.NetName))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Net_Name, hole.NetName.Quote());
            }
            WriteFeatureBase(hole);
            WriteTabs(Level);
            writer.WriteLine("),");
            idfLevel = Level;
            Level = idfLevel - 1;
        }

        /// <summary>
        /// The board outline shape block has the same single-extrusion content as the part mount
        /// shape.
        /// </summary>
        private void WriteShape(Shape shape)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Shape);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");

            WriteExtrusion(shape.Extrusion);

            WriteTabs(Level);
            writer.WriteLine("),   /* {0} */", "End Shape");
            Level--;
        }

        /// <summary>
        /// Writes the top and bottom heights, the outline and the FeatureBase fields inside an
        /// Extrusion block. WriteFeatureBase accepts the extrusion directly, so an extrusion
        /// carries the same trailing id, lock and properties fields as a feature.
        /// </summary>
        private void WriteExtrusion(Extrusion extrusion)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Extrusion);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Top_Height, extrusion.TopHeight);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Bot_Height, extrusion.BottomHeight);

            WriteOutline(extrusion.Outline);
            WriteFeatureBase(extrusion);

            WriteTabs(Level);
            writer.WriteLine(");   /* {0} */", "End Extrusion");
            Level--;
        }

        /// <summary>
        /// Writes the common trailing fields of a feature. The entity id is always written. The
        /// feature id is written only when non-empty and without Quote, Lock only when it is not
        /// NONE and as its enum member name, and properties only when set. The method writes no
        /// brackets of its own, so it must be called inside the caller's open block at the caller's
        /// Level.
        /// </summary>
        private void WriteFeatureBase(FeatureBase featureBase)
        {
            WriteTabs(Level);
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Entity_ID, featureBase.EntityId);
            if (!String.IsNullOrEmpty(featureBase.FeatureID))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Feature_ID, featureBase.FeatureID);
            }
            if (featureBase.Lock != Idf.Reader.LockType.NONE)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Lock, featureBase.Lock);
            }
            if (featureBase.Properties != null)
            {
                WriteProperties(featureBase.Properties);
            }
        }

        /// <summary>
        /// Handles three cases. A null outline writes nothing. A ReferenceID of 0 or more writes a
        /// single line that names the referenced entity by # and no geometry, so ReferenceID 7
        /// gives (#7) after the Outline keyword. A negative ReferenceID writes an inline block that
        /// holds one shape.
        /// </summary>
        private void WriteOutline(Outline outline)
        {
            if (outline == null)
            {
                return;
            }

            if(outline.ReferenceID >= 0)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Outline, outline.ReferenceID);
            }
            else
            {
                WriteTabs(Level);
                writer.WriteLine(IdfV40_KeyWords.Outline);
                Level++;
                WriteTabs(Level);
                writer.WriteLine("(");

                // Only the first non-null member among polycurve area, polygon, polyline and
                // circle is written, in that priority. If all four are null, a
                // NotImplementedException is thrown, and Write traces and rethrows it.
                if (outline.PolycurveArea != null)
                {
                    WritePolycurveArea(outline.PolycurveArea);
                }
                else if (outline.Polygon != null)
                {
                    WritePolygon(outline.Polygon);
                }
                else if (outline.Polyline != null)
                {
                    WritePolyline(outline.Polyline);
                }
                else if (outline.Circle != null)
                {
                    WriteCircle(outline.Circle);
                }
                else
                {
                    throw new NotImplementedException();
                }
                WriteTabs(Level);
                writer.WriteLine(")");
                Level--;
            }
        }

        /// <summary>
        /// Writes the shared geometry fields, then the centre location in the invariant culture,
        /// then the radius as the last field without a comma.
        /// </summary>
        private void WriteCircle(Idf_Circle circle)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Circle);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteGeometryEntityBase(circle);
            WriteTabs(Level);
            writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}),", IdfV40_KeyWords.XY_Loc, circle.XYLoc[0], circle.XYLoc[1]));
            WriteTabs(Level);
            writer.WriteLine("{0} ({1})", IdfV40_KeyWords.Radius, circle.Radius);
            WriteTabs(Level);
            writer.WriteLine(");");
            Level--;
        }

        /// <summary>
        /// Polyline and polygon blocks have the same content: the shared geometry fields, a width
        /// and an XY_Pts list.
        /// </summary>
        private void WritePolyline(Polyline polyline)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Polyline);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteGeometryEntityBase(polyline);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Width, polyline.Width);
            WriteXYPointList(polyline.PointStructList);
            WriteTabs(Level);
            writer.WriteLine(");");
            Level--;
        }

        private void WritePolygon(Polygon polygon)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Polygon);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteGeometryEntityBase(polygon);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Width, polygon.Width);
            WriteXYPointList(polygon.PointStructList);
            WriteTabs(Level);
            writer.WriteLine(");");
            Level--;
        }

        /// <summary>
        /// A polycurve takes a Vertices list instead of XY_Pts, so each point also carries its
        /// included angle.
        /// </summary>
        private void WritePolycurve(Polycurve polycurve)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Polycurve);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteGeometryEntityBase(polycurve);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Width, polycurve.Width);
            WriteVertices(polycurve.PointStructList);
            WriteTabs(Level);
            writer.WriteLine(");");
            Level--;
        }

        /// <summary>
        /// Lists the points one per line; for the points (1, 2) and (3.5, 4) it writes 1.00, 2.00
        /// with a comma, then 3.50, 4.00 without one.
        /// </summary>
        private void WriteXYPointList(IList<PointStruct> pointStructList)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.XY_Pts);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            // Every point except the last is followed by a comma. "F" formats to two decimals in
            // the invariant culture, so the decimal separator is always a point.
            for (int i = 0; i < pointStructList.Count; i++)
            {
                if (i == pointStructList.Count - 1)
                {
                    WriteTabs(Level);
                    writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0:F}, {1:F}", pointStructList[i].X, pointStructList[i].Y));
                }
                else
                {
                    WriteTabs(Level);
                    writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0:F}, {1:F},", pointStructList[i].X, pointStructList[i].Y));
                }
            }
            WriteTabs(Level);
            writer.WriteLine(")");
            Level--;
        }

        /// <summary>
        /// The area block holds only the geometry fields and the vertices, with no width, and
        /// closes with an End Polycurve_Area comment.
        /// </summary>
        private void WritePolycurveArea(PolycurveArea polycurveArea)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Polycurve_Area);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteGeometryEntityBase(polycurveArea);
            WriteVertices(polycurveArea.PointStructList);
            WriteTabs(Level);
            writer.WriteLine(");   /* {0} */", "End Polycurve_Area");
            Level--;
        }

        /// <summary>
        /// Writes the fields common to geometry entities inside the caller's open block. The entity
        /// id is always written, the line and fill colours only when not IsEmpty, the line font
        /// only when non-empty, and then the properties. Color.IsEmpty is true only for an unset
        /// Color, so black is still written.
        /// </summary>
        private void WriteGeometryEntityBase(Idf_Entity entity)
        {
            WriteTabs(Level);
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Entity_ID, entity.EntityId);
            if (!entity.LineColor.IsEmpty)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Line_Color, ConvertColor(entity.LineColor));
            }
            if (!entity.FillColor.IsEmpty)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Fill_Color, ConvertColor(entity.FillColor));
            }
            if (!String.IsNullOrEmpty(entity.LineFont))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Line_Font, entity.LineFont.Quote());
            }
            if (entity.Properties != null)
            {
                WriteProperties(entity.Properties);
            }
        }

        /// <summary>
        /// Every field is optional. Strings are skipped when null or empty and are written without
        /// Quote. Numbers are skipped when exactly zero, so a value of zero never appears in the
        /// output. EL_Capacitance, written last, has no comma.
        /// </summary>
        private void WriteProperties(Properties property)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Properties);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            if (!String.IsNullOrEmpty(property.PadStackName))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.PadStack_Name, property.PadStackName);
            }
            if (!String.IsNullOrEmpty(property.Part_Number))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Part_Number, property.Part_Number);
            }
            // XYLoc is checked for null and then indexed at 0 and 1.
            if (property.XYLoc != null)
            {
                WriteTabs(Level);
                writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}),", IdfV40_KeyWords.XY_Loc, property.XYLoc[0], property.XYLoc[1]));
            }
            if (property.KICompHeight != 0)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.KI_Comp_Height, property.KICompHeight);
            }
            if (property.KOCompHeight != 0)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.KO_Comp_Height, property.KOCompHeight);
            }
            if (property.EL_Power_Nominal != 0)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.EL_Power_Nominal, property.EL_Power_Nominal);
            }
            if (property.EL_Tolerance != 0)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.EL_Tolerance, property.EL_Tolerance);
            }
            if (property.EL_Capacitance != 0)
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1})", IdfV40_KeyWords.EL_Capacitance, property.EL_Capacitance);
            }
            WriteTabs(Level);
            writer.WriteLine(")");
            Level--;
        }

        /// <summary>
        /// Each line holds X, Y and the included angle. Y and the angle use F with two decimals
        /// while X uses default formatting, all through the writer's format provider. A vertex (10,
        /// 5, 90) comes out as 10, 5.00, 90.00 in a culture whose decimal separator is a point.
        /// </summary>
        private void WriteVertices(IList<PointStruct> pointStructList)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Vertices);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            for (int i = 0; i < pointStructList.Count; i++)
            {
                if (i == pointStructList.Count - 1)
                {
                    WriteTabs(Level);
                    writer.WriteLine("{0}, {1:F}, {2:F}", pointStructList[i].X, pointStructList[i].Y, pointStructList[i].IncAngle);
                }
                else
                {
                    WriteTabs(Level);
                    writer.WriteLine("{0}, {1:F}, {2:F},", pointStructList[i].X, pointStructList[i].Y, pointStructList[i].IncAngle);
                }
            }
            WriteTabs(Level);
            writer.WriteLine(")");
            Level--;
        }

        /// <summary>
        /// Scales each channel from the 0 to 255 range to a whole percentage: R 128 gives 128 / 255
        /// * 100 = 50.2, which rounds to 50, and 255 gives 100. Alpha is ignored. The result is
        /// three numbers joined by a comma and a space, for example 100, 50, 0.
        /// </summary>
        private string ConvertColor(System.Drawing.Color color)
        {
            int r = (int)Math.Round(color.R / 255f * 100f);
            int g = (int)Math.Round(color.G / 255f * 100f);
            int b = (int)Math.Round(color.B / 255f * 100f);
            return String.Format("{0}, {1}, {2}", r, g, b);
        }

        #endregion

        #region RefEntities

        /// <summary>
        /// Writes each entry of RefEntitiesList by its runtime type: circle, physical layer,
        /// polygon or polycurve area. Any other type throws NotImplementedException part way
        /// through the section, so the section's closer is not written, and Write traces and
        /// rethrows the exception.
        /// </summary>
        private void WriteRefEntities(IdfReader idfReader)
        {
            Level = 0;
            writer.WriteLine(IdfV40_KeyWords.Ref_Entities);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");


            foreach (var refEntity in idfReader.RefEntitiesList)
            {
                if (refEntity is Idf_Circle)
                {
                    WriteCircle(refEntity as Idf_Circle);
                }
                else if (refEntity is PhysicalLayer)
                {
                    WritePhysicalLayer(refEntity as PhysicalLayer);
                }
                else if (refEntity is Polygon)
                {
                    WritePolygon(refEntity as Polygon);
                }
                else if (refEntity is PolycurveArea)
                {
                    WritePolycurveArea(refEntity as PolycurveArea);
                }
                else
                {
                    throw new NotImplementedException();
                }
            }

            WriteTabs(Level);
            writer.WriteLine(");   /* {0} */", "End of Referenced Entities section");
        }
        #endregion

        #region BoardAssemblies

        /// <summary>
        /// Writes one Board_Assembly block per item in BoardAssemblyList. Level is raised on entry
        /// to each item and lowered after its closer, so every assembly starts at the same depth.
        /// The board instance and the component instances are written without a null check, and the
        /// sublayouts only when the list is set.
        /// </summary>
        private void WriteBoardAssembly(IdfReader idfReader)
        {
            foreach (var boardAssembly in idfReader.BoardAssemblyList)
            {
                WriteTabs(Level);
                writer.WriteLine(IdfV40_KeyWords.Board_Assembly);
                Level++;
                WriteTabs(Level);
                writer.WriteLine("(");
                WriteTabs(Level);
                writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Entity_ID, boardAssembly.EntityId);
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Assy_Name, boardAssembly.AssemblyName.Quote());
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Part_Number, boardAssembly.PartNumber.Quote());
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Units, boardAssembly.Units.Quote());
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Type, boardAssembly.Type.Quote());

                //write Board_Inst
                WriteBoardInstance(boardAssembly.BoardInstance);

                //write Comp_Insts
                WriteComponentInstances(boardAssembly.ComponentInstanceList);

                //write Sublayouts
                //assuming sublayouts is optional
                if (boardAssembly.SubLayouts != null)
                {
                    WriteSublayouts(boardAssembly.SubLayouts);
                }

                WriteTabs(Level);
                writer.WriteLine(");   /* {0} */", "End Board_Assembly");
                Level--;
            }
        }

        /// <summary>
        /// The two type tests are separate ifs, not an else chain, and an instance of neither type
        /// writes nothing.
        /// </summary>
        private void WriteComponentInstances(IList<ComponentInstance> componentInstanceList)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Comp_Insts);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");

            foreach (var comp in componentInstanceList)
            {
                // Electrical
                if (comp is ElectricalPartInstance electricalPart)
                {
                    WriteElectricalPartInstance(electricalPart);
                }

                // Mechanical
                if (comp is MechanicalPartInstance mechanicalPart)
                {
                    WriteMechanicalPartInstance(mechanicalPart);
                }

            }
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;

        }

        /// <summary>
        /// An electrical instance holds id, name, optional part number, refdes, location, side,
        /// rotation, mount offset, optional footprint, BOM flag and optional layer. Footprint is
        /// written without Quote, and the other text fields go through Quote.
        /// </summary>
        private void WriteElectricalPartInstance(ElectricalPartInstance part)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Electrical_Part_Instance);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Entity_ID, part.EntityId);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Part_Name, part.PartName.Quote());
            if (!String.IsNullOrEmpty(part.PartNumber))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Part_Number, part.PartNumber.Quote());
            }
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Refdes, part.RefDes.Quote());
            WriteTabs(Level);
            writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}),", IdfV40_KeyWords.XY_Loc, part.XYLoc[0], part.XYLoc[1]));
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Side, part.BoardSide == BoardSide.TOP ? "Top".Quote() : "Bottom".Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Rotation, part.Rotation);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Mnt_Offset, part.Offset);
            if (!String.IsNullOrEmpty(part.Footprint))
            { 
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Footprint, part.Footprint);
            }
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.In_BOM, part.InBom ? "True".Quote() : "False".Quote());
            if (!String.IsNullOrEmpty(part.Layer))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Layer, part.Layer.Quote());
            }
            
            WriteTabs(Level);
            writer.WriteLine(");");
            Level--;

        }
        /// <summary>
        /// A mechanical instance has the same layout without the Layer line, and it writes its part
        /// number without checking it for null or empty.
        /// </summary>
        private void WriteMechanicalPartInstance(MechanicalPartInstance part)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Mechanical_Part_Instance);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Entity_ID, part.EntityId);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Part_Name, part.PartName.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Part_Number, part.PartNumber.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Refdes, part.RefDes.Quote());
            WriteTabs(Level);
            writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}),", IdfV40_KeyWords.XY_Loc, part.XYLoc[0], part.XYLoc[1]));
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Side, part.BoardSide == BoardSide.TOP ? "Top".Quote() : "Bottom".Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Rotation, part.Rotation);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Mnt_Offset, part.Offset);
            // optional
            if (!String.IsNullOrEmpty(part.Footprint))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Footprint, part.Footprint);
            }
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.In_BOM, part.InBom ? "True".Quote() : "False".Quote());
            WriteTabs(Level);
            writer.WriteLine(");");
            Level--;
        }

        /// <summary>
        /// Sublayouts block with one Sublayout per list item, in list order.
        /// </summary>
        private void WriteSublayouts(IList<Sublayout> sublayouts)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Sublayouts);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");

            foreach (var sublayout in sublayouts)
            {
                WriteSublayout(sublayout);
            }

            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Writes the id, the optional sublayout id with a # prefix, the list of component instance
        /// ids and the optional footprint.
        /// </summary>
        private void WriteSublayout(Sublayout sublayout)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Sublayout);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.EntityID, sublayout.EntityId);
            if (!String.IsNullOrEmpty(sublayout.FeatureID))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Sublayout_ID, sublayout.FeatureID);
            }
            // Builds the instance reference list by putting # before each int, so CompInsts 3 and
            // 7 give #3, #7. An empty list gives empty brackets.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < sublayout.CompInsts.Count; i++)
            {
                int compInst = sublayout.CompInsts[i];
                if (i == sublayout.CompInsts.Count - 1)
                {
                    sb.AppendFormat("#{0}", compInst);
                }
                else
                {
                    sb.AppendFormat("#{0}, ", compInst);
                }
            }
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Comp_Insts, sb.ToString());
            if (!String.IsNullOrEmpty(sublayout.Footprint))
            {
                WriteTabs(Level);
                writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Footprint, sublayout.Footprint);
            }
            WriteTabs(Level);
            writer.WriteLine(");");
            Level--;
        }

        /// <summary>
        /// Board_Inst wraps a single board part instance, one level deeper.
        /// </summary>
        private void WriteBoardInstance(BoardInstance boardInstance)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Board_Inst);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteBoardPartInstance(boardInstance.BoardPartInstance);
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// A board part instance has no side or offset fields, only id, name, refdes, location and
        /// rotation.
        /// </summary>
        private void WriteBoardPartInstance(BoardPartInstance boardPartInstance)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Board_Part_Instance);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            WriteTabs(Level);
            writer.WriteLine("{0} (#{1}),", IdfV40_KeyWords.Entity_ID, boardPartInstance.EntityId);
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Part_Name, boardPartInstance.PartName.Quote());
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Refdes, boardPartInstance.RefDes.Quote());
            WriteTabs(Level);
            writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}),", IdfV40_KeyWords.XY_Loc, boardPartInstance.XYLoc[0], boardPartInstance.XYLoc[1]));
            WriteTabs(Level);
            writer.WriteLine("{0} ({1}),", IdfV40_KeyWords.Rotation, boardPartInstance.Rotation);
            WriteTabs(Level);
            writer.WriteLine(");");
            Level--;
        }
        #endregion



        #region Header
        /// <summary>
        /// Writes the header block, with the keyword flush left and its contents at Level 1. The
        /// keyword table fixes both the output order and which entries can appear. An entry whose
        /// NeedList is false is looked up with FindAttribute and written only when the result is
        /// non-empty. The other entries are dispatched by keyword to a dedicated list writer.
        /// </summary>
        private void WriteHeader(IdfReader idfReader)
        {
            Level = 0;
            writer.WriteLine(IdfV40_KeyWords.IDF_Header);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");

            // The five entries built with extra arguments are the ones the else branch below
            // handles by name.
            Section.KeyWord[] mandatedAndOptionalKeyWords = new Section.KeyWord[]
            {
                new Section.KeyWord(IdfV40_KeyWords.Version),
                new Section.KeyWord(IdfV40_KeyWords.Creation_Date_Time),
                new Section.KeyWord(IdfV40_KeyWords.Owner_Name),
                new Section.KeyWord(IdfV40_KeyWords.Owner_Phone),
                new Section.KeyWord(IdfV40_KeyWords.Owner_EMail),
                new Section.KeyWord(IdfV40_KeyWords.Source_App_Type),
                new Section.KeyWord(IdfV40_KeyWords.Source_App_Vendor),
                new Section.KeyWord(IdfV40_KeyWords.Source_App_Name),
                new Section.KeyWord(IdfV40_KeyWords.Source_App_Version),
                new Section.KeyWord(IdfV40_KeyWords.IDF_Tx_Name),
                new Section.KeyWord(IdfV40_KeyWords.IDF_Tx_Version),
                new Section.KeyWord(IdfV40_KeyWords.Entity_Count,false,true),
                new Section.KeyWord(IdfV40_KeyWords.Comp_Part, true,true),
                new Section.KeyWord(IdfV40_KeyWords.Board_Part, true, true),
                new Section.KeyWord(IdfV40_KeyWords.Board_Assy,true,true),
                new Section.KeyWord(IdfV40_KeyWords.Default_Units),
                new Section.KeyWord(IdfV40_KeyWords.Min_Res),
                new Section.KeyWord(IdfV40_KeyWords.Notes,true,true)
            };

            for (int i = 0; i < mandatedAndOptionalKeyWords.Length; i++)
            {
                if (!mandatedAndOptionalKeyWords[i].NeedList)
                {
                    string attr = idfReader.Header.FindAttribute(mandatedAndOptionalKeyWords[i].Keyword);
                    if (!String.IsNullOrEmpty(attr))
                    {
                        // Min_Res is the only scalar written without Quote; every other attribute
                        // that is found goes through Quote.
                        if (mandatedAndOptionalKeyWords[i].Keyword != IdfV40_KeyWords.Min_Res)
                        { 
                            attr = attr.Quote();
                        }
                        WriteTabs(Level);
                        writer.WriteLine("{0} ({1}),", mandatedAndOptionalKeyWords[i].Keyword, attr);
                    }
                }
                else
                {
                    // The Entity_Count block is written even when no counts match, while the other
                    // list keywords also need a non-null list.
                    if (mandatedAndOptionalKeyWords[i].Keyword == IdfV40_KeyWords.Entity_Count)
                    {
                        WriteEntityCount(idfReader);
                    }
                    else if (mandatedAndOptionalKeyWords[i].Keyword == IdfV40_KeyWords.Comp_Part)
                    {
                        if (idfReader.Header.CompParts != null)
                        {
                            WriteCompParts(idfReader.Header.CompParts);
                        }
                    }
                    else if (mandatedAndOptionalKeyWords[i].Keyword == IdfV40_KeyWords.Board_Part)
                    {
                        if (idfReader.Header.BoardParts != null)
                        {
                            WriteBoardParts(idfReader.Header.BoardParts);
                        }
                    }
                    else if (mandatedAndOptionalKeyWords[i].Keyword == IdfV40_KeyWords.Board_Assy)
                    {
                        if (idfReader.Header.BoardAssys != null)
                        {
                            WriteBoardAssys(idfReader.Header.BoardAssys);
                        }
                    }
                    else if (mandatedAndOptionalKeyWords[i].Keyword == IdfV40_KeyWords.Notes)
                    {
                        if (idfReader.Header.Notes != null)
                        {
                            WriteNotes(idfReader.Header.Notes);
                        }
                    }
                }
            }
            WriteTabs(Level);
            writer.WriteLine(");   /* {0} */", "End IDF_Header Section");
        }

        /// <summary>
        /// Writes one tab per level. A level of zero or below writes nothing because the loop does
        /// not run.
        /// </summary>
        private void WriteTabs(int level)
        {
            for (int i = 0; i < level; i++)
            {
                writer.Write('\t');
            }
        }

        /// <summary>
        /// Walks Section.entityCountKeyWords in its own order. For each keyword, it writes the
        /// number from the first header entry whose Type matches. Keywords with no matching entry
        /// are skipped, and later duplicates are ignored. Entries whose Type is not in the keyword
        /// table are never written.
        /// </summary>
        private void WriteEntityCount(IdfReader idfReader)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Entity_Count);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            for (int i = 0; i < Section.entityCountKeyWords.Length; i++)
            {
                bool found = false;
                int number = 0;
                foreach (var entityCount in idfReader.Header.EntityCounts)
                {
                    if (entityCount.Type == Section.entityCountKeyWords[i])
                    {
                        number = entityCount.Number;
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    WriteTabs(Level);
                    writer.WriteLine("{0} ({1}),", Section.entityCountKeyWords[i], number);
                }
            }
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Each compound part name gets a trailing comma, including the last one; WriteBoardParts
        /// and WriteBoardAssys use the same format.
        /// </summary>
        private void WriteCompParts(IList<string> compParts)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Comp_Part);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            foreach (var compPart in compParts)
            {
                WriteTabs(Level);
                writer.WriteLine("{0},", compPart.Quote());
            }
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Uses the same Board_Part keyword as the board part block in the parts section, but here
        /// it holds only a list of quoted names.
        /// </summary>
        private void WriteBoardParts(IList<string> boardParts)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Board_Part);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            foreach (var boardPart in boardParts)
            {
                WriteTabs(Level);
                writer.WriteLine("{0},", boardPart.Quote());
            }
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Same list format as WriteCompParts, under the Board_Assy keyword.
        /// </summary>
        private void WriteBoardAssys(IList<string> boardAssys)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Board_Assy);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            foreach (var boardAssy in boardAssys)
            {
                WriteTabs(Level);
                writer.WriteLine("{0},", boardAssy.Quote());
            }
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }

        /// <summary>
        /// Unlike the other header lists, the last note has no trailing comma. With three notes,
        /// the first two lines end in a comma and the third does not.
        /// </summary>
        private void WriteNotes(IList<string> notes)
        {
            WriteTabs(Level);
            writer.WriteLine(IdfV40_KeyWords.Notes);
            Level++;
            WriteTabs(Level);
            writer.WriteLine("(");
            for(int i = 0; i < notes.Count; i++)
            {
                if(i == notes.Count - 1)
                {
                    WriteTabs(Level);
                    writer.WriteLine("{0}", notes[i].Quote());
                }
                else
                {
                    WriteTabs(Level);
                    writer.WriteLine("{0},", notes[i].Quote());
                }
            }
            WriteTabs(Level);
            writer.WriteLine("),");
            Level--;
        }
        #endregion
    }
}
