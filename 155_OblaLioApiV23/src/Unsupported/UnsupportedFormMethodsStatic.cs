/*
 * Identifies a sheet metal form from a set of API faces, doing the work on the main thread. The
 * faces are unwrapped and must share one body. They are then compared with the unidentified forms
 * found in that body's parent. Only an exact match is passed to IdentifyAndCreateForms, and the
 * result is wrapped only when exactly one form is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.SheetMetal;
using OblaLio.SheetMetal;
using OblaLio.Geometry;


namespace OblaLio.Api.V23.Unsupported
{
    internal class UnsupportedFormMethodsStatic : RemoteStatic
    {
        /// <summary>
        /// Identify a form from an ICollection.
        /// </summary>
        public SheetMetalForm IdentifyForm(ICollection<DesignFace> desFaces)
        {
            // An empty collection is rejected before dispatch to the main thread; a null
            // collection would make Any throw instead.
            if (!desFaces.Any())
                throw new ArgumentException("The desFaces collection is empty.");

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
                () =>
                {
                    // unwrap a list of internal faces
                    var internalFaces = DesignFace.Unwrap(nameof(desFaces), desFaces);

                    // Check that the faces share a common body
                    INominalBody theBody;
                    if (!NominalHelper.TryGetCommonParent(internalFaces, out theBody))
                        throw new ArgumentException("Faces must be in the same body.");

                    // Ready to identify. Are all these faces from one sheet metal form?
                    var identifiableFaces = SmtIdentifyHelper.FindUnidentifiedSheetMetalForms(theBody.Parent, false);
                    var theRightForm = false;
                    foreach (var form in identifiableFaces)
                    {
                        // Comparing counts first lets a cheap test rule out candidates before the
                        // full CollectionHelper.Equals comparison.
                        if (form.Count != internalFaces.Count)
                            continue;
                        if (!OblaLio.Collections.CollectionHelper.Equals(form, internalFaces))
                            continue;

                        theRightForm = true;
                        break;
                    }
                    // Throws unless some candidate matched in both count and contents. After
                    // identification, any result other than exactly one created form returns null
                    // rather than throwing.
                    if (!theRightForm)
                        throw new ArgumentException("Faces do not define a form.");

                    // identify form with the faces
                    var forms = IdentifyFormsCommand.IdentifyAndCreateForms(new[] {internalFaces});

                    // success?
                    return forms.Count != 1 ? null : SheetMetalForm.Wrap(forms.First());
                });
        }
    }
}
