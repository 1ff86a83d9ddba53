
/*
 * Plain value pair whose C property returns the sum of A and B.
 */
namespace OblaLio
{
    struct JitBugTestStruct
    {
        public int A;
        public int B;

        public JitBugTestStruct(int a, int b)
        {
            A = a;
            B = b;
        }

        public int C { get { return this.A + this.B; } }
    }
}
