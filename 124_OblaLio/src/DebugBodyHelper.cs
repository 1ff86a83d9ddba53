/*
 * Debug-only helpers that make intermediate modeler results visible in the active document. Faces
 * or whole bodies are copied and added as named nominal bodies in the master part of the current
 * design context, or a body is run through the modeler's geometry and structure check. Each public
 * method is marked Conditional on DEBUG and returns at once unless
 * Options.Default.DebugShowIntermediateSurfaces is set. The target part, layer and default color
 * come from GetMasterPartAndColorViaReflection, which reaches the user interface layer through
 * reflection on assemblies loaded by name rather than through a typed reference.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using OblaLio.Collections;
#pragma warning restore 1591

namespace OblaLio
{
    public static class DebugBodyHelper
    {
        /// <summary>
        /// Walks ActiveWindow, then its ActiveTool, then the tool's CurrentContext by reflection,
        /// and reads MasterPart, CreationColor and CurrentLayer from the design context it ends up
        /// with. No lookup is checked for null, so a missing assembly, type or member, or the
        /// absence of an active window, surfaces as an exception in the caller.
        /// </summary>
        private static void GetMasterPartAndColorViaReflection(out IPart masterPart, out Color? creationColor, out ILayer currentLayer)
        {
            // Use the comparatively expensive reflection to reach the active design context.
            var iw = System.Reflection.Assembly.Load("GraphicsWindow").GetType("OblaLio.UserInterface.InteractionWindow").GetProperty("ActiveWindow").GetValue(null, null);
            var tl = iw.GetType().GetProperty("ActiveTool").GetValue(iw, null);
            var context = tl.GetType().GetProperty("CurrentContext").GetValue(tl, null);

            // Try to get from Tool.
            Type idcType = System.Reflection.Assembly.Load("Tool").GetType("OblaLio.UserInterface.IDesignContext");
            object dc;
            // The tool's context is used directly when it implements IDesignContext; otherwise the
            // window's generic GetActiveContext method is closed over that interface type and
            // invoked.
            if (idcType.IsAssignableFrom(context.GetType()))
            {
                dc = context;
            }
            else
            {
                // Failing this, get from GraphicsWindow:
                dc = iw.GetType().GetMethod("GetActiveContext").MakeGenericMethod(idcType).Invoke(iw, null);
            }

            masterPart = (IPart)dc.GetType().GetProperty("MasterPart").GetValue(dc, null);
            var type = dc.GetType();
            var prop = type.GetProperty("CreationColor");
            object o = prop.GetValue(dc, null);
            // The nullable cast accepts null, so creationColor ends up null when the context
            // reports no creation color.
            creationColor = (Color?)o;
            currentLayer = (ILayer)dc.GetType().GetProperty("CurrentLayer").GetValue(dc, null);
        }

        [Conditional("DEBUG")]
        public static void DebugFaces(ICollection<OblaLio.Modeler.IFace> faces, [Localizable(false)] string name, Color color)
        {
            if (!Options.Default.DebugShowIntermediateSurfaces)
                return;
            IPart masterPart;
            Color? creationColor;
            ILayer currentLayer;
            GetMasterPartAndColorViaReflection(out masterPart, out creationColor, out currentLayer);

            // Faces are grouped by owning body so that each group can be copied from its own body
            // with CopyFaces and shown as one debug body.
            MultiValueDictionary<OblaLio.Modeler.ISolidBody, OblaLio.Modeler.IFace> facesByBody =
                        new MultiValueDictionary<OblaLio.Modeler.ISolidBody, OblaLio.Modeler.IFace>();
            foreach (OblaLio.Modeler.IFace f in faces)
            {
                OblaLio.Modeler.ISolidBody b = f.Body as OblaLio.Modeler.ISolidBody;
                facesByBody.Add(b, f);
            }
            bool oneBody = (facesByBody.Keys.Count == 1);
            int index = 0;
            foreach (KeyValuePair<OblaLio.Modeler.ISolidBody, ICollection<OblaLio.Modeler.IFace>> pair in facesByBody)
            {
                OblaLio.Modeler.ISolidBody copy = (pair.Key as OblaLio.Modeler.ISolidBodyInternal).CopyFaces(pair.Value, null);
                // With one body the given name is used as is; with several, each gets its index,
                // so the name "cut" with two bodies gives "cut (0)" and "cut (1)".
                string bodyName = oneBody ? name : String.Format("{0} ({1})", name, index);

                // An empty color argument falls back to the creation color read from the design
                // context.
                NominalBody.CreateComplete(masterPart, copy, bodyName, currentLayer,
                    ((color.IsEmpty) ? creationColor : color), false, null);

                index++;
            }
        }

        [Conditional("DEBUG")]
        public static void DebugBody(OblaLio.Modeler.ISolidBody body, string name, Color color)
        {
            if (!Options.Default.DebugShowIntermediateSurfaces)
                return;
            IPart masterPart;
            Color? creationColor;
            ILayer currentLayer;
            GetMasterPartAndColorViaReflection(out masterPart, out creationColor, out currentLayer);

            if (!Options.Default.DebugShowIntermediateSurfaces)
                return;
            // Deleted bodies are skipped before any copy is attempted.
            if (body.IsDeleted)
                return;
            // The body is copied with a face-tracking tracker, so the body passed in is not itself
            // placed in the part; afterwards each original face is looked up in that tracker.
            var tracker = new OblaLio.Modeler.CopyTracker(OblaLio.Modeler.TrackerOptions.TrackFaces);
            OblaLio.Modeler.ISolidBody copy = (OblaLio.Modeler.ISolidBody)body.Copy(tracker);
            NominalBody.CreateComplete(masterPart, copy, name, currentLayer,
                ((color.IsEmpty) ? creationColor : color), false, null);
            foreach (OblaLio.Modeler.IFace f in (body as OblaLio.Modeler.IBodyWithFacesInternal).Faces)
            {
                tracker.GetNewFace(f);
            }
        }

        [Conditional("DEBUG")]
        public static void DebugBodyCheck(OblaLio.Modeler.ISolidBody body, string message)
        {
            if (!Options.Default.DebugShowIntermediateSurfaces)
                return;
            // The check runs at geometry and structure level with correction off, since correct is
            // false, and collects the modeler messages; on failure they are joined one per line
            // after the given message.
            IList<CheckMessage> msgs = new List<CheckMessage>();
            bool correct = false;
            if (!(body as OblaLio.Modeler.ISolidBodyInternal).Check(ModelerCheckLevel.Geometry | ModelerCheckLevel.Structure, correct, msgs))
            {
                StringBuilder sb = new StringBuilder(message);
                sb.Append("\n");
                foreach (CheckMessage e in msgs)
                {
                    sb.Append(e.ModelerMessage); sb.Append("\n");
                }
            }
        }
    }
}
