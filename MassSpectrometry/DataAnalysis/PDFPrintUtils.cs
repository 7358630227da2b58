/*
 * Prints PDF files through an external reader process without blocking the caller.
 * SendReportToPrinter adds a file/printer pair to a shared queue and starts a BackgroundWorker if
 * none is marked alive. The worker dequeues each pair, launches the reader with print arguments,
 * and records the process id with its start time. The Exited handler, the worker's cleanup loop
 * and KillAdobe all work on that id list, and the cleanup kills readers that have been running for
 * more than ten seconds. The launch path is set only by IsAdobeReaderInstalled, so it must have
 * returned true before jobs are sent; while the path is still empty, Process.Start throws and the
 * catch drops the job.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Threading;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class PDFPrintUtils
    {
        #region Private Members
        /// <summary>
        /// Window show-state codes for ShowWindowAsync; the worker uses only SW_SHOWMINIMIZED.
        /// </summary>
        const int SW_HIDE = 0;
        const int SW_SHOWNORMAL = 1;
        const int SW_SHOWMINIMIZED = 2;
        const int SW_SHOWMAXIMIZED = 3;
        const int SW_SHOWNOACTIVATE = 4;
        const int SW_RESTORE = 9;
        const int SW_SHOWDEFAULT = 10;
        /// <summary>
        /// Milliseconds per sleep in the worker's throttle and cleanup loops; the throttle adds
        /// this to its counter once per pass.
        /// </summary>
        const int SLEEP_AMOUNT = 1000;
        /// <summary>
        /// The worker waits before the next job while this many or more reader processes are
        /// tracked.
        /// </summary>
        const int MAX_ADOBE_PROCESSES = 2;
        /// <summary>
        /// Once the throttle has slept more than this many milliseconds for one job (31 passes of
        /// 1000), it stops waiting and moves on.
        /// </summary>
        const int MAX_WAIT_TIME_BEFORE_REPORTING = 30000;

        [DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint="IsIconic")]
        private static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// Full path of the reader executable. IsAdobeReaderInstalled sets it and the worker
        /// launches it; it is empty until then.
        /// </summary>
        static string m_AdobeReaderInstallPath = string.Empty;
        /// <summary>
        /// Id and start time of each reader the worker launched. The start time drives the
        /// ten-second kill rule in the cleanup loop. An entry leaves when its process exits or is
        /// killed.
        /// </summary>
        static List<KeyValuePair<int, System.DateTime>> m_AdobeReaderProcessIds = new List<KeyValuePair<int, System.DateTime>>();
        /// <summary>
        /// Pending (pdf file, printer name) pairs; Enqueue and Dequeue happen under
        /// mQueueAccessMutex.
        /// </summary>
        private static Queue<KeyValuePair<string, string>> mPrintQueue = new Queue<KeyValuePair<string,string>>();
        /// <summary>
        /// The worker sets this when it starts and clears it once its queue is empty;
        /// SendReportToPrinter starts a new worker only while it is false.
        /// </summary>
        private static bool mbBackgroundThreadAlive = false;
        /// <summary>
        /// Set true on each enqueue; a dequeued job is printed only while this is true and is
        /// otherwise dropped.
        /// </summary>
        private static bool mKeepPrinting = false;
        /// <summary>
        /// Guards m_AdobeReaderProcessIds in the Exited handler and in the cleanup loop.
        /// </summary>
        private static Mutex mMutex = new Mutex();
        /// <summary>
        /// Held for a worker's whole run, so a worker started during another's cleanup waits until
        /// that cleanup finishes.
        /// </summary>
        private static Mutex mProcessingThreadMutex = new Mutex();
        private static Mutex mQueueAccessMutex = new Mutex();
        /// <summary>
        /// File name of the reader executable. The registry lookup replaces it, and the fallback
        /// search appends it to the install folder.
        /// </summary>
        public static string AdobeReaderExeName = "AcroRd32.exe";
        #endregion

        #region Public Methods
        public static bool IsAdobeReaderInstalled()
        {
            bool blnFound = false;

            // Attempt to read the registry to find where Adobe Reader is installed 
            try
            {
                // First lookup: the default value of this key holds the executable path. If the
                // Acrobat key is missing, the chained OpenSubKey is called on null and throws, and
                // the catch moves on to the fallback.
                RegistryKey registryKeyAcroExe = Registry.ClassesRoot.OpenSubKey("Software\\Adobe\\Acrobat").OpenSubKey("Exe");
                if (registryKeyAcroExe != null)
                {
                    // NOTE: This returns the path of the .exe where it is located - in some cases it has double quotes ("") that need to be trimmed - it may (or may not)
                    //       include a trailing "\" at the end that we will need to delete.
                    m_AdobeReaderInstallPath = registryKeyAcroExe.GetValue(null).ToString().Replace("\"", "");
                    // Quotes are stripped first so that GetFileName sees a plain path and returns
                    // just the executable's name.
                    AdobeReaderExeName = System.IO.Path.GetFileName(m_AdobeReaderInstallPath);
                    blnFound = true;
                }
            }
            catch
            {
            }

            // If we have not found it yet, we will try the alternative search method
            if(!blnFound)
            {
                try
                {
                    // Open the local machine's HKLM
                    RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    // The fallback reads the 32-bit registry view. If that view has no Adobe key,
                    // the Policies branch of the default view is tried, and a missing Policies key
                    // ends the search with false.
                    RegistryKey adobeKey = hklm.OpenSubKey("Software").OpenSubKey("Adobe");

                    if (adobeKey == null)
                    {
                        RegistryKey overallPolicyKey = Registry.LocalMachine.OpenSubKey("Software").OpenSubKey("Policies");
                        if (overallPolicyKey == null)
                            return blnFound;
                        adobeKey = overallPolicyKey.OpenSubKey("Adobe");
                    }
                    if(adobeKey != null)
                    {
                        RegistryKey readerKey = adobeKey.OpenSubKey("Acrobat Reader");
                        if (readerKey != null)
                        {
                            double max = -1;
                            // Version subkeys are named by number; a name that doesn't parse, e.g.
                            // "DC", is skipped.
                            string[] names = readerKey.GetSubKeyNames();
                            foreach (string name in names)
                            {
                                double ver = -1;
                                if (Double.TryParse(name, out ver))
                                {
                                    // max rises as soon as a larger number is seen, even if that
                                    // key has no InstallPath. With subkeys "10.0" and "11.0" in
                                    // that order, both are opened, and the path comes from 11.0 if
                                    // 11.0 has an InstallPath.
                                    if (ver > max)
                                    {
                                        max = ver;
                                        using (RegistryKey thisVersion = readerKey.OpenSubKey(name))
                                        {
                                            if (thisVersion != null)
                                            {
                                                using (RegistryKey readerInstallPath = thisVersion.OpenSubKey("InstallPath"))
                                                {
                                                    if (readerInstallPath != null)
                                                    {
                                                        string binPath = readerInstallPath.GetValue(null).ToString();
                                                        // InstallPath holds a folder, so the current
                                                        // executable name is appended to form the launch
                                                        // path.
                                                        m_AdobeReaderInstallPath = System.IO.Path.Combine(binPath, AdobeReaderExeName);
                                                        blnFound = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            return blnFound;
        }
       
        /// <summary>
        /// Send a pdf document, located at pdfFileName, to the printer specified
        /// by printerName
        /// </summary>
        /// <param name="pdfFileName"></param>
        /// <param name="printerName"></param>
        public static void SendReportToPrinter(string pdfFileName, string printerName)
        {
            // Only the Enqueue is under the mutex; setting the flag and checking for a worker
            // happen after the release.
            mQueueAccessMutex.WaitOne();
            mPrintQueue.Enqueue(new KeyValuePair<string, string>(pdfFileName, printerName));
            mQueueAccessMutex.ReleaseMutex();
            mKeepPrinting = true;

            //Only let one of these running at a time  
            if (!mbBackgroundThreadAlive)
            {
                // A new worker starts only while none is marked alive; a worker that is still
                // draining the queue picks up this job.
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(BackgroundPrint_DoWork);
                bw.RunWorkerAsync();
            }
        }
        #endregion

        #region Private Methods
        private static void m_Process_Exited(object sender, EventArgs e)
        {
            // Runs when a launched reader exits; the worker sets EnableRaisingEvents at launch so
            // that this fires.
            mMutex.WaitOne();
            Process process = sender as Process;
            if (process != null)
            {
                // If the id is not in the list, Find returns a default pair and Remove has nothing
                // to take out.
                m_AdobeReaderProcessIds.Remove(m_AdobeReaderProcessIds.Find(kvp => { return kvp.Key == process.Id; } ));
            }
            mMutex.ReleaseMutex();
        }
        /// <summary>
        /// Prints each queued report with Adobe Reader, then cleans up
        /// the reader processes that were started
        /// </summary>
        static void BackgroundPrint_DoWork(object sender, DoWorkEventArgs e)
        {
            mbBackgroundThreadAlive = true;
            // Held until the cleanup loop ends; see mProcessingThreadMutex.
            mProcessingThreadMutex.WaitOne();
            int count = 0;
            while(mPrintQueue.Count > 0)
            {
                mQueueAccessMutex.WaitOne();
                KeyValuePair<string, string> kvp = mPrintQueue.Dequeue();
                mQueueAccessMutex.ReleaseMutex();
                // Jobs dequeued while mKeepPrinting is false are discarded.
                if(mKeepPrinting)
                {
                    Process proc = new Process();
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.StartInfo.Verb = "PrintTo";
                    proc.StartInfo.FileName = m_AdobeReaderInstallPath;
                    // Embedded quotes are removed from the file and printer names so each stays
                    // inside its own quoted argument; a null name becomes an empty quoted
                    // argument.
                    proc.StartInfo.Arguments = string.Format("/n /h /s /t \"{0}\" \"{1}\"", (kvp.Key ?? string.Empty).Replace("\"", ""), (kvp.Value ?? string.Empty).Replace("\"", ""));
                    // With UseShellExecute false the executable runs directly and the PrintTo verb
                    // has no effect; the print request comes from the arguments.
                    proc.StartInfo.UseShellExecute = false;
                    // Exited fires only with this set, and the Exited handler is what removes the
                    // id from the tracking list.
                    proc.EnableRaisingEvents = true;
                    proc.Exited += new EventHandler(m_Process_Exited);

                    try
                    {
                        // The throttle counter restarts for each job.
                        count = 0;
                        proc.Start();
                        m_AdobeReaderProcessIds.Add(new KeyValuePair<int, System.DateTime>(proc.Id, System.DateTime.Now));
                        IntPtr hWnd = proc.MainWindowHandle;
                        // Minimizes the reader's window if it is not already minimized.
                        if (!IsIconic(hWnd))
                        {
                            ShowWindowAsync(hWnd, SW_SHOWMINIMIZED);
                        }
                    }
                    catch (Exception)
                    {
                        //This occurs if no printer is installed
                        //Or if the Adobe printing process crashed.
                    }
                    // Throttle: while two or more readers are tracked, sleep in one-second steps
                    // until an exit frees one, and give up after more than 30 seconds.
                    while (m_AdobeReaderProcessIds.Count >= MAX_ADOBE_PROCESSES)
                    {
                        count += SLEEP_AMOUNT;
                        System.Threading.Thread.Sleep(SLEEP_AMOUNT);
                        if (count > MAX_WAIT_TIME_BEFORE_REPORTING)
                        {
                            break;
                        }
                    }
                    // A further one-second pause before the next job.
                    System.Threading.Thread.Sleep(SLEEP_AMOUNT);
                }
            }
            // Cleared before cleanup, so a job sent now starts a new worker; that worker blocks on
            // mProcessingThreadMutex until this cleanup is done.
            mbBackgroundThreadAlive = false;
            List<KeyValuePair<int, System.DateTime>> dyingOrDeadReaderIds = new List<KeyValuePair<int, DateTime>>();
            // Repeats once a second until no reader is tracked; readers that exit on their own are
            // removed by the Exited handler.
            while (m_AdobeReaderProcessIds.Count > 0)// for even one report being printed we need to clean one this up
            {
                dyingOrDeadReaderIds.Clear();
                mMutex.WaitOne();
                foreach (KeyValuePair<int, DateTime> kvp in m_AdobeReaderProcessIds)
                {
                    //Going to assume that if the Reader has had the job for longer than 10 seconds it
                    //is either stuck or has crashed and can be killed. Also this assumes that
                    //the job is done already and is just being displayed
                    if(DateTime.Now.Subtract(kvp.Value) > TimeSpan.FromMilliseconds(10000))
                    {
                        Process process = null;
                        try
                        {
                            // A process that is already gone throws here; the finally block still
                            // marks its entry for removal.
                            process = Process.GetProcessById(kvp.Key);
                            if (!process.HasExited)
                            {
                                process.Kill();
                            }
                        }
                        catch(Exception)
                        {
                            //Will get an exception if the reader has already exited
                        }
                        finally
                        {
                            dyingOrDeadReaderIds.Add(kvp);
                        }
                    }
                }
                // Removal waits until after the foreach because changing a List while enumerating
                // it throws.
                foreach (KeyValuePair<int, DateTime> kvp in dyingOrDeadReaderIds)
                {
                    m_AdobeReaderProcessIds.Remove(kvp);
                }
                mMutex.ReleaseMutex();
                System.Threading.Thread.Sleep(SLEEP_AMOUNT);
            }
            mProcessingThreadMutex.ReleaseMutex();
        }

        public static void KillAdobe()
        {
            // Iterates a copy because Exited handlers may remove entries meanwhile. Entries are
            // not removed here; the Exited handler removes each one when its killed process exits.
            foreach (KeyValuePair<int, DateTime> processInfo in m_AdobeReaderProcessIds.ToArray())
            {
                Process proc = null;
                try
                {
                    proc = Process.GetProcessById(processInfo.Key);
                    proc.Kill();
                }
                catch
                {
                    // Do Nothing
                }
            }
        }
        #endregion
    }
}
