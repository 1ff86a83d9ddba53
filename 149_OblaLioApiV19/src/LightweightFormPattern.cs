using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.SheetMetal;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// A lightweight pattern contains a collection of <see cref="ISheetMetalForm"/> which is not directly
    /// accessible as objects, and is therefore less flexible than a Heavyweight Pattern. The shared application
    /// is responsible for shared data between lightweight patterns. This behavior is also known as
    /// VisibleDuplicate.
    /// </summary>
    /// <remarks>
    /// There is no directly accessible component object for which this is the master, to connect IDocObject
    /// types. Please see <see cref="ISheetMetalForm"/> for attached object action APIs, such as Teardrop, etc.
    /// </remarks>
    /// <seealso cref="DocObjectGeneral.GetOccurrence(Instance)"/>
    /// <seealso cref="IDocObject.Master"/>
    /// <seealso cref="DesignBodyGeneral.GetOccurrence(Instance)"/>
    /// <seealso cref="IDesignBodyGeneral.SharedData"/>
    /// <seealso cref="ISheetMetalForm"/>
    /// <seealso cref="HeavyweightFormPattern"/>
    public class LightweightFormPattern : CutoutFormPattern
    {
        private readonly IEvaluationPattern rawSubject;

        // This is only used internally to create an object representation of this internal pattern type.
        internal LightweightFormPattern(OblaLio.SheetMetal.ISheetMetalForm template, IEvaluationPattern subject) : base(template)
        {
            // Holds the evaluation pattern directly; this pattern has no document object of its
            // own.
            rawSubject = subject;
        }

        IEvaluationPattern Subject
        {
            get
            {
                // Every use through Subject fails once the pattern is deleted; IsDeleted reads the
                // raw field so that it does not throw.
                if (rawSubject.IsDeleted)
                    throw Argument.ObjectIsNotDeletedViolation("this");
                return rawSubject;
            }
        }

        /// <exclude/>
        internal static LightweightFormPattern GetPattern(OblaLio.SheetMetal.ISheetMetalForm form)
        {
            // Assume all forms are in same pattern
            var nomFace = form.Faces.First();
            // Searches only the patterns in the part that owns the first face, and matches on that
            // face alone.
            foreach (IEvaluationPattern pattern in nomFace.GetParent<OblaLio.IPart>().GetChildren<IEvaluationPattern>())
            {
                if (pattern.Members.Any(member => member.Evaluations.Contains(nomFace)))
                    return new LightweightFormPattern(form, pattern);
            }
            return null;
        }

        /// <summary>
        /// Returns the Placements (in parent part space) that this <see cref="LightweightFormPattern"/>
        /// contains.
        /// </summary>
        public IList<PlacementUV> Placements
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                    {
                        var subject = Subject;

                        var members = subject.Members;
                        // The transforms are indexed in member order, and index 0 is the
                        // template's identity set up by CreatePattern.
                        var patternMatrix = subject.Transforms;

                        var nominalFace = SheetMetalFormHelper.GetSubstrateFace(TemplateForm);
                        var faceOnPlane = ((OblaLio.Geometry.IHasGeometry) ((OblaLio.IDesignFace) nominalFace).ModelerFace).GetGeometry<OblaLio.Geometry.IPlane>();
                        var transTo3D = Matrix.CreateTransformToFrame(faceOnPlane.Frame);
                        var transTo2D = transTo3D.Inverse;


                        // All ISheetMetalForm's must be planar, since Lightweight Patterns are always associated with IDesignFace's
                        var templateTrans =
                            Matrix.CreateTransformToFrame(TemplateForm.Frame);

                        // Each placement is the template frame moved by the member transform and
                        // then expressed in plane coordinates, mirroring the mapping built in
                        // CreatePattern.
                        return members.Select(
                            (member, i) => new PlacementUV(transTo2D*patternMatrix[i]*templateTrans))
                            .ToArray();
                    });
            }
        }

        /// <summary>
        /// Creates a copy of this pattern using heavyweight SMForms.
        /// </summary>
        public HeavyweightFormPattern ConvertToHeavyweight()
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                delegate
                {
                    // The toggle command runs in the active window, and the heavyweight pattern is
                    // read back afterwards from the template form.
                    var cmd = new ToggleCutoutPatternCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, Subject);
                    OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd);

                    return HeavyweightFormPattern.GetPattern(TemplateForm);
                });
        }

        /// <summary>
        /// Deletes this <see cref="LightweightFormPattern"/>, and all the 
        /// <see cref="IDesignFace"/> that it represents.
        /// </summary>
        public override void Delete()
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                delegate
                {
                    var subject = Subject;
                    // Deletes every evaluation reached from the pattern, which removes the faces
                    // it stands for and not only the pattern entry.
                    DeleteHelper.DeleteObjects(Walk.Over<IEvaluation>(subject));
                });
        }

        public override bool IsDeleted
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                return rawSubject.IsDeleted;

            }); }
        }
    }
}
