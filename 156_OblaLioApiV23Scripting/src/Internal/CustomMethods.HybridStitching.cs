/*
 * On the main thread, sews copies of the tool bodies onto a copy of a subdivision body. When
 * sewing succeeds, it creates a complete nominal body from the first body and each sewn tool copy,
 * names each one "HybridStitch", and hides the first body and all tool bodies. Nothing is created
 * or hidden unless the first body is a subdivision body.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using System.Collections.Generic;
    using OblaLio.Geometry;
    using OblaLio.Modeler;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;

    public static partial class CustomMethods
    {
        // Sew the tool bodies with a subD body and hide the original bodies.
        public static void HybridStitching(IDesignBody designBody1, IList<IDesignBody> toolBodies, double tol)
        {
            OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(
                delegate
                    {
                        OblaLio.INominalBody nomBody1 = DesignBodyGeneral.Unwrap("designBody1", designBody1);
                        List<OblaLio.INominalBody> toolNomBodies = new List<OblaLio.INominalBody>();

                        // Every tool body is unwrapped before the subdivision check on the first
                        // body.
                        foreach (var toolBody in toolBodies)
                        {
                            OblaLio.INominalBody toolNomBody = DesignBodyGeneral.Unwrap("designBody", toolBody);
                            toolNomBodies.Add(toolNomBody);
                        }

                        // is this a subD body?
                        if (nomBody1.Form.Body is OblaLio.Modeler.ISubDivBody)
                        {
                            // Sewing works on copies, so the bodies in the document are not passed
                            // to SewNew.
                            OblaLio.Modeler.ISolidBody body0 = nomBody1.Form.Body.Copy(null);
                            List<OblaLio.Modeler.ISolidBody> toolSolidBodies = new List<OblaLio.Modeler.ISolidBody>();

                            foreach (var item in toolNomBodies)
                            {
                                var mbody = item.Form.Body.Copy(null);
                                toolSolidBodies.Add(mbody);
                            }

                            if (body0.SewNew(toolSolidBodies, tol, false, null, null))
                            {
                                // Only the tool copies that were passed to SewNew become new
                                // bodies; body0 is not handed on after sewing.
                                foreach (var item in toolSolidBodies)
                                {
                                    OblaLio.CaptionHelper.SetName(OblaLio.NominalBody.CreateComplete(nomBody1, item), "HybridStitch", false, true);
                                }

                                // Hiding happens only after a successful sew, so a failed sew
                                // leaves every original visible.
                                bool visibility = false;
                                foreach (var item in toolNomBodies)
                                {
                                    OblaLio.UserInterface.AppearanceHelper.SetVisible(item, visibility);
                                }

                                OblaLio.UserInterface.AppearanceHelper.SetVisible(nomBody1, visibility);
                            }
                        }
                    }
                );
        }
    }
}
