/*
 * Keeps a per-process tree of usage counters, saves it to a binary file and uploads it as
 * comma-separated text. Stats is a lazily created singleton whose head Counter owns a
 * ChartCounter, which owns a ChangeTimeFrameCounter that counts timeframe switches both in total
 * and per timeframe. Load replaces the head from stat.dat and hangs the chart counter on it again,
 * and Save writes the head back. UploadStat first asks a web endpoint for permission, then writes
 * every counter to a temporary file, uploads it and deletes it. Turning off AllowToIncrementChart
 * hands out counters that are not part of the tree.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

using AlveNia.CommonTypes;

using ReadWriteLib;

namespace AlveNia.UsageStatistics
{
    #region counters

    #region charts
    public class ChartCounter : Counter
    {
        private ChangeTimeFrameCounter m_ChangeTimeFrameCounter;

        public ChartCounter(Counter parent)
            : base("Charts", parent)
        {
            // init counters
            m_ChangeTimeFrameCounter = new ChangeTimeFrameCounter(this);
            m_Children.Add("ChangeTimeFrame", m_ChangeTimeFrameCounter);
        }

        public static bool Test()
        {
            // With a null parent the counter stands alone, so this exercise never touches the
            // singleton's tree; it always returns true.
            ChartCounter testChart = new ChartCounter(null);
            ChartCounter.ChangeTimeFrameCounter chartCounter = testChart.ChangeTimeFrame;

            chartCounter.Inc(Symbols.TimeFrame.TF_10MINUTES);
            Counter c = chartCounter.GetCounter("1min");
            c.Increment();

            return true;
        }

        public ChangeTimeFrameCounter ChangeTimeFrame
        {
            get { return m_ChangeTimeFrameCounter; }
        }

        

        public class ChangeTimeFrameCounter : Counter
        {
            public ChangeTimeFrameCounter(Counter parent) : base("ChangeTimeFrame", parent)
            {
            }

            public void Inc(Symbols.TimeFrame newTF)
            {
                // A null timeframe is ignored, so neither the total nor any per-timeframe child
                // changes.
                if (newTF == null)
                    return;

                Increment();
                // Each switch adds one to this counter's total and one to the child named by the
                // timeframe's short name.
                IncCounter(newTF.ShortName());
            }
        }
    }
    #endregion charts

    #endregion counters

    /// <summary>
    /// this class holds the statistics for charts and is global for the instance
    /// </summary>
    public class Stats
    {
        /// <summary>
        /// Permission endpoint used by UploadStatAllowed; a reply starting with '1' allows the
        /// upload.
        /// </summary>
        private const string CheckAllowUploadStatURL = "http://www.usagestat.example/usage_stat/checkallowed.php";

        #region low level counters

        private static Stats m_Self = null;

        #endregion low level counters

        #region current session counters

        private Counter m_Head;
        private ChartCounter m_ChartCounter;

        #endregion current session counters

        private bool m_AllowToIncrementChart = true;

        protected Stats()
        {
            // ClearStat must run first, because the chart counter is attached to the head it
            // creates.
            ClearStat();
            m_ChartCounter = new ChartCounter(m_Head);
            m_Head.AddChild("Charts", m_ChartCounter);
        }

        public static Stats Instance
        {
            get
            {
                if (m_Self == null)
                {
                    m_Self = new Stats();
                }

                return m_Self;
            }
        }

        public void Load()
        {
            BinaryFileReadWriter rw = new BinaryFileReadWriter(Folders.DataFolder + "/stat.dat");

            // open reader for this object
            rw.StartReading();

            // The chart counter object survives a reload; only the head is rebuilt.
            ClearStat();

            // Replaces the head wholly; the chart counter is hung on the loaded head, so its
            // increments are saved and uploaded with it.
            rw.Read<Counter>("H", ref m_Head);
            m_Head.AddChild("Charts", m_ChartCounter);

            // close reader
            rw.EndReading();
        }

        public void Save()
        {
            BinaryFileReadWriter rw = new BinaryFileReadWriter(Folders.DataFolder + "/stat.dat");

            // open writer for this object
            rw.StartWriting();

            rw.Write("H", this.m_Head);

            // close writer
            rw.EndWriting();
        }

        public void ClearStat()
        {
            m_Head = new Counter("head", null);
        }

        public bool UploadStat()
        {
            // When uploading is refused or collection is turned off in preferences, the method
            // reports success, since there is nothing to send.
            if (!UploadStatAllowed || !Preferences.Instance.IsCollectStaticInformation)
                return true;

            // save data about all counter to file
            List<Counter> counters = GetAllCounters();

            // The head's name plus a backslash is cut from each full name, so a FullName such as
            // "head\Charts" becomes "Charts".
            string basicStatName = m_Head.Name + "\\";

            StringBuilder sb = new StringBuilder();

            foreach (Counter counter in counters)
            {
                // skip head
                if (counter == m_Head)
                    continue;

                string cname = null;

                if (counter.FullName.StartsWith(basicStatName))
                    cname = counter.FullName.Remove(0, basicStatName.Length);
                else
                    cname = counter.FullName;

                // escape baskslashes
                cname = cname.Replace("\\", "\\\\");

                // save to file: id,usage name,value,usage end date

                sb.AppendLine(String.Join(",", new string[] { String.Empty, cname, counter.Value.ToString(), String.Empty }));
            }

            string output = sb.ToString();
            // Machine name plus the current ticks in hex keeps the temporary file name distinct
            // per machine and moment.
            string uniqueFile = CommonTypes.Folders.DataFolder + "\\" + Environment.MachineName + DateTime.Now.Ticks.ToString("x") + ".txt";

            StreamWriter sw = null;

            bool couldWrite = false;

            try
            {
                sw = new StreamWriter(uniqueFile, false, System.Text.Encoding.UTF8);
                sw.Write(sb.ToString());

                couldWrite = true;
            }
            catch (Exception)
            {
                couldWrite = false;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }


            if (!couldWrite)
            {
                // A partly written file is removed before failure is reported.
                if (File.Exists(uniqueFile))
                    File.Delete(uniqueFile);

                return false;
            }


            // upload file
            HTTPHelper.UploadFileEx(uniqueFile);

            // remove file
            if (File.Exists(uniqueFile))
                File.Delete(uniqueFile);

            // The temporary file is deleted whatever happened; the result depends only on
            // HTTPHelper.LastError being empty.
            return HTTPHelper.LastError == string.Empty;
        }

        bool UploadStatAllowed
        {
            // Every read makes a network request, and any failed request or empty reply means
            // upload is not allowed.
            get {
                // check is it allowed to send stat

                LicenseLib.LicenseInfo LicInfo = LicenseLib.LicenseInfo.Instance;

                // take name and email, anonym if missing
                string UploadName = String.IsNullOrEmpty(LicInfo.Name) ? "anonym" : LicInfo.Name;
                String UploadEMail = String.IsNullOrEmpty(LicInfo.Email) ? "anonym" : LicInfo.Email;

                //Create and send the data
                string PostData = string.Format("name={0}&email={1}", UploadName, UploadEMail);

                bool allowed = false;
                string res = string.Empty;

                if (Valdelin.LicenceValidation.Public.HttpHelper.TryDoRequest(Stats.CheckAllowUploadStatURL, PostData, out res) && res.Length > 0)
                    allowed = (res[0] == '1');

                return allowed;
            }
        }

        public TreeNode GetTree()
        {
            return m_Head.GetTree(new TreeNode("root"));
        }

        public Counter IncCounter(string s)
        {
            // While counting is off, callers get a new Counter that is not added to the head, so
            // their increments are dropped.
            if (!AllowToIncrementChart)
                return new Counter();

            return m_Head.IncCounter(s);
        }

        public List<Counter> GetAllCounters()
        {
            List<Counter> res = new List<Counter>();
            m_Head.GetAllChildren(res);

            return res;
        }

        public bool AllowToIncrementChart
        {
            get { return m_AllowToIncrementChart; }
            set { m_AllowToIncrementChart = value; }
        }

        public static ChartCounter Charts
        {
            get
            {
                // always return new instance if not allowed to increment
                return (Instance.AllowToIncrementChart) ? Instance.m_ChartCounter : new ChartCounter(Instance.m_Head);
            }
        }
    }
}
