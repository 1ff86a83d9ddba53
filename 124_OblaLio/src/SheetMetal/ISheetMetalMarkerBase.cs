/*
 * Defines a marker placed on a nominal face at a UV parameter. The 3D point and the frame are
 * exposed as read-only values, while the face and UV can be set.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalMarkerBase : IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IHasMoniker<ISheetMetalMarkerBase>
    {
        new IMoniker<ISheetMetalMarkerBase> Moniker { get; }

        new IMoniker<ISheetMetalMarkerBase> GetTargetMoniker(IEvalContext sourceContext);


        ISheetMetalMarkerBaseDef Definition { get; }

        new IPart Parent { get; set; }

        INominalFace Face { get; set; }

        Point3D Point { get; }

        ParamUV UV { get; set; }

        IFrame Frame { get; }

        /// <summary>
        /// Move sets the face and the UV together in one call, whereas the Face and UV setters
        /// change them one at a time.
        /// </summary>
        void Move(INominalFace face, ParamUV uv);
    }
}
