/*
 * Writes and reads a WatchList of one of three concrete kinds through ReadWriteLib. Each object
 * goes in its own named section: first an IsNull flag, then a string tag naming the type, then the
 * value. ReadObject maps the tag back to StaticWatchList, SelectedWatchList or QueryWatchList and
 * creates that type. Instance is a lazily created single shared object.
 */
namespace AlveNia.WatchLists
{
    public class WatchListReadWriter
    {
        static WatchListReadWriter m_Instance = null;

        public static WatchListReadWriter Instance
        {
            get
            {
                if (m_Instance == null) m_Instance = new WatchListReadWriter();
                return m_Instance;
            }
        }

        public WatchList ReadObject(string name, ReadWriteLib.ReadWriter rw)
        {
            rw.StartReadingSection(name);
            // When the flag is true the section holds nothing else and null is returned.
            bool isNull = rw.ReadBool("IsNull");
            WatchList enity = null;
            if (!isNull)
            {
                string stringId = rw.ReadString("StringId");
                // An unrecognised tag leaves the result null; the section is still closed below.
                if (stringId == "StaticWatchList")
                    enity = rw.CreateAndRead<StaticWatchList>("Value");
                else if (stringId == "SelectedWatchList")
                    enity = rw.CreateAndRead<SelectedWatchList>("Value");
                else if (stringId == "QueryWatchList")
                    enity = rw.CreateAndRead<QueryWatchList>("Value");
            }
            rw.EndReadingSection();
            return enity;
        }
        public void WriteObject(string name, ReadWriteLib.IReadWritable obj, ReadWriteLib.ReadWriter rw)
        {
            rw.StartWritingSection(name);
            // The null flag is always written first, so ReadObject can decide whether a tag
            // follows.
            rw.Write("IsNull",obj == null);
            if (obj != null)
            {
                if (obj is StaticWatchList)
                {
                    // These tag strings must match those compared in ReadObject.
                    rw.Write("StringId", "StaticWatchList");
                    rw.Write("Value", obj as StaticWatchList);
                }
                else if (obj is SelectedWatchList)
                {
                    rw.Write("StringId", "SelectedWatchList");
                    rw.Write("Value", obj as SelectedWatchList);
                }
                else if (obj is QueryWatchList)
                {
                    rw.Write("StringId", "QueryWatchList");
                    rw.Write("Value", obj as QueryWatchList);
                }
            }
            rw.EndWritingSection();
        }
    }
}
