/*
 * Holds two static lookups for body tree nodes. GetName returns a body's caption name and
 * description, or failing that the default body name, and reports whether a caption was found.
 * TryGetImageForIcepakBody picks a tree icon from a body's Icepak object type. BaseBodyNode relies
 * on the captionFound flag to decide whether its cached caption state can be kept.
 */
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
    class BodyNodeHelper
    {
        public static void GetName(IDesignBody body, out string name, out string description, out bool captionFound)
        {
            // The outputs start empty, so a null body yields empty strings and captionFound false.
            name = description = string.Empty;
            captionFound = false;

            if (body == null)
            {
                return;
            }

            IDesignBody designBody = body;
            if (!CaptionHelper.TryGetName(designBody, out name, out description, true, true))
            {
                // Without a caption, the description is empty and captionFound stays false, so
                // callers look again next time.
                name = NominalBody.GetDefaultBodyName(designBody);
                description = string.Empty;
            }
            else
                captionFound = true;
        }

        public static bool TryGetImageForIcepakBody(INominalBody nomBody, out int image)
        {
            image = -1;

            IIcepakBodyAspect icepakAspect;

            // An icon is chosen only when the body has an Icepak aspect and passes the node
            // validation; otherwise image stays -1.
            if (IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out icepakAspect) &&
                FindFixHelper.IcepakNodeValidation(nomBody, icepakAspect))
            {
                switch (icepakAspect.ObjectType)
                {
                    case IcepakObjectType.Block:
                        image = StructureViewImages.IcepakBlock;
                        break;
                    case IcepakObjectType.Enclosure:
                        image = StructureViewImages.IcepakEnclosure;
                        break;
                    case IcepakObjectType.Fan:
                        image = StructureViewImages.IcepakFan;
                        break;
                    case IcepakObjectType.Grille:
                        image = StructureViewImages.IcepakGrille;
                        break;
                    case IcepakObjectType.Opening:
                        image = StructureViewImages.IcepakOpening;
                        break;
                    case IcepakObjectType.PCB:
                        image = StructureViewImages.IcepakPCB;
                        break;
                    case IcepakObjectType.Planar:
                        image = StructureViewImages.IcepakPlate;
                        break;
                    case IcepakObjectType.Resistance:
                        image = StructureViewImages.IcepakResistance;
                        break;
                    case IcepakObjectType.SimpleSource:
                        image = StructureViewImages.IcepakSource;
                        break;
                    case IcepakObjectType.SimpleSurface:
                        image = StructureViewImages.IcepakWall;
                        break;
                    // A Volume body gets the block icon when it is closed and the plate icon when
                    // it is open. The casts throw InvalidCastException if the form or the body
                    // does not implement those interfaces.
                    case IcepakObjectType.Volume:

                        bool isClosed = ((IBodyWithFacesInternal)((IBodyForm)nomBody.Form).Body).IsClosedBody;

                        if (isClosed)
                            image = StructureViewImages.IcepakBlock;
                        else
                            image = StructureViewImages.IcepakPlate;

                        break;
                    // The volume area types reuse the icons of the matching plain types.
                    case IcepakObjectType.VolumeSimpleSource:
                        image = StructureViewImages.IcepakSource;
                        break;
                    case IcepakObjectType.VolumeAreaGrille:
                        image = StructureViewImages.IcepakGrille;
                        break;
                    case IcepakObjectType.VolumeAreaOpening:
                        image = StructureViewImages.IcepakOpening;
                        break;
                    case IcepakObjectType.VolumeAreaSimpleSurface:
                        image = StructureViewImages.IcepakWall;
                        break;
                    case IcepakObjectType.VolumeAreaResistance:
                        image = StructureViewImages.IcepakResistance;
                        break;
                }
            }

            // Any type not listed above also leaves image at -1, so the method returns false.
            return (image > -1);
        }
    }
}
