/*
 * Supplies a sheet metal form's outline curves and name, and builds the form on a face.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio
{
    public interface ICustomSheetMetalFormHandler
    {
        ICollection<ITrimmedCurve> CreateOutline(out string formName);
        ISheetMetalForm CreateForm(INominalFace nomFace, IFrame frame);
    }
}
