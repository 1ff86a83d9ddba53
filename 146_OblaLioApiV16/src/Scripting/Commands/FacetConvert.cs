using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using System.Collections.Generic;
using OblaLio.Commands.AdditiveManufacturing;
using System.Linq;
using OblaLio;
using System;
using OblaLio.UserInterface;


namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Command to convert a solid or surface into a facet.
    /// </summary>
    public class FacetConvert
    {
        /// <summary>
        /// Performs the Convert to Facet command. Triangulates the selected surface or solid body.
        /// </summary>
        /// <param name="selection">Select an object to convert: a surface or a solid body.</param>
        /// <param name="options">FacetConvert command options.FacetConvert options.</param>
        /// <returns>Result of the commmand: mesh.</returns>
        /// <example>
        /// The simple example below shows convert to facet command:
        /// <code>
        /// Documents.OpenFile(@"c:\data\housing.scdoc");
        /// Selection active = Selection.Create(Window.ActiveWindow.Document.MainPart.Bodies[0]);
        /// FacetConvert.Create(active);
        /// 
        /// //changing resolution
        /// FacetConvertOptions options = new FacetConvertOptions();
        /// options.MaxEdgeLength = 4;
        /// options.KeepOriginal = true;
        /// options.Deviation = 3;
        /// options.Angle = 10;
        /// FacetConvert.Create(active,options);
        /// </code>
        /// For more examples visit thumbnail in SCAPI page.
        /// </example>
        public static FacetConvertResult Create(ISelection selection, FacetConvertOptions options = null)
        {
            if (!License.Instance.IsAdditiveMfgLicenseConsumed)
                throw new Exception("Improper license");

            IInteractionWindow window = InteractionWindow.ActiveWindow;

            // Stays null when no options are passed, so the user mesh settings are neither
            // replaced nor restored in that case.
            MeshSettings userSettings = null;
            if (options == null)
            {
                options = new FacetConvertOptions();
            }
            else
            {
                // The current user settings are saved here and put back after the command runs, so
                // a scripted call does not permanently change the user's mesh settings.
                userSettings = UserSettings.Default.MeshSettings;
                MeshSettings meshsettings = new MeshSettings();
                meshsettings.Angle = userSettings.Angle;
                meshsettings.AspectRatio = userSettings.AspectRatio;
                meshsettings.Deviation = userSettings.Deviation;
                meshsettings.MaxEdgeLength = userSettings.MaxEdgeLength;
                meshsettings.ResolutionType = userSettings.ResolutionType;

                if (options.MaxEdgeLength != null)
                    meshsettings.MaxEdgeLength = (double)options.MaxEdgeLength;
                // Angle is copied unconditionally, while MaxEdgeLength and AspectRatio are copied
                // only when set, so unset values keep the user's own setting.
                meshsettings.Angle = options.Angle;
                if (options.AspectRatio != null)
                    meshsettings.AspectRatio = (double)options.AspectRatio;
                UserSettings.Default.MeshSettings = meshsettings;
            }
            ICollection<IEvaluation> evaluations = OblaLio.Api.V16.Scripting.Selection.SelectionMethods.GetEvaluations(selection);
            var deviation = options.Deviation;
            var angle = options.Angle;
            // A null aspect ratio or edge length is passed on as -1.
            var aspectRatio = options.AspectRatio ?? -1;
            var maxEdgeLength = options.MaxEdgeLength ?? -1;
            var keepOriginal = options.KeepOriginal;

            MeshConvertCommandInitializer meshConvertCommandInitializer = new MeshConvertCommandInitializer(window, evaluations, deviation, angle, aspectRatio, maxEdgeLength, keepOriginal);

            // The tracker must be initialized before Execute so that the meshes the command adds
            // or updates can be told apart from those already present.
            ObjectTracker<IMesh> meshTracker = new ObjectTracker<IMesh>(((IHostWindow)InteractionWindow.ActiveWindow).Document);
            meshTracker.Initialize();
            try
            {
                ((OblaLio.Commands.CommandInitializer)meshConvertCommandInitializer).Execute();
            }
            finally
            {
                if (userSettings != null)
                {
                    UserSettings.Default.MeshSettings = userSettings;
                }
            }
            List<IMesh> addedObjects = new List<IMesh>();
            List<IMesh> deletedObjects = new List<IMesh>();
            List<IMesh> updatedObjects = new List<IMesh>();
            meshTracker.GetChanges(addedObjects, deletedObjects, updatedObjects);
            // Union drops a mesh that is both added and updated, so no mesh is listed twice;
            // success means at least one mesh changed.
            var objects = addedObjects.Union(updatedObjects).ToList();
            return new FacetConvertResult(objects.Count > 0, objects);
        }

    }
}
