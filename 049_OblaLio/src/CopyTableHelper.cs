/*
 * Forwards table copying to TableWrapper.CopyTable, passing the new parent and the source table
 * unchanged.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio {
        public static class CopyTableHelper {

                public static ITable CopyTable(IEvaluation parent, ITable table) {
                        return TableWrapper.CopyTable(parent, table);
                }
        }
}
