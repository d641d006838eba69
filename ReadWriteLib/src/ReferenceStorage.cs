using System.Collections.Generic;


namespace ReadWriteLib
{
    /// <summary>
    /// Lookup of the ReferenceTestClass instances by name: the same name always gives back the
    /// same instance, so a reference read back equals the one written.
    /// </summary>
    public class ReferenceStorage : IReadWriteFactory<ReferenceTestClass>
    {
        static readonly ReferenceStorage m_Instance = new ReferenceStorage();

        public static ReferenceStorage Instance
        {
            get { return m_Instance; }
        }

        public ReferenceTestClass GetContents(string name)
        {
            ReferenceTestClass val;
            if (!m_Contents.TryGetValue(name, out val))
            {
                val = new ReferenceTestClass(name);
                m_Contents.Add(name, val);
            }
            return val;
        }

        public ReferenceTestClass CreateObject(string id, RW_Version version)
        {
            return GetContents(id);
        }

        Dictionary<string, ReferenceTestClass> m_Contents = new Dictionary<string, ReferenceTestClass>();
    }
}
