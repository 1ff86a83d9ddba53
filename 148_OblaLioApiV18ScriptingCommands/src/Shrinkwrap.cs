using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Api.V18.Scripting.Internal;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Scripting class to access the ShrinkWrap tool that exists in the UI
    /// </summary>
    public class Shrinkwrap
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated. Shrinkwrap is used only
        /// through its static Create methods.
        /// </summary>
        private Shrinkwrap()
        {
        }

        /// <summary>
        /// Create a shrinkwrap command
        /// </summary>
        /// <param name="bodies">The bodies to warp into the shrinkwrap</param>
        /// <param name="faces">The fitting faces to use in the shrinkwrap</param>
        /// <param name="options">Options to the shrinkwrap to set sizing and angle tolerances</param>
        /// <param name="info">The command info for scripting to record command creation/execution 
        /// directives.</param>
        /// <returns>A scripting ShrinkwrapResult</returns>
        /// <seealso cref="ShrinkwrapResult"/>
        [SelectionValidation("ShrinkWrap", "bodies", "Select a Body or Mesh to create a ShrinkWrap", SelectionType.Body | SelectionType.Mesh | SelectionType.MeshBody, 0, ValidationComparer.Equal,
            "The ShrinkWrap bodies selection must include a Body or Mesh")]
        [SelectionValidation("ShrinkWrap", "faces", "Select Faces or Meshes to set tight fitting locations for the ShrinkWrap", SelectionType.Mesh | SelectionType.Face, -1, ValidationComparer.Equal,
            "The ShrinkWrap faces selection must include a Face or Mesh")]
        public static ShrinkwrapResult Create(ISelection bodies, ISelection faces, ShrinkwrapOptions options = null, ICommandInfo info = null)
        {
            // Both SelectionValidation attributes are read. Each selection is then checked against
            // the rule whose parameter name matches the string passed in.
            var attributes = System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            ICollection<IEvaluation> actualBodies = SelectionValidation.SelectionValid(attributes, bodies, "bodies");
            ICollection<IEvaluation> actualFaces = SelectionValidation.SelectionValid(attributes, faces, "faces");
            // Passing null options means a default ShrinkwrapOptions is used for every setting.
            if (options == null)
            {
                options = new ShrinkwrapOptions();
            }

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo; 

            //Get all bodies and faces to conform
            IInteractionWindow wnd = InteractionWindow.ActiveWindow;  
            var targets = actualBodies.Select(eval => new SelectionPoint(eval)).ToList();
            // A null faces selection gives an empty list of conforming faces, so a shrinkwrap with
            // no faces is still allowed.
            var conformingFaces = faces == null ? new List<SelectionPoint>() : actualFaces.Select(eval => new SelectionPoint(eval)).ToList();

            double minSize = options.MinSize;
            double maxSize = options.MaxSize;
            double? ang = options.AngleTolerance;
            // setAngle tells the command whether the caller set an angle tolerance or the default
            // is being used.
            bool setAngle = ang.HasValue; //true if passed in option
            // When no angle tolerance is given, 0.766044443118978 is passed as the default value.
            double angleTolerance = ang == null ? 0.766044443118978 : ang.GetValueOrDefault();
            bool keepOriginal = options.KeepOriginal;
            double? secSize = options.SecondarySize;

            // A missing secondary size is passed as -1, which is the command's "not set" value.
            bool success = new MeshShrinkwrapCommandInitializer(wnd, targets, conformingFaces, minSize, maxSize, setAngle, angleTolerance, keepOriginal,
                secSize == null ? -1 : secSize.GetValueOrDefault(), info, true).Execute();

            var result = new ShrinkwrapResult(success, info);
            return result;
        }

        /// <summary>
        /// Create a shrinkwrap given a set of valid target bodies. Valid targets include solid bodies and/or meshes.
        /// User isn't forced to use any conforming faces.
        /// </summary>
        /// <param name="bodies">The bodies to create the ShrinkWrap from</param>
        /// <param name="options">Options to the shrinkwrap to set sizing and angle tolerances</param>
        /// <param name="info">The command info for scripting to record command creation/execution 
        /// directives.</param>
        /// <returns>A scripting CommandResult</returns>
        /// <seealso cref="CommandResult"/>
        public static CommandResult Create(ISelection bodies, ShrinkwrapOptions options = null, ICommandInfo info = null)
        {
            // An empty selection stands in for the faces argument, so the faces rule checks a
            // selection with no items.
            return Create(bodies, new Selection.Selection(), options, info);
        }


    }
}
