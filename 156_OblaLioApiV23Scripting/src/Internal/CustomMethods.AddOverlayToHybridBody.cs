/*
 * Colours the faces of a hybrid body in the active window. Faces that have both a topological and
 * a geometric face get one colour, faces whose geometric face is a subdivision face get another,
 * and all other faces are left without an override. The colours are collected in a per-face map,
 * wrapped in an overlay appearance and handed to the active host window for the master body.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using System.Collections.Generic;
    using System.Drawing;
    using OblaLio.Modeler;
    using OblaLio.UserInterface;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;

    public static partial class CustomMethods
    {
        // Add overlay to the hybrid body.
        public static void AddOverlayToHybridBody(IDesignBody designBody)
        {
            // The wrapper is unwrapped and then resolved to its master, so the overlay is attached
            // to the master body and not to an occurrence of it.
            OblaLio.INominalBody nomBody = OblaLio.Occurrence.GetMaster<OblaLio.INominalBody>(DesignBodyGeneral.Unwrap("designBody", designBody));
            OblaLio.UserInterface.OverlayAppearance overlay;

            if (nomBody.Form.Body is OblaLio.Modeler.IHybridBody)
            {
                Color colorSubd = Color.LightSkyBlue;
                Color colorPlanar = Color.Gold;
                var overrides = new Dictionary<object, Color>();
                foreach (var face in nomBody.Form.Body.Faces)
                {
                    var hybridFace = face as OblaLio.Modeler.IHybridFace;
                    if (hybridFace != null)
                    {
                        // This test runs first, so a face with both parts set is gold even when
                        // its geometric face is also a subdivision face.
                        if ((hybridFace.TopoFace != null) && (hybridFace.GeomFace != null))
                        {
                            overrides.Add(face, colorPlanar);
                        }
                        else if (hybridFace.GeomFace is OblaLio.Modeler.ISubDivFace)
                        {
                            overrides.Add(face, colorSubd);
                        }
                    }
                }

                overlay = new OverlayAppearance(null, null, null, null, false);
                overlay.SetColorOverrides(overrides);
    ((OblaLio.UserInterface.IHostWindow)InteractionWindow.ActiveWindow).SetOverlayAppearance(nomBody, overlay, true);
            }
        }
    }
}
