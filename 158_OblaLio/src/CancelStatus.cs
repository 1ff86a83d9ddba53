/*
 * A one-way flag: once Cancel is called, IsCanceled stays true.
 */
namespace OblaLio
{

    public class CancelStatus
    {
        public void Cancel()
        {
            IsCanceled = true;
        }

        public bool IsCanceled { get; private set; }
    }

}
