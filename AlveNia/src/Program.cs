/*
 * Runs the application's start-up. It lets only one process named AlveNia run, tracks a 30-day
 * trial in the registry, shows reminder or expiry dialogs, and stops unless the trial is open or a
 * license is valid. Trial state lives in the static m_per, the whole days since the first recorded
 * start. SetExpired fills it and Remine, IsExired, IsNeedRemain and DaysRemain read it, so
 * SetExpired must run before them. Usage counters are uploaded once the main form closes or
 * initialization fails.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

using AlveNia.UsageStatistics;
using AlveNia.CommonTypes;
using AlveNia.ProgressBarClass;
using AlveNia.WatchLists;
using AlveNia.Main;
using LicenseLib;
using Xceed.Grid;
using AlveNia.Symbols;
using Valdelin.LicenceValidation.Public;
using System.Threading;
using System.Diagnostics;

namespace AlveNia
{
    static class Program
    {
        public enum AppMode
        {
            Online,
            Offline
        }

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        const int SW_RESTORE = 9, SW_SHOWDEFAULT = 10;

        static AppMode m_Mode = AppMode.Online;
        public static event EventHandler ModeChanged;

        public static AppMode Mode
        {
            get { return m_Mode; }
            // ModeChanged fires only on a real change, with a null sender.
            set
            {
                if (m_Mode != value)
                {
                    m_Mode = value;
                    if (ModeChanged != null)
                        ModeChanged(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// A test write and read decide the hive: HKEY_USERS\.DEFAULT if it works, else
        /// HKEY_CURRENT_USER after any exception. Every call repeats the test and rewrites dev00.
        /// </summary>
        static string GetRegPath()
        {
            string regPath = @"HKEY_USERS\.DEFAULT\AppEvents";
            try
            {
                Registry.SetValue(regPath, "dev00", DateTime.Now.ToBinary(), RegistryValueKind.QWord);
                long datBin = (long)Registry.GetValue(regPath, "dev00", 0L);
            }
            catch (Exception)
            {
                regPath = @"HKEY_CURRENT_USER\AppEvents";
            }
            return regPath;
        }

        /// <summary>
        /// dev01 holds the first start as DateTime.ToBinary. A stored 0 means no record, so the
        /// current time is saved and m_per is 0. Otherwise .Days truncates, so 14.7 elapsed days
        /// give 14.
        /// </summary>
        static void SetExpired()
        {
            string regPath = GetRegPath();
            long dat = (long)Registry.GetValue(regPath, "dev01", 0L);
            if (dat == 0)
                { Registry.SetValue(regPath, "dev01", DateTime.Now.ToBinary(), RegistryValueKind.QWord); m_per = 0; }
            else
                m_per = (DateTime.Now - DateTime.FromBinary(dat)).Days;
        }
        static void Remine()
        {
            int daynorem = (int)Registry.GetValue(GetRegPath(), "dev04", -1);
            // Entries count days from 1 while m_per counts from 0, so m_per 14 matches 15.
            int[] showdays = new int[] { 1, 15, 26, 27, 28, 29, 30 };
            bool ar = false;
            foreach (int arDay in showdays)
            {
                if (arDay == m_per + 1)
                {
                    ar = true;
                    break;
                }
            }

            // dev04 keeps the m_per of the last reminder, so a matching day shows it once. The
            // default -1 never equals m_per.
            if (!IsExired && m_per != daynorem && ar != false && !LicenseInfo.Instance.IsValid)
            {
                var f = new frmPeriodRemain(DaysRemain);
                f.ShowDialog();
                Registry.SetValue(GetRegPath(), "dev04", m_per, RegistryValueKind.DWord);
            }
        }
        static int INITIAL_DAYS = 30;
        static int m_per = 0;
        public static bool IsNeedRemain
        { 
            get 
            {
                return m_per < INITIAL_DAYS && !LicenseInfo.Instance.IsValid; 
            } 
        }
        /// <summary>
        /// For example m_per 14 gives 16; past 30 days the value is negative.
        /// </summary>
        public static int DaysRemain { get { return INITIAL_DAYS - m_per; } }
        private static frmBuyThisFunctionNotification frm_Buy = null;

        /// <summary>
        /// A false result makes Main return before initialization.
        /// </summary>
        public static bool CheckLicense()
        {
            if (!IsExired) return true;
            if (LicenseInfo.Instance.IsValid) return true;
                
            frmPeriodExpired dlg = new frmPeriodExpired();
            dlg.ShowDialog();
            return false;
        }
        public static bool CheckFunction(ProductOptions options, bool isShowDialog)
        {
            return true;
        }

        public static bool IsExired
        {
            get
            {
                // With connection errors the online trial check cannot expire the trial, but the
                // day count still can.
                return (m_per >= INITIAL_DAYS) ||
                    (!Validator.IsValidTrial(Product.AlveNia) && !Validator.WasConnectionErrors);
            }
        }

        public static string AppVersion
        {
            get
            {
                return "2.0";
            }
        }

        public static void HandleRunningInstance(Process process)
        {
            SetForegroundWindow(process.MainWindowHandle);
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Process thisProc = Process.GetCurrentProcess();
            Process[] allProcesses = Process.GetProcessesByName("AlveNia");
            Process otherProcess = null;
            // GetProcessesByName also returns this process, hence the Id comparison.
            foreach (Process process in allProcesses)
            {
                if (process.Id != thisProc.Id)
                {
                    otherProcess = process;
                    break;
                }
            }
            if (otherProcess != null)
            {
                Program.HandleRunningInstance(otherProcess);
                Application.Exit();
                return;
            }

            Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ExceptionHandler.Initialize();
            SetExpired();
            Remine();

            if (!CheckLicense())
                return;
            Stats.Instance.IncCounter("MainStart");
            // The splash runs modally on a pool thread, so init.Start continues on the main
            // thread.
            ThreadPool.QueueUserWorkItem(delegate(object o) { SplashScreen dr = new SplashScreen(); dr.ShowDialog(); });
            Initializer init = Initializer.Instance;
            init.Start();

            if (init.IsSuccess)
            {
                Application.Run(Forms.Main);
            }
            else
            {
                MessageBox.Show(init.ErrorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Stats.Instance.IncCounter("InitError");
                Application.Exit();
            }
            // Reached after Application.Run returns and on the init-failure path, so both record
            // culture and UTC-offset counters before uploading.
            Stats.Instance.IncCounter(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            TimeSpan utcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            Stats.Instance.IncCounter("Offs" + utcOffset.Hours.ToString());
            Stats.Instance.UploadStat();
        }
    }
}
