namespace OblaLio.Geometry {
    /// <summary>
    /// notEmpty is an int rather than a bool; any nonzero value means the box is not empty.
    /// </summary>
    public struct PIBox { // this struct is used in deserialization, do not alter
        Point3D min;
        Point3D max;
        int notEmpty;

        public PIBox(Point3D min, Point3D max, int notEmpty) {
            this.min = min;
            this.max = max;
            this.notEmpty = notEmpty;
        }
        public Box ToBox() {
            return new Box(this.min, this.max, this.notEmpty != 0 /* true */ );
        }
    }
}
