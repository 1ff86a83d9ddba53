using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Resizes a whole table: every column (row) is scaled so that the columns (rows) together
    /// take the new width (height). The side opposite the dragged one stays where it is: with the
    /// left side dragged the right edge stays, with the bottom dragged the top stays (the grid's
    /// origin is its bottom left corner). A null width or height leaves that size as it is.
    /// </summary>
    public class ResizeTableCommand : ICommand
    {
        private readonly ITable table;
        private readonly double? width;
        private readonly bool fromLeft;
        private readonly double? height;
        private readonly bool fromTop;
        private bool aborted;

        public static bool Execute(ITable table, double? width, bool fromLeft, double? height, bool fromTop)
        {
            Argument.IsNotNull("table", table);
            return Session.Current.ExecuteCommand(new ResizeTableCommand(table, width, fromLeft, height, fromTop));
        }

        public ResizeTableCommand(ITable table, double? width, bool fromLeft, double? height, bool fromTop)
        {
            this.table = table;
            this.width = width;
            this.fromLeft = fromLeft;
            this.height = height;
            this.fromTop = fromTop;
        }

        public string Name
        {
            get { return "Resize Table"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ITableGrid grid = table.Grid;
            double oldWidth = grid.Width;
            double oldHeight = grid.Height;
            bool resizeWidth = width.HasValue && Accuracy.LengthIsPositive(width.Value) && Accuracy.LengthIsPositive(oldWidth);
            bool resizeHeight = height.HasValue && Accuracy.LengthIsPositive(height.Value) && Accuracy.LengthIsPositive(oldHeight);
            aborted = !resizeWidth && !resizeHeight;
            if (aborted)
                return;

            Point3D origin = grid.Origin;
            if (resizeWidth)
            {
                double scale = width.Value / oldWidth;
                for (int i = 0; i < grid.Columns.Count; i++)
                {
                    double columnWidth = grid.Columns[i].Width * scale;
                    grid.Columns[i].Width = System.Math.Max(columnWidth, grid.MinColumnWidth(i));
                }
            }
            if (resizeHeight)
            {
                double scale = height.Value / oldHeight;
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    double rowHeight = System.Math.Max(grid.Rows[i].Height * scale, grid.MinRowHeight(i));
                    grid.Rows[i].AssignedHeight = rowHeight;
                    grid.Rows[i].Height = rowHeight;
                }
            }
            grid.UpdateLayout();

            double dx = fromLeft && resizeWidth ? oldWidth - grid.Width : 0;
            double dy = !fromTop && resizeHeight ? oldHeight - grid.Height : 0;
            if (dx != 0 || dy != 0)
                grid.Origin = new Point3D(origin.X + dx, origin.Y + dy, origin.Z);
            table.UpdateAnnotationLayout();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return aborted; }
        }
    }
}
