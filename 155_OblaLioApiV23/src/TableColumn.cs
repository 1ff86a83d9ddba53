using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Script-facing wrapper around one table column. It counts as deleted once the table is
    /// deleted or the column leaves the grid.
    /// </summary>
    public class TableColumn : RemoteObject, IDeletable
    {
        #region Internal

        private Data data;

        internal TableColumn(OblaLio.Annotations.ITable table, OblaLio.Annotations.TableColumn column)
        {
            this.data = new Data(table, column);
        }

        private OblaLio.Annotations.ITable Table
        {
            get
            {
                if (((IDeleteStateProvider)data.Table).IsDeleted)
                    throw Argument.ObjectIsNotDeletedViolation("this");
                return data.Table;
            }
        }

        /// <summary>
        /// Uses IsDeleted, so it throws both for a deleted table and for a column that was removed
        /// from the grid.
        /// </summary>
        private OblaLio.Annotations.TableColumn Column
        {
            get
            {
                if (this.IsDeleted)
                    throw Argument.ObjectIsNotDeletedViolation("this");
                return data.Column;
            }
        }

        private struct Data
        {
            public readonly OblaLio.Annotations.ITable Table;
            public readonly OblaLio.Annotations.TableColumn Column;
            public Data(OblaLio.Annotations.ITable table, OblaLio.Annotations.TableColumn column)
            {
                this = new Data();
                this.Table = table;
                this.Column = column;
            }
        }

        #endregion

        public double Width
        {
            get
            {
                return RemoteObject.Result<double>(Access.Read, UseThread.Any, 
                    (GetValue<double>)(() =>
                    {
                        return this.Column.Width;
                    }));
            }
            // The value is checked before the deferred write, so an invalid width fails in the
            // caller without touching the table.
            set
            {
                Argument.LengthIsPositive(nameof(value), value);
                RemoteObject.Execute(Access.Write, UseThread.Any, 
                    (Task)(() =>
                    {
                        this.Column.Width = value;
                        ((IAnnotation)this.Table).UpdateAnnotationLayout();
                    }));
            }
        }

        /// <summary>
        /// The index is resolved at call time, so only this exact column is removed even if others
        /// moved. After this, IsDeleted is true.
        /// </summary>
        public void Delete()
        {
            RemoteObject.Execute(Access.Write, UseThread.Any, 
                (Task)(() =>
                {
                    OblaLio.Annotations.ITable table = this.Table;
                    ITableGrid grid = table.Grid;
                    int index = grid.Columns.IndexOf(this.Column);
                    grid.DeleteColumns(index, 1);
                    ((IAnnotation)table).UpdateAnnotationLayout();
                }));
        }

        /// <summary>
        /// Reads data directly rather than through Table or Column, so it never throws on a deleted
        /// object.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return ((IDeleteStateProvider)data.Table).IsDeleted || !data.Table.Grid.Columns.Contains(data.Column);
            }
        }
    }
}
