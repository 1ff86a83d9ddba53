/*
 * Turns scripting values, command results and command options into short HTML-style text for a
 * flyout, and unwraps items so their highlights can be produced. GetObjectText first rejects
 * command results that belong to an inactive document. It then uses dynamic dispatch to pick the
 * GetText overload that matches the item's runtime type. If that text comes back empty, it strips
 * the API wrapper with the matching RemoveWrapper overload and formats the underlying object
 * instead. Output uses "<br/>" for line breaks and "&nbsp;" where alignment must survive HTML
 * whitespace collapsing, and numbers are printed with five significant digits in the current
 * culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.PowerSelection;
using Matrix = OblaLio.Api.V16.Geometry.Matrix;
using OblaLio.Geometry;
using System.Runtime.CompilerServices;

namespace OblaLio.Api.V16.Scripting.Internal
{
    public partial class FlyoutData : IFlyoutData
    {
        /// <summary>
        /// Returns display text for any flyout item, trying the item as given before trying its
        /// unwrapped form.
        /// </summary>
        public string GetObjectText(object item)
        {
            var commandResult = item as CommandResult;
            // A command result from a document other than the active one is reported with a fixed
            // message and never formatted.
            if (commandResult != null && !commandResult.IsActiveDoc) return "Incorrect document";
            // The dynamic cast defers overload choice to run time, so the most specific GetText
            // for the item's actual type is selected.
            var objText = GetText((dynamic)item);
            // Some wrapper types have no GetText overload of their own, so the item is unwrapped
            // and formatted again. For example, an API point is unwrapped to a Point3D and printed
            // by the Point3D overload.
            if (string.IsNullOrEmpty(objText)) { objText = GetText((dynamic)RemoveWrapper((dynamic)item)); }
            return objText;
        }

        /// <summary>
        /// Unwraps the item through dynamic dispatch and passes the core object to AddUI, which
        /// chooses an overload by that object's runtime type.
        /// </summary>
        public IEnumerable<object> GetObjectHighlights(object item)
        {
            return AddUI((dynamic)RemoveWrapper((dynamic)item));
        }

        /// <summary>
        /// Each typed overload maps an API wrapper to its core geometry or document type through
        /// WrapperHelper, so later overloads keyed on those core types can apply.
        /// </summary>
        Point3D RemoveWrapper(Geometry.Point point) { return WrapperHelper.RemoveWrapper(point); }
        Direction RemoveWrapper(Geometry.Direction dir) { return WrapperHelper.RemoveWrapper(dir); }
        IPlane RemoveWrapper(Geometry.Plane plane) { return WrapperHelper.RemoveWrapper(plane); }
        IFrame RemoveWrapper(Geometry.Frame frame) { return WrapperHelper.RemoveWrapper(frame); }
        ICircle RemoveWrapper(Geometry.Circle circle) { return WrapperHelper.RemoveWrapper(circle); }
        ISpline RemoveWrapper(Geometry.NurbsCurve nurbsCurve) { return WrapperHelper.RemoveWrapper(nurbsCurve); }
        ITrimmedCurve RemoveWrapper(Geometry.CurveSegment segment) { return WrapperHelper.RemoveWrapper(segment); }
        ILine RemoveWrapper(Geometry.Line line) { return WrapperHelper.RemoveWrapper(line); }
        OblaLio.Geometry.Box RemoveWrapper(Geometry.Box box) { return WrapperHelper.RemoveWrapper(box); }
        /// <summary>
        /// A deleted document object yields null instead of being unwrapped, so stale objects never
        /// reach WrapperHelper.
        /// </summary>
        object RemoveWrapper(IDocObject obj)
        {
            if (obj.IsDeleted)
                return null;

            return WrapperHelper.RemoveWrapper(obj);
        }
        OblaLio.IDatum RemoveWrapper(DatumPlane plane) { return WrapperHelper.RemoveWrapper(plane); }

        OblaLio.IDatumLine RemoveWrapper(DatumLine line) { return WrapperHelper.RemoveWrapper(line); }

        OblaLio.IDatumPoint RemoveWrapper(DatumPoint point) { return WrapperHelper.RemoveWrapper(point); }
        OblaLio.ICoordinateSystem RemoveWrapper(CoordinateSystem system) { return WrapperHelper.RemoveWrapper(system); }
        OblaLio.Geometry.Matrix RemoveWrapper(Matrix matrix) { return WrapperHelper.RemoveWrapper(matrix); }
        OblaLio.IComponent RemoveWrapper(Component comp) { return WrapperHelper.RemoveWrapper(comp); }
        OblaLio.IPart RemoveWrapper(Part part) { return WrapperHelper.RemoveWrapper(part); }
        /// <summary>
        /// Projects every element lazily through the IDocObject overload, so deleted elements
        /// appear as null entries in the resulting sequence.
        /// </summary>
        object RemoveWrapper(ICollection<IDocObject> obj)
        {
            return obj.Select(docObj => RemoveWrapper(docObj));
        }
        /// <summary>
        /// Fallback for types with no specific overload: the value passes through unchanged, and
        /// dynamic dispatch only lands here when nothing more specific matches.
        /// </summary>
        object RemoveWrapper(object ob) { return ob; }

        /// <summary>
        /// "G5" keeps five significant digits and uses the current culture's separator. For
        /// example, 3.14159265 becomes "3.1416", or "3,1416" in a comma-decimal culture.
        /// </summary>
        string GetText(double value) { return value.ToString("G5", CultureInfo.CurrentCulture); }
        /// <summary>
        /// For integers, "G5" switches to scientific notation once there are more than five digits.
        /// For example, 123456 prints as "1.2346E+05".
        /// </summary>
        string GetText(int value) { return value.ToString("G5", CultureInfo.CurrentCulture); }
        string GetText(float value) { return value.ToString("G5", CultureInfo.CurrentCulture); }
        string GetText(long value) { return value.ToString("G5", CultureInfo.CurrentCulture); }
        /// <summary>
        /// Doubled braces in the format string emit literal braces around the center and diameter
        /// texts.
        /// </summary>
        string GetText(OblaLio.Geometry.Box box) { return string.Format("Box, center={{{0}}}, diameter={{{1}}} ", GetText(box.Center), GetText(box.Diameter)); }
        /// <summary>
        /// Describes a power selection as a header line, the current item's full name, and an
        /// indented list of the available entries.
        /// </summary>
        string GetText(IPowerSelection powerSelection)
        {
            var sb = new StringBuilder();

            if (powerSelection.Current == null)
            {
                // With no current item, a single fixed line replaces the whole block.
                return "PowerSelection: Empty";
            }
            else
            {
                sb.Append("Power Selection<br/>");
                sb.Append(string.Format("    current = {0}<br/>", powerSelection.Current.FullName));
                sb.Append("    available = <br/>");
                // Each newline in the available list becomes a break followed by eight spaces, so
                // every entry gets the same indentation as the first.
                sb.Append("        " + powerSelection.AvailableString.Replace(Environment.NewLine, "<br/>        "));
                // Spaces are turned into "&nbsp;" so the indentation is not collapsed when
                // rendered. The "<br/>" tags contain no spaces, so they pass through intact.
                return sb.ToString().Replace(" ", "&nbsp;");
            }
        }
        /// <summary>
        /// Lays the matrix elements out as a grid of four right-aligned columns, one row per four
        /// elements.
        /// </summary>
        string GetText(OblaLio.Geometry.Matrix matrix)
        {
            var sb = new StringBuilder();
            sb.Append("Matrix, value=<br/>");

            int idx = 0;
            int row = 0;
            var values = new string[4];
            // Each element is formatted with the double overload, so the column widths are
            // measured on the exact strings that will be printed.
            var texts = matrix.GetElements().Select(elem => GetText((double)elem));
            // The column width is the longest element text plus 15. For example, if the longest
            // text is "-0.70711" (8 characters), every column is 23 characters wide.
            int lentghOfLongest = texts.Max(elem => elem.Length);
            // A positive alignment in "{0,23}" pads on the left, which right-aligns the numbers
            // within their columns.
            var fmt = string.Format("{{0,{0}}}{{1,{0}}}{{2,{0}}}{{3,{0}}}", lentghOfLongest + 15);

            foreach (var text in texts)
            {
                // values is a four-slot buffer, and idx cycles 0, 1, 2, 3, 0 to record which
                // column the current text fills.
                values[idx] = text;
                idx = (idx + 1) % 4;

                // idx wraps back to 0 exactly after the fourth text of a row, which is when a full
                // row is ready to emit.
                if (idx == 0)
                {
                    row++;
                    // A break follows rows one to three but not the fourth, so a 4x4 matrix ends
                    // without a trailing blank line.
                    sb.Append(string.Format(fmt, values[0], values[1], values[2], values[3]) + (row == 4 ? string.Empty : "<br/>"));
                }
            }

            // Alignment padding is converted to "&nbsp;" so the columns stay lined up in HTML.
            return sb.ToString().Replace(" ", "&nbsp;");
        }
        string GetText(PasteResult result)
        {
            // Reports the success flag and the number of pasted objects.
            return string.Format("PasteResult, success = {0}, items pasted = {1}", result.Success, result.PastedObjects.Count);
        }
        string GetText(CalculateProjectedAreaResult result)
        {
            // The area is followed by the length unit type of the active window's root context,
            // squared. For example, the text ends with "Millimeters^2" when that unit type is
            // Millimeters.
            return string.Format("CalculateProjectedAreaResult, success = {0}, Area = {1} {2}^2", 
                result.Success, 
                result.AreaInProjectUnits,
                OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type);
        }
        /// <summary>
        /// Result types that carry nothing else worth showing report only their type name and
        /// Success flag.
        /// </summary>
        string GetText(SphereResult result)
        {
            return string.Format("SphereResult, success = {0}", result.Success);
        }
        string GetText(BlockBodyResult result)
        {
            return string.Format("BlockBodyResult, success = {0}", result.Success);
        }
        string GetText(CircularSurfaceResult result)
        {
            return string.Format("CircularSurfaceResult, success = {0}", result.Success);
        }
        string GetText(CylinderBodyResult result)
        {
            return string.Format("CylinderBodyResult, success = {0}", result.Success);
        }
        string GetText(SketchCurveResult result)
        {
            return string.Format("SketchCurveResult, success = {0}", result.Success);
        }
        string GetText(DatumPointResult result)
        {
            return string.Format("DatumPointResult, success = {0}", result.Success);
        }
        string GetText(DatumLineResult result)
        {
            return string.Format("DatumLineResult, success = {0}", result.Success);
        }
        string GetText(DatumOriginResult result)
        {
            return string.Format("DatumOriginResult, success = {0}", result.Success);
        }
        string GetText(FacetAutoFixResult result)
        {
            return string.Format("FacetAutoFixResult, success = {0}", result.Success);
        }
        string GetText(FacetFixIntersectionsResult result)
        {
            return string.Format("FacetFixIntersectionsResult, success = {0}", result.Success);
        }
        string GetText(FacetIntersectResult result)
        {
            return string.Format("FacetIntersectResult, success = {0}", result.Success);
        }
        string GetText(FacetMergeResult result)
        {
            return string.Format("FacetMergeResult, success = {0}", result.Success);
        }
        string GetText(FacetSubtractResult result)
        {
            return string.Format("FacetSubtractResult, success = {0}", result.Success);
        }
        string GetText(FacetFixHolesResult result)
        {
            return string.Format("FacetFixHolesResult, success = {0}", result.Success);
        }
        string GetText(FacetFixOverConnectionsResult result)
        {
            return string.Format("FacetFixOverConnectionsResult, success = {0}", result.Success);
        }
        string GetText(FacetFixSharpsResult result)
        {
            return string.Format("FacetFixSharpsResult, success = {0}", result.Success);
        }
        string GetText(FacetConvertResult result)
        {
            return string.Format("FacetConvertResult, success = {0}", result.Success);
        }
        string GetText(FacetSmoothResult result)
        {
            return string.Format("FacetSmoothResult, success = {0}", result.Success);
        }
        string GetText(FacetReduceResult result)
        {
            return string.Format("FacetReduceResult, success = {0}", result.Success);
        }
        string GetText(FacetSplitResult result)
        {
            return string.Format("FacetSplitResult, success = {0}", result.Success);
        }
        string GetText(FacetShellResult result)
        {
            return string.Format("FacetShellResult, success = {0}", result.Success);
        }
        string GetText(ShrinkwrapResult result)
        {
            return string.Format("ShrinkwrapResult, success = {0}", result.Success);
        }
        string GetText(FacetJoinResult result)
        {
            return string.Format("FacetJoinResult, success = {0}", result.Success);
        }
        string GetText(FacetSeparateResult result)
        {
            return string.Format("FacetSeparateResult, success = {0}", result.Success);
        }
        string GetText(FacetThickenResult result)
        {
            return string.Format("FacetThickenResult, success = {0}", result.Success);
        }
        /// <summary>
        /// On success, each created body is listed by the Id of its unwrapped object. Deleted
        /// bodies print a placeholder instead, so a deleted object is never unwrapped.
        /// </summary>
        string GetText(ExtrudeFacesResult result)
        {
            string str = string.Format("ExtrudeFacesResult, success = {0}", result.Success);
            if (result.Success)
            {
                foreach (IDocObject body in result.CreatedBodies)
                {
                    if (!body.IsDeleted)
                        str += string.Format("<br/>CreatedBody = {0}", WrapperHelper.RemoveWrapper(body).Id);
                    else
                        str += string.Format("<br/>Deleted body");
                }
            }
            return str;
        }
        /// <summary>
        /// Lists the option flags and modes using their ToString output, one per line.
        /// </summary>
        string GetText(ExtrudeFaceOptions options)
        {
            var str = new StringBuilder();
            str.Append("ExtrudeFaceOptions:");
            str.Append(string.Format("<br/>PullSymmetric = {0}", options.PullSymmetric.ToString()));
            str.Append(string.Format("<br/>OffsetMode = {0}", options.OffsetMode.ToString()));
            str.Append(string.Format("<br/>Copy = {0}", options.Copy.ToString()));
            str.Append(string.Format("<br/>ExtrudeType = {0}", options.ExtrudeType.ToString()));
            return str.ToString();
        }
        /// <summary>
        /// Same layout as the extrude options, covering the thicken-specific SelectDirection
        /// setting.
        /// </summary>
        string GetText(ThickenFaceOptions options)
        {
            var str = new StringBuilder();
            str.Append("ThickenFaceOptions:");
            str.Append(string.Format("<br/>PullSymmetric = {0}", options.PullSymmetric.ToString()));
            str.Append(string.Format("<br/>ExtrudeType = {0}", options.ExtrudeType.ToString()));
            str.Append(string.Format("<br/>SelectDirection = {0}", options.SelectDirection.ToString()));
            return str.ToString();
        }
        string GetText(OffsetFaceOptions options)
        {
            var str = new StringBuilder();
            str.Append("OffsetFaceOptions:");
            str.Append(string.Format("<br/>OffsetMode = {0}", options.OffsetMode.ToString()));
            str.Append(string.Format("<br/>Copy = {0}", options.Copy.ToString()));
            str.Append(string.Format("<br/>ExtrudeType = {0}", options.ExtrudeType.ToString()));
            return str.ToString();
        }
        string GetText(RevolveFaceOptions options)
        {
            var str = new StringBuilder();
            str.Append("RevolveFaceOptions:");
            str.Append(string.Format("<br/>PullSymmetric = {0}", options.PullSymmetric.ToString()));
            str.Append(string.Format("<br/>Copy = {0}", options.Copy.ToString()));
            str.Append(string.Format("<br/>ExtrudeType = {0}", options.ExtrudeType.ToString()));
            return str.ToString();
        }
        /// <summary>
        /// On success, lists created sketches first and then created bodies. The casts to
        /// IDocObject select the WrapperHelper overload that yields an object with an Id.
        /// </summary>
        string GetText(SetViewModeCommandResult result)
        {
            var str = string.Format("SetViewModeCommandResult, success = {0}", result.Success);
            if(result.Success)
            {
                foreach(IDesignCurve sketch in result.CreatedSketches)
                {
                    if(!sketch.IsDeleted)
                        str += string.Format("<br/>CreatedSketches = {0}", WrapperHelper.RemoveWrapper((IDocObject)sketch).Id);
                    else
                        str += string.Format("<br/>Deleted sketch");
                }
                foreach (IDesignBody body in result.CreatedBodies)
                {
                    if (!body.IsDeleted)
                        str += string.Format("<br/>CreatedBodies = {0}", WrapperHelper.RemoveWrapper((IDocObject)body).Id);
                    else
                        str += string.Format("<br/>Deleted body");
                }
            }
            return str;
        }

        /// <summary>
        /// On success, lists each created face by Id, or a placeholder for a face that has since
        /// been deleted.
        /// </summary>
        string GetText(ConstantRoundResult result)
        {
            var str = string.Format("ConstantRoundResult, success = {0}", result.Success);
            if (result.Success)
            {
                foreach (IDesignFace face in result.CreatedFaces)
                {
                    if (!face.IsDeleted)
                        str += string.Format("<br/>CreatedFaces = {0}", WrapperHelper.RemoveWrapper((IDocObject)face).Id);
                    else
                        str += string.Format("<br/>Deleted face");
                }
            }
            return str;
        }
        string GetText(ExtrudeSolidBodyResult result)
        {
            return string.Format("ExtrudeSolidBodyResult, success = {0}", result.Success);
        }
        string GetText(PlanarBodyResult result)
        {
            return string.Format("PlanarBodyResult, success = {0}", result.Success);
        }
        string GetText(RectangularSurfaceResult result)
        {
            return string.Format("RectangularSurfaceResult, success = {0}", result.Success);
        }
        string GetText(SurfaceBodyResult result)
        {
            return string.Format("SurfaceBodyResult, success = {0}", result.Success);
        }
        /// <summary>
        /// A null collection of created volumes is reported as zero rather than dereferenced. The
        /// same rule applies to the following result types.
        /// </summary>
        string GetText(VolumeExtractResult result)
        {
            return string.Format("VolumeExtractResult, success = {0}, volumes created = {1}", result.Success, result.CreatedVolumes == null ? 0 : result.CreatedVolumes.Count);
        }
        string GetText(MidsurfaceResult result)
        {
            return string.Format("MidsurfaceResult, success = {0}, surfaces created = {1}", result.Success, result.CreatedMidsurfaces == null ? 0 : result.CreatedMidsurfaces.Count);
        }
        string GetText(ExtractBeamResult result)
        {
            return string.Format("ExtractBeamResult, success = {0}, beams created = {1}", result.Success, result.CreatedBeams == null ? 0 : result.CreatedBeams.Count);
        }
        string GetText(LoftResult result)
        {
            return string.Format("LoftResult, success = {0}, Bodies created = {1}", result.Success, result.CreatedBodies == null ? 0 : result.CreatedBodies.Count);
        }
        string GetText(EnclosureResult result)
        {
            return string.Format("EnclosureResult, success = {0}, bodies created = {1}", result.Success, result.CreatedBodies == null ? 0 : result.CreatedBodies.Count);
        }
        string GetText(ReplaceFacesWithFaceResult result)
        {
            // The created faces are formatted by the GetText overload chosen at compile time for
            // the declared type of CreatedFaces.
            return string.Format("ReplaceFacesWithFaceResult, success = {0}, face created = {1}", result.Success, GetText(result.CreatedFaces));
        }

        /// <summary>
        /// Each coordinate goes through the double overload. For example, (1, 2.5, 0) prints as
        /// "Point, xyz={1, 2.5, 0}".
        /// </summary>
        string GetText(Point3D point) { return string.Format("Point, xyz={{{0}, {1}, {2}}}", GetText(point.X), GetText(point.Y), GetText(point.Z)); }
        string GetText(Direction dir) { return string.Format("Direction, xyz={{{0}, {1}, {2}}}", GetText(dir.X), GetText(dir.Y), GetText(dir.Z)); }
        /// <summary>
        /// A plane is described by its frame's origin, with the frame's Z direction reported as the
        /// normal.
        /// </summary>
        string GetText(IPlane plane) { return string.Format("Plane, origin={{{0}}}, normal={{{1}}} ", GetText(plane.Frame.Origin), GetText(plane.Frame.DirZ)); }
        /// <summary>
        /// A line is described by its origin point and its direction, each formatted by the
        /// overloads above.
        /// </summary>
        string GetText(ILine line) { return string.Format("Line, origin={{{0}}}, direction={{{1}}} ", GetText(line.Origin), GetText(line.Direction)); }

    }
}
