/*
 * Imports an ACAD drawing into a sketch on a datum, either on a new datum created on a given part
 * and plane or on an existing datum. The Execute overloads wrap their arguments in a command that
 * the current session runs, and Apply then calls the private Import. Import checks the file type,
 * resolves the master part, datum and plane, and creates a sketch. It passes that sketch to
 * ImportOnto, which runs an OpenDwgTranslator, and then transforms the sketch into the plane's
 * frame. GetLayoutSpacesNames uses the same kind of translator to read the drawing's layout names.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using OblaLio.Geometry;
using OblaLio.TranslatorUtilities;
using static OblaLio.TranslatorUtilities.TranUtil;
using OblaLio.UserInterface;
using System.IO;

#pragma warning disable 1591

namespace OblaLio
{
    namespace Commands
    {
        /// <summary>
        /// Represents the Import ACAD Drawing command.
        /// </summary>
        public sealed partial class ImportDrawingCommand : WindowCommand, ICommand, ICommandBase
        {
            /// <summary>
            /// Executes the ImportACADDrawingCommand to a given part and plane.
            /// </summary>
            public static void Execute(IInteractionWindow window, string filename, IPart part, IPlane plane)
            {
                // Each command gets its own new, empty data list, which is handed unchanged down
                // to the translator.
                Session.Current.ExecuteCommand(new ImportDrawingCommand(window, filename, part, plane, new List<DataArray>()));
            }

            /// <summary>
            /// Executes the ImportACADDrawingCommand to a given datum.
            /// </summary>
            public static void Execute(IInteractionWindow window, string filename, IDatum datum)
            {
                Session.Current.ExecuteCommand(new ImportDrawingCommand(window, filename, datum, new List<DataArray>()));
            }

            /// <summary>
            /// One constructor sets part and plane and the other sets datum, so the fields not set
            /// stay null; Import picks its branch by which of part or datum is non-null.
            /// </summary>
            IPart part;
            IPlane plane;
            IDatum datum;
            string filename;
            IList<DataArray> data;

            /// <summary>
            /// Imports the drawing onto a new datum on the plane in the part.
            /// </summary>
            public ImportDrawingCommand(IInteractionWindow window, string filename, IPart part, IPlane plane, IList<DataArray> data)
                : base(window)
            {
                this.filename = filename;
                this.part = part;
                this.plane = plane;
                this.data = data;
            }

            /// <summary>
            /// Imports the drawing onto the datum.
            /// </summary>
            public ImportDrawingCommand(IInteractionWindow window, string filename, IDatum datum, IList<DataArray> data)
                : base(window)
            {
                this.filename = filename;
                this.datum = datum;
                this.data = data;
            }

            public string Name
            {
                get { return Properties.Resources.ImportDrawingCommandName; }
            }

            public void Prepare()
            {

            }

            public void Apply()
            {
                // Apply always passes a null layout name and isInserting false. With the part
                // constructor, datum is null and a new datum is created; with the datum
                // constructor, part is null and the existing datum is used.
                Import(Window, filename, null, part, plane, datum, false, data);
            }

            public void Complete()
            {
            }

            public void Finally(bool succeeded)
            {
            }

            /// <summary>
            /// Whether the filename argument used to construct the ImportACADDrawingCommand object is valid.
            /// </summary>
            public static bool ValidArguments(string filename)
            {
                // A null or empty filename returns false before any type lookup.
                if (string.IsNullOrEmpty(filename))
                {
                    return false;
                }
                else
                {
                    TranUtil.SuffixAndType temp1;
                    // The name is accepted only if FindType reports import phases and the acad
                    // type, the same test Import applies before doing any work.
                    TranUtil.SuffixAndType.FindType(filename, out temp1);
                    if ((TranUtil.ImportPhases.None != temp1.ImportPhases) && (FileTypes.acad == temp1.Type))
                    {
                        return true;
                    }
                }
                return false;
            }

            public static IDatum Import(IInteractionWindow window, string filename, string layoutName,
                                 IPart part, IPlane plane, bool isInserting, IList<DataArray> data)
            {
                // This overload requires part and plane and passes a null datum, so it always
                // creates a new datum.
                Argument.IsNotNull("part", part);
                Argument.IsNotNull("plane", plane);
                return Import(window, filename, layoutName, part, plane, null, isInserting, data);
            }

            static DwgImplementation GetACADImportType()
            {
                return Session.Current.DwgImport;
            }

            /// <summary>
            /// Imports using the specified options.
            /// </summary>
            public static void ImportOnto(IInteractionWindow window, string filename,
                string layoutName, IPlanarEvaluation annotationPlane, OblaLio.Sketch.ISketch sketch, bool isInserting, IList<DataArray> data)
            {
                // The loop body runs once, since the break follows the using block; the translator
                // is disposed when that block ends.
                while (true)
                {
                    // A translator is built per call from the default modeler type and the
                    // translator directory.
                    using (Translator.OpenDwgTranslator translator = new Translator.OpenDwgTranslator(Modeler.DefaultModeler.Type, Translator.TranslatorHelper.GetTranslatorDirectory()))
                    {
                        translator.ImportDwg(filename, layoutName, sketch, PresentationHelper.GetLayer(window.RootContext), annotationPlane, GetACADImportType(), isInserting, data);
                    }
                    break;
                }
            }

            /// <summary>
            /// Gets a list of names of all layouts in a ACAD drawing.
            /// </summary>
            public static void GetLayoutSpacesNames(string filename, IList<string> layoutNames)
            {
                using (Translator.OpenDwgTranslator translator = new Translator.OpenDwgTranslator(Modeler.DefaultModeler.Type, Translator.TranslatorHelper.GetTranslatorDirectory()))
                {
                    // The results go into the caller-supplied layoutNames list rather than into a
                    // return value.
                    translator.DiscoverDWGLayouts(filename, null, null, null, GetACADImportType(), layoutNames);
                }
            }

            private static IDatum Import(IInteractionWindow window, string filename, string layoutName,
                 IPart part, IPlane plane, IDatum datum, bool isInserting, IList<DataArray> data)
            {
                while (true)
                {
                    TranUtil.SuffixAndType ft;
                    TranUtil.SuffixAndType.FindType(filename, out ft);
                    // If the type check fails, nothing is imported and the datum argument is
                    // returned as given, which is null when a part was supplied.
                    if ((TranUtil.ImportPhases.None != ft.ImportPhases) && (FileTypes.acad == ft.Type))
                    {
                        if (part != null)
                        {
                            // The master part is used, and the new datum is named from the
                            // lowercased file name without its extension, using the invariant
                            // culture; for example, "Plan.DWG" gives "plan".
                            part = part.GetMaster();
                            datum = Datum.CreateComplete(part, plane, DatumType.ImportDrawing, PresentationHelper.GetLayer(window.RootContext), Path.GetFileNameWithoutExtension(filename).ToLower(CultureInfo.InvariantCulture));
                        }
                        else if (datum != null)
                        {
                            datum = datum.GetMaster();
                            part = datum.Parent as IPart;
                            part = part.GetMaster();
                            // The plane comes from the datum itself, so the sketch and the final
                            // transform use the datum's own plane.
                            plane = datum.Plane;
                        }
                        else
                        {
                            // Having neither a part nor a datum is an error.
                            throw CommandException.Create(Properties.Resources.ImportACADDrawingException);
                        }

                        OblaLio.Sketch.ISketch sketch = OblaLio.Sketch.Sketch.Create(datum, plane);

                        if (ft.Type == FileTypes.acad)
                        {
                            // The datum serves as the annotation plane, and the layer comes from
                            // the window's root context.
                            ImportOnto(window, filename, layoutName, datum, sketch, isInserting, data);
                        }

                        // sketch being transformed to the planes coordinate system
                        Matrix m = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
                        // The transform runs after the translator returns, so it applies to
                        // whatever the import put into the sketch.
                        sketch.Transform(m);

                    }
                    break;
                }
                // Returns the newly created datum, or the master of the datum that was passed in.
                return datum;
            }
        }
    }
}
