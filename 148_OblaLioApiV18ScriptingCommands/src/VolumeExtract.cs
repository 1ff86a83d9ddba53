using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Scripting;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Commands.ScriptObject.V1;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Create volume body from a set of bounding faces. A single volume is extracted from the bounding faces. This operation tries to find the void based on the position of the secondary selected seed point.
    /// <example>
    /// <code language="Python">
    /// <![CDATA[
    /// faces =GetRootPart().Faces.QueryByPoint(Point.Create(-6.000000, 0.750000, 21.625000))
    /// Selection.Create(faces).Select()
    /// 
    /// curve     = GetRootPart().Curves[0]
    /// curveEdge = EdgeSelection.Create(curve.Shape.Edges[0])
    /// 
    /// faces =GetRootPart().Faces.QueryByPoint(Point.Create(-6.000000, 0.750000, 21.625000))
    /// facesSelection = Selection.Create(faces).Union(curveEdge)
    /// 
    /// faces =GetRootPart().Faces.QueryByPoint(Point.Create(-1.750000, -1.500000, 21.000000))
    /// faceSelection = Selection.Create(faces)
    /// 
    /// 
    /// 
    /// Command.Execute(VolumeExtract.Create(facesSelection, faceSelection, VolumeExtractOptions.Create(False, False, False, False)))
    /// ]]>
    /// </code>
    /// </example>
    /// <example>
    /// <code language="Python">
    /// <![CDATA[
    /// faces =GetRootPart().Faces.QueryByPoint(Point.Create(-6.000000, 0.750000, 21.625000))
    /// Selection.Create(faces).Select()
    /// 
    /// curve     = GetRootPart().Curves[0]
    /// curveEdge = EdgeSelection.Create(curve.Shape.Edges[0])
    /// 
    /// faces =GetRootPart().Faces.QueryByPoint(Point.Create(-6.000000, 0.750000, 21.625000))
    /// facesSelection = Selection.Create(faces).Union(curveEdge)
    /// 
    /// faces =GetRootPart().Faces.QueryByPoint(Point.Create(-1.750000, -1.500000, 21.000000))
    /// faceSelection = Selection.Create(faces)
    /// 
    /// 
    /// 
    /// Command.Execute(VolumeExtract.Create(facesSelection, faceSelection))
    /// ]]>
    /// </code>
    /// </example>
    /// </summary>
    public class VolumeExtract
    {
        #region Methods (2) 

        /// <summary>
        /// Create (the command)
        /// </summary>
        /// <example>
        /// Execute with customized options
        /// <code language="Python">
        /// <![CDATA[
        ///  
        /// selectObject = Selection.Create(GetRootPart().Faces.QueryByPoint(Point.Create(-6.0, 1.0, 20.0)))
        /// secondarySelection = Selection.Create()
        /// options = VolumeExtractOptions.Create (True)
        /// success = VolumeExtract.Create(selectObject, secondarySelection, options)
        /// 
        /// 
        /// if not success:
        ///     ScriptingEnvironment.ActiveEnvironment.WarningMessage("Command failed: VolumeExtract.Create" )
        ///     
        /// ]]>
        /// </code>
        /// </example>
        /// <param name="selectObject">The primary selection</param>
        /// <param name="secondarySelection">The secondary selection</param>
        /// <param name="options">The options.</param>
        /// <param name="info">The (optional) interactive script tracking object is reused on each execution.</param>
        /// <returns>result returned are the extracted volumes</returns>
        [SelectionValidation("VolumeExtract", "selectObject", "Select Faces or Edges which enclose a volume", SelectionType.EdgeFace, -1, ValidationComparer.GreaterThan, "The VolumeExtract command must include a Face or Edge selection")]
        [SelectionValidation("VolumeExtract", "secondarySelection", "Select a seed Face", SelectionType.Face, -1, ValidationComparer.GreaterThan, "The VolumeExtract command must be empty or include a single seed Face Secondaryselection")]
        public static VolumeExtractResult Create(ISelection selectObject, ISelection secondarySelection, VolumeExtractOptions options, ICommandInfo info = null)
        {
            // The validation rules are read back from this method's own SelectionValidation
            // attributes, so changing an attribute changes what is accepted here; the reflection
            // lookup must stay inside this overload, since the two-argument overload carries no
            // attributes.
            List<SelectionValidationAttribute> validationAttributes =
                (System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList()
                );

            // Each selection is checked against the attribute whose parameter name matches the
            // string given here, so the string must match the attribute's parameter name exactly.
            var cmdSelection1 = SelectionValidation.SelectionValid(validationAttributes, selectObject, "selectObject");
            var cmdSelection2 = SelectionValidation.SelectionValid(validationAttributes, secondarySelection, "secondarySelection");

            // A null options argument behaves as the default options, the same as the two-argument
            // overload.
            if (options == null)
            {
                options = new VolumeExtractOptions();
            }

            // The seed point stays null unless the options carry one, and null is passed through
            // so the command can fall back to the secondary seed faces.
            Point3D? seedPoint = null;
            if (options.SeedPoint != null)
            {
                seedPoint = OblaLio.Api.V18.Geometry.Point.Unwrap("point", options.SeedPoint.Point);
            }

            // Without a caller-supplied tracker a temporary one is made, so the result always
            // carries an info object for reporting the created volumes.
            if (info == null)
			{
				info = Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			}

            bool success;
            // The two boolean literals after the three option flags are fixed for scripted calls,
            // and success is returned through an out argument that is not read afterwards.
            var init = CreateVolumeExtractBodyCommand.CreateInitializer(InteractionWindow.ActiveWindow, cmdSelection1.Select(e => new SelectionPoint(e)).ToList(), cmdSelection2.Select(e => new SelectionPoint(e)).ToList(),
									options.MergeCreatedVolume, options.ImprintCappingEdges, options.CreateShareTopology, false, true, out success, seedPoint, info);
			// The initializer runs here directly rather than through the session, and the outcome
			// is judged only by whether any volume bodies came back.
			init.Execute();

			// Success means at least one volume was extracted; an empty result reports failure but
			// still returns the tracker, with nothing added to its created list.
			if (init.ResultVolumeBodies.Count > 0 && info != null)
			{
				// Only created bodies are recorded; this command reports no modified or deleted
				// objects.
				info.AddToCreated(init.ResultVolumeBodies.Cast<IEvaluation>().ToList());
                return new VolumeExtractResult(true, info);
			}
			else
			{
			    return new VolumeExtractResult(false, info);
			}

        }

        /// <summary>
        /// Create (the command)
        /// </summary>
        /// <example>
        /// Execute with default options
        /// <code language="Python">
        /// <![CDATA[
        ///  
        /// selectObject = Selection.Create(GetRootPart().Faces.QueryByPoint(Point.Create(-6.0, 1.0, 20.0)))
        /// secondarySelection = Selection.Create()
        /// success = VolumeExtract.Create(selectObject, secondarySelection)
        /// 
        /// 
        /// if not success:
        ///     ScriptingEnvironment.ActiveEnvironment.WarningMessage("Command failed: VolumeExtract.Create" )
        ///     
        /// ]]>
        /// </code>
        /// </example>
        /// <param name="selectObject">The primary selection</param>
        /// <param name="secondarySelection">The secondary selection</param>
        /// <param name="commandInfo">The (optional) interactive script tracking object is reused on each execution.</param>
        /// <returns>result returned are the extracted volumes</returns>
        public static VolumeExtractResult Create(ISelection selectObject, ISelection secondarySelection, ICommandInfo commandInfo = null)
        {
            // Uses default options, which carry no seed point, so the void is located from the
            // secondary selection alone.
            VolumeExtractOptions options = new VolumeExtractOptions();
            return Create(selectObject, secondarySelection, options, commandInfo);
        }


        #endregion Methods 
    }
}
