/*
 * Wraps the nominal body of the previous bend along an unfold path; it is readable anywhere but
 * settable only inside the class.
 */
namespace OblaLio.SheetMetal
{
    public class UnfoldPath
    {
        public UnfoldPath(INominalBody previousBend) 
        {
            PreviousBend = previousBend;
        }

        public INominalBody PreviousBend { get; private set; }
    }
}
