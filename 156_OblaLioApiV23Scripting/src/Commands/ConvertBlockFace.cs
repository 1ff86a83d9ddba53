using OblaLio.Commands.Script;
using System;
using OblaLio.Scripting;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;

using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using System.ComponentModel.Design;
using System.Linq;


namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public partial class ConvertBlockFace
    {
        /// <summary>
        /// This script command converts a block face into a different shape and assigns mesh controls based on which convert type is selected.
        /// </summary>
        /// <param name="faces" type="ISelection" selectionType="BlockingItem" default="selection([]) ScriptFaceSelection">
        /// Select the block faces to convert into a different shape
        /// </param>
        /// <param name="sideVtx" type="ISelection" selectionType="BlockingItem" default="selection([]) ScriptSecondarySelection">
        /// Select a 3D vertex associated with the block face to define the orientation of the swept mesh and Side surface(s) in sweep mesh type
        /// </param>
        /// <param name="endVtx" type="ISelection" selectionType="BlockingItem" default="selection([]) ScriptThirdSelection">
        /// Select a 3D vertex associated with the block face to define the orientation of the size function and End surface(s) in sweep mesh type
        /// </param>
        /// <param name="options" type="ConvertBlockFaceOptions">
        /// Optional, Convert Block Face settings, including Convert Type and Mapped Mesh Element Shape (when Mapped Mesh is selected)
        /// </param>
        /// <param name="info" type="ICommandInfo" default="None">
        /// Specify command info used to collect command actions
        /// </param>
        /// <returns type="ConvertBlockFaceResult">
        /// Returns the result of the ConvertBlockFace command
        /// </returns>

        [SelectionValidation("ConvertBlockFace", "faces", "ScriptFaceSelection", "ScriptFaceSelectionError")]
        [SelectionValidation("ConvertBlockFace", "sideVtx", "ScriptSecondarySelection", "ScriptSelectionError")]
        [SelectionValidation("ConvertBlockFace", "endVtx", "ScriptThirdSelection", "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        static public ConvertBlockFaceResult Execute(ISelection faces, ISelection sideVtx, ISelection endVtx, ConvertBlockFaceOptions options=null, ICommandInfo info=null)
        {
            // Each selection is filtered to its expected kind, faces to block faces and both
            // vertex selections to block vertices; other items are silently dropped, and either
            // vertex list may end up empty.
            var eval = SelectionMethods.GetEvaluations(faces).OfType<OblaLio.IBlockFace>().ToList();
            var sideEval = SelectionMethods.GetEvaluations(sideVtx).OfType<OblaLio.IBlockVertex>().ToList();
            var endEval = SelectionMethods.GetEvaluations(endVtx).OfType<OblaLio.IBlockVertex>().ToList();
	        // options defaults to null, and then both settings stay null; a null
	        // ConvertType passes through as null so the initializer can pick its own convert type.
	        BlockModeler.ConvertBlockType? type = options?.ConvertType != null ? (BlockModeler.ConvertBlockType)((BlockModeler.ConvertBlockType)options.ConvertType) : null;
	        // ElementShape matters only for mapped mesh conversion; a null shape passes through
	        // unchanged.
	        OblaLio.ElementShapeType? shape = options?.ElementShape != null ? (OblaLio.ElementShapeType)((ElementShapeType)options.ElementShape) : null;
            OblaLio.Commands.Script.ICommandInfo commandInfo = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            // Side and end vertices go in separate lists because they set different orientations:
            // the swept mesh and side surfaces, and the size function and end surfaces.
            OblaLio.Commands.ConvertBlockFaceCommandInitializer initializer = new OblaLio.Commands.ConvertBlockFaceCommandInitializer(InteractionWindow.ActiveWindow, eval, sideEval, endEval, type, shape, commandInfo);
            bool resultBool = initializer.Execute();
            return new ConvertBlockFaceResult(resultBool, commandInfo);
        }


    }
}
