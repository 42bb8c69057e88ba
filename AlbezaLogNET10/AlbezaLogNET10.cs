/*
 * A static file logger that writes timestamped, column-formatted lines to a file named per
 * machine, prefix, day and user. Init resolves the directory, deletes aged .log files, picks a
 * file index below the size cap, opens it for append and flushes text held in an in-memory buffer.
 * Log filters by level and free disk space, builds a fixed-width header and writes each line. When
 * the day changes or the file reaches its cap, Log buffers the lines and calls Stop then Init to
 * roll over, and the buffer lands in the new file. All state is static, and the setters, Init,
 * Stop and Log take the single lock.
 */
using System;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Collections.Generic;

namespace AlbezaLogNET10
{
    public static class AlbezaLogNET10
    {
        /// <summary>
        /// Append stream under the writer; Log compares its Length against the size cap.
        /// </summary>
        private static FileStream      		m_fStream          = null;
        private static StreamWriter    		m_fWrite           = null;
        /// <summary>
        /// Holds Init exceptions and messages that could not be written; Init splits it on '\n',
        /// writes it after the header and clears it.
        /// </summary>
        private static string          		m_strLogBuffer     = "";  // Used until Logs are Inited
        private static readonly object 		m_pLock            = new object();  // Guards the logger state (the buffer string is reassigned)
        /// <summary>
        /// Short date string taken at Init; a different date in Log triggers a rollover to a new
        /// file.
        /// </summary>
        private static string          		m_strLastLogDate   = "";  // Make sure we write log to new file after a new day

        private static string          		m_strPath          = "";
        private static string          		m_strVersion       = "";
        private static string          		m_strFilePrefix    = "";
        private static string          		m_strFileName      = "COMPUTERNAME-DEF-000000000-USER-NBR.log";
        /// <summary>
        /// Kept so that a rollover re-Init uses the same retention.
        /// </summary>
        private static int             		m_nDelLogXDaysOld  = 30;

        // Log levels (message types) to write - an empty list writes all levels
        private static List<char>      		m_lstLogLevels     = new List<char>();
        /// <summary>
        /// Used both by Init to choose a file index and by Log to trigger rollover; 100 MB is
        /// 104,857,600 bytes.
        /// </summary>
        private static int                  m_nMaxLogSizeMB    = 100;

        // Prevent to low harddisk space running when logging a lot
        private static int                  m_nMinFreeDiskSpaceMB = 512;
        /// <summary>
        /// Drive whose free space Log checks on each enabled message; null disables that check.
        /// </summary>
        private static DriveInfo            m_pDriveInfo          = null;
        /// <summary>
        /// Makes the low-space marker appear once per low-space period; cleared when the resumed
        /// marker is written.
        /// </summary>
        private static bool                 m_bHasLoggedSpaceWarning = false;

        /// <summary>
        /// Set at the end of Init and cleared by Stop; Log only re-inits when it is true, so before
        /// the first Init messages stay in the buffer.
        /// </summary>
        private static bool                 m_bInitialized        = false;

        // 1 MEGABYTE
        private const  int                  MEGABYTE_OFFSET       = 1048576;

        // 2 MEGABYTE
        private const  int                  LOGBUFFER_LIMIT       = 2097152;


        // Include all log levels again
        
        public static void SetLogLevelsALL()
        {
            lock (m_pLock)
            {
                // An empty list means no filtering, because Log only filters when Count is not
                // zero.
                m_lstLogLevels = new List<Char>();
            }
        }

        public static void SetLogLevels(List<Char> lstLogLevels)
        {
            lock (m_pLock)
            {
                // Stores the caller's list reference, so later changes the caller makes to that
                // list change filtering.
                m_lstLogLevels = lstLogLevels;
            }
        }

        public static void SetMaxLogSize(int nMaxMegaBytes)
        {
            lock (m_pLock)
            {
                // Applies at once to rollover checks in Log; file index selection uses it on the
                // next Init.
                m_nMaxLogSizeMB = nMaxMegaBytes;
            }
        }

        // Default value is 512 Mb, messages are skipped while the free
        // disk-space level is below this value.

        public static void SetMinFreeDiskSpace(int nMinMegaBytes)
        {
            lock (m_pLock)
            {
                // Compared in megabytes against the drive's AvailableFreeSpace on each Log call.
                m_nMinFreeDiskSpaceMB = nMinMegaBytes;
            }
        }
        
        public static string GetLogFileFullPath()
        {
            // Joins the stored directory and current file name with a backslash; read without
            // taking the lock.
            return m_strPath + "\\" + m_strFileName;
        }

        public static void Init(
            string    strPath,
            string    strVersion,
            string    strFilePrefix
        )
        {
            // Defaults retention to 30 days.
            Init(strPath, strVersion, strFilePrefix, 30);
        }
        
        public static void Init(
            string    strPath,       // "C:\Log" or "Debug"
            string    strVersion,    // Version x.y (.z) - provided by dev
            string    strFilePrefix, // "APP", or other define by dev
            int       nDelLogXDaysOld
        )
        {
			lock (m_pLock)
			{
					#region A. Check path and construct missing dirs
	                try // prevent constructor/init to throw any exceptions
	                {   // if something goes wrong during init
	                    try
	                    {
	                        // A relative path is resolved against the executing assembly's
	                        // directory, e.g. "Debug" becomes that directory plus "\Debug"; a
	                        // failure here is swallowed and the path is kept as given.
	                        if (!Path.IsPathRooted(strPath))
	                        {
	                            //assembly - to define if logs should be
	                            //placed in bin dir if no rooted path is given
	                            Assembly pAssembly = Assembly.GetExecutingAssembly();
	                            if (pAssembly != null)
	                            {
	                                strPath = Path.GetDirectoryName(pAssembly.Location)
	                                	+ "\\" + strPath;
	                            }
	                        }
	                    }
	                    catch
	                    {
	                    }

	                    if (!Directory.Exists(strPath))
	                    {
	                        Directory.CreateDirectory(strPath);
	                    }
                    
	                    string[] astrFiles = Directory.GetFiles(
	                        strPath, "*.log", SearchOption.TopDirectoryOnly
	                    );

	                    foreach (string strFile in astrFiles)
	                    {
	                        // With nDelLogXDaysOld of 30, a file created 31 days ago is deleted; a
	                        // failed delete is buffered and the loop goes on.
	                        DateTime pFileCreationTime = File.GetCreationTime(strFile);

	                        if (pFileCreationTime.AddDays(nDelLogXDaysOld) < DateTime.Now)
	                        {
	                            try { File.Delete(strFile); }
	                            catch (Exception e)
	                            {
	                                m_strLogBuffer += "Log Init Exception "
	                                               + e.GetType().ToString()
	                                               + " - "
	                                               + e.Message
	                                               + "\n";

	                                m_strLogBuffer += e.StackTrace + "\n";
	                            }
	                        }
	                    }
	                }
	                catch (Exception e)
	                {
	                    // Other failures in this part are buffered rather than thrown, so Init
	                    // still goes on to open a file.
	                    m_strLogBuffer += "Log Init Exception "
	                                   + e.GetType().ToString()
	                                   + " - "
	                                   + e.Message
	                                   + "\n";

	                    m_strLogBuffer += e.StackTrace + "\n";
	                }
                	try
                	{
                		// A path such as "C:\Log" gives its own drive; any other form falls back
                		// to the assembly's directory.
                		if (strPath.Length >= 3 &&
                			Char.IsLetter(strPath, 0) &&
                			strPath[1] == ':' &&
                			strPath[2] == '\\')
                		{
                			m_pDriveInfo = new DriveInfo(strPath);
                		}
                		else
                		{
                			m_pDriveInfo = new DriveInfo(
                				Path.GetDirectoryName(
                					Assembly.GetExecutingAssembly().Location
                				)
                			);
                		}
	                }
	                catch (Exception e)
	                {
	                	// Leaves the free-space check disabled.
	                	m_pDriveInfo = null;
	                	
	                    m_strLogBuffer += "Log Init Exception "
	                                   + e.GetType().ToString()
	                                   + " - "
	                                   + e.Message
	                                   + "\n";

	                    m_strLogBuffer += e.StackTrace + "\n";
	                }
					#endregion

	                #region B. Init FileStream and Writer - prepare log file
	                m_strLastLogDate = DateTime.Now.ToShortDateString();
	                m_strPath = strPath;
	                m_strVersion = strVersion;
	                m_strFilePrefix = strFilePrefix;
	                m_nDelLogXDaysOld = nDelLogXDaysOld;

	                // The trailing backslash lets the candidate names below be appended directly.
	                strPath += "\\";
	                try
	                {
	                    FileInfo pFileInfo = null;
	                    int      nFileIndex = 0;
	                    string   strFileMaskWithoutCounter;

	                    // The name is machine, "-", the prefix followed directly by four-digit
	                    // year and two-digit month and day, then "-", user, "-001-" and a
	                    // three-digit index.
	                    strFileMaskWithoutCounter = Environment.MachineName + "-" + strFilePrefix;
	                    strFileMaskWithoutCounter += DateTime.Now.Year.ToString("D4");
	                    strFileMaskWithoutCounter += DateTime.Now.Month.ToString("D2");
	                    strFileMaskWithoutCounter += DateTime.Now.Day.ToString("D2");
	                    strFileMaskWithoutCounter += "-" + Environment.UserName + "-001-";

	                    // Example: index 000 exists and is full, so the loop continues; 001 exists
	                    // at 50 MB and 002 does not exist, so 001 is chosen.
	                    while (true)
	                    {
	                        m_strFileName = strFileMaskWithoutCounter + nFileIndex.ToString("D3") + ".log";
	                        pFileInfo = new FileInfo(strPath + m_strFileName);
	                        nFileIndex++;

	                        // Use existing file if not too big, otherwise try next index
	                        if (pFileInfo.Exists)
	                        {
	                            // A file counts as full when it is within 1024 bytes of the cap.
	                            if ((pFileInfo.Length + 1024) > ((long)m_nMaxLogSizeMB * MEGABYTE_OFFSET))
	                            {
	                                continue;
	                            }
	                        }

	                        // Start using the file unless a file with the next index exists
	                        if (!File.Exists(strPath + strFileMaskWithoutCounter + nFileIndex.ToString("D3") + ".log"))
	                        {
	                            break;
	                        }

	                    }

	                }
	                catch (Exception e)
	                {
	                    // On failure m_strFileName keeps the last candidate tried, or its earlier
	                    // value.
	                    m_strLogBuffer += "Log Init Exception "
	                                   + e.GetType().ToString()
	                                   + " - "
	                                   + e.Message
	                                   + "\n";

	                    m_strLogBuffer += e.StackTrace + "\n";
	                }
	                
	                strPath += m_strFileName;

	                // A second Init without Stop ends and closes the file opened by the first.
	                Stop();

	                // Append creates the file if missing, and FileShare.ReadWrite lets other
	                // handles open it meanwhile; unlike the steps above, exceptions here reach the
	                // caller.
	                m_fStream  = new FileStream(strPath,
	                                            FileMode.Append,
	                                            FileAccess.Write,
	                                            FileShare.ReadWrite);
	                                            
	                m_fWrite   = new StreamWriter(m_fStream);
	                // AutoFlush makes each WriteLine reach the file immediately.
	                m_fWrite.AutoFlush = true;
	                m_fWrite.WriteLine("Start of log " + strVersion);
	                m_fWrite.WriteLine("");

	                if (m_strLogBuffer.Length > 0)
	                {
	                    // A buffer ending in '\n' yields a final empty piece, so one blank line is
	                    // written after it.
	                    foreach (string strLogLine in m_strLogBuffer.Split('\n'))
	                    {
	                        m_fWrite.WriteLine(strLogLine);
	                    }
	                    m_strLogBuffer = "";
	                }

					// Set last so that Log only rolls over after an Init has completed.
					m_bInitialized = true;
					#endregion
        	}
        }

        public static void Stop()
        {
			lock (m_pLock)
			{
				// Cleared first so Log no longer re-inits; later messages go to the buffer
				// instead.
				m_bInitialized = false;
				
	            if (m_fWrite != null)
	            {
	                m_fWrite.WriteLine("\nEnd of log "
	                                  + DateTime.Now.ToShortDateString() + " "
	                                  + DateTime.Now.ToShortTimeString());

	                // Closing the StreamWriter also closes the underlying FileStream.
	                m_fWrite.Close();
	                m_fWrite.Dispose();
	                m_fWrite = null;
	            }
	        }
	    }

        /// <summary>
        /// Type is compared against the level list as given, so the filter is case-sensitive.
        /// </summary>
        public static void Log(
            string Module,     // "Engine"  - logical unit/module of application
            string FileName,   // "RacingBuilder.cs" - the source code file
            char   Type,       // 'A' = Assert,'I' = Info, 'M' = Middle, 'L'=Low
            string LogLine     // "This is a message just telling some info..."
        )
        {
			lock (m_pLock)
			{
				// Disable log msg if its level is not enabled
	        	bool bLogMessageEnabled = true;
	        	
	        	// Only a non-empty list filters; a Type missing from it drops the message.
	        	if (m_lstLogLevels.Count != 0)
	        	{
	        		if (!m_lstLogLevels.Contains(Type))
	        			bLogMessageEnabled = false;
	        	}

	        	// The free-space check is inclusive: with 512 MB, messages are skipped while free
	        	// space is 536,870,912 bytes or less.
	        	if (bLogMessageEnabled)
	        	{
	        		// Check if we have insufficient free disk space
	        		if ((m_pDriveInfo != null) && (
	        			((long)m_nMinFreeDiskSpaceMB * MEGABYTE_OFFSET) >= m_pDriveInfo.AvailableFreeSpace))
	        		{
	        			bLogMessageEnabled = false;
	        			
	        			// The flag is only set once the marker is written, so before Init the
	        			// marker is attempted again on later calls.
	        			if (!m_bHasLoggedSpaceWarning)
	        			{
			                if (m_fWrite != null)
			                {
			                	m_fWrite.WriteLine("\n-- INSUFFICIENT FREE DISK SPACE -- \n\n");
			                	m_bHasLoggedSpaceWarning = true;
			                }
			            }
	        		}
	        		else if (m_bHasLoggedSpaceWarning)
	        		{
			            if (m_fWrite != null)
			            {
			            	// Written once space is back above the minimum, ending the low-space
			            	// period.
			            	m_fWrite.WriteLine("\n--       LOGGING RESUMED        -- \n\n");
			            	m_bHasLoggedSpaceWarning = false;
			            }
	        		}
	        	}
	        	
	        	if (bLogMessageEnabled)
	        	{
		            DateTime pLogTime  = DateTime.Now;
		            // Milliseconds are left-padded to three digits, e.g. 7 becomes "007".
		            string   Timestamp = pLogTime.ToShortDateString() + "-"
		                               + pLogTime.ToLongTimeString() + "."
		                               + pLogTime.Millisecond.ToString().PadLeft(3, '0')+ " ";

		            string Mod;  // fixed length columns
		            // Module and file name are fixed to 20 characters, truncated or right-padded,
		            // e.g. "Engine" plus 14 spaces.
		            if (Module.Length >= 20)
		                Mod = Module.Substring(0, 20);
		            else
		                Mod = Module.PadRight(20);
		
		            string Fil;
		            if (FileName.Length >= 20)
		                Fil = FileName.Substring(0, 20);
		            else
		                Fil = FileName.PadRight(20);

		            string Thr;
		            Thr = Thread.CurrentThread.ManagedThreadId.ToString();
		            // Thread ids are right-aligned in four characters; longer ids keep their last
		            // four digits, e.g. 12345 becomes "2345".
		            if (Thr.Length >= 4)
		                Thr = Thr.Substring(Thr.Length-4, 4);
		            else
		                Thr = Thr.PadLeft(4);

		            string Dom;
		            // AppDomain.GetCurrentThreadId gives the operating-system thread id, formatted
		            // like the managed id.
		            Dom = AppDomain.GetCurrentThreadId().ToString();
		            if (Dom.Length >= 4)
		                Dom = Dom.Substring(Dom.Length-4, 4);
		            else
		                Dom = Dom.PadLeft(4);		        

		            // The header reads date-time.ms, module, file, [managed thread], {OS thread},
		            // the type and "> ".
		            Timestamp = Timestamp + Mod + " " + Fil +
		                        " [" + Thr + "] {" + Dom + "} " + Type + "> ";

		            // Lines go straight to the file only while the writer is open, the day is
		            // unchanged and the file is under the cap.
		            if (m_fWrite != null && 
						m_strLastLogDate == pLogTime.ToShortDateString() &&
		                ((long)m_nMaxLogSizeMB*MEGABYTE_OFFSET) > m_fStream.Length)
		            {
		                // Each line of a multi-line message gets its own header.
		                foreach (string strLogLine in LogLine.Split('\n'))
		                {
		                    m_fWrite.WriteLine(Timestamp + strLogLine);
		                }
		            }
		            else
		            {
		                // The limit is checked before appending, so one message can push the
		                // buffer past 2,097,152 characters; later ones are dropped.
		                if (m_strLogBuffer.Length < LOGBUFFER_LIMIT)
		                {
		                    foreach (string strLogLine in LogLine.Split('\n'))
		                    {
		                        m_strLogBuffer += Timestamp + strLogLine + "\n";
		                    }
		                }
		                
		                // Rollover: Stop then Init with the stored settings picks a new name for a
		                // new day or the next index for a full file and flushes the buffer there;
		                // Monitor locks are reentrant, so the nested locks do not block.
		                if (m_bInitialized)
		                {
		                    Stop();
		                    Init(m_strPath, m_strVersion, m_strFilePrefix, m_nDelLogXDaysOld);
		                }
		            }
	        	}
	        }
        }
    }
}
