/*
 * Keeps a bounded list of recently used WLFields, shared through a lazily loaded singleton stored
 * in FieldListRecent.dat under the data folder. Instance loads the file on first access and falls
 * back to an empty list; Save writes the whole list back through a binary ReadWriteLib writer. Add
 * and Insert skip fields whose ToString is already present and, once the list holds 20 entries,
 * evict the entry at index 0 first. Write and Read_v1 store the elements under one key with the
 * ReadWriteLib list helpers.
 */
using System;
using System.Collections;
using AlveNia.Indicators;
using System.Collections.Generic;
using AlveNia.Symbols;
using AlveNia.CommonTypes;
using System.IO;

namespace AlveNia.WatchLists
{
    public class WLFieldsListRecent : List<WLField>, ICloneable, ReadWriteLib.IReadWritable
    {
        #region Adding and removing methods
        ReadWriteLib.ReadWriteHelper m_RW = null;
        /// <summary>
        /// Once Count reaches this cap of 20, Add and Insert each remove the entry at index 0
        /// before storing the new field.
        /// </summary>
        private static int MaximumLength = 20;
        public static WLFieldsListRecent Instance
        {
            get
            {
                if (m_SelfCommon == null)
                {
                    // The loaded list, or an empty one if loading returned null, becomes the
                    // single shared instance.
                    m_SelfCommon = Load(FILE_NAME_Common);
                    if (m_SelfCommon == null) m_SelfCommon = new WLFieldsListRecent();
                    m_SelfCommon.m_FileName = FILE_NAME_Common;
                }
                return m_SelfCommon;
            }
        }
        public void Save()
        {
            ReadWriteLib.BinaryFileReadWriter rw = new ReadWriteLib.BinaryFileReadWriter(FILE_NAME_Common);
            rw.StartWriting();
            rw.Write("List", this);
            rw.EndWriting();
        }
        private static WLFieldsListRecent Load(string file_name)
        {
            Stream stream = null;
            WLFieldsListRecent presentation = null;
            // Any failure is swallowed; because presentation is created before reading starts, a
            // failed read returns an empty or partly filled list rather than null.
            try
            {
                ReadWriteLib.BinaryFileReadWriter rw = new ReadWriteLib.BinaryFileReadWriter(FILE_NAME_Common);
                presentation = new WLFieldsListRecent();
                rw.StartReading();
                rw.Read("List", ref presentation);
                rw.EndReading();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return presentation;
        }
        public new void Add(WLField field)
        {
            foreach (WLField f in this)
                if (f.ToString() == field.ToString())
                    return;
            // With 20 entries, adding a 21st first drops index 0, so the list stays at 20.
            if (MaximumLength == Count)
                RemoveAt(0);
            base.Add(field);
        }
        public new void Insert(int index, WLField field)
        {
            foreach (WLField f in this)
                if (f.ToString() == field.ToString())
                    return;
            // Eviction runs before the insert, so entries after index 0 shift down one place
            // before the new field is placed.
            if (MaximumLength == Count)
                RemoveAt(0);
            base.Insert(index, field);
        }
        #endregion

        public IList<string> ToStringList()
        {
            List<string> res = new List<string>();
            foreach (WLField f in this)
                res.Add(f.ToString());
            return res;
        }

        public void Write(ReadWriteLib.ReadWriter ser)
        {
            // The key "m_List" must match the one Read_v1 reads.
            ser.WriteListRW<WLField>("m_List", this);
        }

        public void Read_v1(ReadWriteLib.ReadWriter ser)
        {
            ser.ReadListRW<WLField>("m_List", this);
        }

        public ReadWriteLib.RW_Version RW_Version
        {
            get { return new ReadWriteLib.RW_Version(1); }
        }

        public ReadWriteLib.ReadWriteHelper RW_Helper
        {
            get
            {
                // The helper is built from this object's own Write and Read_v1 delegates.
                if (m_RW == null) m_RW = new ReadWriteLib.ReadWriteHelper(Write, Read_v1);
                return m_RW;
            }
        }
        public object Clone()
        {
            WLFieldsListRecent nl = new WLFieldsListRecent();
            // Uses this type's Add, so the clone also skips duplicates and keeps the cap.
            foreach (WLField f in this)
                nl.Add((WLField)f.Clone());
            return nl;
        }
        private static WLFieldsListRecent m_SelfCommon = null;
        /// <summary>
        /// The path is the data folder joined with a backslash and the file name.
        /// </summary>
        private static string FILE_NAME_Common = Folders.DataFolder + "\\FieldListRecent.dat";
        private string m_FileName;
    }
}
