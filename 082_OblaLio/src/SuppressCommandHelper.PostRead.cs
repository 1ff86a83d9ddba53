using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public static partial class SuppressCommandHelper
    {
        /// <summary>
        /// After a document of a release before 17.2 is read: where it records no suppress state yet, each
        /// suppressable object that is hidden is suppressed for analysis, so a hidden object stays out of the
        /// analysis as it was when the document was written. Only while suppression is on; lightweight reads
        /// are left as they are.
        /// </summary>
        public static void PostReadApplySuppressAttributeToHiddenEvals(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null || isLightweight || !ApplicationHelper.Instance.EnableSuppress ||
                lastSavedVersion >= BuildVersion.MajorReleaseVersions.Release172Dev)
            {
                return;
            }

            IPart rootPart = AmiMeshHelper.GetRootPart(doc);
            if (rootPart == null)
            {
                return;
            }

            IAttributeTable attrTable = SuppressAttributeHelper.GetAttributeTable(rootPart);
            if (attrTable != null && attrTable.WalkAttributesOfEvalAndChildren<IEvaluation, SuppressedAttribute>(rootPart).Any())
            {
                return;
            }

            foreach (IEvaluation eval in WalkAllSuppressableChildrenInPart(rootPart).ToList())
            {
                var hasVisibility = eval as IHasVisibility;
                if (hasVisibility != null && !AppearanceHelper.IsVisible(hasVisibility))
                {
                    SuppressAttributeHelper.SetSuppressAttribute(eval, true);
                }
            }
        }
    }
}
