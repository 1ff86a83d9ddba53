/*
 * Records a sketch-on-solid command as one block of script text. The block holds an optional
 * SketchOnSolidOptions block, a list of point and design-object pairs built from the command's
 * vertices, and a SketchOnSolid.Create call on the selected body.
 */
using System.Collections.Generic;
using System.Text;
using Point3D = OblaLio.Geometry.Point3D;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Scripting;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class SketchOnSolidScriptGenerator : ScriptGenerator<SketchOnSolidCommandInitializer>
    {
        public override string GenerateScript(SketchOnSolidCommandInitializer initializer)
        {
            var builder = new StringBuilder();
            var addOptions = false;
            // Options are written only when IsPeriodic is true or verbose recording is on. In that
            // case addOptions adds the options argument to the Create call. The bool is formatted
            // as True or False.
            if (initializer.IsPeriodic || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                builder.AppendLine("options = SketchOnSolidOptions()");
                builder.AppendLine(string.Format("options.IsPeriodic = {0}", initializer.IsPeriodic));
                addOptions = true;
            }
            builder.AppendLine("pairs = List[PointDesignObjectPair]()");
            foreach (KeyValuePair<Point3D, OblaLio.IEvaluation> pair in initializer.Vertices)
            {
                // Each vertex becomes one pair: the point written as parameter code, and its
                // design object as a one-item selection.
                builder.AppendLine(string.Format("pairs.Add(PointDesignObjectPair(\n\t{0},\n\t{1}))", ScriptingHelper.GenerateCodeForParameter(pair.Key), ScriptingHelper.GenerateSelection(new OblaLio.IEvaluation[] { pair.Value })));
            }
            builder.AppendLine(string.Format("result = SketchOnSolid.Create( pairs, {0}{1})", ScriptingHelper.GenerateSelection(new OblaLio.IEvaluation[] { initializer.NomBody }), addOptions ? ", options" : string.Empty));
            return builder.ToString();
        }
    }
}
