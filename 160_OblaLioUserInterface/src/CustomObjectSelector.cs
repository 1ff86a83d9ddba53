/*
 * Picks custom objects whose rendered scene graph falls inside the pick box, and does so for 3D
 * picks only, since 2D picks always yield an empty collection. Select3D chooses where to look from
 * the context. A drawing sheet context searches the sheet's direct custom-object children, and any
 * other context walks the custom objects under the part. Both paths share SelectCustomObject,
 * which applies the object's own filter mask, the customization filter and visibility before
 * handing a PickBoxEngine to the object's master scene graph. Both paths compress their hits
 * through SelectionHelper.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Display;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class CustomObjectSelector : AbstractPickBoxSelector
    {
        #region ISelector Members

        public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
        {
            var nothing = EmptyCollection<IEvaluation>.Default;
            return nothing;
        }

        public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            IDrawingSheetContext drawingSheetContext = pickBoxInfo.Context as IDrawingSheetContext;
            if (drawingSheetContext != null)
            {
                // A drawing sheet context whose object is not a drawing sheet yields no hits; the
                // part path is only taken when the context is not a drawing sheet context at all.
                IDrawingSheet drawingSheet = ((IInteractionContext)drawingSheetContext).Object as IDrawingSheet;
                if (drawingSheet != null)
                {
                    result.AddRange(SelectCustomObjectsForDrawingSheet(pickBoxInfo, drawingSheet));
                }
            }
            else
            {
                result.AddRange(SelectCustomObjectsForPart(pickBoxInfo));
            }

            return result.List;
        }

        private ICollection<IEvaluation> SelectCustomObjectsForPart(PickBoxInfo pickBoxInfo)
        {
            // One engine is built per pick and reused for every candidate, since it only wraps
            // pickBoxInfo.
            PickBoxEngine pickBoxEngine = new PickBoxEngine(pickBoxInfo);

            LazyList<IEvaluation> result = new LazyList<IEvaluation>();
            if (pickBoxInfo.Part != null)
            {
                foreach (ICustomObject customObj in pickBoxInfo.Part.WalkChildren<ICustomObject>(pickBoxInfo.Part))
                {
                    if (SelectCustomObject(pickBoxInfo, pickBoxEngine, customObj))
                    {
                        result.Add(customObj);
                    }
                }
            }

            return SelectionHelper.CompressSelection(result.List);
        }

        private ICollection<IEvaluation> SelectCustomObjectsForDrawingSheet(PickBoxInfo pickBoxInfo, IDrawingSheet drawingSheet)
        {
            PickBoxEngine pickBoxEngine = new PickBoxEngine(pickBoxInfo);

            LazyList<IEvaluation> result = new LazyList<IEvaluation>();
            foreach (ICustomObject customObj in drawingSheet.GetChildren<ICustomObject>())
            {
                if (SelectCustomObject(pickBoxInfo, pickBoxEngine, customObj))
                {
                    result.Add(customObj);
                }
            }

            return SelectionHelper.CompressSelection(result.List);
        }

        private bool SelectCustomObject(PickBoxInfo pickBoxInfo, PickBoxEngine pickBoxEngine, ICustomObject customObj)
        {
            // A non-negative PickboxFilter is a bit mask that must share a bit with the pick
            // filter: mask 4 against filter 3 gives 4 & 3 = 0, so the object is rejected; negative
            // values skip this test.
            if (customObj.PickboxFilter >= 0 && ((customObj.PickboxFilter & (int)pickBoxInfo.Filter) == 0))
                return false;

            //-1 is the "no preference" case which allows this object to
            //show up a test for customization in the pickbox
            if (customObj.PickboxFilter == -1 && !AbstractPickBoxSelector.IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Customization))
                return false;

            if (!AppearanceHelper.IsVisible(customObj, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)))
                return false;

            // The scene graph belongs to the master, so an occurrence passes its
            // TransformFromMaster to move the master geometry into its own placement; anything
            // else uses the identity.
            SceneGraph sceneGraph = Occurrence.GetMaster(customObj).Rendering;
            Matrix transform = Matrix.Identity;
            ITransformOcc transformOcc = customObj as ITransformOcc;
            if (transformOcc != null)
            {
                transform = transformOcc.TransformFromMaster;
            }

            if (sceneGraph == null)
            {
                return false;
            }

            return sceneGraph.TryPickBoxSelect(pickBoxEngine, transform);
        }

        #endregion
    }
}
