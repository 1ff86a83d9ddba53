using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Annotations;
using OblaLio.Properties;

namespace OblaLio.Commands
{
    [Command(AutoComplete = true)]
    public sealed partial class CreateHoleTableCommand : ICommand, ICommandBase
    {
        /// <summary>
        /// Runs the command through the session, then reads the table from the command object.
        /// newHoleTable is null when creation fails.
        /// </summary>
        public static bool Execute(bool initialState, IEvaluation parent, IPlane plane, IEvaluation preselection, ILayer layer, out IHoleTable newHoleTable)
        {
            CreateHoleTableCommand finishCommand = new CreateHoleTableCommand(initialState, parent, plane, preselection, layer);
            bool result = UserInterface.Session.Current.ExecuteCommand(finishCommand);
            newHoleTable = finishCommand.holeTable;
            return result;
        }

        private readonly bool initialState;
        private readonly IEvaluation parent;
        private readonly IPlane plane;
        private readonly IEvaluation preselection;
        private readonly ILayer layer;

        // Results of the command
        private IHoleTable holeTable;
        private bool commandResult;
        private INominalFace face;
        private INominalFace faceX;
        private INominalFace faceY;
        private IPattern circularPattern;
        private List<IDatumFeature> datumFeatures;

        private CreateHoleTableCommand(bool initialState, IEvaluation parent, IPlane plane, IEvaluation preselection, ILayer layer)
        {
            this.initialState = initialState;
            this.parent = parent;
            this.plane = plane;
            this.preselection = preselection;
            this.layer = layer;
        }

        public IHoleTable NewHoleTable
        {
            get
            {
                return this.holeTable;
            }
        }

        public string Name => Resources.CreateHoleTableCommandName;

        public bool Result => commandResult;

        public bool IsAborted => false;

        public void Prepare()
        {
        }

        // Apply is where you make edits to the model given the command parameters only
        // Functions called here should not rely on user input beyond what is in the command
        // Avoid referencing windows and graphics where possible
        public void Apply()
        {
            // Reset first, so a failed re-apply never reports the previous success.
            commandResult = false;

            // Find the best choice when the first instance is initialized
            if (initialState)
            {
                face = preselection as INominalFace;
                if (face == null)
                {
                    return;
                }

                // Capture extra information about the best choice, must be called to get the face choices
                Point3D origin;
                // The return value is ignored. When no origin is found, all choices stay null, and
                // TryCreateHoleTable still creates a table without faces.
                HoleTableHelper.TryGetHoleTableCoordinateOrigin(face, plane, out origin, out faceX, out faceY, out circularPattern, out datumFeatures);
            }

            // Actually create our hole table
            if (!HoleTableHelper.TryCreateHoleTable(parent, face, faceX, faceY, circularPattern, datumFeatures, out holeTable))
            {
                return;
            }

            commandResult = true;

            // Assign the user's preferred layer
            if (layer != null)
            {
                AppearanceHelper.SetLayer(holeTable, layer);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
