using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.SheetMetal;
using OblaLio.Api.V13.Geometry;
using OblaLio.Geometry;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;
using TrimmedCurve = OblaLio.Api.V13.Geometry.TrimmedCurve;
using Frame = OblaLio.Api.V13.Geometry.Frame;

namespace OblaLio.Api.V13
{
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    internal class CustomSheetMetalFormForwarder : ICustomSheetMetalFormHandler
    {
        private readonly SheetMetalFormHandler handler;
        /// <summary>
        /// Holds the world-frame profile from the latest CreateOutline call. CreateForm places this
        /// profile, so CreateOutline has to run first.
        /// </summary>
        private Profile profileXY;

        public CustomSheetMetalFormForwarder(SheetMetalFormHandler handler)
        {
            Api.KeepAlive(handler, true);
            this.handler = handler;
        }

        public ICollection<ITrimmedCurve> CreateOutline(out string formName)
        {
            ICollection<ITrimmedCurve> outline = null;
            string name = null;

            // The captured locals stay null when the handler gives no preview. In that case the
            // caller gets a null outline and a null form name.
            Command.Execute(new Task(() =>
                                               {
                                                   SheetMetalFormPreview preview = handler.CreatePreview();
                                                   if (preview == null)
                                                   {
                                                       // Clearing the profile stops a later CreateForm from
                                                       // placing the outline of an earlier preview.
                                                       profileXY = null;
                                                       return;
                                                   }

                                                   // The profile is stored in the world frame so that
                                                   // CreateForm can map it into whatever frame it
                                                   // receives.
                                                   profileXY = preview.Profile.TransformToFrame(Frame.World);
                                                   outline = TrimmedCurve.Unwrap(string.Empty, profileXY.Boundary);
                                                   name = preview.Name;
                                               }));

            formName = name;
            return outline;
        }

        public OblaLio.SheetMetal.ISheetMetalForm CreateForm(INominalFace nomFace, IFrame frame)
        {
            return Command.Result<OblaLio.SheetMetal.ISheetMetalForm>(delegate
                                                                   {
                                                                       // Maps the stored world-frame profile into the frame
                                                                       // the caller supplied.
                                                                       SheetMetalForm form = handler.CreateForm(DesignFace.Wrap(nomFace), profileXY.TransformToFrame(Frame.Wrap(frame)));
                                                                       OblaLio.SheetMetal.ISheetMetalForm subject = (OblaLio.SheetMetal.ISheetMetalForm)SheetMetalForm.Unwrap(string.Empty, form);
                                                                       return subject;
                                                                   });
        }
    }
}
