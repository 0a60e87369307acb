/*
 * Gives each instance a sequence number from a shared static counter, starting at one.
 */
namespace GalmeVio.Framework.Filter.TOs
{
    public class NcTo : GalmeVio.Common.TOs.NiTo
    {
        public long ID { get; private set; }
        static long mID = 0;

        public NcTo() : base()
        {
            mID++; 

            ID = mID;
        }
    }
}
