/*
 * Writes a script that creates an enclosure around the selected bodies and meshes. An
 * EnclosureOptions object is always built. The type and the cushion (box, cylinder or sphere) are
 * written unconditionally. The custom body, frame and cushion proportion are written only in
 * verbose recording or when they differ from no custom body, the world frame and 0.25. The body
 * items and meshes are merged into one selection and passed with the options to Enclosure.Create.
 */
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class EnclosureScriptGenerator : ScriptGenerator<CreateEnclosureCommandInitializer>
    {
        public override string GenerateScript(CreateEnclosureCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("options = EnclosureOptions()");
            sb.AppendLine($"options.EnclosureType = EnclosureType.{initializer.Enclosure.Type}");

            // Each cushion kind is found by a type check. A box writes low and high for each of X,
            // Y and Z, a cylinder writes the axis low and high plus its radius, and a sphere
            // writes only its radius. A cushion of any other type writes no cushion line.
            BoxEnclosureCushion box = initializer.Enclosure.Cushion as BoxEnclosureCushion;
            if (box != null)
            {
                sb.AppendLine($"options.EnclosureCushion = BoxEnclosureCushion({ScriptingHelper.GenerateCodeForLength(box.X.Low)},{ScriptingHelper.GenerateCodeForLength(box.X.High)},{ScriptingHelper.GenerateCodeForLength(box.Y.Low)},{ScriptingHelper.GenerateCodeForLength(box.Y.High)},{ScriptingHelper.GenerateCodeForLength(box.Z.Low)},{ScriptingHelper.GenerateCodeForLength(box.Z.High)})");
            }
            CylinderEnclosureCushion cylinder = initializer.Enclosure.Cushion as CylinderEnclosureCushion;
            if (cylinder != null)
            {
                sb.AppendLine($"options.EnclosureCushion = CylinderEnclosureCushion({ScriptingHelper.GenerateCodeForLength(cylinder.Axis.Low)},{ScriptingHelper.GenerateCodeForLength(cylinder.Axis.High)},{ScriptingHelper.GenerateCodeForLength(cylinder.Radius)})");
            }
            SphereEnclosureCushion sphere = initializer.Enclosure.Cushion as SphereEnclosureCushion;
            if (sphere != null)
            {
                sb.AppendLine($"options.EnclosureCushion = SphereEnclosureCushion({(ScriptingHelper.GenerateCodeForLength(sphere.Radius))})");
            }

            // A custom shape is referenced as the first item of its selection; in verbose mode a
            // missing one is written as None.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Enclosure.CustomShape!=null)
                sb.AppendLine($"options.CustomBody = {(initializer.Enclosure.CustomShape != null ? ScriptingHelper.GenerateSelection(new List<IEvaluation>() { initializer.Enclosure.CustomShape }) + ".Items[0]" : "None")}");


            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Enclosure.Frame != Frame.World)
            {
                // In verbose mode a null frame is written as the world frame rather than being
                // passed to the parameter helper.
                if (initializer.Enclosure.Frame == null)
                {
                    sb.AppendLine("options.Frame = Frame.World");

                }
                else
                {
                    sb.AppendLine($"options.Frame = {ScriptingHelper.GenerateCodeForParameter(initializer.Enclosure.Frame)}");
                }
            }
            // The comparison uses a tolerance, so values close to 0.25 count as the default; the
            // value is written through the percent helper.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualDoubles(initializer.Cushion, 0.25))
            {
                sb.AppendLine($"options.CushionProportion = {ScriptingHelper.GenerateCodeForPercent(initializer.Cushion)}");
            }
            ICommandInfo commandInfo = initializer.CommandInfo;
            // When present, the command info name becomes an extra trailing argument after a
            // comma.
            string bindingName = (commandInfo == null ? string.Empty : $", {((IScriptObject)commandInfo).Name}");

            Set<ISelectionPoint> sp = new Set<ISelectionPoint>();
            // Both lists are optional; a null list adds nothing to the selection.
            if(initializer.BodyItems != null) sp.AddRange(initializer.BodyItems);
            if (initializer.Meshes != null) sp.AddRange(initializer.Meshes);

            sb.AppendLine($"selection = {ScriptingHelper.GenerateSelection(sp.ToList())}");
            sb.AppendLine($"result = Enclosure.Create(selection{(sb.Length == 0 ? string.Empty : ", options")}{bindingName})");

            return sb.ToString();
        }
    }
}
