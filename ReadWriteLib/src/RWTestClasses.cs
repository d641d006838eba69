/*
 * Test types that exercise the reader-writer. RWTestClass writes ints, strings, enums, lists, a
 * nested object, by-reference values and untyped objects, reads them back in the same sequence,
 * and compares every field in Equals so that a round trip can be checked. RWInnerTestClass is
 * written at version 2 but keeps a version 1 reader, showing how the helper picks a reader from
 * the version stored in the stream. ReferenceTestClass is stored only by its name and recreated
 * through ReferenceStorage.Instance.
 */
using System;
using System.Collections.Generic;


namespace ReadWriteLib
{
    public class RWTestClass : IEquatable<RWTestClass>, IReadWritable
    {
        public enum EnumType { EnumValue1, EnumValue2 };
        public RWTestClass() { }

        /// <summary>
        /// Fills every field with non-default values except m_RefValue, which stays null, so its
        /// by-reference entry is written as a null flag only.
        /// </summary>
        public void SetValues()
        {
            m_ListValue.Add(1000);
            m_ListValue.Add(1001);

            m_IntValue = 1000;
            m_LongValue = long.MaxValue;
            m_StringValue = "blablabla";
            m_EnumValue = EnumType.EnumValue2;
            m_EnumList.Add(EnumType.EnumValue1);
            m_EnumList.Add(EnumType.EnumValue2);
            m_InnerObject = new RWInnerTestClass(1000);
            m_ListOfRefs.Add(ReferenceStorage.Instance.GetContents("A"));

            m_ListOfInnerClasses.Add(new RWInnerTestClass(2000));
            m_ListOfObjects.Add("blablabla");
            m_ListOfObjects.Add(66);
            m_ListOfObjects.Add(EnumType.EnumValue1);
        }

        /// <summary>
        /// Entries here must keep exactly the names and order used by Read_v1, because every read
        /// checks the next stored name.
        /// </summary>
        public void Write(ReadWriter ser)
        {
            ser.Write("m_IntValue", m_IntValue);
            ser.Write("m_LongValue", m_LongValue);

            ser.Write("m_InnerObject", m_InnerObject);
            ser.WriteList("m_ListValue", m_ListValue);
            ser.Write("m_StringValue", m_StringValue);
            ser.WriteEnum("m_EnumValue", m_EnumValue);
            ser.WriteList("m_EnumList", m_EnumList);
            
            ser.WriteByReference<ReferenceStorage>("m_RefValue", m_RefValue);
            ser.WriteListRWRef<ReferenceTestClass, ReferenceStorage>("m_ListOfRefs", m_ListOfRefs);

            // The key "m_ListOfObjects" holds the inner-class list; ReadListRW uses the same key,
            // so the pair matches.
            ser.WriteListRW("m_ListOfObjects", m_ListOfInnerClasses);

            // Untyped objects are written as a count followed by entries named obj0, obj1 and so
            // on. With the values from SetValues, "ObjectsCount" is 3, followed by a string, an
            // int and an enum, each tagged with its type name.
            ser.Write("ObjectsCount", m_ListOfObjects.Count);
            int i = 0;
            foreach (object val in m_ListOfObjects)
            {
                ser.WriteObject("obj" + i, val);
                ++i;
            }
        }

        public void Read_v1(ReadWriter ser)
        {
            ser.Read("m_IntValue", ref m_IntValue);
            ser.Read("m_LongValue", ref m_LongValue);

            // When m_InnerObject is non-null, as it is after construction, Read fills that
            // instance rather than creating a new one.
            ser.Read("m_InnerObject", ref m_InnerObject);
            ser.ReadList("m_ListValue", m_ListValue);
            ser.Read("m_StringValue", ref m_StringValue);
            m_EnumValue = (EnumType)ser.ReadEnum("m_EnumValue");
            ser.ReadList("m_EnumList", m_EnumList);

            m_RefValue = ser.ReadByReference<ReferenceTestClass, ReferenceStorage>("m_RefValue", ReferenceStorage.Instance);
            ser.ReadListRWRef("m_ListOfRefs", m_ListOfRefs, ReferenceStorage.Instance);

            ser.ReadListRW("m_ListOfObjects", m_ListOfInnerClasses);

            int objectCount = ser.ReadInt("ObjectsCount");
            // The list is cleared before refilling, as the ReadWriter list readers also do.
            m_ListOfObjects.Clear();
            for (int i = 0; i < objectCount; ++i)
            {
                m_ListOfObjects.Add(ser.ReadObject("obj" + i));
            }
        }

        /// <summary>
        /// Version 1 matches the only read method that RW_Helper registers.
        /// </summary>
        public RW_Version RW_Version { get { return new RW_Version(1); } }

        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                {
                    // The two-delegate constructor registers Read_v1 under version 1, the version
                    // this class reports.
                    m_RW = new ReadWriteHelper(Write, Read_v1);
                }

                return m_RW;
            }
        }


        /// <summary>
        /// Compares counts first and then items pairwise with Equals, in order, so lists with the
        /// same items in a different order are unequal.
        /// </summary>
        protected bool ListsEqual<T>(List<T> list1, List<T> list2)
        {
            bool isEqual = true;
            isEqual &= list1.Count == list2.Count;
            if (isEqual)
            {
                for (int i = 0; i < list1.Count; ++i)
                {
                    T item1 = list1[i];
                    T item2 = list2[i];
                    isEqual &= item1.Equals(item2);
                }
            }

            return isEqual;
        }

        #region IEquatable<RWTestClass> Members

        public bool Equals(RWTestClass other)
        {
            bool isEqual = true;

            isEqual &= m_IntValue == other.m_IntValue;
            isEqual &= m_LongValue == other.m_LongValue;

            isEqual &= ListsEqual(m_EnumList, other.m_EnumList);
            isEqual &= m_EnumValue == other.m_EnumValue;

            isEqual &= m_InnerObject.Equals(other.m_InnerObject);
            isEqual &= (m_StringValue == other.m_StringValue);
            isEqual &= m_ListValue.Count == other.m_ListValue.Count;

            isEqual &= ListsEqual(m_ListValue, other.m_ListValue);

            // Equal when both are null or the same instance; otherwise the result comes from
            // m_RefValue's Equals.
            isEqual &= ReferenceEquals(m_RefValue, other.m_RefValue) || (m_RefValue != null && m_RefValue.Equals(other.m_RefValue));

            // ReferenceTestClass.Equals defers to object.Equals, so these lists match only if they
            // hold the same instances.
            isEqual &= ListsEqual(m_ListOfRefs, other.m_ListOfRefs);
            isEqual &= ListsEqual(m_ListOfInnerClasses, other.m_ListOfInnerClasses);

            isEqual &= ListsEqual(m_ListOfObjects, other.m_ListOfObjects);

            return isEqual;
        }

        #endregion

        int m_IntValue = 10;
        long m_LongValue;
        List<int> m_ListValue = new List<int>();

        string m_StringValue = string.Empty;
        
        RWInnerTestClass m_InnerObject = new RWInnerTestClass(0);
        List<ReferenceTestClass> m_ListOfRefs = new List<ReferenceTestClass>();
        ReadWriteHelper m_RW = null;
        EnumType m_EnumValue;
        List<EnumType> m_EnumList = new List<EnumType>();
        ReferenceTestClass m_RefValue = null;

        List<RWInnerTestClass> m_ListOfInnerClasses = new List<RWInnerTestClass>();

        List<object> m_ListOfObjects = new List<object>();
    }

    public class RWInnerTestClass : IReadWritable
    {
        public RWInnerTestClass(int i)
        {
            m_Int = i;

            // Stored data at version 2 selects Read_v2, while a stream that recorded version 1 is
            // read by Read_v1 instead.
            m_RW = new ReadWriteHelper();
            m_RW.WriteMethod = Write;
            m_RW.SetReadMethod(new RW_Version(1), Read_v1);
            m_RW.SetReadMethod(new RW_Version(2), Read_v2);
        }

        /// <summary>
        /// Leaves the helper null; RW_Helper builds it on first use, which is the path
        /// CreateAndRead and list reading take.
        /// </summary>
        public RWInnerTestClass() { }

        #region IReadWritable Members
        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                {
                    m_RW = new ReadWriteHelper();
                    m_RW.WriteMethod = Write;
                    m_RW.SetReadMethod(new RW_Version(1), Read_v1);
                    m_RW.SetReadMethod(new RW_Version(2), Read_v2);

                }

                return m_RW;
            }
        }

        public RW_Version RW_Version { get { return new RW_Version(2); } }

        public void Write(ReadWriter ser)
        {
            ser.Write("m_Int", m_Int);
        }

        /// <summary>
        /// Version 1 data stored a different entry, which is read to stay in step with the stream
        /// and then discarded, so m_Int keeps its current value.
        /// </summary>
        public void Read_v1(ReadWriter ser)
        {
            int val = 0;
            ser.Read("m_OldValue", ref val);
        }

        public void Read_v2(ReadWriter ser)
        {
            ser.Read("m_Int", ref m_Int);
        }
        #endregion



        public override bool Equals(object obj)
        {
            RWInnerTestClass other = obj as RWInnerTestClass;
            if (other == null)
            {
                return false;
            }

            return m_Int == other.m_Int;
        }

        ReadWriteHelper m_RW = null;

        int m_Int = 0;
    }
    public class ReferenceTestClass : IReadWriteByReference<ReferenceStorage>
    {
        public ReferenceTestClass(string name)
        {
            m_Name = name;
        }

        public ReferenceTestClass() { }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        #region IReadWriteByReference<ReferenceStorage> Members
        /// <summary>
        /// This name is the only data stored for the object; ReadByReference passes it to the
        /// factory as the id.
        /// </summary>
        public string StringID
        {
            get { return m_Name; }
        }

        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        public ReferenceStorage Factory
        {
            get { return ReferenceStorage.Instance; }
        }
        #endregion

        string m_Name = string.Empty;
    }
}
