using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Analysis
{
    internal class MeshBodySettingsStatic : RemoteStatic
    {
        public IMeshBodySettings Create(IDesignBody referenceBody)
        {
            // Creation needs write access and runs on the main thread, because it may execute a
            // session command.
            return RemoteObject.Result<IMeshBodySettings>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                // The null check comes before unwrapping, so a null body is reported under the
                // name referenceBody.
                OblaLio.Api.V23.Argument.ObjectIsNotNull(nameof(referenceBody), referenceBody);
                var internalBody = DesignBodyGeneral.Unwrap(nameof(referenceBody), referenceBody);
                // Settings are looked up and created on the master body, so all occurrences of
                // that body share one settings object.
                internalBody = Occurrence.GetMaster<INominalBody>(internalBody);
                // The defaults are calculated against the active window, so one must exist when
                // Create is called.
                var internalWindow = OblaLio.Api.V23.Window.Unwrap("window", OblaLio.Api.V23.Window.ActiveWindow);

                // Meshing is enabled before the lookup, so that the settings query and the default
                // calculation have a mesher to work with.
                OblaLio.Api.V23.Analysis.MeshMethods.EnableMeshing();
                var existingMeshBodySettings = OblaLio.AnalysisMeshBodySettings.GetSettings(internalBody);
                // New settings are created only when the body has none. A second Create on the
                // same body returns the existing settings unchanged.
                if (existingMeshBodySettings == null)
                {
                    var createMeshModelingSettingsCommand =  
                        OblaLio.Commands.AmiMeshSettingsHelper.CalculateDefaultsAndInitializeBodySettings(
                            internalWindow, new List<INominalBody>() { internalBody });

                    // The command runs through the session, and the settings are then read back
                    // from the body instead of being taken from the command.
                    OblaLio.UserInterface.Session.Current.ExecuteCommand(createMeshModelingSettingsCommand);
                    existingMeshBodySettings = OblaLio.AnalysisMeshBodySettings.GetSettings(internalBody);
                }

                // The master settings are mapped into the occurrence context of the body that was
                // passed in. For an instance body this gives its occurrence, not the master.
                return OblaLio.Api.V23.Analysis.MeshBodySettings.Wrap(existingMeshBodySettings).GetOccurrence(referenceBody);
            });
        }
    }
}
