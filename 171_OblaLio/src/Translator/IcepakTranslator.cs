/*
 * Exports the active design as a text model file built from nested "object ... end object" blocks.
 * TranslatorHelper builds an IcepakTranslator from the active window's design units and calls the
 * flat export. The second public entry point writes the same bodies nested inside part blocks that
 * follow the component tree. Both paths write a version header and one cabinet block sized to the
 * union of the valid bodies. Each body then gets a header chosen by its object type, a shape block
 * chosen by its geometry type, optional grille settings and a closing line. Lengths are divided by
 * smallUnitsScaleFactor and tagged with the unit word fixed in the constructor, and a failure
 * while writing is rethrown as one command exception.
 */
namespace OblaLio.Translator
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    using Collections;
    using Modeler;
    using Numeric;
    using Geometry;
    using UserInterface;
    using Tools;
    using OblaLio.Translator.Properties;

    using Point3D = Geometry.Point3D;
    using Direction = Geometry.Direction;
    using ILoop = Modeler.ILoop;
    using IEdge = Modeler.IEdge;
    using IVertex = Modeler.IVertex;
    using Commands;
    using System;

#pragma warning disable SC1013 // missing exception conditions
    /// <summary>
    /// Class for Icepak Model File Exported
    /// </summary>
    public class IcepakTranslator
    {
        /// <summary>
        /// Design whose root part supplies the bodies for the flat export and for the cabinet box.
        /// ProcessRootPart walks the separate rootPart field instead.
        /// </summary>
        private readonly IDesignContext designContext;
        /// <summary>
        /// Unit system chosen by the caller. The constructor reads it to set lengthFactor and to
        /// pick the units word.
        /// </summary>
        private readonly LengthType lengthType;
        /// <summary>
        /// Reciprocal of the modeler length factor for lengthType at native scale, set once in the
        /// constructor; for example a modeler factor of 1000 gives 0.001.
        /// </summary>
        private double lengthFactor;
        /// <summary>
        /// Path handed to StreamWriter; each export opens this path for writing and replaces what
        /// was there.
        /// </summary>
        private readonly string fileFullName;
        /// <summary>
        /// Unit word appended to setunits and param_units lines. Most shape writers leave those
        /// lines out when the word equals "m".
        /// </summary>
        private readonly string units;
        /// <summary>
        /// Divisor applied to coordinates, radii, heights and thicknesses just before they are
        /// written. It is 1 normally and 1000 when small units were asked for, so a model value of
        /// 2500 is written as 2.5 in the second case.
        /// </summary>
        private readonly int smallUnitsScaleFactor;
        /// <summary>
        /// Top of the component tree walked by ExportIcepakModelFileWithAssemblyStructure and its
        /// helpers.
        /// </summary>
        private readonly IPart rootPart;

        /// <summary>
        /// Constructor Method.
        /// </summary>
        /// <param name="designContext">Current design context.</param>
        /// <param name="lengthType">Type of units to use in the file.</param>
        /// <param name="smallUnits">In US units, decides if control in meters or in mills.</param>
        /// <param name="fileName">Name of the exported file.</param>
        /// <param name="rootPart">Root Part from the assembly structure.</param>
        public IcepakTranslator(IDesignContext designContext, LengthType lengthType, bool smallUnits, string fileName, IPart rootPart)
        {
            this.designContext = designContext;
            this.fileFullName = fileName;
            this.lengthType = lengthType;
            this.lengthFactor = 1.0 / UnitsHelper.GetModelerLengthFactor(lengthType, LengthScale.Native);
            this.rootPart = rootPart;

            // Starting at 1 makes every later division by this factor leave values unchanged
            // unless smallUnits is set.
            smallUnitsScaleFactor = 1;
            if (smallUnits)
            {
                smallUnitsScaleFactor = 1000;
            }

            // Maps the unit system to the unit word: English gives ft, USCustomary and Inch give
            // in, Mil gives mil, Millimeter and Meter both give microns. Any other value falls
            // through to its enum name in lower case.
            if (lengthType == LengthType.English)
            {
                units = "ft";
            }
            else if ((lengthType == LengthType.USCustomary) || (lengthType == LengthType.Inch))
            {
                units = "in";
            }
            else if (lengthType == LengthType.Mil)
            {
                units = "mil";
            }
            else if ((this.lengthType == LengthType.Millimeter) || (this.lengthType == LengthType.Meter))
            {
                units = "microns";
            }
            else
            {
                units = lengthType.ToString().ToLower();
            }
        }

        /// <summary>
        /// Main method to generate icepak model file from model.
        /// </summary>
        /// <returns>Returns whether the export of the model file was succesful.</returns>
        public bool ExportIcepakModelFile()
        {
            // Any exception thrown while collecting bodies, opening the file or writing it is
            // replaced by one CommandException carrying the export failure message, so callers
            // never see the original exception type.
            try
            {
                // Walks every body under the design's root part and keeps those that are not
                // suppressed and that IcepakBodyHelper marks as Icepak bodies, gathering them into
                // a Set.
                Collections.Set<INominalBody> nominalBodies =
                    new Collections.Set<INominalBody>(
                        Collections.Walk.Filter(
                            designContext.RootPart.WalkAllBodies,
                            nomBody =>
                            !SuppressAttributeHelper.IsSuppressed(nomBody) &&
                            IcepakBodyHelper.IsIcepakBody(nomBody)));

                // A second filter keeps only bodies FindFixHelper accepts as valid. Only this list
                // decides between a sized cabinet and the empty placeholder.
                List<INominalBody> validNominalBodies = new List<INominalBody>();

                foreach (INominalBody nominalBody in nominalBodies)
                {
                    if (FindFixHelper.IsValidIcepakBody(nominalBody))
                    {
                        validNominalBodies.Add(nominalBody);
                    }
                }

                // The using block disposes the writer at its end, which flushes buffered text; if
                // an exception escapes, the file is closed before the catch below runs.
                using (StreamWriter streamWriter = new StreamWriter(fileFullName))
                {
                    // The header carries the build version string and an embedded newline, so
                    // WriteLine leaves a blank line after it.
                    streamWriter.WriteLine(
                        string.Format(CultureInfo.InvariantCulture, "#@ Icepak {0} model file exported from OblaLio\n", BuildVersion.Instance.MelmedexVersionString));

                    if (validNominalBodies.Count > 0)
                    {
                        Box totalBox = default(Box);
                        foreach (INominalBody validNominalBody in validNominalBodies)
                        {
                            Matrix parentMatrix = FindFixHelper.GetParentMatrices(validNominalBody, new List<Matrix>());
                            parentMatrix = Matrix.Identity;
                            // Each body's bounding box, taken with the identity matrix, is united
                            // into totalBox, so the cabinet covers all valid bodies together.
                            totalBox = Box.Unite(totalBox, validNominalBody.GetBoundingBox(parentMatrix));
                        }

                        // The cabinet block must come before any body object, so the box is
                        // finished in a first pass and the bodies are written in a second pass.
                        WriteCabinet(streamWriter, totalBox);

                        foreach (INominalBody validNominalBody in validNominalBodies)
                        {
                            IIcepakBodyAspect icepakBodyAspect;
                            // Bodies without an aspect are skipped without output even though they
                            // passed both filters, so fewer objects than validNominalBodies.Count
                            // can appear.
                            if (IcepakBodyHelper.TryGetIcepakBodyAspect(validNominalBody, out icepakBodyAspect))
                            {
                                // Each object is written as header, shape, optional grille
                                // settings, then the end line. ProcessBody keeps the same order
                                // for nested output.
                                WriteObjectStart(streamWriter, validNominalBody, icepakBodyAspect.ObjectType);

                                // PCB objects go through WritePCBGeometry, which writes a compact
                                // parameter form for three geometry types only; every other object
                                // type uses the general shape dispatch.
                                if (icepakBodyAspect.ObjectType == IcepakObjectType.Pcb)
                                {
                                    WritePCBGeometry(streamWriter, icepakBodyAspect.GeometryType, validNominalBody);
                                }
                                else
                                {
                                    WriteGeometry(streamWriter, icepakBodyAspect.GeometryType, validNominalBody, icepakBodyAspect.ObjectType);
                                }

                                // Grille settings follow the shape and precede the end line,
                                // because they belong to the same object block.
                                if (icepakBodyAspect.ObjectType == IcepakObjectType.Grille)
                                {
                                    WriteGrilleSpecification(streamWriter, validNominalBody, icepakBodyAspect.FreeAreaRatio);
                                }

                                WriteObjectEnd(streamWriter);
                            }
                        }
                    }
                    else
                    {
                        // For empty cabinet
                        writeEmptyCabinet(streamWriter);
                    }
                }
            }
            catch
            {
                throw CommandException.Create(Resources.FaliedToIcepakExport);
            }

            // Reaching here means the file was written through; failure is reported only by the
            // exception, never by a false return.
            return true;
        }

        /// <summary>
        /// Main method to generate icepak model file from model writing the assembly structure.
        /// </summary>
        /// <returns>Returns whether the export of the model file was succesful.</returns>
        public bool ExportIcepakModelFileWithAssemblyStructure()
        {
            // Failure handling matches the flat export: any exception becomes one CommandException
            // with the same message.
            try
            {
                using (StreamWriter streamWriter = new StreamWriter(fileFullName))
                {
                    // Same header as the flat export, blank line included.
                    streamWriter.WriteLine(
                        string.Format(CultureInfo.InvariantCulture, "#@ Icepak {0} model file exported from OblaLio\n", BuildVersion.Instance.MelmedexVersionString));

                    // Nesting starts from the rootPart field passed to the constructor, while the
                    // cabinet box is measured from designContext.RootPart.
                    ProcessRootPart(rootPart, streamWriter);
                }
            }
            catch
            {
                throw CommandException.Create(Resources.FaliedToIcepakExport);
            }

            return true;
        }

        /// <summary>
        /// Method to process root part.
        /// </summary>
        /// <param name="rootPartToProcess">Root part that needs to be processed.</param>
        /// <param name="streamWriter">StreamWriter object writes the data in file.</param>
        private void ProcessRootPart(IPart rootPartToProcess, StreamWriter streamWriter)
        {
            // When nothing under the root counts as an Icepak body, only the placeholder cabinet
            // is written and no bodies or part blocks follow.
            if (!FindFixHelper.AnyIcepakBodies(rootPartToProcess))
            {
                // For empty cabinet
                writeEmptyCabinet(streamWriter);
                return;
            }
            else
            {
                // ComputeAndWriteCabinet measures the bodies under designContext.RootPart, the
                // same root the flat export measures.
                ComputeAndWriteCabinet(streamWriter);
            }

            // The root's own bodies come first at indent depth 0, with no enclosing part block
            // around them.
            foreach (INominalBody nominalBody in rootPartToProcess.Bodies)
            {
                ProcessBody(nominalBody, streamWriter, 0);
            }

            // Child components follow the root's own bodies, each in its own part block, with the
            // first level of part lines at depth 0.
            TraverseComponentRecursively(rootPartToProcess, streamWriter, 0);
        }

        /// <summary>
        /// Method to traverse part recursively.
        /// </summary>
        /// <param name="part">Part that needs to be traversed.</param>
        /// <param name="streamWriter">StreamWriter object that writes in a file.</param>
        /// <param name="numTabsIndent">Number of tabs to indent the part info while writing in the file.</param>
        private void TraverseComponentRecursively(IPart part, StreamWriter streamWriter, int numTabsIndent)
        {
            // Components are visited in the order part.Components yields them. A component gets a
            // part block only when AnyIcepakBodies reports one for its source occurrence, so
            // branches without such bodies leave no trace in the file.
            foreach (IComponent component in part.Components)
            {
                if (FindFixHelper.AnyIcepakBodies(component.SourceOccurrence))
                {
                    // The part's own lines use numTabsIndent tabs, while its bodies and child
                    // components use one more; for example at depth 1 the part line starts with
                    // one tab and its bodies' object lines with two.
                    string numTabIndents = CreateIndentString(numTabsIndent);
                    WriteComponentStart(component, streamWriter, numTabIndents);
                    foreach (INominalBody nominalBody in component.SourceOccurrence.Bodies)
                    {
                        ProcessBody(nominalBody, streamWriter, numTabsIndent + 1);
                    }

                    // Recursing before WritePartEnd places nested components inside this part's
                    // contents, so each component's start and end lines pair up around everything
                    // below it.
                    TraverseComponentRecursively(component.SourceOccurrence, streamWriter, numTabsIndent + 1);
                    WritePartEnd(streamWriter, numTabIndents);
                }
            }
        }

        /// <summary>
        /// Method to process bodies of part.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object to write into the file.</param>
        /// <param name="part">Part whose bodies need to be processed.</param>
        /// <param name="numTabsIndent">Number of tabs to indent the file while writing into the file.</param>
        private void ProcessPartBodies(StreamWriter streamWriter, IPart part, int numTabsIndent)
        {
            // A part occurrence lists its bodies through IPartOcc.Bodies and other parts through
            // IPart.Bodies. Both branches skip suppressed bodies and write the rest one level
            // deeper than numTabsIndent.
            IPartOcc partOcc = part as IPartOcc;
            if (partOcc != null)
            {
                foreach (INominalBody nominalBody in partOcc.Bodies)
                {
                    if (!SuppressAttributeHelper.IsSuppressed(nominalBody))
                    {
                        ProcessBody(nominalBody, streamWriter, numTabsIndent + 1);
                    }
                }
            }
            else
            {
                foreach (var item in part.Bodies)
                {
                    if (!SuppressAttributeHelper.IsSuppressed(item))
                    {
                        ProcessBody(item, streamWriter, numTabsIndent + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Method to process nominal bodies.
        /// </summary>
        /// <param name="nomBody">Nominal body to process.</param>
        /// <param name="streamWriter">StreamWriter object to process the nominal body.</param>
        /// <param name="numTabsIndent">Number of tabs to indent the file while writing into the file.</param>
        private void ProcessBody(INominalBody nomBody, StreamWriter streamWriter, int numTabsIndent)
        {
            // Suppressed or invalid bodies produce no output at all, matching the filters the flat
            // export applies before writing.
            bool isSuppressed = SuppressAttributeHelper.IsSuppressed(nomBody);
            if (!FindFixHelper.IsValidIcepakBody(nomBody) || isSuppressed)
            {
                return;
            }

            string numTabIndents = CreateIndentString(numTabsIndent);
            IIcepakBodyAspect icepakBodyAspect;
            // The aspect supplies object type, geometry type and free area ratio; a body without
            // one is skipped.
            if (IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out icepakBodyAspect))
            {
                // Same header, shape, grille and end order as the flat export, with each line
                // prefixed by the indent string.
                WriteObjectStart(streamWriter, nomBody, icepakBodyAspect.ObjectType, numTabIndents);

                if (icepakBodyAspect.ObjectType == IcepakObjectType.Pcb)
                {
                    WritePCBGeometry(streamWriter, icepakBodyAspect.GeometryType, nomBody, numTabIndents);
                }
                else
                {
                    WriteGeometry(streamWriter, icepakBodyAspect.GeometryType, nomBody, icepakBodyAspect.ObjectType, numTabIndents);
                }

                if (icepakBodyAspect.ObjectType == IcepakObjectType.Grille)
                {
                    WriteGrilleSpecification(streamWriter, nomBody, icepakBodyAspect.FreeAreaRatio, numTabIndents);
                }

                WriteObjectEnd(streamWriter, numTabIndents);
            }
        }

        /// <summary>
        /// Method to write the start format of a part.
        /// </summary>
        /// <param name="part">Part whose start format needs to be written.</param>
        /// <param name="streamWriter">StreamWriter object can write into the file.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WritePartStart(IPart part, StreamWriter streamWriter, string indentString)
        {
            // Opens a container object named after the part, with a fixed placeholder shape. The
            // caller must later call WritePartEnd, which closes both the contents section and the
            // object.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "object part {{{0}}}", CaptionHelper.GetName(part, true)));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcurrent_genus default"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape body_shape shape_container"));
            // These setval values are constants and do not depend on the part's geometry; doubled
            // braces make string.Format emit literal braces.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval position {{0 0 0}} scale {{1}} rot_axis {{-1}} rot_degrees {{0}} mirror {{-1}} minx_slack {{0}} miny_slack {{0}} minz_slack {{0}} maxx_slack {{0}} maxy_slack {{0}} maxz_slack {{0}} ns_bbmin {{0 0 0}} ns_bbmax {{1 1 1}}"));
            // This setunits line carries only the outer indent, unlike the tab-indented lines
            // around it.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "setunits xp {0} yp {1} zp {2}", units, units, units));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tis_container 1"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcurrent_stype container"));
            // The embedded newline leaves a blank line after "contents" before the first child
            // object.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcontents\n"));
        }

        /// <summary>
        /// Method to write the start format of a component.
        /// </summary>
        /// <param name="component">Component whose start format needs to be written.</param>
        /// <param name="streamWriter">StreamWriter object can write into the file.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteComponentStart(IComponent component, StreamWriter streamWriter, string indentString)
        {
            // Same container header as WritePartStart, but named after the component's source
            // occurrence.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "object part {{{0}}}", CaptionHelper.GetName(component.SourceOccurrence, true)));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcurrent_genus default"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape body_shape shape_container"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval position {{0 0 0}} scale {{1}} rot_axis {{-1}} rot_degrees {{0}} mirror {{-1}} minx_slack {{0}} miny_slack {{0}} minz_slack {{0}} maxx_slack {{0}} maxy_slack {{0}} maxz_slack {{0}} ns_bbmin {{0 0 0}} ns_bbmax {{1 1 1}}"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "setunits xp {0} yp {1} zp {2}", units, units, units));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tis_container 1"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcurrent_stype container"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcontents\n"));
        }

        /// <summary>
        /// Method to write the end format of part.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object can write into the file.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WritePartEnd(StreamWriter streamWriter, string indentString)
        {
            // Closes what WriteComponentStart or WritePartStart opened: first the contents
            // section, then the object, followed by a blank line.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend contents"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "end object\n"));
        }

        /// <summary>
        /// Create the string to print before each line to specify the hierarchy level.
        /// </summary>
        /// <param name="numTabs">Number of tabs to print before each line.</param>
        /// <returns>Returns string to print with each line.</returns>
        private string CreateIndentString(int numTabs)
        {
            // Builds the prefix by appending one tab per level; for example 3 gives three tabs,
            // and 0 or a negative count gives an empty string.
            string indentString = string.Empty;

            for (int i = 0; i < numTabs; i++)
            {
                indentString += "\t";
            }

            return indentString;
        }

        /// <summary>
        /// Method to calculate cabinet bounding box and write its format in the file.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object can write into the file.</param>
        private void ComputeAndWriteCabinet(StreamWriter streamWriter)
        {
            // Same collection and validity filtering as ExportIcepakModelFile, so both exports
            // size the cabinet the same way from designContext.RootPart.
            Collections.Set<INominalBody> nominalBodies =
                new Collections.Set<INominalBody>(
                    Collections.Walk.Filter(
                        designContext.RootPart.WalkAllBodies,
                        nomBody =>
                        !SuppressAttributeHelper.IsSuppressed(nomBody) &&
                        IcepakBodyHelper.IsIcepakBody(nomBody)));

            List<INominalBody> validNominalBodies = new List<INominalBody>();

            foreach (INominalBody nominalBody in nominalBodies)
            {
                if (FindFixHelper.IsValidIcepakBody(nominalBody))
                {
                    validNominalBodies.Add(nominalBody);
                }
            }

            // With no valid bodies this method writes nothing, so the cabinet block is then absent
            // from the output.
            if (validNominalBodies.Count > 0)
            {
                Box totalBox = default(Box);
                foreach (INominalBody validNominalBody in validNominalBodies)
                {
                    Matrix parentMatrix = FindFixHelper.GetParentMatrices(validNominalBody, new List<Matrix>());
                    parentMatrix = Matrix.Identity;
                    // Boxes are united with the identity matrix, as in the flat export.
                    totalBox = Box.Unite(totalBox, validNominalBody.GetBoundingBox(parentMatrix));
                }

                WriteCabinet(streamWriter, totalBox);
            }
        }

        /// <summary>
        /// Method to write the format of the cabinet OD in the file.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object can write into the file.</param>
        /// <param name="box">Cabinet bounding box.</param>
        private void WriteCabinet(StreamWriter streamWriter, Box box)
        {
            // Minimum corner values are divided by the scale factor with no padding.
            double minx = box.Min.X / smallUnitsScaleFactor;
            double miny = box.Min.Y / smallUnitsScaleFactor;
            double minz = box.Min.Z / smallUnitsScaleFactor;
            // The maximum corner is padded by 1e-06 in model units before scaling; for example a
            // max X of 0.1 is written as 0.100001 with factor 1 and as 0.000100001 with factor
            // 1000.
            double maxx = (box.Max.X + 1e-06) / smallUnitsScaleFactor;
            double maxy = (box.Max.Y + 1e-06) / smallUnitsScaleFactor;
            double maxz = (box.Max.Z + 1e-06) / smallUnitsScaleFactor;

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "object domain cabinet.1"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "\tcurrent_genus default"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\tshape body_shape shape_hexa"));
            // diff is max minus min per axis after padding and scaling, so it comes out 1e-06 /
            // smallUnitsScaleFactor larger than the unpadded size.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\tsetval point1 {{{0} {1} {2}}} \tpoint2 {{{3} {4} {5}}} \tdiff {{{6} {7} {8}}} \tvolume_flag {{1}} diff_flag {{0}} offset {{0.000000 0.000000 0.000000}}", minx, miny, minz, maxx, maxy, maxz, maxx - minx, maxy - miny, maxz - minz));
            // All twelve offset, start, end and diff fields carry the same units word.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\t\tsetunits xoff {0} yoff {1} zoff {2} \txs {3} ys {4} zs {5} \txe {6} ye {7} ze {8} \txd {9} yd {10} zd {11} ", units, units, units, units, units, units, units, units, units, units, units, units));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\tend shape"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "\tcurrent_stype hexa"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "\tcreationorder 1"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "end object\n"));
        }

        /// <summary>
        /// Method to write cabinet format if there is no valid nominal body for Icepak.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object to write into the file.</param>
        private void writeEmptyCabinet(StreamWriter streamWriter)
        {
            // Placeholder cabinet with no shape, written when there is nothing to size it by. It
            // keeps the same object name and creation order as the sized cabinet.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "object domain cabinet.1"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\tcurrent_genus default"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\tshape body_shape shape_none"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\tend shape"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "\t\tcurrent_stype none"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, " \t\tcreationorder 1"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "end object\n"));
        }

        /// <summary>
        /// Method to write the start of a object in the file.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object to write into the file.</param>
        /// <param name="nomBody">Nominal body whose format needs to be started with.</param>
        /// <param name="objectType">Icepak object type of the nominal body.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteObjectStart(StreamWriter streamWriter, INominalBody nomBody, IcepakObjectType objectType, string indentString = "")
        {
            IcepakObjectType tempObjectType = objectType;
            string bodyId = string.Empty;
            // Occurrence bodies get an id made by joining the ids of each instance on the path to
            // the master, then the master's own id; for example ids printing as 12, 7 and 3 give
            // "1273". Any other body uses its own id.
            if (nomBody is IOccurrence)
            {
                IOccurrence tempInstance = nomBody as IOccurrence;
                IList<IInstance> instancePath = tempInstance.PathToMaster;
                IEvaluation evaluate = tempInstance.Master;
                foreach (var item in instancePath)
                {
                    bodyId += item.Id.ToString();
                }

                bodyId += evaluate.Id.ToString();
            }
            else
            {
                bodyId = nomBody.Id.ToString();
            }

            // The switch picks the object keyword and two flags. writeSolidMaterial adds default
            // material and solid block lines, and writeCadShape declares a CAD shape. Plain Block
            // gets material only, while each Cad type gets both.
            string objectKeyword;
            bool writeSolidMaterial = false;
            bool writeCadShape = false;
            switch (tempObjectType)
            {
                case IcepakObjectType.Block:
                    objectKeyword = "block";
                    writeSolidMaterial = true;
                    break;
                case IcepakObjectType.Grille:
                    objectKeyword = "ventres";
                    break;
                case IcepakObjectType.Opening:
                    objectKeyword = "opening";
                    break;
                case IcepakObjectType.Pcb:
                    objectKeyword = "pcb";
                    break;
                case IcepakObjectType.Plate:
                    objectKeyword = "plate";
                    break;
                case IcepakObjectType.Resistance:
                    objectKeyword = "resistance";
                    break;
                case IcepakObjectType.Source:
                    objectKeyword = "source";
                    break;
                case IcepakObjectType.Wall:
                    objectKeyword = "wall";
                    break;
                case IcepakObjectType.Fan:
                    objectKeyword = "fan";
                    break;
                case IcepakObjectType.Enclosure:
                    objectKeyword = "enclosure";
                    break;
                case IcepakObjectType.CadBlock:
                    // A CAD block is written as a block when its modeler body is closed and as a
                    // plate otherwise, using the body's own closed-body flag.
                    bool isClosedBody = ((IBodyWithFacesInternal)((IBodyForm)nomBody.Form).Body).IsClosedBody;
                    objectKeyword = isClosedBody ? "block" : "plate";
                    writeSolidMaterial = true;
                    writeCadShape = true;
                    break;
                case IcepakObjectType.CadSource:
                    objectKeyword = "source";
                    writeSolidMaterial = true;
                    writeCadShape = true;
                    break;
                case IcepakObjectType.CadGrille:
                    objectKeyword = "ventres";
                    writeSolidMaterial = true;
                    writeCadShape = true;
                    break;
                case IcepakObjectType.CadOpening:
                    objectKeyword = "opening";
                    writeSolidMaterial = true;
                    writeCadShape = true;
                    break;
                case IcepakObjectType.CadWall:
                    objectKeyword = "wall";
                    writeSolidMaterial = true;
                    writeCadShape = true;
                    break;
                case IcepakObjectType.CadResistance:
                    objectKeyword = "resistance";
                    writeSolidMaterial = true;
                    writeCadShape = true;
                    break;
                // For any object type not listed above, no header lines are written here.
                default:
                    return;
            }

            // The tripled braces wrap the name in literal braces, so a body named Board is written
            // as {Board}.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "object {0} {{{1}}}", objectKeyword, CaptionHelper.GetName(nomBody, true)));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tbody_id {0}", bodyId));

            if (writeSolidMaterial)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tsolid_material default"));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tall_material default"));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tblock_type solid"));
            }

            if (writeCadShape)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape body_shape shape_cad"));
            }

            // Enclosures get an internal genus and no shape type at this point; their geometry
            // lines come later from WriteGeometry.
            if (tempObjectType == IcepakObjectType.Enclosure)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcurrent_genus internal"));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcurrent_stype none"));
            }
        }

        /// <summary>
        /// Method to write end format of the nominal body.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object can write in the file.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteObjectEnd(StreamWriter streamWriter, string indentString = "")
        {
            // The embedded newline leaves a blank line between consecutive objects.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "end object\n"));
        }

        /// <summary>
        /// Method to write geometry format of the nominal body.
        /// </summary>
        /// <param name="stWriter">StreamWriter object can write in the file.</param>
        /// <param name="geomType">Geometry type of the valid body.</param>
        /// <param name="nomBody">Nominal body whose geometry needs to be specified.</param>
        /// <param name="objectType">Object type of the nominal body.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteGeometry(StreamWriter stWriter, IcepakGeometryType geomType, INominalBody nomBody, IcepakObjectType objectType, string indentString = "")
        {
            // Dispatches on geometry type to one writer, each of which prefixes its lines with
            // indentString. Invalid and any unlisted geometry type write no shape lines.
            switch (geomType)
            {
                case IcepakGeometryType.AxisAlgnRect:
                    WriteAxisAlignedRectangle(stWriter, nomBody, indentString);
                    break;
                case IcepakGeometryType.Circle:
                    WriteCircle(stWriter, nomBody, indentString);
                    break;
                case IcepakGeometryType.InclRect:
                    WriteInclinedRectangle(stWriter, nomBody, indentString);
                    break;
                case IcepakGeometryType.Polygon:
                    WritePolygon(stWriter, nomBody, indentString);
                    break;
                case IcepakGeometryType.AxisAlgnBox:
                    WriteAxisAlignedBox(stWriter, nomBody, indentString);
                    break;
                // Four cylinder-like types share WriteCylinder, which reads a second radius pair
                // only for the fillet and tapered hole types.
                case IcepakGeometryType.Cylinder:
                case IcepakGeometryType.RoundHole:
                case IcepakGeometryType.HoleFilletAllEdges:
                case IcepakGeometryType.HoleTapered:
                    WriteCylinder(stWriter, nomBody, geomType, indentString);
                    break;
                case IcepakGeometryType.Ellipsoid:
                    WriteEllipsoid(stWriter, nomBody, indentString);
                    break;
                case IcepakGeometryType.EllipticCylinder:
                    WriteEllipticalCylinder(stWriter, nomBody, indentString);
                    break;
                // Planar 3D bodies become an extruded polygon, except enclosures, which are
                // written as a shelled box in the same way as ThickBox.
                case IcepakGeometryType.ThreeDPlnr:
                    if (objectType != IcepakObjectType.Enclosure)
                    {
                        Write3DPolygon(stWriter, nomBody, indentString);
                    }
                    else
                    {
                        WriteShelledBox(stWriter, nomBody, indentString);
                    }

                    break;
                case IcepakGeometryType.ThickBox:
                    WriteShelledBox(stWriter, nomBody, indentString);
                    break;
                // The five mesh-based types all go through WriteTetMesh and differ only in the
                // facet quality value handed on to IcepakFacets.
                case IcepakGeometryType.CADModel:
                    WriteTetMesh(stWriter, nomBody, 3, indentString);
                    break;
                case IcepakGeometryType.CADSheetMetal:
                    WriteTetMesh(stWriter, nomBody, 1, indentString);
                    break;
                case IcepakGeometryType.SheetMetal:
                    WriteTetMesh(stWriter, nomBody, 2, indentString);
                    break;
                case IcepakGeometryType.ENCrect:
                    WriteTetMesh(stWriter, nomBody, 4, indentString);
                    break;
                case IcepakGeometryType.SQUareENCrect:
                    WriteTetMesh(stWriter, nomBody, 5, indentString);
                    break;
                case IcepakGeometryType.Fan:
                    WriteFan(stWriter, nomBody, indentString);
                    break;
                case IcepakGeometryType.Invalid:
                    break;
            }
        }

        /// <summary>
        /// Method to write axis aligned rectangle geometry format.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object to write into the file.</param>
        /// <param name="nomBody">Nominal body whose rectangle geometry need to be written.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteAxisAlignedRectangle(StreamWriter streamWriter, INominalBody nomBody, string indentString)
        {
            // Only slots 0 to 6 of the 15 filled by GetRectangleData are read here.
            double[] rectData = new double[15];
            GetRectangleData(nomBody, ref rectData);

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape body_shape shape_quad"));
            // point1 and point2 are the scaled box corners, diff is their difference and plane is
            // the locked axis from rectData[6]; for example min (0, 0, 5) and max (2, 3, 5) give
            // diff {2 3 0} and plane 2.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval point1 {{{0} {1} {2}}} \tpoint2 {{{3} {4} {5}}} \tdiff {{{6} {7} {8}}} \tvolume_flag {{0}} split_flag {{16}} plate_flag {{0}} diff_flag {{0}} plane {{{9}}} iradius {{0}} thickness {{0}}", rectData[0], rectData[1], rectData[2], rectData[3], rectData[4], rectData[5], rectData[3] - rectData[0], rectData[4] - rectData[1], rectData[5] - rectData[2], rectData[6]));
            // Unit tags are written unless the unit word is "m"; without them each coordinate
            // field is left untagged.
            if (!units.Equals("m"))
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetunits ys {0} yd {1} ye {2} xs {3} xd {4} xe {5} zs {6} zd {7} ze {8}", units, units, units, units, units, units, units, units, units));
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));
        }

        /// <summary>
        /// Method to write inclined rectangle of a nominal body.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object to write into the file.</param>
        /// <param name="nomBody">Nominal body to whose rectangle geometry needs to be written.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteInclinedRectangle(StreamWriter streamWriter, INominalBody nomBody, string indentString)
        {
            // rectData[6] holds the locked axis or an edge direction index, and rectData[7] holds
            // +1 or -1 when an inclined edge was found, otherwise 0 from the new array.
            double[] rectData = new double[15];
            GetRectangleData(nomBody, ref rectData);
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape body_shape shape_incline"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval point1 {{{0} {1} {2}}} \tpoint2 {{{3} {4} {5}}} \tdiff {{{6} {7} {8}}} \tdiff2 {{0.0 0.0 0.0}} \tvolume_flag {{0}} diff_flag {{0}} axis {{{9}}} rotate_sign {{{10}}} rotate_angle {{0}} thickness {{0}} coord_system {{global}} offset {{0.000000 0.000000 0.000000}}", rectData[0], rectData[1], rectData[2], rectData[3], rectData[4], rectData[5], rectData[3] - rectData[0], rectData[4] - rectData[1], rectData[5] - rectData[2], rectData[6], rectData[7]));
            if (!units.Equals("m"))
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetunits xs {0} ys {1} zs {2} xe {3} ye {4} ze {5}", units, units, units, units, units, units));
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));
        }

        /// <summary>
        /// Method to write axis aligned shape of a nominal body except for a rectangle.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object to write into the file.</param>
        /// <param name="nomBody">Nominal body whose aligned shape needs to be written.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteAxisAlignedBox(StreamWriter streamWriter, INominalBody nomBody, string indentString)
        {
            // The body's copy is transformed by the parent matrices and then boxed with the
            // identity matrix, giving the box in the coordinates its parents place it in.
            Box box = default(Box);
            Matrix parentMatrix = FindFixHelper.GetParentMatrices(nomBody, new List<Matrix>());

            var body = ((IBodyForm)nomBody.Form).Body.Copy();
            body.Transform(parentMatrix);
            box = body.GetBoundingBox(Matrix.Identity);

            // The box's first and eighth corners give point1 and point2, and diff is point2 minus
            // point1 per axis after scaling.
            Point3D point1 = box.Corners[0];
            Point3D point2 = box.Corners[7];

            double x1 = point1.X / smallUnitsScaleFactor;
            double y1 = point1.Y / smallUnitsScaleFactor;
            double z1 = point1.Z / smallUnitsScaleFactor;
            double x2 = point2.X / smallUnitsScaleFactor;
            double y2 = point2.Y / smallUnitsScaleFactor;
            double z2 = point2.Z / smallUnitsScaleFactor;

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape body_shape shape_hexa"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval point1 {{{0} {1} {2}}} \tpoint2 {{{3} {4} {5}}} \tdiff {{{6} {7} {8}}} \tvolume_flag {{1}} diff_flag {{0}}", x1, y1, z1, x2, y2, z2, x2 - x1, y2 - y1, z2 - z1));
            if (!units.Equals("m"))
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetunits xs {0} xe {1} ys {2} ye {3} zs {4} ze {5}", units, units, units, units, units, units));
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));
        }

        /// <summary>
        /// Method to write circle geometry format.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object to write into the file.</param>
        /// <param name="nomBody">Nominal body whose geometry is cicle needs to be written.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteCircle(StreamWriter streamWriter, INominalBody nomBody, string indentString)
        {
            // Only bodies with one or two edges are written; zero edges or more than two return
            // before any line is written, leaving the object without a shape block.
            IList<INominalEdge> modelerEdges = nomBody.Edges.ToList();
            if (modelerEdges.Count > 2 || modelerEdges.Count <= 0)
            {
                return;
            }

            // Only the first edge is read; its circle supplies both center and radius, each
            // divided by the scale factor.
            IEdge modelerEdge = modelerEdges[0].ModelerEdge;
            var circle = modelerEdge.GetGeometry<ICircle>();
            double radius = circle.Radius / smallUnitsScaleFactor;
            Point3D origin = circle.Origin;
            double x = origin.X / smallUnitsScaleFactor;
            double y = origin.Y / smallUnitsScaleFactor;
            double z = origin.Z / smallUnitsScaleFactor;

            // The value stays -1 when the edge is not a planar circle. Otherwise the plane normal
            // gives 0, 1 or 2 when only its X, Y or Z component exceeds the tolerance, and 3 for a
            // tilted plane; for example a normal of (0, 0, -1) gives 2.
            int circlePlane = -1;
            IPlane plane;
            if (TrimmedCurve.GetCurveType(modelerEdge) == CurveType.Circle && TrimmedCurve.IsPlanarTrimmedCurve(modelerEdge, out plane))
            {
                double tolerance = 1e-5;

                double dirStartX = System.Math.Abs(plane.DirZ.X);
                double dirStartY = System.Math.Abs(plane.DirZ.Y);
                double dirStartZ = System.Math.Abs(plane.DirZ.Z);

                if (dirStartX > tolerance && dirStartY <= tolerance && dirStartZ <= tolerance)
                {
                    circlePlane = 0;
                }
                else if (dirStartX <= tolerance && dirStartY > tolerance && dirStartZ <= tolerance)
                {
                    circlePlane = 1;
                }
                else if (dirStartX <= tolerance && dirStartY <= tolerance && dirStartZ > tolerance)
                {
                    circlePlane = 2;
                }
                else
                {
                    circlePlane = 3;
                }
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape body_shape shape_circ"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval center {{{0} {1} {2}}} \tplane {{{3}}} \tradius {{{4}}} \tiradius {{0}}", x, y, z, circlePlane, radius));
            if (!units.Equals("m"))
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetunits radius {0} yc {1} zc {2} xc {3}", units, units, units, units));
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));
        }

        /// <summary>
        /// Method to write cylindrical shape of a nominal body.
        /// </summary>
        /// <param name="streamWriter">StreamWriter Object to write into file.</param>
        /// <param name="nomBody">Nominal Body to whose shape needs to be written.</param>
        /// <param name="geomType">Geometry type of the nominal body.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteCylinder(StreamWriter streamWriter, INominalBody nomBody, IcepakGeometryType geomType, string indentString)
        {
            // GetCylinderData fills the 15 slots: 0 to 2 are axis flags, 3 to 5 the center, 6 to 9
            // the two radius pairs and 10 the height.
            double[] cylData = new double[15];
            GetCylinderData(nomBody, ref cylData);

            // pole1 holds the three axis flags rather than a point; the first positive flag picks
            // the axis below.
            Point3D pole1 = new Point3D(cylData[0], cylData[1], cylData[2]);
            Point3D center = new Point3D(cylData[3], cylData[4], cylData[5]);

            double[] radius = new double[2];
            double[] iRadius = new double[2];
            radius[0] = cylData[6];
            iRadius[0] = cylData[7];
            int sflag5 = 0;
            // Only fillet and tapered holes write a second radius pair and set changes to 1;
            // otherwise radius2 and iradius2 stay 0 from the new arrays.
            if (geomType == IcepakGeometryType.HoleFilletAllEdges || geomType == IcepakGeometryType.HoleTapered)
            {
                radius[1] = cylData[8];
                iRadius[1] = cylData[9];
                sflag5 = 1;
            }

            double height = cylData[10];

            Point3D center2 = new Point3D(0, 0, 0);
            int plane = 0;
            // center2 is center moved by height along the flagged axis; for example center (1, 2,
            // 0), height 5 and the Z flag give center2 (1, 2, 5) and plane 2. With no flag set the
            // Z branch is taken.
            if (pole1[0] > 0)
            {
                center2[0] = center[0] + height;
                center2[1] = center[1];
                center2[2] = center[2];
                plane = 0;
            }
            else if (pole1[1] > 0)
            {
                center2[0] = center[0];
                center2[1] = center[1] + height;
                center2[2] = center[2];
                plane = 1;
            }
            else
            {
                center2[0] = center[0];
                center2[1] = center[1];
                center2[2] = center[2] + height;
                plane = 2;
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape body_shape shape_cyl"));
            // The setval line ends with an embedded newline, so a blank line follows it before the
            // unit tags.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval center {{{0} {1} {2}}} center2 {{{3} {4} {5}}} volume_flag {{1}} changes {{{6}}} plane {{{7}}} radius {{{8}}} iradius {{{9}}} radius2 {{{10}}} iradius2 {{{11}}} height {{{12}}} start_angle {{0}} end_angle {{0}} coord_system {{global}} offset {{0.000000 0.000000 0.000000}}\n", center[0], center[1], center[2], center2[0], center2[1], center2[2], sflag5, plane, radius[0], iRadius[0], radius[1], iRadius[1], height));
            if (!units.Equals("m"))
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetunits radius {0} height {1} yc {2} iradius {3} xc {4} zc {5}", units, units, units, units, units, units));
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));
        }

        /// <summary>
        /// Method to write polgonal shape of a nominal body.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object can write into the file.</param>
        /// <param name="nomBody">Nominal body whose shape needs to be written.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WritePolygon(StreamWriter streamWriter, INominalBody nomBody, string indentString)
        {
            int plane = 0;
            // Each laminar edge of a sheet polygon gives one vertex, so the edge count is used as
            // the vertex count; for example a pentagon sheet has five laminar edges and five
            // vertices.
            ICollection<IEdge> modelerEdges = ((IBodyWithFacesInternal)((IBodyForm)nomBody.Form).Body).GetLaminarEdges();
            int numOfVertices = modelerEdges.Count;

            // The polygon's plane comes from the axis along which the transformed copy's box is
            // flat.
            Matrix parentMatrix = FindFixHelper.GetParentMatrices(nomBody, new List<Matrix>());
            var body = ((IBodyForm)nomBody.Form).Body.Copy();
            body.Transform(parentMatrix);
            Box bodyBbox = body.GetBoundingBox(Matrix.Identity);

            if (System.Math.Abs(bodyBbox.Min.X - bodyBbox.Max.X) < Accuracy.LengthAccuracy)
            {
                // YZ Plane
                plane = 0;
            }
            else if (System.Math.Abs(bodyBbox.Min.Y - bodyBbox.Max.Y) < Accuracy.LengthAccuracy)
            {
                // ZX Plane
                plane = 1;
            }
            else if (System.Math.Abs(bodyBbox.Min.Z - bodyBbox.Max.Z) < Accuracy.LengthAccuracy)
            {
                // XY Plane
                plane = 2;
            }
            else
            {
                // Icepak doesn't support non axis aligned planes for polygon
                return;
            }

            // Three doubles per vertex: x, y and z in that order.
            int dataSize = modelerEdges.Count * 3;
            double[] polygonData = new double[dataSize];
            // GetPolygonData fills the array in the order it walks around the boundary.
            GetPolygonData(nomBody, ref dataSize, ref polygonData);

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape body_shape shape_polygon"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval nverts {0}", numOfVertices));
            // Vertices follow on the same text line as this setval, each as vertN {x y z} numbered
            // from 1; the newline is written only after the last one.
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval volume_flag {{0}} split_flag {{0}} changes {{0}} nverts {{{0}}} plane {{{1}}} height {{0.0}} coord_system {{global}}", numOfVertices, plane));
            for (int i = 0; i < numOfVertices; i++)
            {
                streamWriter.Write(string.Format(CultureInfo.InvariantCulture, indentString + "\tvert{0} {{{1} {2} {3}}}", i + 1, polygonData[i * 3], polygonData[(i * 3) + 1], polygonData[(i * 3) + 2]));
            }

            // The indent is written before the closing newline, so it lands at the end of the
            // vertex line rather than at the start of the next.
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, indentString + "\n"));

            // The matching unit tags name each vertex coordinate x1, y1, z1 and so on, again all
            // on one line.
            if (!units.Equals("m"))
            {
                streamWriter.Write(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetunits xoff {0} yoff {1} zoff {2} height {3}", units, units, units, units));
                for (int i = 0; i < numOfVertices; i++)
                {
                    streamWriter.Write(string.Format(CultureInfo.InvariantCulture, indentString + "\tx{0} {1} y{2} {3} z{4} {5}", i + 1, units, i + 1, units, i + 1, units));
                }

                streamWriter.Write(string.Format(CultureInfo.InvariantCulture, indentString + "\n"));
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));
        }

        /// <summary>
        /// Method to write polygonal shape of any orientation.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object can write into the file.</param>
        /// <param name="nomBody">Nominal body whose shape needs to be written.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void Write3DPolygon(StreamWriter streamWriter, INominalBody nomBody, string indentString)
        {
            // A prism over an n-sided polygon has 3n edges, so integer division by 3 gives n; for
            // example a triangular prism's 9 edges give 3 vertices.
            int numOfVertices = nomBody.Edges.Count / 3;
            int dataSize = numOfVertices * 3;
            double[] polygon3DData = new double[dataSize];
            int plane = -1;
            double height = 0;
            // Get3DPolygonData fills plane, height and the vertices of one end face in the
            // caller's arrays.
            Get3DPolygonData(nomBody, ref plane, ref height, ref dataSize, ref polygon3DData);
            
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape body_shape shape_polygon"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval nverts {0}", numOfVertices));
            // Unlike WritePolygon, height here is the prism thickness from Get3DPolygonData,
            // signed by CheckForHeight.
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval volume_flag {{0}} split_flag {{0}} changes {{0}} nverts {{{0}}} plane {{{1}}} height {{{2}}} coord_system {{global}}", numOfVertices, plane, height));
            for (int i = 0; i < numOfVertices; i++)
            {
                streamWriter.Write(string.Format(CultureInfo.InvariantCulture, indentString + "\tvert{0} {{{1} {2} {3}}}", i + 1, polygon3DData[i * 3], polygon3DData[(i * 3) + 1], polygon3DData[(i * 3) + 2]));
            }

            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, indentString + "\n"));

            if (!units.Equals("m"))
            {
                streamWriter.Write(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetunits height {0}", units));
                for (int i = 0; i < numOfVertices; i++)
                {
                    streamWriter.Write(string.Format(CultureInfo.InvariantCulture, indentString + "\tx{0} {1} y{2} {3} z{4} {5}", i + 1, units, i + 1, units, i + 1, units));
                }

                streamWriter.Write(string.Format(CultureInfo.InvariantCulture, indentString + "\n"));
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));
        }

        /// <summary>
        /// Method to write ellipsoidal shape of a nominal body.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object to write into file.</param>
        /// <param name="nomBody">Nominal body to whose shape needs to be written.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteEllipsoid(StreamWriter streamWriter, INominalBody nomBody, string indentString)
        {
            Point3D pole1;
            Point3D pole2;
            Point3D diff;
            // GetEllipsoidData leaves all three points at zero when the first face is not
            // spherical.
            GetEllipsoidData(nomBody, out pole1, out pole2, out diff);

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape body_shape shape_sphere"));
            // The sphere is written through two opposite corners of its bounding cube; for example
            // center (0, 0, 0) and radius 1 give point1 (1, 1, 1), point2 (-1, -1, -1) and diff
            // (2, 2, 2).
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, indentString + "\t\t setval point1 {{{0} {1} {2}}}", pole1.X, pole1.Y, pole1.Z));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " point2 {{{0} {1} {2}}}", pole2.X, pole2.Y, pole2.Z));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " diff {{{0} {1} {2}}}", diff.X, diff.Y, diff.Z));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " volume_flag {{1}}"));
            // All eight sflag fields are written as 1 and are not derived from the body.
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " sflag000 {{1}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " sflag001 {{1}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " sflag010 {{1}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " sflag011 {{1}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " sflag100 {{1}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " sflag101 {{1}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " sflag110 {{1}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " sflag111 {{1}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, "\n"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));
        }

        /// <summary>
        /// Method to write elliptical cylindrical shape of a nominal body.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object to write into the file.</param>
        /// <param name="nomBody">Nominal body whose shape needs to be written.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteEllipticalCylinder(StreamWriter streamWriter, INominalBody nomBody, string indentString)
        {
            double[] cylData = new double[12];
            Direction dirX;
            Direction dirY;
            Direction dirZ;
            // cylData slots are 0 to 2 axis flags, 3 to 5 the origin of one end ellipse, 6 to 8
            // the origin of the other end, 9 the major radius, 10 the minor radius and 11 the
            // height; dirX to dirZ are the ellipse frame axes.
            GetEllipticalCylinderData(nomBody, ref cylData, out dirX, out dirY, out dirZ);
            Point3D radVec;
            Point3D oRadVec;
            // When the ellipse frame's axes point along the two axes across the cylinder, the
            // major radius goes to radVec and the minor to oRadVec, otherwise they swap; for
            // example the X flag with frame axes along Y and Z, major 4 and minor 2, gives radvec
            // (0, 4, 0) and oradvec (0, 0, 2).
            if (cylData[0] == 1)
            {
                // dirX is the plane
                if (System.Math.Abs(dirY.Y) > 0.0 && System.Math.Abs(dirZ.Z) > 0.0)
                {
                    radVec = new Point3D(0, cylData[9], 0);
                    oRadVec = new Point3D(0, 0, cylData[10]);
                }
                else
                {
                    radVec = new Point3D(0, cylData[10], 0);
                    oRadVec = new Point3D(0, 0, cylData[9]);
                }
            }
            else if (cylData[1] == 1)
            {
                // dirY is the plane
                if (System.Math.Abs(dirX.X) > 0.0 && System.Math.Abs(dirZ.Z) > 0.0)
                {
                    radVec = new Point3D(cylData[9], 0, 0);
                    oRadVec = new Point3D(0, 0, cylData[10]);
                }
                else
                {
                    radVec = new Point3D(cylData[10], 0, 0);
                    oRadVec = new Point3D(0, 0, cylData[9]);
                }
            }
            else if (System.Math.Abs(dirX.X) > 0.0 && System.Math.Abs(dirY.Y) > 0.0)
            {
                // dirZ is the plane
                radVec = new Point3D(cylData[9], 0, 0);
                oRadVec = new Point3D(0, cylData[10], 0);
            }
            else
            {
                radVec = new Point3D(cylData[10], 0, 0);
                oRadVec = new Point3D(0, cylData[9], 0);
            }

            double radius = cylData[9] + (cylData[10] / 2);

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape body_shape shape_oval"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval center {{{0} {1} {2}}}", cylData[3], cylData[4], cylData[5]));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " center2 {{{0} {1} {2}}}", cylData[6], cylData[7], cylData[8]));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " radvec {{{0} {1} {2}}}", radVec.X, radVec.Y, radVec.Z));
            // radvec2 and oradvec2 repeat the first end's vectors, so both ends are written with
            // the same ellipse.
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " radvec2 {{{0} {1} {2}}}", radVec.X, radVec.Y, radVec.Z));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " oradvec {{{0} {1} {2}}}", oRadVec.X, oRadVec.Y, oRadVec.Z));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " oradvec2 {{{0} {1} {2}}}", oRadVec.X, oRadVec.Y, oRadVec.Z));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " iradvec {{0 0 0}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " iradvec2 {{0 0 0}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " ioradvec {{0 0 0}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " ioradvec2 {{0 0 0}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " volume_flag {{1}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " simplified {{0}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " radius {{{0}}}", radius));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " iradius {{0}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " radius2 {{{0}}}", radius));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " iradius2 {{0}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " sflag000 {{1}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " sflag001 {{1}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " sflag010 {{1}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, " sflag011 {{1}}"));
            streamWriter.Write(string.Format(CultureInfo.InvariantCulture, "\n"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));
        }

        /// <summary>
        /// Method to write grille specification format of a nominal body.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object to write into the file.</param>
        /// <param name="nomBody">Nominal body whose specification needs to be written.</param>
        /// <param name="freeAreaRatio">Free area ratio of the grille body.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteGrilleSpecification(StreamWriter streamWriter, INominalBody nomBody, double freeAreaRatio, string indentString = "")
        {
            // Only the first face decides the grille direction; its normal, with parent transforms
            // applied, sets exactly one of xvec, yvec and zvec to 1.
            IFace modelerFace = nomBody.Faces.GetFirstMember().ModelerFace;

            int xvec = 0;
            int yvec = 0;
            int zvec = 0;

            Matrix transform = FindFixHelper.GetParentMatrices(nomBody, new List<Matrix>());

            double accuracy = Accuracy.LengthAccuracy;
            switch (FindFixHelper.GetFaceNormalDirection(modelerFace, accuracy, transform))
            {
                case 0:
                    xvec = 1;
                    break;
                case 1:
                    yvec = 1;
                    break;
                case 2:
                    zvec = 1;
                    break;
                // A normal along no axis falls back to the Z flag, the same result as direction 2.
                default:
                    zvec = 1;
                    break;
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\txvec {0}", xvec));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tyvec {0}", yvec));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tzvec {0}", zvec));

            // A negative ratio is replaced by 0.5, so -1 becomes 0.5, while zero and positive
            // values pass through unchanged.
            if (freeAreaRatio < 0)
            {
                freeAreaRatio = 0.5;
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "\txratioq {0}", freeAreaRatio));
            // The coefficient is always written as 0.5, independent of the body.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "\txcoeffq {0}", 0.5));
        }
        
        /// <summary>
        /// Method to write PCB object format of the nominal body.
        /// </summary>
        /// <param name="stWriter">StreamWriter object can write in the file.</param>
        /// <param name="geomType">Geometry type of the valid body.</param>
        /// <param name="nomBody">Nominal body whose geometry needs to be specified.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WritePCBGeometry(StreamWriter stWriter, IcepakGeometryType geomType, INominalBody nomBody, string indentString = "")
        {
            // Only rectangle, box and planar 3D geometries produce PCB shape output; any other
            // type leaves the PCB object with its header and end lines only.
            switch (geomType)
            {
                case IcepakGeometryType.AxisAlgnRect:
                    WriteAxisAlignedRectangle(stWriter, nomBody, indentString);
                    break;
                case IcepakGeometryType.AxisAlgnBox:
                    WriteAxisAlignedBoxCompact(stWriter, nomBody, indentString);
                    break;
                case IcepakGeometryType.ThreeDPlnr:
                    Write3DPolygonCompact(stWriter, nomBody, indentString);
                    break;
            }
        }

        /// <summary>
        /// Method to write axis aligned box format of a nominal body.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object to write into the file.</param>
        /// <param name="nomBody">Nominal body whose bounding box need to be written.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteAxisAlignedBoxCompact(StreamWriter streamWriter, INominalBody nomBody, string indentString)
        {
            Matrix parentMatrix = FindFixHelper.GetParentMatrices(nomBody, new List<Matrix>());
            var body = ((IBodyForm)nomBody.Form).Body.Copy();
            body.Transform(parentMatrix);
            Box box = body.GetBoundingBox(Matrix.Identity);

            double minx = box.Min.X / smallUnitsScaleFactor;
            double miny = box.Min.Y / smallUnitsScaleFactor;
            double minz = box.Min.Z / smallUnitsScaleFactor;
            double maxx = box.Max.X / smallUnitsScaleFactor;
            double maxy = box.Max.Y / smallUnitsScaleFactor;
            double maxz = box.Max.Z / smallUnitsScaleFactor;

            double diffx = System.Math.Abs(minx - maxx);
            double diffy = System.Math.Abs(miny - maxy);
            double diffz = System.Math.Abs(minz - maxz);

            double sbth = 0;
            int plane = -1;

            // The thinnest extent becomes the board's plane and thickness sbth; for example
            // extents 100, 80 and 1.6 give plane 2 and sbth 1.6. A tie between X and Z or between
            // Y and Z resolves to Z.
            if (diffx < diffy)
            {
                if (diffx < diffz)
                {
                    sbth = diffx;
                    plane = 0;
                }
                else
                {
                    sbth = diffz;
                    plane = 2;
                }
            }
            else if (diffy < diffz)
            {
                sbth = diffy;
                plane = 1;
            }
            else
            {
                sbth = diffz;
                plane = 2;
            }

            // The chosen axis is collapsed so its start equals its end and its diff is 0, which
            // also leaves out that axis's xd, yd or zd line below.
            switch (plane)
            {
                case 0: maxx = minx; diffx = 0;
                    break;
                case 1: maxy = miny; diffy = 0;
                    break;
                case 2: maxz = minz; diffz = 0;
                    break;
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcurrent_stype hexa"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\txs {0}", minx));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\txe {0}", maxx));
            if (diffx != 0)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\txd {0}", diffx));
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tys {0}", miny));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tye {0}", maxy));
            if (diffy != 0)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tyd {0}", diffy));
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tzs {0}", minz));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tze {0}", maxz));
            if (diffz != 0)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tzd {0}", diffz));
            }

            // Only start and end values get unit tags here; diffs and sbth are written without
            // them.
            if (!units.Equals("m"))
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units xs {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units xe {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units ys {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units ye {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units zs {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units ze {0}", units));
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tplane {0}", plane));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tsbth {0}", sbth));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcurrent_genus compact"));
        }

        /// <summary>
        /// Method to write PCB polygon format of a nominal body.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object can write into the file.</param>
        /// <param name="nomBody">Nominal body whose polygon format needs to be written.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void Write3DPolygonCompact(StreamWriter streamWriter, INominalBody nomBody, string indentString)
        {
            // Same edge count rule as Write3DPolygon: a prism with 3n edges gives n vertices.
            int numOfVertices = nomBody.Edges.Count / 3;
            int dataSize = numOfVertices * 3;
            double[] polygon3DData = new double[dataSize];
            int plane = -1;
            double height = 0;
            Get3DPolygonData(nomBody, ref plane, ref height, ref dataSize, ref polygon3DData);
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshtype polygon"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcurrent_stype polygon"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tnverts {0}", numOfVertices));

            // Coordinates are grouped by axis: all x values first, then all y values, then all z
            // values, each numbered from 1.
            for (int i = 0; i < numOfVertices; i++)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tx{0} {1}", i + 1, polygon3DData[i * 3]));
            }

            for (int i = 0; i < numOfVertices; i++)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\ty{0} {1}", i + 1, polygon3DData[(i * 3) + 1]));
            }

            for (int i = 0; i < numOfVertices; i++)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tz{0} {1}", i + 1, polygon3DData[(i * 3) + 2]));
            }

            if (!units.Equals("m"))
            {
                for (int i = 0; i < numOfVertices; i++)
                {
                    streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units x{0} {1}", i + 1, units));
                    streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units y{0} {1}", i + 1, units));
                    streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units z{0} {1}", i + 1, units));
                }
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tplane {0}", plane));
            // The prism height from Get3DPolygonData is written as the board thickness sbth.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tsbth {0}", height));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcurrent_genus compact"));
        }

        /// <summary>
        /// Method to write tetrmesh shape of a nominal body.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object to write in the file.</param>
        /// <param name="nomBody">Nominal body whose mesh need to be written.</param>
        /// <param name="facetQuality">Facet quality of the mesh.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteTetMesh(StreamWriter streamWriter, INominalBody nomBody, int facetQuality, string indentString)
        {
            // An empty or all-whitespace name is replaced by "{}" for the surface name, while the
            // family field still uses the raw caption.
            string bodyname = CaptionHelper.GetName(nomBody, true);
            if (bodyname == string.Empty || bodyname.All(char.IsWhiteSpace))
            {
                bodyname = "{}";
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tbsplines surface"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\twrite_tetin_data"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\t\tdefine_surface family {0}46 name {1}", CaptionHelper.GetName(nomBody, true), bodyname));
            int numOfPoints = 0;
            int numOfTriangles = 0;

            Matrix parentMatrix = FindFixHelper.GetParentMatrices(nomBody, new List<Matrix>());
            IList<double> icepakPoints;
            IList<int> icepakTriangles;
            // IcepakFacets fills the point and triangle lists and their counts from the modeler
            // body, given the facet quality and the parent matrix.
            CopyTracker tracker = new CopyTracker(Modeler.TrackerOptions.Composite);
            ((ISolidBodyInternal)((IBodyForm)nomBody.Form).Body).IcepakFacets(tracker, facetQuality, parentMatrix, out numOfPoints, out icepakPoints, out numOfTriangles, out icepakTriangles);
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\t\tunstruct_mesh n_points {0} n_triangles {1}", numOfPoints, numOfTriangles));

            // Points come three doubles at a time and are scaled; for example list values 2000, 0
            // and 500 with factor 1000 print as 2, 0 and 0.5.
            for (int i = 0; i < icepakPoints.Count; i += 3)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\t\t\t{0}\t{1}\t {2}", icepakPoints[i] / smallUnitsScaleFactor, icepakPoints[i + 1] / smallUnitsScaleFactor, icepakPoints[i + 2] / smallUnitsScaleFactor));
            }

            // Triangles come three indices at a time and are written unscaled, since they refer to
            // points rather than lengths.
            for (int i = 0; i < icepakTriangles.Count; i += 3)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\t\t\t{0}\t{1}\t{2}", icepakTriangles[i], icepakTriangles[i + 1], icepakTriangles[i + 2]));
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\t\tend_tetin_data"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tend shape"));
        }

        /// <summary>
        /// Method to write fan shape of a nominal body.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object can write into the file.</param>
        /// <param name="nomBody">Nominal body whose format to be written.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteFan(StreamWriter streamWriter, INominalBody nomBody, string indentString)
        {
            // Fan parameters 
            Point3D cylinderCenter;
            double hubRadius;
            double shroudRadius;
            Direction alignment;
            Point3D caseMin;
            Point3D caseMax;
            double height;
            double caseSize;
            // When GetFanParameters cannot find both a hub and a shroud cylinder, radii, height
            // and case size stay zero, while caseMin and caseMax still come from the body's box.
            GetFanParameters(nomBody, out cylinderCenter, out hubRadius, out shroudRadius, out alignment, out caseMin, out caseMax, out height, out caseSize);
            cylinderCenter = new Point3D(cylinderCenter.X / smallUnitsScaleFactor, cylinderCenter.Y / smallUnitsScaleFactor, cylinderCenter.Z / smallUnitsScaleFactor);
            caseMin = new Point3D(caseMin.X / smallUnitsScaleFactor, caseMin.Y / smallUnitsScaleFactor, caseMin.Z / smallUnitsScaleFactor);
            caseMax = new Point3D(caseMax.X / smallUnitsScaleFactor, caseMax.Y / smallUnitsScaleFactor, caseMax.Z / smallUnitsScaleFactor);
            hubRadius = hubRadius / smallUnitsScaleFactor;
            shroudRadius = shroudRadius / smallUnitsScaleFactor;
            height = height / smallUnitsScaleFactor;
            caseSize = caseSize / smallUnitsScaleFactor;

            // Plane is computed based on fan alignment
            int plane = -1;
            // plane and hubCenter2 follow the fan axis, hubCenter2 being cylinderCenter moved by
            // height along it; for example center (0, 20, 20), height 10 and an X axis give plane
            // 0 and hubCenter2 (10, 20, 20). An axis along none of X, Y and Z leaves plane -1 and
            // hubCenter2 at the origin.
            Point3D hubCenter2 = Point3D.Origin;
            if (alignment == Direction.DirX || alignment == -Direction.DirX)
            {
                plane = 0;
                hubCenter2 = new Point3D(cylinderCenter.X + height, cylinderCenter.Y, cylinderCenter.Z);
            }

            if (alignment == Direction.DirY || alignment == -Direction.DirY)
            {
                plane = 1;
                hubCenter2 = new Point3D(cylinderCenter.X, cylinderCenter.Y + height, cylinderCenter.Z);
            }

            if (alignment == Direction.DirZ || alignment == -Direction.DirZ)
            {
                plane = 2;
                hubCenter2 = new Point3D(cylinderCenter.X, cylinderCenter.Y, cylinderCenter.Z + height);
            }

            // Four shape blocks follow in order: the case box, the fan disk, the hub cylinder and
            // the passage cylinder between hub and shroud.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape case_shape shape_hexa"));
            // The case, fan and hub values were divided by smallUnitsScaleFactor after they were
            // read, so they use the same units as the other shape writers.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tconfig -grid_length {{0 0 0}} -grid_height {{0 0 0 0 0 0}} -grid_ratio {{0 0 0 0 0 0}}"));
            double diffX = caseMax.X - caseMin.X;
            double diffY = caseMax.Y - caseMin.Y;
            double diffZ = caseMax.Z - caseMin.Z;
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval point1 {{{0} {1} {2}}} point2 {{{3} {4} {5}}} diff {{{6} {7} {8}}} volume_flag {{1}} diff_flag {{0}}", caseMin.X, caseMin.Y, caseMin.Z, caseMax.X, caseMax.Y, caseMax.Z, diffX, diffY, diffZ));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape fan_shape shape_circ"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tconfig -grid_length {{0.0}}"));
            // The disk's outer radius is the shroud radius and its inner radius the hub radius.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval center {{{0} {1} {2}}} split_flag {{16}} plane {{{3}}} radius {{{4}}} iradius {{{5}}}", cylinderCenter.X, cylinderCenter.Y, cylinderCenter.Z, plane, shroudRadius, hubRadius));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape hub_shape shape_cyl"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tconfig -grid_length {{0.0 0}}"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval center {{{0} {1} {2}}} center2 {{{3} {4} {5}}} volume_flag {{1}} changes {{0}} plane {{{6}}} radius {{{7}}} iradius {{0}} radius2 {{{8}}} iradius2 {{0}} height {{{9}}} start_angle {{0}} end_angle {{0}}", cylinderCenter.X, cylinderCenter.Y, cylinderCenter.Z, hubCenter2.X, hubCenter2.Y, hubCenter2.Z, plane, hubRadius, hubRadius, height));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tshape passage_shape shape_cyl"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tconfig -grid_length {{0.0 0}}"));
            // The passage shares center, center2 and height with the hub and spans from the hub
            // radius out to the shroud radius.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t\tsetval center {{{0} {1} {2}}} center2 {{{3} {4} {5}}} volume_flag {{1}} changes {{0}} plane {{{6}}} radius {{{7}}} iradius {{{8}}} radius2 {{{9}}} iradius2 {{{10}}} height {{{11}}} start_angle {{0}} end_angle {{0}}", cylinderCenter.X, cylinderCenter.Y, cylinderCenter.Z, hubCenter2.X, hubCenter2.Y, hubCenter2.Z, plane, shroudRadius, hubRadius, shroudRadius, hubRadius, height));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tend shape"));

            // Summary fields repeat case size, radii, center, height as case thickness, and plane
            // for the whole fan object.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcase_size {0}", caseSize));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tradius {0}", shroudRadius));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tiradius {0}", hubRadius));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcurrent_genus 3d"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcurrent_stype cyl"));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\txc {0}", cylinderCenter.X));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tyc {0}", cylinderCenter.Y));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tzc {0}", cylinderCenter.Z));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tcase_thickness {0}", height));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tplane {0}", plane));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\thas_hub 1"));
            if (!units.Equals("m"))
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units case_size {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units radius {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units iradius {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units xc {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units yc {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units zc {0}", units));
            }
        }

        /// <summary>
        /// Method to write shelled box format of a nominal body.
        /// </summary>
        /// <param name="streamWriter">StreamWriter object can write into the file.</param>
        /// <param name="nomBody">Nominal body whose format needs to be written.</param>
        /// <param name="indentString">The string with whom to print each line in the file to specify the hierarchy level.</param>
        private void WriteShelledBox(StreamWriter streamWriter, INominalBody nomBody, string indentString)
        {
            Matrix parentMatrix = FindFixHelper.GetParentMatrices(nomBody, new List<Matrix>());
            var body = ((IBodyForm)nomBody.Form).Body.Copy();
            body.Transform(parentMatrix);
            Box box = body.GetBoundingBox(Matrix.Identity);

            double minx = box.Min.X / smallUnitsScaleFactor;
            double miny = box.Min.Y / smallUnitsScaleFactor;
            double minz = box.Min.Z / smallUnitsScaleFactor;

            double maxx = box.Max.X / smallUnitsScaleFactor;
            double maxy = box.Max.Y / smallUnitsScaleFactor;
            double maxz = box.Max.Z / smallUnitsScaleFactor;

            double diffx = System.Math.Abs(minx - maxx);
            double diffy = System.Math.Abs(miny - maxy);
            double diffz = System.Math.Abs(minz - maxz);

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\txs {0}", minx));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\txe {0}", maxx));
            if (diffx != 0)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\txd {0}", diffx));
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tys {0}", miny));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tye {0}", maxy));
            if (diffy != 0)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tyd {0}", diffy));
            }

            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tzs {0}", minz));
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tze {0}", maxz));
            if (diffz != 0)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tzd {0}", diffz));
            }

            // Unit tags here depend on smallUnitsScaleFactor being 1000 rather than on the unit
            // word, unlike most other shape writers.
            if (smallUnitsScaleFactor == 1000)
            {
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units xs {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units xe {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units ys {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units ye {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units zs {0}", units));
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units ze {0}", units));
            }

            // Side names in the order minx, maxx, miny, maxy, minz, maxz; index i in this list
            // matches index i in arrayType and thick.
            List<string> enclosureVals = new List<string>();
            enclosureVals.Add("minx");
            enclosureVals.Add("maxx");
            enclosureVals.Add("miny");
            enclosureVals.Add("maxy");
            enclosureVals.Add("minz");
            enclosureVals.Add("maxz");
            IList<bool> arrayType;
            IList<double> thick;
            ((ISolidBodyInternal)((IBodyForm)nomBody.Form).Body).IcepakEnclosureParameters(new CopyTracker(Modeler.TrackerOptions.Composite), Matrix.Identity, out arrayType, out thick);
            // Per-side lines are written only when both lists hold exactly six entries; otherwise
            // the object gets its extents but no side types or thicknesses.
            if (arrayType.Count == 6 && thick.Count == 6)
            {
                for (int i = 0; i < enclosureVals.Count; i++)
                {
                    // A false flag marks a walled side: its thickness is always written, and the
                    // thick type only when the scaled thickness exceeds the threshold, which is
                    // scaled the same way. A true flag marks the side open with no thickness line.
                    if (!arrayType[i])
                    {
                        double tempThickness = thick[i] / smallUnitsScaleFactor;
                        if (tempThickness > 1.00001e-07 / smallUnitsScaleFactor)
                        {
                            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t{0}_type thick", enclosureVals[i]));
                        }

                        streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t{0}_thickness {1}", enclosureVals[i], tempThickness));
                    }
                    else
                    {
                        streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\t{0}_type open", enclosureVals[i]));
                    }

                    if (smallUnitsScaleFactor == 1000)
                    {
                        streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tparam_units {0}_thickness {1}", enclosureVals[i], units));
                    }
                }
            }

            // This line is written for each shelled box, whether or not side lines were written
            // above.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, indentString + "\tmove_sections_together 1"));
        }

        /// <summary>
        /// Method to compute rectangle data of a rectangular nominal body.
        /// </summary>
        /// <param name="nomBody"> Nominal body that needs to be described by axis aligned rectangle. </param>
        /// <param name="rectData"> 2D array of rectangle that needs to be computed.</param>
        /// 0-5: Min Max of the nominal body in axis aligned bounding box.
        /// 6: Axis that needs to be locked.
        /// 7: Axis Sign
        private void GetRectangleData(INominalBody nomBody, ref double[] rectData)
        {
            // The transformed copy's box gives the rectangle's extents, so they are in the
            // coordinates the parents place the body in.
            Matrix parentMatrix = FindFixHelper.GetParentMatrices(nomBody, new List<Matrix>());
            var body = ((IBodyForm)nomBody.Form).Body.Copy();
            body.Transform(parentMatrix);
            Box box = body.GetBoundingBox(Matrix.Identity);

            rectData[0] = box.Min.X / smallUnitsScaleFactor;
            rectData[1] = box.Min.Y / smallUnitsScaleFactor;
            rectData[2] = box.Min.Z / smallUnitsScaleFactor;
            rectData[3] = box.Max.X / smallUnitsScaleFactor;
            rectData[4] = box.Max.Y / smallUnitsScaleFactor;
            rectData[5] = box.Max.Z / smallUnitsScaleFactor;

            bool isInclined = false;
            INominalEdge inclineEdge = null;

            // An extent below LengthAccuracy marks the locked axis, tested in X, Y, Z order so the
            // first flat axis wins.
            if (System.Math.Abs(rectData[0] - rectData[3]) < Accuracy.LengthAccuracy)
            {
                // X is locked
                rectData[6] = 0;
            }
            else if (System.Math.Abs(rectData[1] - rectData[4]) < Accuracy.LengthAccuracy)
            {
                // Y is locked
                rectData[6] = 1;
            }
            else if (System.Math.Abs(rectData[2] - rectData[5]) < Accuracy.LengthAccuracy)
            {
                // Z is locked
                rectData[6] = 2;
            }
            else
            {
                // When no axis is flat the rectangle is tilted: the first of the first four edges
                // whose direction index is not -1 becomes inclineEdge and supplies the axis. The
                // body needs at least four edges for this loop.
                IList<INominalEdge> edges = nomBody.Edges.ToList();
                int dir = -1;
                for (int i = 0; i < 4; i++)
                {
                    dir = FindFixHelper.GetEdgeDirection(edges[i].ModelerEdge);
                    if (dir != -1)
                    {
                        isInclined = true;
                        inclineEdge = edges[i];
                        break;
                    }
                }

                // dir is -1 here when none of the four edges reported a direction, and rectData[7]
                // then keeps its earlier value.
                rectData[6] = dir;
            }

            // The sign is +1 when the chosen edge's box shares the rectangle's min corner or its
            // max corner within LengthAccuracy, and -1 otherwise.
            if (isInclined && inclineEdge != null)
            {
                bool isSign = false;
                Box edgeBox = inclineEdge.GetBoundingBox(Matrix.Identity);
                double[] edgeData = new double[6];
                edgeData[0] = edgeBox.Min.X / smallUnitsScaleFactor;
                edgeData[1] = edgeBox.Min.Y / smallUnitsScaleFactor;
                edgeData[2] = edgeBox.Min.Z / smallUnitsScaleFactor;
                edgeData[3] = edgeBox.Max.X / smallUnitsScaleFactor;
                edgeData[4] = edgeBox.Max.Y / smallUnitsScaleFactor;
                edgeData[5] = edgeBox.Max.Z / smallUnitsScaleFactor;

                if ((System.Math.Abs(rectData[0] - edgeData[0]) < Accuracy.LengthAccuracy &&
                    System.Math.Abs(rectData[1] - edgeData[1]) < Accuracy.LengthAccuracy &&
                    System.Math.Abs(rectData[2] - edgeData[2]) < Accuracy.LengthAccuracy) ||
                    (System.Math.Abs(rectData[3] - edgeData[3]) < Accuracy.LengthAccuracy &&
                    System.Math.Abs(rectData[4] - edgeData[4]) < Accuracy.LengthAccuracy &&
                    System.Math.Abs(rectData[5] - edgeData[5]) < Accuracy.LengthAccuracy))
                {
                    rectData[7] = 1;
                    isSign = true;
                }

                if (!isSign)
                {
                    rectData[7] = -1;
                }
            }
        }

        /// <summary>
        /// Method to find inner radius with the window loop coordinates.
        /// </summary>
        /// <param name="loops"> List of two loops defining the cylinder. Loop defines the lengths of semi axis (radius). </param>
        /// <returns> Double value defining the inner radius. Default value is 0.</returns>
        private double GetInnerLoopData(IList<ILoop> loops)
        {
            // Expects at least two loops; each loop's half-width is taken along X, or along Y when
            // its X extent is within LengthAccuracy of zero.
            Box innerLoopBox = loops[0].GetBoundingBox(Matrix.Identity);
            Box outerLoopBox = loops[1].GetBoundingBox(Matrix.Identity);

            double innerRadius = 0.0;
            double outerRadius = 0.0;
            if (System.Math.Abs(innerLoopBox.Min.X - innerLoopBox.Max.X) > Accuracy.LengthAccuracy)
            {
                innerRadius = (System.Math.Abs(innerLoopBox.Min.X - innerLoopBox.Max.X) / 2) / smallUnitsScaleFactor;
            }
            else
            {
                innerRadius = (System.Math.Abs(innerLoopBox.Min.Y - innerLoopBox.Max.Y) / 2) / smallUnitsScaleFactor;
            }

            if (System.Math.Abs(outerLoopBox.Min.X - outerLoopBox.Max.X) > Accuracy.LengthAccuracy)
            {
                outerRadius = (System.Math.Abs(outerLoopBox.Min.X - outerLoopBox.Max.X) / 2) / smallUnitsScaleFactor;
            }
            else
            {
                outerRadius = (System.Math.Abs(outerLoopBox.Min.Y - outerLoopBox.Max.Y) / 2) / smallUnitsScaleFactor;
            }

            // The smaller half-width is returned as the inner radius; for example loops 10 and 4
            // wide with factor 1 give 2, and equal sizes return the second loop's value.
            if (innerRadius < outerRadius)
            {
                return innerRadius;
            }
            else
            {
                return outerRadius;
            }
        }

        /// <summary>
        /// Method to compute cylinder parameters of a cylindrical nominal body.
        /// </summary>
        /// <param name="nomBody">Nominal body whose parameters need to be computed.</param>
        /// <param name="cylData">Array to get cylinder parameters</param>
        /// 0-2: Flags telling which axis is the normal of the end face.
        /// 3-5: Center coordinates of the axis aligned end face.
        /// 6: Radius of the axis aligned end face.
        /// 7: Inner radius of the axis aligned end face.
        /// 8: Radius of the other end face.
        /// 9: Inner radius of the other end face.
        /// 10: Height of the cylindrical body.
        private void GetCylinderData(INominalBody nomBody, ref double[] cylData)
        {
            // All 15 slots are cleared first, so any value a face does not set reads as 0.
            for (int i = 0; i < 15; i++)
            {
                cylData[i] = 0;
            }

            Matrix parentMatrix = FindFixHelper.GetParentMatrices(nomBody, new List<Matrix>());
            var copy = ((IBodyForm)nomBody.Form).Body.Copy();
            copy.Transform(parentMatrix);
            Box box = copy.GetBoundingBox(Matrix.Identity);
            // Only planar faces of the transformed copy are read; curved faces contribute nothing.
            foreach (IFace face in ((IBodyWithFacesInternal)copy).Faces)
            {
                if (face.SurfaceType == SurfaceType.Plane)
                {
                    Box faceBox = face.GetBoundingBox(Matrix.Identity);

                    bool isAxisCylinder = false;
                    double tolerance = 0.0001;
                    // A result from -3 to -1 routes the face to the first branch, which fills the
                    // center and first radius pair; any other result goes to the second branch,
                    // which fills the axis flag, height and second radius pair.
                    int faceNormalDirection = FindFixHelper.GetFaceNormalDirection2(face, tolerance);
                    if (faceNormalDirection < 0 && faceNormalDirection >= -3)
                    {
                        isAxisCylinder = true;
                    }

                    // The center is the face box's midpoint and the radius half its X width, or
                    // half its Y width when X is flat; for example a face box from (0, 0, 0) to
                    // (4, 4, 0) gives center (2, 2, 0) and radius 2.
                    if (isAxisCylinder)
                    {
                        // Fill up axis
                        cylData[3] = ((faceBox.Min.X + faceBox.Max.X) / 2) / smallUnitsScaleFactor;
                        cylData[4] = ((faceBox.Min.Y + faceBox.Max.Y) / 2) / smallUnitsScaleFactor;
                        cylData[5] = ((faceBox.Min.Z + faceBox.Max.Z) / 2) / smallUnitsScaleFactor;

                        // Fill up radius
                        if (System.Math.Abs(faceBox.Min.X - faceBox.Max.X) > Accuracy.LengthAccuracy)
                        {
                            cylData[6] = (System.Math.Abs(faceBox.Min.X - faceBox.Max.X) / 2) / smallUnitsScaleFactor;
                        }
                        else
                        {
                            cylData[6] = (System.Math.Abs(faceBox.Min.Y - faceBox.Max.Y) / 2) / smallUnitsScaleFactor;
                        }

                        // Fill up inner radius if any
                        if (face.Loops.Count == 2)
                        {
                            // A face with two loops gets an inner radius from GetInnerLoopData; a
                            // single loop leaves the inner radius 0.
                            cylData[7] = this.GetInnerLoopData(face.Loops.ToList());
                        }
                    }
                    else
                    {
                        // The three flags are cleared before one is set, so the last face reaching
                        // this branch decides the axis.
                        int faceDirection = FindFixHelper.GetFaceNormalDirection(face, tolerance, Matrix.Identity);
                        cylData[0] = 0;
                        cylData[1] = 0;
                        cylData[2] = 0;
                        switch (faceDirection)
                        {
                            case 0: // Normal is X
                                cylData[0] = 1;
                                // Height is the transformed body box's extent along the face's
                                // normal axis; for example a box spanning 0 to 7 in X with factor
                                // 1 gives 7.
                                cylData[10] = System.Math.Abs(box.Max.X - box.Min.X) / smallUnitsScaleFactor;
                                break;
                            case 1: // Normal is Y
                                cylData[1] = 1;
                                cylData[10] = System.Math.Abs(box.Max.Y - box.Min.Y) / smallUnitsScaleFactor;
                                break;
                            case 2: // Normal is Z
                                cylData[2] = 1;
                                cylData[10] = System.Math.Abs(box.Max.Z - box.Min.Z) / smallUnitsScaleFactor;
                                break;
                            case 3:
                            default:
                                // A direction of 3 or any other value ends the whole method, so
                                // faces not yet visited are not read.
                                return;
                        }

                        if (System.Math.Abs(faceBox.Min.X - faceBox.Max.X) > Accuracy.LengthAccuracy)
                        {
                            cylData[8] = System.Math.Abs(faceBox.Min.X - faceBox.Max.X) / 2 / smallUnitsScaleFactor;
                        }
                        else
                        {
                            cylData[8] = System.Math.Abs(faceBox.Min.Y - faceBox.Max.Y) / 2 / smallUnitsScaleFactor;
                        }

                        if (face.Loops.Count == 2)
                        {
                            cylData[9] = this.GetInnerLoopData(face.Loops.ToList());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to compute polygon data of a polygon shaped nominal body.
        /// </summary>
        /// <param name="nomBody">Nominal body whose polygon data needs to be computed.</param>
        /// <param name="dataSize">Size of the data.</param>
        /// <param name="polygonData">Array in which polygon data needs to be filled.</param>
        private void GetPolygonData(INominalBody nomBody, ref int dataSize, ref double[] polygonData)
        {
            // Clears dataSize slots, so any slot the walk does not reach stays zero.
            for (int i = 0; i < dataSize; i++)
            {
                polygonData[i] = 0;
            }

            Matrix parentMatrix = FindFixHelper.GetParentMatrices(nomBody, new List<Matrix>());
            var copy = ((IBodyForm)nomBody.Form).Body.Copy();
            copy.Transform(parentMatrix);
            // Laminar edges of the transformed copy form the polygon's boundary; the first edge's
            // start and end become the first two vertices.
            ICollection<IEdge> edges = ((IBodyWithFacesInternal)copy).GetLaminarEdges();
            IEdge edge1 = edges.GetFirstMember();
            IVertex previousVertex = edge1.Start;
            IVertex startingVertex = edge1.End;
            IList<IVertex> vertices = new List<IVertex>();
            vertices.Add(previousVertex);
            vertices.Add(startingVertex);

            polygonData[0] = vertices[0].Position.X / smallUnitsScaleFactor;
            polygonData[1] = vertices[0].Position.Y / smallUnitsScaleFactor;
            polygonData[2] = vertices[0].Position.Z / smallUnitsScaleFactor;
            polygonData[3] = vertices[1].Position.X / smallUnitsScaleFactor;
            polygonData[4] = vertices[1].Position.Y / smallUnitsScaleFactor;
            polygonData[5] = vertices[1].Position.Z / smallUnitsScaleFactor;

            // counter points at the last filled slot; each new vertex goes to counter+1 through
            // counter+3, so the third vertex lands in slots 6 to 8.
            int counter = 5;
            // Each pass moves to another edge at the current vertex and records that edge's far
            // end as the next vertex; the walk stops early when the next edge touches the first
            // vertex. For example a square gives two vertices from the first edge and one more
            // from each of two passes.
            for (int i = 2; i < edges.Count; i++)
            {
                foreach (IEdge item in startingVertex.Edges.ToList())
                {
                    if (item != edge1 && edge1.Fins.Count == 1)
                    {
                        edge1 = item;
                        break;
                    }
                }

                vertices.Clear();
                vertices.Add(edge1.Start);
                vertices.Add(edge1.End);
                if (vertices[0] == previousVertex || vertices[1] == previousVertex)
                {
                    // Close the loop
                    break;
                }
                else
                {
                    if (vertices[0] == startingVertex)
                    {
                        startingVertex = vertices[1];
                    }
                    else
                    {
                        startingVertex = vertices[0];
                    }
                }

                Point3D point = startingVertex.Position;
                polygonData[counter + 1] = point.X / smallUnitsScaleFactor;
                polygonData[counter + 2] = point.Y / smallUnitsScaleFactor;
                polygonData[counter + 3] = point.Z / smallUnitsScaleFactor;
                counter = counter + 3;
            }
        }

        /// <summary>
        /// Method to check whether a vertex can be translated had there been a thickness in an inclined object.
        /// </summary>
        /// <param name="face"> Face which needs to be checked. </param>
        /// <param name="vertex"> Verteix that is being checked. </param>
        /// <param name="transform"> Transformation matrix. </param>
        /// <param name="height"> Coordinates that need to be updated if translation is needed. </param>
        private void CheckForHeight(IFace face, IVertex vertex, Matrix transform, ref double height)
        {
            // Finds the first edge at the vertex that is not an edge of the face, that is, an edge
            // leading off the face.
            IList<IEdge> vertexEdges = vertex.Edges.ToList();
            IList<IEdge> faceEdges = face.Edges.ToList();
            IEdge otherEdge = null;
            foreach (IEdge item in vertexEdges)
            {
                if (!faceEdges.Contains(item))
                {
                    otherEdge = item;
                    break;
                }
            }

            if (otherEdge != null)
            {
                IList<IVertex> otherVertex = new List<IVertex>();
                otherVertex.Add(otherEdge.Start);
                otherVertex.Add(otherEdge.End);

                // The direction from the vertex to that edge's other end, in parent coordinates,
                // sets the sign: if a component of vnd, scaled by the factor and divided by the
                // length vn, exceeds 0.5 in size and is negative, height is negated. With factor
                // 1, a direction of (0, 0, -3) gives vnd (0, 0, -1) and a negative height.
                Point3D vertexPos = transform * vertex.Position;
                Point3D startVertex;
                Point3D diffVertex = new Point3D();
                if (otherVertex[0] == vertex)
                {
                    startVertex = transform * otherVertex[1].Position;
                }
                else
                {
                    startVertex = transform * otherVertex[0].Position;
                }

                diffVertex.X = startVertex.X - vertexPos.X;
                diffVertex.Y = startVertex.Y - vertexPos.Y;
                diffVertex.Z = startVertex.Z - vertexPos.Z;

                double vn = System.Math.Sqrt((diffVertex.X * diffVertex.X) + (diffVertex.Y * diffVertex.Y) + (diffVertex.Z * diffVertex.Z));
                double[] vnd = { diffVertex.X / smallUnitsScaleFactor, diffVertex.Y / smallUnitsScaleFactor, diffVertex.Z / smallUnitsScaleFactor };
                bool isPos = true;

                if (vn > 0)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        vnd[i] = vnd[i] / vn;
                        if (System.Math.Abs(vnd[i]) > 0.5)
                        {
                            if (vnd[i] < 0)
                            {
                                isPos = false;
                            }
                        }
                    }
                }

                // height is scaled here only when an off-face edge was found; otherwise it keeps
                // the value passed in.
                height = height / smallUnitsScaleFactor;
                if (!isPos)
                {
                    height = -height;
                }
            }
        }

        /// <summary>
        /// Method to compute 3D polygon for a nominal body.
        /// </summary>
        /// <param name="nomBody">Nominal body whose data needs to be computed.</param>
        /// <param name="plane">Plane to which one vertex belongs to in 3D space.</param>
        /// <param name="height">Height of other face from the plane.</param>
        /// <param name="dataSize">Size of the data.</param>
        /// <param name="polygon3DData">Array to store 3D polygon data.</param>
        private void Get3DPolygonData(INominalBody nomBody, ref int plane, ref double height, ref int dataSize, ref double[] polygon3DData)
        {
            // Clears dataSize slots so vertices not written below read as zero.
            for (int i = 0; i < dataSize; i++)
            {
                polygon3DData[i] = 0;
            }

            // Counts edges of planar faces to find the faces with the most and the fewest edges:
            // index1 and index3 hold the first face with the max and min counts, index2 and index4
            // a later face tying each.
            int maxEdgesInFace = 0;
            int sameNumOfEdgesFace = 0;
            int index1 = -1;
            int index2 = -1;
            int minEdgesInFace = 10000;
            int diffNumsOfEdgesFaces = 0;
            int index3 = -1;
            int index4 = -1;
            int tempFaceIndex = 0;

            int numOfBodyFaces = nomBody.Faces.Count;

            var modelerBody = ((IBodyForm)nomBody.Form).Body;
            Matrix parentMatrix = FindFixHelper.GetParentMatrices(nomBody, new List<Matrix>());

            IList<IFace> bodyFaces = ((IBodyWithFacesInternal)modelerBody).Faces.ToList();
            foreach (IFace item in ((IBodyWithFacesInternal)modelerBody).Faces)
            {
                if (item.SurfaceType == SurfaceType.Plane)
                {
                    int numOfEdges = item.Edges.Count;
                    if (maxEdgesInFace < numOfEdges)
                    {
                        sameNumOfEdgesFace = 1;
                        maxEdgesInFace = numOfEdges;
                        index1 = tempFaceIndex;
                    }
                    else if (maxEdgesInFace == numOfEdges)
                    {
                        sameNumOfEdgesFace++;
                        index2 = tempFaceIndex;
                    }

                    if (minEdgesInFace > numOfEdges)
                    {
                        diffNumsOfEdgesFaces = 1;
                        minEdgesInFace = numOfEdges;
                        index3 = tempFaceIndex;
                    }
                    else if (minEdgesInFace == numOfEdges)
                    {
                        diffNumsOfEdgesFaces++;
                        index4 = tempFaceIndex;
                    }
                }

                tempFaceIndex++;
            }

            // A five-face body takes the two faces with the fewest edges as the polygon ends; for
            // example a triangular prism's two triangles with 3 edges each beat its three
            // rectangles with 4.
            if (numOfBodyFaces == 5)
            {
                // open shell of a face i.e. closed box with one face removed
                index1 = index3;
                index2 = index4;
            }
            else if (numOfBodyFaces == 6)
            {
                // With six faces the edge counts can all be equal, so the ends are chosen among
                // faces whose neighbours are perpendicular to them; with more than two such faces,
                // the first pair with the same normal direction is used.
                int[] indexOfPerpendicularFaces = new int[6] { -1, -1, -1, -1, -1, -1 };
                int numOfPerpendicularFaces = 0;
                for (int i = 0; i < 6; i++)
                {
                    if (FindFixHelper.AreNeighbourFacesPerpendicularToFace(bodyFaces[i], parentMatrix))
                    {
                        indexOfPerpendicularFaces[numOfPerpendicularFaces] = i;
                        numOfPerpendicularFaces++;
                    }
                }

                double tolerance = 0.0001;
                bool isExit = false;
                if (numOfPerpendicularFaces > 2)
                {
                    for (int i = 0; i < numOfPerpendicularFaces; i++)
                    {
                        int num1faceNormalDirection = FindFixHelper.GetFaceNormalDirection(bodyFaces[indexOfPerpendicularFaces[i]], tolerance, parentMatrix);
                        for (int j = i + 1; j < numOfPerpendicularFaces; j++)
                        {
                            int num2faceNormalDirection = FindFixHelper.GetFaceNormalDirection(bodyFaces[indexOfPerpendicularFaces[j]], tolerance, parentMatrix);
                            if (num1faceNormalDirection == num2faceNormalDirection)
                            {
                                index1 = indexOfPerpendicularFaces[i];
                                index2 = indexOfPerpendicularFaces[j];
                                isExit = true;
                                break;
                            }
                        }

                        if (isExit)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    index1 = indexOfPerpendicularFaces[0];
                    index2 = indexOfPerpendicularFaces[1];
                }
            }

            // For face counts other than five and six, index1 and index2 stay the most-edged
            // faces, for example the two hexagons of a hexagonal prism. Both end faces are boxed
            // with the parent matrices applied.
            Box box1 = bodyFaces[index1].GetBoundingBox(parentMatrix);
            Box box2 = bodyFaces[index2].GetBoundingBox(parentMatrix);

            // The axis along which box1 is flat becomes the plane, and the distance between the
            // two boxes' minima along it becomes the height; for example ends at Z 0 and Z 2 give
            // plane 2 and height 2.
            if (System.Math.Abs(box1.Min.X - box1.Max.X) < Accuracy.LengthAccuracy)
            {
                height = System.Math.Abs(box1.Min.X - box2.Min.X);
                plane = 0;
            }
            else if (System.Math.Abs(box1.Min.Y - box1.Max.Y) < Accuracy.LengthAccuracy)
            {
                height = System.Math.Abs(box1.Min.Y - box2.Min.Y);
                plane = 1;
            }
            else if (System.Math.Abs(box1.Min.Z - box1.Max.Z) < Accuracy.LengthAccuracy)
            {
                height = System.Math.Abs(box1.Min.Z - box2.Min.Z);
                plane = 2;
            }
            else
            {
                // When box1 is flat along no axis within LengthAccuracy, its thinnest extent picks
                // the axis, with ties resolved as in WriteAxisAlignedBoxCompact.
                double diffX = System.Math.Abs(box1.Min.X - box1.Max.X);
                double diffY = System.Math.Abs(box1.Min.Y - box1.Max.Y);
                double diffZ = System.Math.Abs(box1.Min.Z - box1.Max.Z);

                if (diffX < diffY)
                {
                    if (diffX < diffZ)
                    {
                        height = System.Math.Abs(box1.Min.X - box2.Min.X);
                        plane = 0;
                    }
                    else
                    {
                        height = System.Math.Abs(box1.Min.Z - box2.Min.Z);
                        plane = 2;
                    }
                }
                else if (diffY < diffZ)
                {
                    height = System.Math.Abs(box1.Min.Y - box2.Min.Y);
                    plane = 1;
                }
                else
                {
                    height = System.Math.Abs(box1.Min.Z - box2.Min.Z);
                    plane = 2;
                }
            }

            int index = -1;

            // The end face with the lower minimum is chosen: box2's face when box1's minimum
            // exceeds box2's in any axis, otherwise box1's face.
            if (box1.Min.X - box2.Min.X > Accuracy.LengthAccuracy ||
                box1.Min.Y - box2.Min.Y > Accuracy.LengthAccuracy ||
                box1.Min.Z - box2.Min.Z > Accuracy.LengthAccuracy)
            {
                index = index2;
            }
            else
            {
                index = index1;
            }

            var face = bodyFaces[index];
            IList<IVertex> vertices = new List<IVertex>();
            vertices = FaceHelper.GetVertices(face).ToList<IVertex>();
            // Vertices are written in the order FaceHelper returns them, transformed by the parent
            // matrices and scaled, three slots each.
            for (int i = 0; i < vertices.Count; i++)
            {
                Point3D tempPoint = parentMatrix * vertices[i].Position;
                polygon3DData[i * 3] = tempPoint.X / smallUnitsScaleFactor;
                polygon3DData[(i * 3) + 1] = tempPoint.Y / smallUnitsScaleFactor;
                polygon3DData[(i * 3) + 2] = tempPoint.Z / smallUnitsScaleFactor;
            }

            if (vertices.Count > 0)
            {
                // The first vertex fixes the height's sign and scaling through CheckForHeight.
                this.CheckForHeight(face, vertices[0], parentMatrix, ref height);
            }
        }

        /// <summary>
        /// Method to compute ellipsoid data of an ellipsoidal nominal body.
        /// </summary>
        /// <param name="nomBody"> Nominal body whose parameters need to be computed. </param>
        /// <param name="pole1"> Data related to first corner of axis aligned bounding box. </param>
        /// <param name="pole2"> Data related to second corner of axis aligned bounding box. </param>
        /// <param name="diff"> Data which indicates the diff from first corner to second corner of axis aligned bounding box. </param>
        private void GetEllipsoidData(INominalBody nomBody, out Point3D pole1, out Point3D pole2, out Point3D diff)
        {
            pole1 = new Point3D(0, 0, 0);
            pole2 = new Point3D(0, 0, 0);
            diff = new Point3D(0, 0, 0);

            // Only the first face is examined; a sphere's origin is moved by the parent matrices
            // and scaled along with its radius.
            IFace modelerFace = nomBody.Faces.GetFirstMember().ModelerFace;
            ISphere sphere = modelerFace.GetSurface<ISphere>();
            if (sphere != null)
            {
                Matrix parentMatrix = FindFixHelper.GetParentMatrices(nomBody, new List<Matrix>());
                Point3D origin = parentMatrix * sphere.Origin;
                origin = new Point3D(origin.X / smallUnitsScaleFactor, origin.Y / smallUnitsScaleFactor, origin.Z / smallUnitsScaleFactor);
                double radius = sphere.Radius / smallUnitsScaleFactor;

                pole1 = new Point3D(origin.X + radius, origin.Y + radius, origin.Z + radius);
                pole2 = new Point3D(origin.X - radius, origin.Y - radius, origin.Z - radius);
                diff = new Point3D(radius * 2, radius * 2, radius * 2);
            }
        }

        /// <summary>
        /// Method to compute elliptical cylinder data.
        /// </summary>
        /// <param name="nomBody">Nominal body whose cylinder data needs to be computed.</param>
        /// <param name="cylData">Array of cylinder data need to be computed.</param>
        /// <param name="dirX">Outer Elliptic radius along X axis.</param>
        /// <param name="dirY">Outer Elliptic radius along Y axis.</param>
        /// <param name="dirZ">Elliptic height of cylinder along Z axis.</param>
        private void GetEllipticalCylinderData(INominalBody nomBody, ref double[] cylData, out Direction dirX, out Direction dirY, out Direction dirZ)
        {
            dirX = new Direction(0, 0, 0);
            dirY = new Direction(0, 0, 0);
            dirZ = new Direction(0, 0, 0);

            // All 12 slots and the three directions start at zero, so faces that do not match
            // leave zeros behind.
            for (int i = 0; i < 12; i++)
            {
                cylData[i] = 0;
            }

            Box box = new Box();
            Matrix parentMatrix = FindFixHelper.GetParentMatrices(nomBody, new List<Matrix>());
            var body = ((IBodyForm)nomBody.Form).Body.Copy();
            body.Transform(parentMatrix);
            box = body.GetBoundingBox(Matrix.Identity);

            // Faces come from the nominal body, and each planar face's first edge curve is read as
            // its ellipse.
            foreach (INominalFace face in nomBody.Faces)
            {
                IFace modelerFace = face.ModelerFace;
                if (modelerFace.SurfaceType == SurfaceType.Plane)
                {
                    ITrimmedCurve trimmedCurve = TrimmedCurve.Create(modelerFace.Edges.GetFirstMember().Curve);

                    bool isAxisCylinder = false;
                    double tolerance = Accuracy.LengthAccuracy;
                    // As in GetCylinderData, -3 to -1 routes the face to the radii and
                    // first-origin branch, and any other value to the second-origin, flag and
                    // height branch.
                    int faceNormalDirection = FindFixHelper.GetFaceNormalDirection2(modelerFace, tolerance);
                    if (faceNormalDirection < 0 && faceNormalDirection >= -3)
                    {
                        isAxisCylinder = true;
                    }

                    if (isAxisCylinder)
                    {
                        IEllipse ellipse = trimmedCurve.GetGeometry<IEllipse>();
                        if (ellipse != null)
                        {
                            // These ellipse values and the origins are divided by
                            // smallUnitsScaleFactor, like the height in index 11.
                            cylData[9] = ellipse.MajorRadius / smallUnitsScaleFactor;
                            cylData[10] = ellipse.MinorRadius / smallUnitsScaleFactor;

                            Point3D origin = ellipse.Origin;
                            cylData[3] = origin.X / smallUnitsScaleFactor;
                            cylData[4] = origin.Y / smallUnitsScaleFactor;
                            cylData[5] = origin.Z / smallUnitsScaleFactor;

                            dirX = ellipse.DirX;
                            dirY = ellipse.DirY;
                            dirZ = ellipse.DirZ;
                        }
                    }
                    else
                    {
                        // The other end face records only its ellipse origin; its normal direction
                        // then picks the axis flag and the height.
                        IEllipse ellipse = trimmedCurve.GetGeometry<IEllipse>();
                        if (ellipse != null)
                        {
                            Point3D origin = ellipse.Origin;
                            cylData[6] = origin.X / smallUnitsScaleFactor;
                            cylData[7] = origin.Y / smallUnitsScaleFactor;
                            cylData[8] = origin.Z / smallUnitsScaleFactor;
                        }

                        int faceDirection = FindFixHelper.GetFaceNormalDirection(modelerFace, tolerance, parentMatrix);
                        cylData[0] = 0;
                        cylData[1] = 0;
                        cylData[2] = 0;
                        switch (faceDirection)
                        {
                            case 0: // Normal is X
                                cylData[0] = 1;
                                // Height is the transformed body box's extent along the flagged
                                // axis, divided by the scale factor.
                                cylData[11] = System.Math.Abs(box.Max.X - box.Min.X) / smallUnitsScaleFactor;
                                break;
                            case 1: // Normal is Y
                                cylData[1] = 1;
                                cylData[11] = System.Math.Abs(box.Max.Y - box.Min.Y) / smallUnitsScaleFactor;
                                break;
                            case 2: // Normal is Z
                                cylData[2] = 1;
                                cylData[11] = System.Math.Abs(box.Max.Z - box.Min.Z) / smallUnitsScaleFactor;
                                break;
                            case 3:
                            default:
                                // A direction of 3 or any other value stops reading further faces.
                                return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to compute fan required parameters.
        /// </summary>
        /// <param name="nomBody">Nominal body to compute pre-requisite data for fan.</param>
        /// <param name="cylinderCenter">Cylinder center.</param>
        /// <param name="hubRadius">Hub Radius of fan cylinder.</param>
        /// <param name="shroudRadius">Shroud Radius of fan cylinder.</param>
        /// <param name="alignment">Alignment of cylinder axis.</param>
        /// <param name="caseMin">Min coordinates of nominal body.</param>
        /// <param name="caseMax">Max coordinates of nominal body.</param>
        /// <param name="height">Height of the cylinder.</param>
        /// <param name="caseSize">Size of the case.</param>
        private void GetFanParameters(INominalBody nomBody, out Point3D cylinderCenter, out double hubRadius, out double shroudRadius, out Direction alignment, out Point3D caseMin, out Point3D caseMax, out double height, out double caseSize)
        {
            // Every output starts at zero so an early return leaves defined values; caseMin and
            // caseMax are set from the body's box before the search.
            cylinderCenter = new Point3D();
            hubRadius = 0;
            shroudRadius = 0;
            alignment = Direction.Zero;
            height = 0;
            caseSize = 0;

            Matrix parentMatrix = FindFixHelper.GetParentMatrices(nomBody, new List<Matrix>());
            parentMatrix = Matrix.Identity;
            Box box = nomBody.GetBoundingBox(parentMatrix);
            caseMin = box.Min;
            caseMax = box.Max;

            ICylinder hubCylinder = null;
            ICylinder shroudCylinder = null;
            double radius = 0;
            // For example radii 20, 5 and 12 visited in that order make 20 the shroud and 5 the
            // hub, and 12 is ignored because it is not below 5; visiting 5 then 20 moves 5 from
            // shroud to hub.
            foreach (INominalFace face in nomBody.Faces)
            {
                IFace modelerFace = face.ModelerFace;
                if (modelerFace.SurfaceType == SurfaceType.Cylinder)
                {
                    ICylinder tempCylinder = modelerFace.GetGeometry<ICylinder>();

                    // Cylindrical faces are ranked by radius as they are visited. The largest
                    // radius becomes the shroud, and the smallest radius below it becomes the
                    // hub, so split faces and face order do not change the result.
                    if (tempCylinder.Radius > radius)
                    {
                        if (hubCylinder == null)
                        {
                            hubCylinder = shroudCylinder;
                        }

                        shroudCylinder = tempCylinder;
                        radius = tempCylinder.Radius;
                    }
                    else if (tempCylinder.Radius < radius && (hubCylinder == null || tempCylinder.Radius < hubCylinder.Radius))
                    {
                        hubCylinder = tempCylinder;
                    }
                }
            }

            // A body with cylinders of only one radius leaves hub null and returns with zero
            // radii, height and case size.
            if (hubCylinder == null || shroudCylinder == null)
            {
                return;
            }

            hubRadius = hubCylinder.Radius;
            shroudRadius = shroudCylinder.Radius;
            // The fan axis comes from the shroud cylinder's direction as FindFixHelper reports it
            // within tolerance.
            alignment = FindFixHelper.GetTolerancedCylinderDirection(shroudCylinder);
            double diffOfX = (caseMax.X - caseMin.X);
            double diffOfY = (caseMax.Y - caseMin.Y);
            double diffOfZ = (caseMax.Z - caseMin.Z);
            Point3D hubCenter2 = Point3D.Origin;

            // Along the axis, the box extent is the height, and the smaller of the other two
            // extents is the case size.
            if (alignment == Direction.DirX || alignment == -Direction.DirX)
            {
                hubCenter2 = new Point3D(caseMax.X - diffOfX, caseMax.Y, caseMax.Z);
                height = diffOfX;
                caseSize = diffOfY < diffOfZ ? diffOfY : diffOfZ;
            }

            if (alignment == Direction.DirY || alignment == -Direction.DirY)
            {
                hubCenter2 = new Point3D(caseMax.X, caseMax.Y - diffOfY, caseMax.Z);
                height = diffOfY;
                caseSize = diffOfZ < diffOfX ? diffOfZ : diffOfX;
            }

            if (alignment == Direction.DirZ || alignment == -Direction.DirZ)
            {
                hubCenter2 = new Point3D(caseMax.X, caseMax.Y, caseMax.Z - diffOfZ);
                height = diffOfZ;
                caseSize = diffOfX < diffOfY ? diffOfX : diffOfY;
            }

            // hubCenter2 is caseMax pulled back to caseMin along the axis, so the center sits on
            // the min face midway across the other two axes; for example a box from (0, 0, 0) to
            // (10, 40, 40) along X gives height 10, case size 40 and center (0, 20, 20).
            cylinderCenter = new Point3D((hubCenter2.X + caseMin.X) / 2, (hubCenter2.Y + caseMin.Y) / 2, (hubCenter2.Z + caseMin.Z) / 2);
        }
    }
#pragma warning restore SC1013 // missing exception conditions

    public static partial class TranslatorHelper
    {
        /// <summary>
        /// Writes the Icepak model file of the active window's design (its root part, in its
        /// length unit and scale).
        /// </summary>
        public static bool ExportToIcepakModelFile(string fileName)
        {
            // A missing active window, or a root context that is not a design context, gives false
            // before any file is opened.
            var designContext = InteractionWindow.ActiveWindow?.RootContext as IDesignContext;
            if (designContext == null)
            {
                return false;
            }

            var units = designContext.Units;
            // Uses the flat export, not the assembly form; the design's root part is passed in,
            // but only the assembly form walks it. Export failures still surface as a
            // CommandException.
            return new IcepakTranslator(designContext, units.LengthProperties.Type, units.IsLengthScaleSmall, fileName, designContext.RootPart).ExportIcepakModelFile();
        }
    }
}
