/*
 * Wraps a pattern whose members each carry a sheet metal form and exposes its member forms, a
 * switch back to a lightweight pattern, and deletion. GetPattern finds the pattern that contains a
 * form's first face and builds the wrapper from that pattern's first member form as the template,
 * plus the raw pattern. Members, ConvertToLightweight and Delete all reach the pattern through
 * Subject, which throws once it is deleted, while IsDeleted reads the stored pattern directly.
 */
using OblaLio.Api.V20.Scripting;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Extension class allows the api user to interact with a heavyweight 
    /// form pattern.
    /// </summary>
    public class HeavyweightFormPattern : CutoutFormPattern
    {
        readonly IPattern rawSubject;

        internal HeavyweightFormPattern(OblaLio.SheetMetal.ISheetMetalForm template, OblaLio.IPattern subject) : base(template) => rawSubject = subject;

        /// <summary>
        /// A null pattern makes the comparison null rather than false, so both a null and a deleted
        /// pattern throw the not-deleted violation for "this".
        /// </summary>
        IPattern Subject => rawSubject?.IsDeleted == false ? rawSubject : throw Argument.ObjectIsNotDeletedViolation("this");

        internal static HeavyweightFormPattern GetPattern(OblaLio.SheetMetal.ISheetMetalForm form)
        {
            // First() throws if the form has no faces; this one face is the key used to find the
            // owning pattern.
            var face = form.Faces.First();
            var part = ((OblaLio.IEvaluation)face).GetParent<OblaLio.IPart>();
            foreach (var pattern in part.GetChildren<IPattern>())
            {
                // Patterns are checked in child order and the first one with any member holding
                // the face wins.
                if (pattern.Members.Any(member => member.Faces.Contains(face)))
                {
                    // The template is the form of the pattern's first member, which need not be
                    // the form passed in.
                    return new HeavyweightFormPattern(GetSheetMetalForm(part, pattern.Members.First()), pattern);
                }
            }

            // Null means no pattern in the part contains the face.
            return null;
        }

        /// <summary>
        /// Takes the first sheet metal form found in the member's composite face info, or null when
        /// there is none.
        /// </summary>
        static OblaLio.SheetMetal.ISheetMetalForm GetSheetMetalForm(OblaLio.IPart part, IPatternMember member) =>
            OblaLio.Commands.PatternCommand.GetCompositeFaceObjectInfo<OblaLio.SheetMetal.ISheetMetalForm>(part, member).Keys.FirstOrDefault();

        /// <summary>
        /// Gets the collection of forms.
        /// </summary>
        public new IList<CutoutForm> Members => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
            IPattern subject = Subject;
            var part = TemplateForm.GetParent<OblaLio.IPart>();

            // Forms are listed in the same order as the pattern's members.
            return CutoutForm.Wrap(
                subject.Members.Select(member => GetSheetMetalForm(part, member)).ToArray());
        });

        /// <summary>
        /// Toggles the pattern back to a lightweight pattern.
        /// </summary>
        /// <returns>The lightweight pattern.</returns>
        /// <exception cref="InvalidOperationException">The document is not an editable part.</exception>
        public LightweightFormPattern ConvertToLightweight() => RemoteObject.Result(
           RemoteObject.Access.Write, RemoteObject.UseThread.Any,
           () =>
           {
               var command = new OblaLio.Commands.ToggleCutoutPatternCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, Subject);

               // The toggle runs as an ordinary session command, and the lightweight pattern is
               // then looked up again from the template form.
               OblaLio.UserInterface.Session.Current.ExecuteCommand(command);

               return LightweightFormPattern.GetPattern(TemplateForm);
           });

        /// <inheritdoc/>
        public override void Delete() =>
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
            {
                // Deletes every evaluation reached by walking over the pattern.
                OblaLio.Commands.DeleteHelper.DeleteObjects(Walk.Over<OblaLio.IEvaluation>(Subject));
            });

        /// <inheritdoc/>
        public override bool IsDeleted => RemoteObject.Result(
            RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => rawSubject.IsDeleted);
    }
}
