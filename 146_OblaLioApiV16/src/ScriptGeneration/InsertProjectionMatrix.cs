/*
 * Records the active window's current projection as script that rebuilds it; the scripter argument
 * is not read. The matrix is decomposed into a linear part, a translation and a scale. The script
 * starts from Matrix.Identity and multiplies on rotation, translation and scale in that order,
 * each only when the source matrix reports that component. The rebuilt matrix is then applied with
 * ViewHelper.SetProjection.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Geometry;
using OblaLio.Commands;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class InsertProjectionMatrix : ScriptGenerator<InsertProjectionMatrixScripter>
    {
        public override string GenerateScript(InsertProjectionMatrixScripter scripter)
        {
            Matrix matrix = Window.ActiveWindow.Projection;

            StringBuilder sb = new StringBuilder();

            Line rotationAxis = null;
            double rotationAngle = 0.0;
            Matrix linear;
            Vector translation;
            double scale;
            matrix.Decompose(out linear, out translation, out scale);
            bool hasRotation = matrix.HasRotation;
            // Rotation is scripted only if the matrix reports one and the linear part also yields
            // an axis and angle; a failed TryGetRotation drops both rotation lines and leaves
            // rotationAxis null.
            if (hasRotation)
                hasRotation = linear.TryGetRotation(out rotationAxis, out rotationAngle);
            if (hasRotation)
                sb.AppendLine(string.Format("rotationAxis = Line.Create(\n\tPoint.Create({0}, {1}, {2}),\n\tDirection.Create({3}, {4}, {5}))\n",
                    rotationAxis.Origin.X.GenerateCodeForLength(), rotationAxis.Origin.Y.GenerateCodeForLength(), rotationAxis.Origin.Z.GenerateCodeForLength(),
                    rotationAxis.Direction.X, rotationAxis.Direction.Y, rotationAxis.Direction.Z));

            sb.AppendLine("projection = Matrix.Identity");

            if (hasRotation)
                sb.AppendLine(string.Format("projection = projection * Matrix.CreateRotation(rotationAxis, {0})", rotationAngle.GenerateCodeForAngle()));
            if (matrix.HasTranslation)
                sb.AppendLine(string.Format("projection = projection * Matrix.CreateTranslation(Vector.Create({0}, {1}, {2}))",
                    translation.X.GenerateCodeForLength(), translation.Y.GenerateCodeForLength(), translation.Z.GenerateCodeForLength()));
            if (matrix.HasScale)
                sb.AppendLine(string.Format("projection = projection * Matrix.CreateScale({0})", scale));


            sb.AppendLine("ViewHelper.SetProjection(projection, False)");

            return sb.ToString();
        }
    }
}
