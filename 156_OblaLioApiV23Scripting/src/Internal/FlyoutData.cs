/*
 * Builds the text and the highlight objects that the scripting flyout shows for a script value.
 * GetObjectText and GetObjectHighlights first unwrap a smart-variable wrapper. They then cast the
 * item to dynamic, so the GetText and RemoveWrapper overloads are chosen at runtime from the
 * value's actual type. RemoveWrapper turns API wrappers into the internal objects that GetText or
 * AddUI can handle, and otherwise returns its input unchanged. The GetText overloads format
 * numbers to five significant digits and render geometry, options and command results as short
 * labelled strings; several list the created objects only when the command succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V23.Geometry;
using Command = OblaLio.Api.V23.Command;
using OblaLio.UserInterface;


using InternalDocObject = OblaLio.Api.V23.IDocObject;
using ApiDocObject = OblaLio.Api.V23.IDocObject;
using InternalElementTypeGuid = System.Guid;
using ApiElementTypeGuid = System.Guid;
using InternalComponentDefn = OblaLio.Api.V23.IDocObject;
using ApiComponentDefn = OblaLio.Api.V23.IDocObject;

using OblaLio.Api.V23.Scripting;
using Point = OblaLio.Api.V23.Geometry.Point;
using Direction = OblaLio.Api.V23.Geometry.Direction;
using Line = OblaLio.Api.V23.Geometry.Line;
using NurbsCurve = OblaLio.Api.V23.Geometry.NurbsCurve;
using CurveSegment = OblaLio.Api.V23.Geometry.CurveSegment;
using Circle = OblaLio.Api.V23.Geometry.Circle;
using Plane = OblaLio.Api.V23.Geometry.Plane;
using Matrix = OblaLio.Api.V23.Geometry.Matrix;
using Box = OblaLio.Api.V23.Geometry.Box;
using Frame = OblaLio.Api.V23.Geometry.Frame;
using System.Collections;
using System.Windows.Forms;
using Serialization = OblaLio.Serialization;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using Microsoft.Scripting;
using Microsoft.Scripting.Runtime;

namespace OblaLio.Api.V23.Scripting.Internal
{
    public partial class FlyoutData : OblaLio.Api.Scripting.IFlyoutData
    {
        #region Text

        /// <summary>
        /// Returns the flyout text for a script value. It makes up to two attempts: first on the
        /// value as given, then on its unwrapped internal form if the first attempt yields null or
        /// an empty string.
        /// </summary>
        public string GetObjectText(object item)
        {
            // A command result from a document other than the active one gets a fixed message
            // instead of its own text, before any unwrapping takes place.
            CommandResult commandResult = item as CommandResult;
            if (commandResult != null && !commandResult.IsActiveDoc)
                return "Incorrect document";

            // A smart-variable wrapper is replaced by the variable it holds, so the overloads
            // below see the real value rather than the wrapper.
            OblaLio.Scripting.ISmartVariableWrapper wrapper = item as OblaLio.Scripting.ISmartVariableWrapper;
            if (wrapper != null)
                item = wrapper.SmartVariable;

            // The dynamic cast moves overload resolution to runtime, across every GetText overload
            // of this partial class, based on the item's actual type.
            dynamic result = GetText((dynamic)item);
            // A null or empty first result, for example from GetText(double, TextType) when
            // document settings are missing, triggers a second try on the internal object that
            // RemoveWrapper returns.
            if ((result == null) || (string.IsNullOrEmpty(result)))
                result = GetText(RemoveWrapper((dynamic)item));

            return result;
        }

        #region Highlights

        /// <summary>
        /// Returns the objects to highlight for a script value, by unwrapping it and passing the
        /// internal object to AddUI. Returns null when nothing should be highlighted.
        /// </summary>
        public IEnumerable<object> GetObjectHighlights(object item)
        {
            OblaLio.Scripting.ISmartVariableWrapper wrapper = item as OblaLio.Scripting.ISmartVariableWrapper;
            if (wrapper != null)
            {
                // The environment check runs first, so the smart variable is cast to
                // IScriptSmartVariableIntellisense only in the feature-track environment. There it
                // must implement that interface, or the cast throws. A variable whose state is not
                // Valid produces no highlights.
                if (OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment == OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment
                    && ((OblaLio.IScriptSmartVariableIntellisense)wrapper.SmartVariable).State != OblaLio.SmartVariableState.Valid)
                    return null;
                item = wrapper.SmartVariable;
            }

            // RemoveWrapper is also dispatched dynamically. A type with no specific overload
            // reaches the object overload and is passed to AddUI unchanged.
            return AddUI(RemoveWrapper((dynamic)item));
        }

        #endregion

        #region Wrappers

        /// <summary>
        /// Each typed RemoveWrapper overload hands the API geometry or document wrapper to
        /// WrapperHelper and returns the matching internal type. When a runtime type fits several
        /// overloads, the binder picks the most specific one.
        /// </summary>
        private OblaLio.Geometry.Point3D RemoveWrapper(OblaLio.Api.V23.Geometry.Point point)
        {
            return WrapperHelper.RemoveWrapper(point);
        }

        private OblaLio.Geometry.Direction RemoveWrapper(OblaLio.Api.V23.Geometry.Direction dir)
        {
            return WrapperHelper.RemoveWrapper(dir);
        }

        private OblaLio.Geometry.IPlane RemoveWrapper(OblaLio.Api.V23.Geometry.Plane plane)
        {
            return WrapperHelper.RemoveWrapper(plane);
        }

        private OblaLio.Geometry.IFrame RemoveWrapper(OblaLio.Api.V23.Geometry.Frame frame)
        {
            return WrapperHelper.RemoveWrapper(frame);
        }

        private OblaLio.Geometry.ICircle RemoveWrapper(OblaLio.Api.V23.Geometry.Circle circle)
        {
            return WrapperHelper.RemoveWrapper(circle);
        }

        private OblaLio.Geometry.ISpline RemoveWrapper(OblaLio.Api.V23.Geometry.NurbsCurve nurbsCurve)
        {
            return WrapperHelper.RemoveWrapper(nurbsCurve);
        }

        private OblaLio.Geometry.ITrimmedCurve RemoveWrapper(OblaLio.Api.V23.Geometry.CurveSegment segment)
        {
            return WrapperHelper.RemoveWrapper(segment);
        }

        private OblaLio.Geometry.ILine RemoveWrapper(OblaLio.Api.V23.Geometry.Line line)
        {
            return WrapperHelper.RemoveWrapper(line);
        }

        private OblaLio.Geometry.Box RemoveWrapper(OblaLio.Api.V23.Geometry.Box box)
        {
            return WrapperHelper.RemoveWrapper(box);
        }

        /// <summary>
        /// A deleted document object yields null instead of being unwrapped. GetObjectText then
        /// gets nothing from its second GetText call, and AddUI gets null.
        /// </summary>
        private object RemoveWrapper(IDocObject obj)
        {
            if (obj.IsDeleted)
                return null;
            return WrapperHelper.RemoveWrapper(obj);
        }

        private OblaLio.IDatum RemoveWrapper(DatumPlane plane)
        {
            return WrapperHelper.RemoveWrapper(plane);
        }

        private OblaLio.IDatumLine RemoveWrapper(DatumLine line)
        {
            return WrapperHelper.RemoveWrapper(line);
        }

        private OblaLio.IDatumPoint RemoveWrapper(DatumPoint point)
        {
            return WrapperHelper.RemoveWrapper(point);
        }

        private OblaLio.ICoordinateSystem RemoveWrapper(CoordinateSystem system)
        {
            return WrapperHelper.RemoveWrapper(system);
        }

        private OblaLio.Geometry.Matrix RemoveWrapper(OblaLio.Api.V23.Geometry.Matrix matrix)
        {
            return WrapperHelper.RemoveWrapper(matrix);
        }

        private OblaLio.IComponent RemoveWrapper(Component comp)
        {
            return WrapperHelper.RemoveWrapper(comp);
        }

        private OblaLio.IPart RemoveWrapper(Part part)
        {
            return WrapperHelper.RemoveWrapper(part);
        }

        /// <summary>
        /// The collection is mapped lazily: each element goes through the IDocObject overload only
        /// when the result is enumerated. Deleted elements therefore appear as null entries.
        /// </summary>
        private object RemoveWrapper(ICollection<IDocObject> obj)
        {
            return obj.Select(docObj => RemoveWrapper(docObj));
        }

        /// <summary>
        /// Catch-all for types without a specific overload. The value is returned as it is, so
        /// callers can still format or highlight it directly.
        /// </summary>
        private object RemoveWrapper(object ob)
        {
            return ob;
        }

        #endregion

        #region Default Version

        /// <summary>
        /// "G5" keeps five significant digits in the current culture, so 3.14159265 shows as 3.1416
        /// and trailing zeros are dropped.
        /// </summary>
        private string GetText(double value)
        {
            return value.ToString("G5", System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// When the type is Length, the value is taken to be in metres and written with a unit
        /// prefix that matches the active part's document length unit. Any other type or unit
        /// prints the plain number.
        /// </summary>
        private string GetText(double value, TextType type)
        {
            if (type == TextType.Length)
            {
                // The settings come from the current part of the active window's design context,
                // not from the object being described.
                OblaLio.IDocumentSettings docSettings = OblaLio.DocumentSettings.GetDocumentSettings(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().CurrentPart);
                // With no document settings the method returns null, which GetObjectText treats as
                // a reason to retry on the unwrapped value.
                if (docSettings == null) return null;
                if (docSettings.DocumentUnits.Units.LengthProperties.Type == Numeric.LengthType.Millimeter)
                {
                    // Converts metres to millimetres, so 0.0254 becomes 25.4 and prints as
                    // MM(25.4).
                    value *= 1000;
                    return string.Format("MM({0})", value.ToString("G5", System.Globalization.CultureInfo.CurrentCulture));
                }
                else if (docSettings.DocumentUnits.Units.LengthProperties.Type == Numeric.LengthType.Meter)
                {
                    return string.Format("M({0})", value.ToString("G5", System.Globalization.CultureInfo.CurrentCulture));
                }
                else if (docSettings.DocumentUnits.Units.LengthProperties.Type == Numeric.LengthType.InchInt)
                {
                    // Converts metres to inches: 0.0254 * 39.3701 = 1.00000054, which G5 rounds to
                    // 1, giving INCH(1).
                    value *= 39.3701;
                    return string.Format("INCH({0})", value.ToString("G5", System.Globalization.CultureInfo.CurrentCulture)); 
                }
            }
            return value.ToString("G5", System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// On integers "G5" also limits output to five significant digits, so 123456 appears as
        /// 1.2346E+05.
        /// </summary>
        private string GetText(int value)
        {
            return value.ToString("G5", System.Globalization.CultureInfo.CurrentCulture);
        }

        private string GetText(float value)
        {
            return value.ToString("G5", System.Globalization.CultureInfo.CurrentCulture);
        }

        private string GetText(long value)
        {
            return value.ToString("G5", System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The tripled braces print literal braces around each value, and the result ends with a
        /// space: "Box, center={...}, diameter={...} ".
        /// </summary>
        private string GetText(OblaLio.Geometry.Box box)
        {
            return string.Format("Box, center={{{0}}}, diameter={{{1}}} ", GetText(box.Center), GetText(box.Diameter));
        }

        /// <summary>
        /// Produces a multi-line description. An empty selection, meaning Current is null, returns
        /// a one-line marker without touching AvailableString.
        /// </summary>
        private string GetText(OblaLio.Api.V23.Scripting.PowerSelection.IPowerSelection powerSelection)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            if (powerSelection.Current == null)
                return "PowerSelection: Empty";
            str.Append("Power Selection\n");
            str.Append(string.Format("    current = {0}\n", powerSelection.Current.FullName));
            str.Append("    available = \n");
            // Each Environment.NewLine in the available list becomes "\n" plus eight spaces, so
            // every listed entry lines up under the first.
            str.Append("        " + powerSelection.AvailableString.Replace(Environment.NewLine, "\n        "));
            return str.ToString();
        }

        /// <summary>
        /// Lays out the matrix elements four per line in right-aligned columns of equal width.
        /// </summary>
        private string GetText(OblaLio.Geometry.Matrix matrix)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("Matrix, value=\n");
            int index = 0;
            int rows = 0;
            string[] indexedStrings = new string[4];
            // The formatted element sequence is lazy, so Max and the loop below each run GetText
            // over the elements. An empty sequence makes Max throw InvalidOperationException.
            var strings = matrix.GetElements().Select(GetText);
            int maxStringLength = strings.Max(elem => elem.Length);
            // Column width is the longest element plus 15. If the longest element is "0.70711" (7
            // characters), the format becomes "{0,22}{1,22}{2,22}{3,22}".
            string formatString = string.Format("{{0,{0}}}{{1,{0}}}{{2,{0}}}{{3,{0}}}", maxStringLength + 15);
            foreach (string elem in strings)
            {
                indexedStrings[index] = elem;
                // The index wraps back to 0 after every fourth element, which marks a full row.
                // Elements left over when the count is not a multiple of four are never printed.
                index = (index + 1) % 4;
                // Once we count to 4, we have to build a line.
                if (index == 0)
                {
                    rows++;
                    // With sixteen elements, the fourth row is written without a trailing newline,
                    // so the text does not end on a blank line.
                    str.Append(string.Format(formatString, indexedStrings[0], indexedStrings[1], indexedStrings[2], indexedStrings[3]) + (rows == 4 ? string.Empty : "\n"));
                }
            }

            return str.ToString();
        }

        private string GetText(OblaLio.Api.V23.Scripting.Commands.CommandResults.PasteResult result)
        {
            // Reports the success flag and the number of created objects.
            return string.Format("PasteResult, success = {0}, items pasted = {1}", result.Success, result.CreatedObjects.Count);
        }

        private string GetText(OblaLio.Api.V23.Scripting.Commands.CommandResults.CopyResult result)
        {
            return string.Format("CopyResult, success = {0}, items copied = {1}", result.Success, result.CreatedObjects.Count);
        }

        private string GetText(OblaLio.Api.V23.Scripting.Commands.CommandResults.CalculateProjectedAreaResult result)
        {
            // The unit name appended before "^2" comes from the active window's root context, not
            // from the result.
            return string.Format("CalculateProjectedAreaResult, success = {0}, Area = {1} {2}^2", result.Success, result.AreaInDocumentUnits, InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type); 
        }

        /// <summary>
        /// This overload and the simple result overloads after it print only the type name and the
        /// success flag.
        /// </summary>
        private string GetText(OblaLio.Api.V23.Scripting.Commands.CommandResults.SphereResult result)
        {
            return string.Format("SphereResult, success = {0}", result.Success);
        }

        private string GetText(OblaLio.Api.V23.Scripting.Commands.CommandResults.BlockBodyResult result)
        {
            return string.Format("BlockBodyResult, success = {0}", result.Success);
        }

        private string GetText(OblaLio.Api.V23.Scripting.Commands.CommandResults.CircularSurfaceResult result)
        {
            return string.Format("CircularSurfaceResult, success = {0}", result.Success);
        }

        private string GetText(OblaLio.Api.V23.Scripting.Commands.CommandResults.CylinderBodyResult result)
        {
            return string.Format("CylinderBodyResult, success = {0}", result.Success);
        }

        private string GetText(OblaLio.Api.V23.Scripting.Commands.CommandResults.SketchCurveResult result)
        {
            return string.Format("SketchCurveResult, success = {0}", result.Success);
        }

        private string GetText(OblaLio.Api.V23.Scripting.Commands.CommandResults.DatumPointResult result)
        {
            return string.Format("DatumPointResult, success = {0}", result.Success);
        }

        private string GetText(OblaLio.Api.V23.Scripting.Commands.CommandResults.DatumLineResult result)
        {
            return string.Format("DatumLineResult, success = {0}", result.Success);
        }

        private string GetText(OblaLio.Api.V23.Scripting.Commands.CommandResults.DatumOriginResult result)
        {
            return string.Format("DatumOriginResult, success = {0}", result.Success);
        }

        private string GetText(FacetAutoFixResult result)
        {
            return string.Format("FacetAutoFixResult, success = {0}", result.Success);
        }

        private string GetText(FacetFixIntersectionsResult result)
        {
            return string.Format("FacetFixIntersectionsResult, success = {0}", result.Success);
        }

        private string GetText(FacetIntersectResult result)
        {
            return string.Format("FacetIntersectResult, success = {0}", result.Success);
        }

        private string GetText(FacetMergeResult result)
        {
            return string.Format("FacetMergeResult, success = {0}", result.Success);
        }

        private string GetText(FacetSubtractResult result)
        {
            return string.Format("FacetSubtractResult, success = {0}", result.Success);
        }

        private string GetText(FacetFixHolesResult result)
        {
            return string.Format("FacetFixHolesResult, success = {0}", result.Success);
        }

        private string GetText(FacetFixOverConnectionsResult result)
        {
            return string.Format("FacetFixOverConnectionsResult, success = {0}", result.Success);
        }

        private string GetText(FacetFixSharpsResult result)
        {
            return string.Format("FacetFixSharpsResult, success = {0}", result.Success);
        }

        private string GetText(FacetConvertResult result)
        {
            return string.Format("FacetConvertResult, success = {0}", result.Success);
        }

        private string GetText(FacetSmoothResult result)
        {
            return string.Format("FacetSmoothResult, success = {0}", result.Success);
        }

        private string GetText(FacetReduceResult result)
        {
            return string.Format("FacetReduceResult, success = {0}", result.Success);
        }

        private string GetText(FacetSplitResult result)
        {
            return string.Format("FacetSplitResult, success = {0}", result.Success);
        }

        private string GetText(FacetShellResult result)
        {
            return string.Format("FacetShellResult, success = {0}", result.Success);
        }

        private string GetText(ShrinkwrapResult result)
        {
            return string.Format("ShrinkwrapResult, success = {0}", result.Success);
        }

        private string GetText(FacetJoinResult result)
        {
            return string.Format("FacetJoinResult, success = {0}", result.Success);
        }

        private string GetText(FacetSeparateResult result)
        {
            return string.Format("FacetSeparateResult, success = {0}", result.Success);
        }

        private string GetText(FacetThickenResult result)
        {
            return string.Format("FacetThickenResult, success = {0}", result.Success);
        }

        /// <summary>
        /// Starts with the success line. Only when the command succeeded does it add one line per
        /// created body.
        /// </summary>
        private string GetText(ExtrudeFacesResult result)
        {
            string stringVertion = string.Format("ExtrudeFacesResult, success = {0}", result.Success);
            if (result.Success)
            {
                foreach (var body in result.CreatedBodies)
                {
                    // Check if the created body is still alive
                    if (body.IsDeleted == false)
                    {
                        // Reading the Id only after the IsDeleted check keeps deleted bodies from
                        // being unwrapped. They are listed as "Deleted body" so the line count
                        // still matches the number of created bodies.
                        stringVertion += string.Format("\nCreatedBody = {0}", body.RemoveWrapper().Id.ToString());
                    }
                    else
                        stringVertion += string.Format("\nDeleted body" );
                }
            }
            return stringVertion;
        }

        #endregion

        #region Options

        /// <summary>
        /// Each options overload prints a header followed by one "Name = value" line per property,
        /// using each property's ToString.
        /// </summary>
        private string GetText(ExtrudeFaceOptions options)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("ExtrudeFaceOptions:");
            str.Append(string.Format("\nPullSymmetric = {0}", options.PullSymmetric.ToString()));
            str.Append(string.Format("\nOffsetMode = {0}", options.OffsetMode.ToString()));
            str.Append(string.Format("\nCopy = {0}", options.Copy.ToString()));
            str.Append(string.Format("\nExtrudeType = {0}", options.ExtrudeType.ToString()));
            return str.ToString();
        }

        private string GetText(ThickenFaceOptions options)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("ThickenFaceOptions:");
            str.Append(string.Format("\nPullSymmetric = {0}", options.PullSymmetric.ToString()));
            str.Append(string.Format("\nExtrudeType = {0}", options.ExtrudeType.ToString()));
            str.Append(string.Format("\nSelectDirection = {0}", options.SelectDirection.ToString()));
            return str.ToString();
        }

        private string GetText(OffsetFaceOptions options)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("OffsetFaceOptions:");
            str.Append(string.Format("\nOffsetMode = {0}", options.OffsetMode.ToString()));
            str.Append(string.Format("\nCopy = {0}", options.Copy.ToString()));
            str.Append(string.Format("\nExtrudeType = {0}", options.ExtrudeType.ToString()));
            return str.ToString();
        }

        private string GetText(RevolveFaceOptions options)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("RevolveFaceOptions:");
            str.Append(string.Format("\nPullSymmetric = {0}", options.PullSymmetric.ToString()));
            str.Append(string.Format("\nCopy = {0}", options.Copy.ToString()));
            str.Append(string.Format("\nExtrudeType = {0}", options.ExtrudeType.ToString()));
            return str.ToString();
        }

        /// <summary>
        /// Lists created sketches first and created bodies second, and only when the command
        /// succeeded. Each object gets its own line, with the same deleted-object handling as
        /// ExtrudeFacesResult.
        /// </summary>
        private string GetText(SetViewModeCommandResult result)
        {
            string stringVersion = string.Format("SetViewModeCommandResult, success = {0}", result.Success);
            if (result.Success)
            {
                foreach (var sketch in result.CreatedSketches)
                {
                    // Check if the created sketch is still alive
                    if (sketch.IsDeleted == false)
                    {
                        stringVersion += string.Format("\nCreatedSketches = {0}", sketch.RemoveWrapper().Id.ToString());
                    }
                    else
                        stringVersion += string.Format("\nDeleted sketch");
                }
                foreach (var body in result.CreatedBodies)
                {
                    // Check if the created body is still alive
                    if (body.IsDeleted == false)
                    {
                        stringVersion += string.Format("\nCreatedBodies = {0}", body.RemoveWrapper().Id.ToString());
                    }
                    else
                        stringVersion += string.Format("\nDeleted body");
                }
            }
            return stringVersion;
        }

        /// <summary>
        /// On success, adds one line per created face: the face Id if it still exists, otherwise
        /// "Deleted face".
        /// </summary>
        private string GetText(ConstantRoundResult result)
        {
            string stringVersion = string.Format("ConstantRoundResult, success = {0}", result.Success);
            if (result.Success)
            {
                foreach (var face in result.CreatedFaces)
                {
                    // Check if the created face is still alive
                    if (face.IsDeleted == false)
                    {
                        stringVersion += string.Format("\nCreatedFaces = {0}", face.RemoveWrapper().Id.ToString());
                    }
                    else
                        stringVersion += string.Format("\nDeleted face");
                }
            }
            return stringVersion;
        }

        /// <summary>
        /// On success, adds one line per created body, following the same alive-or-deleted pattern
        /// as the other body results.
        /// </summary>
        private string GetText(DetachFacesResult result)
        {
            string stringVersion = string.Format("DetachFacesResult, success = {0}", result.Success);
            if (result.Success)
            {
                foreach (var body in result.CreatedBodies)
                {
                    // Check if the detachmentresult body is still alive
                    if (body.IsDeleted == false)
                    {
                        stringVersion += string.Format("\nCreatedBodies = {0}", body.RemoveWrapper().Id.ToString());
                    }
                    else
                        stringVersion += string.Format("\nDeleted body");
                }
            }
            return stringVersion;
        }

        /// <summary>
        /// This overload and the three after it report only the success flag.
        /// </summary>
        private string GetText(ExtrudeSolidBodyResult result)
        {
            return string.Format("ExtrudeSolidBodyResult, success = {0}", result.Success);
        }

        private string GetText(PlanarBodyResult result)
        {
            return string.Format("PlanarBodyResult, success = {0}", result.Success);
        }

        private string GetText(RectangularSurfaceResult result)
        {
            return string.Format("RectangularSurfaceResult, success = {0}", result.Success);
        }

        private string GetText(SurfaceBodyResult result)
        {
            return string.Format("SurfaceBodyResult, success = {0}", result.Success);
        }

        #endregion

        #endregion
    }
}
