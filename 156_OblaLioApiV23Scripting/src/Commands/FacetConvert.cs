using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Scripting;
using OblaLio.Commands.AdditiveManufacturing;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Provides functions to convert between common design bodies. In some cases
    /// these commands exist as a way to bridge between other packages when doing script
    /// development. In the longer term they may be use as methods to batch convert designs
    /// between file formats.
    /// </summary>
    public class FacetConvert
    {
        /// <summary>
        /// Converts designs into mesh bodies.
        /// </summary>
        /// <param name="selection">The selection consisting of the design objects to convert into mesh bodies.</param>
        /// <param name="options">Options that can control the resolution of how the mesh will be generated
        /// from a design body.</param>
        /// <param name="info">The command info that collects the created objects; a temporary one is used if null.</param>
        /// <sapiVersion>21.0</sapiVersion>
        /// <remarks>
        /// This just calls the command initializer that is used by the command mesh convert command. Additional
        /// work must be done on the command to complete the command's functionality. Be sure to use undo when
        /// running script to be able to undo conversions.
        /// </remarks>
        [SelectionValidationAttribute2("FacetConvert", "selection", SelectionType.AnyObject, 0, ValidationComparer.Ignore, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetConvertResult Create(OblaLio.Api.V23.Scripting.Selection.ISelection selection, FacetConvertOptions options = null, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Selection validation runs before the licence check, so an invalid selection fails
            // first even without a licence.
            ICollection<OblaLio.IEvaluation> sel = SelectionValidation.SelectionValid( ((System.Reflection.MemberInfo)System.Reflection.MethodBase.GetCurrentMethod()).GetCustomAttributes(typeof(SelectionValidationAttribute2), false).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection" );
            if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
            {
                throw new Exception("Improper license");
            }

            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            OblaLio.MeshSettings storedMeshSettings = null;
            // Without options, defaults are used and the user's mesh settings are left unchanged.
            if (options == null)
            {
                options = new FacetConvertOptions();
            }
            else
            {
                // The user's settings are saved before being replaced, so they can be put back
                // after the conversion.
                storedMeshSettings = OblaLio.UserSettings.Default.MeshSettings;
                // A fresh settings object copies every stored field, so only the options given
                // override it; Angle is always taken from options.
                var useSettings = new OblaLio.MeshSettings();
                useSettings.Angle = storedMeshSettings.Angle;
                useSettings.AspectRatio = storedMeshSettings.AspectRatio;
                useSettings.Deviation = storedMeshSettings.Deviation;
                useSettings.MaxEdgeLength = storedMeshSettings.MaxEdgeLength;
                useSettings.ResolutionType = storedMeshSettings.ResolutionType;

                if (options.MaxEdgeLength != null) useSettings.MaxEdgeLength = options.MaxEdgeLength.Value;

                useSettings.Angle = options.Angle;
                if (options.AspectRatio != null) useSettings.AspectRatio = options.AspectRatio.Value;
                OblaLio.UserSettings.Default.MeshSettings = useSettings;
            }

            // A caller-supplied info is kept so created objects collect there; otherwise a
            // temporary one is made.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            try
            {
                (new MeshConvertCommandInitializer(window, sel, options.Deviation, options.Angle, 
                    options.AspectRatio==null ? -1d : options.AspectRatio.GetValueOrDefault(),
                    options.MaxEdgeLength==null? -1d : options.MaxEdgeLength.GetValueOrDefault(),
                    options.KeepOriginal, true, info)).Execute();
            }
            finally
            {
                // Settings are restored whether Execute returns normally or throws.
                if (storedMeshSettings != null) OblaLio.UserSettings.Default.MeshSettings = storedMeshSettings;
            }
            // Success means at least one object was recorded as created in the info.
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.FacetConvertResult(info.Created.Count > 0, info);
        }


    }
}
