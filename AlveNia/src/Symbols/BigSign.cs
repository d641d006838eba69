/*
 * Keeps a sorted, name-keyed map of sector signs (name, color, picture) that is loaded from a
 * binary data file the first time Instance is used and written back only when Save is called.
 * Reinstance builds an empty container, stores it as the shared instance and then calls Load,
 * which reads the file into that same object through Read_v1. Both Load and Save swallow every
 * exception, so a missing or unreadable file leaves an empty map and a failed write is silent.
 * Each ClassSign stores only its picture path, and reloads the bitmap whenever that path is set.
 */
using System; 
using System.Collections.Generic; 

using System.IO;
using System.Drawing;

using AlveNia.CommonTypes;
using ReadWriteLib; 

namespace AlveNia.Symbols
{
	/// <summary>
	/// Represents one or more sectors of the stock market.
	/// </summary>
    public class ClassSignContainer : ReadWriteLib.IReadWritable
    {
        static ClassSignContainer m_Self = null;

        //	Not very safe singleton but who cares?
        public static void Reinstance()
        {
            // m_Self must be assigned before Load runs, because Load reads through Instance; with
            // m_Self still null, Instance would call Reinstance again instead of returning this
            // object.
            m_Self = new ClassSignContainer(); 
            m_Self.Load();
        }

        #region Implementation

		private static readonly string FILE_NAME = Folders.DataFolder + @"\" + "Classifier.dat";
		
		SortedList<string,ClassSign> m_ClassMap;
        public ClassSignContainer()
        {
            m_ClassMap = new SortedList<string, ClassSign>();
        }

        public static ClassSignContainer Instance
        {
            get
            {
                if (m_Self == null)
                    Reinstance(); 
                return m_Self;
            }
        }

        #region Load and save

        /// <summary>
        /// Loads the classifier from disk. Called from Reinstance
        /// </summary>
        private void Load()
        {
            if (!File.Exists(FILE_NAME))
                return;

            BinaryFileReadWriter rw = null;
            try
            {
                rw = new BinaryFileReadWriter(FILE_NAME);
                rw.StartReading();

                // Load is only reached from Reinstance after m_Self is set, so Instance returns
                // that container and the read fills it through Read_v1.
                ClassSignContainer cT = Instance;
                rw.Read("Classifier", ref cT);
            }
			catch (Exception) {}
            finally
            {
                if (rw != null) rw.EndReading();
            }
        }

        public void Save()
        {
            BinaryFileReadWriter rw = null;
            try
            {
                rw = new BinaryFileReadWriter(FILE_NAME);
                rw.StartWriting();
                rw.Write("Classifier", this);
            }
			catch (Exception) {}
            finally
            {
                if (rw != null) rw.EndWriting();
            }
        }

        #endregion

        /// <summary>
        /// Finds specified ClassSign.
        /// </summary>
        /// <param name="name">Name of the class thant contains the symbol.</param>
        /// <returns>The ClassSign object with sought name; null - otherwise.</returns>
        public ClassSign FindSighnByName(string name)
        {
            // Returns null whenever the UseMarketSectorDifference preference is off, even if a
            // sign with this name is stored.
            if (Preferences.Instance.UseMarketSectorDifference)
                if (m_ClassMap.ContainsKey(name))
                    return m_ClassMap[name];
            return null;
        }
		
		/// <summary>
		/// Gets IList of ClassSigns
		/// </summary>
		/// <returns></returns>
		public IList<ClassSign> GetClassSingersList()
		{
			// SortedList.Values is a read-only view ordered by name, and it reflects later Add and
			// Remove calls.
			return m_ClassMap.Values;
		}

		/// <summary>
		/// Adds the ClassSign unless one with the same name exists.
		/// </summary>
		/// <param name="s"></param>
		public void Add(ClassSign s)
		{
			// The first sign added under a name is kept and later duplicates are dropped without
			// notice; a null ClassName makes the SortedList throw.
			if (!m_ClassMap.ContainsKey(s.ClassName))
				m_ClassMap.Add(s.ClassName, s);
		}

		public void Remove(string name)
		{
			if (m_ClassMap.ContainsKey(name))
				m_ClassMap.Remove(name);
		}
        #endregion

        #region RW_Helper Support
        ReadWriteHelper m_RW = null;
        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                    m_RW = new ReadWriteHelper(new WriteDelegate(Write), new ReadDelegate(Read_v1));

                return m_RW;
            }
        }

        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        public void Read_v1(ReadWriter rw)
        {
            List<ClassSign> list = new List<ClassSign>();
            rw.ReadListRW("list", list);

            // The map is cleared before refilling, so only the stored list remains; a repeated
            // name in that list makes Add throw, and Load swallows the exception with whatever
            // entries were added so far.
            m_ClassMap.Clear();
            foreach (ClassSign s in list)
                m_ClassMap.Add(s.ClassName, s);
        }

        public void Write(ReadWriter rw)
        {
            List<ClassSign> list = new List<ClassSign>();
            // The values are copied in key order, so the file always lists signs sorted by name.
            foreach (ClassSign s in m_ClassMap.Values)
                list.Add(s);
            rw.WriteListRW("list", list);
        }
        #endregion
	}

	/// <summary>
	/// Describes Appropriate signs for the sectors  
	/// </summary>
    public class ClassSign : ReadWriteLib.IReadWritable 
    {         
        #region Implementation
		public string ClassName;
		public Color  Color = Color.Black;
		/// <summary>
		/// Only this path is serialized; the bitmap is rebuilt from it through the PictureName
		/// setter.
		/// </summary>
		private FilePath m_PictureName = new FilePath();
        private Bitmap m_Bitmap;

		public Bitmap Bitmap 
		{get {return m_Bitmap;}}

		public string PictureName
		{
			get {return m_PictureName.AbsolutePath;}
			set 
			{
				//	Can throw exception
				m_PictureName.AbsolutePath = value;
				try 
				{
					// Any failure to open or decode the file leaves Bitmap null, so callers must
					// handle a sign without a picture.
					m_Bitmap = new Bitmap(m_PictureName.AbsolutePath);
				}
				catch (Exception)
				{
					m_Bitmap = null;
				}
			}
		}
        #endregion

        #region RW_Helper Support
        ReadWriteHelper m_RW = null;
        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                    m_RW = new ReadWriteHelper(new WriteDelegate(Write), new ReadDelegate(Read_v1));

                return m_RW;
            }
        }

        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        public void Read_v1(ReadWriter rw)
        {
            rw.Read("Name", ref ClassName);
            Color = rw.ReadColor("Color");
            rw.Read("Pict", ref m_PictureName);
            // Assigning the path read from the file back through the setter reloads m_Bitmap,
            // which Write never stores.
            PictureName = m_PictureName.AbsolutePath;
        }

        public void Write(ReadWriter rw)
        {
            rw.Write("Name", ClassName);
            rw.Write("Color", Color);
            rw.Write("Pict", m_PictureName);
        }
        #endregion
	}
}
