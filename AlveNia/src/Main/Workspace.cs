using System;
using System.Collections.Generic;
using System.IO;

using AlveNia.CommonTypes;
using ReadWriteLib;
using WeifenLuo.WinFormsUI.Docking;

namespace AlveNia.Main
{
    /// <summary>
    /// The workspace: the charts open in the main window and its dock layout, kept in an .asw
    /// file. The file holds the charts one after another, each with the persist string the dock
    /// layout knows it by, then the layout as the dock panel saves it. Loading reads the charts
    /// first; the layout is then restored, and frmMain.GetContentFromPersistString asks
    /// GetDeserializedDocument for each document it names, in the order they were saved.
    /// </summary>
    public class Workspace
    {
        private static Workspace m_Instance = null;

        private string m_FileName = null;
        /// <summary>
        /// The workspace as written at the last save, load or close; null for an empty one.
        /// </summary>
        private byte[] m_SavedImage = null;
        /// <summary>
        /// Charts read from a file and not yet placed by the layout.
        /// </summary>
        private List<KeyValuePair<string, IDockContent>> m_LoadedDocuments = new List<KeyValuePair<string, IDockContent>>();

        public event EventHandler NameChanged;

        private Workspace()
        {
        }

        public static Workspace Instance
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new Workspace();
                return m_Instance;
            }
        }

        private static string DefaultFileName
        {
            get { return Folders.Workspaces + "\\Default.asw"; }
        }

        /// <summary>
        /// The file name without folder and extension, or the untitled name.
        /// </summary>
        public string Name
        {
            get
            {
                if (m_FileName == null)
                    return MainDescr.UntitledWorkspace;
                string name = m_FileName.Substring(m_FileName.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
                return Path.GetFileNameWithoutExtension(name);
            }
        }

        /// <summary>
        /// True when the workspace differs from what was last saved or loaded. An empty workspace
        /// counts as changed once a chart is open.
        /// </summary>
        public bool ChangedAfterLastSave
        {
            get
            {
                if (m_SavedImage == null)
                    return Documents.AllCharts.Count > 0;
                byte[] image = Snapshot();
                if (image == null || image.Length != m_SavedImage.Length)
                    return true;
                for (int i = 0; i < image.Length; i++)
                    if (image[i] != m_SavedImage[i])
                        return true;
                return false;
            }
        }

        public void Save(string fileName)
        {
            try
            {
                Write(fileName);
                m_SavedImage = File.ReadAllBytes(fileName);
            }
            catch (Exception)
            {
                Messenger.Error(MainDescr.strErrorSavingWorkspace);
                return;
            }
            SetFileName(fileName);
        }

        public void SaveDefault()
        {
            Save(DefaultFileName);
        }

        /// <summary>
        /// Replaces the open documents and the layout by those of the file. Returns false, after
        /// telling the user, when the file can't be read; the open documents then stay.
        /// </summary>
        public bool Load(string fileName)
        {
            List<KeyValuePair<string, IDockContent>> documents = new List<KeyValuePair<string, IDockContent>>();
            byte[] layout;

            BinaryFileReadWriter rw = new BinaryFileReadWriter(fileName);
            try
            {
                rw.StartReading();
                rw.StartReadingSection("Workspace");
                int count = rw.ReadInt("Count");
                for (int i = 0; i < count; i++)
                {
                    rw.StartReadingSection("Document#" + i);
                    string persistString = rw.ReadString("PersistString");
                    frmChart chart = null;
                    rw.Read<frmChart>("Chart", ref chart);
                    rw.EndReadingSection();
                    if (chart != null)
                        documents.Add(new KeyValuePair<string, IDockContent>(persistString, chart));
                }
                layout = Convert.FromBase64String(rw.ReadString("Layout"));
                rw.EndReadingSection();
            }
            catch (Exception)
            {
                foreach (KeyValuePair<string, IDockContent> d in documents)
                    d.Value.DockHandler.Form.Dispose();
                Messenger.Error(String.Format(MainDescr.fmtErrorLoadingWorkspace, fileName));
                return false;
            }
            finally
            {
                rw.EndReading();
            }

            frmMain main = Forms.Main;
            main.CloseAllButDocument(null);

            m_LoadedDocuments = documents;
            main.RestoreWindowLayout(new MemoryStream(layout));
            // Charts the layout did not name are dropped.
            foreach (KeyValuePair<string, IDockContent> d in m_LoadedDocuments)
                d.Value.DockHandler.Form.Dispose();
            m_LoadedDocuments.Clear();

            m_SavedImage = Snapshot();
            SetFileName(fileName);
            return true;
        }

        /// <summary>
        /// Loads the default workspace if it was ever saved.
        /// </summary>
        public void LoadDefault()
        {
            if (File.Exists(DefaultFileName))
                Load(DefaultFileName);
        }

        /// <summary>
        /// Forgets the file; called by frmMain.CloseAllContents once the documents are closed.
        /// </summary>
        public void Close()
        {
            m_SavedImage = null;
            m_FileName = null;
            OnNameChanged();
        }

        /// <summary>
        /// The chart read from the workspace file for this persist string, taken in the order the
        /// charts were saved; null when there is none.
        /// </summary>
        public IDockContent GetDeserializedDocument(string persistString)
        {
            for (int i = 0; i < m_LoadedDocuments.Count; i++)
            {
                if (m_LoadedDocuments[i].Key == persistString)
                {
                    IDockContent content = m_LoadedDocuments[i].Value;
                    m_LoadedDocuments.RemoveAt(i);
                    return content;
                }
            }
            return null;
        }

        /// <summary>
        /// Charts are written in the order of the dock panel's contents, the order its layout
        /// lists them in.
        /// </summary>
        private void Write(string fileName)
        {
            frmMain main = Forms.Main;
            List<frmChart> charts = new List<frmChart>();
            foreach (IDockContent content in main.DockPanel.Contents)
                if (content is frmChart)
                    charts.Add((frmChart)content);

            MemoryStream layout = new MemoryStream();
            main.SaveWindowLayout(layout);

            BinaryFileReadWriter rw = new BinaryFileReadWriter(fileName);
            try
            {
                rw.StartWriting();
                rw.StartWritingSection("Workspace");
                rw.Write("Count", charts.Count);
                for (int i = 0; i < charts.Count; i++)
                {
                    rw.StartWritingSection("Document#" + i);
                    rw.Write("PersistString", charts[i].DockHandler.GetPersistStringCallback());
                    rw.Write("Chart", charts[i]);
                    rw.EndWritingSection();
                }
                rw.Write("Layout", Convert.ToBase64String(layout.ToArray()));
                rw.EndWritingSection();
            }
            finally
            {
                rw.EndWriting();
            }
        }

        /// <summary>
        /// The workspace as it would be written now, or null if it can't be written.
        /// </summary>
        private byte[] Snapshot()
        {
            string tempFile = Path.GetTempFileName();
            try
            {
                Write(tempFile);
                return File.ReadAllBytes(tempFile);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                File.Delete(tempFile);
            }
        }

        /// <summary>
        /// The file becomes the last used workspace of the preferences.
        /// </summary>
        private void SetFileName(string fileName)
        {
            m_FileName = fileName;
            Preferences.Instance.LastWorkspace = fileName;
            Preferences.Instance.Save();
            OnNameChanged();
        }

        private void OnNameChanged()
        {
            if (NameChanged != null)
                NameChanged(this, EventArgs.Empty);
        }
    }
}
