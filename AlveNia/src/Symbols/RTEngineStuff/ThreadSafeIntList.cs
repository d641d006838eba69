/*
 * Removes and returns the last integer under the base list's lock, or returns -1 when the list is
 * empty, so an empty list and a stored -1 give the same result.
 */
using AlveNia.CommonTypes;

namespace AlveNia.Symbols.RTEngineStuff
{
    class ThreadSafeIntList: ThreadSafeList<int>
    {
        public override int CutLastItem()
        {
            int i;
            int iCount;

            lock (m_lockObject)
            {
                i = -1;
                iCount = BaseCount;
                if (iCount > 0)
                {
                    i = GetBaseItem(iCount - 1);
                    BaseRemoveAt(iCount - 1);
                }
                return i;
            }
        }
    }
}
