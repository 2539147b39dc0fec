/*
 * Appends one tab-separated line per cell temperature reading to a UTF-16 log file, and renames
 * the file to a numbered copy once it grows past 10 MiB. The work happens in static members.
 * SetSettingsSpec stores a spec. LogFilePath resolves the target from that spec, or from the
 * executable's folder if none is set. LogOutputTempratureCell creates the folder, rotates the
 * file, appends the line and reports success as a bool.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using WingSALD_II.LowUtility;
using WingSALD_II.Logger.Loggers;
using WingSALD_II.SALDDefine;

namespace WingSALD_II.JMEUtility
{
    public class JulaboMELogUtility
    {
        protected const string CELL_TEMP_FILENAME = @"\CELL_TEMP.CSV";
        private static IJulaboMESpec Spec = null;
        private static string AppPath = string.Empty;
        private static string _logFilePath = null;
        /// <summary>
        /// Declared after AppPath so that its constructor runs after AppPath's initialiser; in the
        /// reverse order the empty-string initialiser would overwrite the executable folder that
        /// the constructor sets.
        /// </summary>
        private static readonly JulaboMELogUtility _instance = new JulaboMELogUtility();
        private bool Loaded = false;

        public static JulaboMELogUtility Instance
        {
            get
            {
                return _instance;
            }
        }

        private JulaboMELogUtility()
        {
            if (string.IsNullOrEmpty(AppPath))
            {
                AppPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            }
            if (Loaded) { }
        }

        ~JulaboMELogUtility()
        {
            
        }

        public static void SetSettingsSpec(IJulaboMESpec Spec)
        {
            JulaboMELogUtility.Spec = Spec;
        }

        public IJulaboMESpec GetJulaboMESpec()
        {
            return Spec;
        }
               

        /// <summary>
        /// An explicitly set path wins, then the spec's current path, then CELL_TEMP.CSV beside the
        /// executable; the spec is re-read on every access.
        /// </summary>
        private static string LogFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(_logFilePath))
                {
                    if (Spec == null)
                    {
                        return AppPath + CELL_TEMP_FILENAME;
                    }

                    return Spec.CellTempLogFileCurrentPath;
                }
                else return _logFilePath;
            }
            set
            {
                _logFilePath = value;
            }
        }

        public static bool LogOutputTempratureCell(double Temperature_Cell, DateTimeOffset Temperature_Cell_Date, double SetPoint)
        {
            ServiceLogger.Debug("Call to WingSALD_II.JMEUtility.JulaboMELogUtility.LogOutputTempratureCell()");

            bool ret = true;
            // UTF-16 little-endian with a byte order mark; StreamWriter writes the mark only at
            // stream position zero, so appending to an existing file adds no second mark.
            Encoding defaultEncoding = new UnicodeEncoding(false, true);
            string sepa = "\t";
            string sepb = "\r\n";
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                string LogDir = System.IO.Path.GetDirectoryName(LogFilePath);
                // A newly created folder holds no old log, so the size check runs only when the
                // folder already existed.
                if (!Directory.Exists(LogDir))
                {
                    Directory.CreateDirectory(LogDir);
                }
                else if(File.Exists(LogFilePath))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(LogFilePath);
                    long FileSize = fi.Length;
                    // Threshold of 10 MiB; a file of exactly this size is still appended to.
                    long FileSizeBorder = 10485760;
                    if (FileSize > FileSizeBorder)
                    {
                        int UsableSeq = 1;
                        string LogFileName = System.IO.Path.GetFileName(LogFilePath);
                        string LogFileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(LogFileName);
                        string[] LogFiles = Directory.GetFiles(LogDir, LogFileNameWithoutExtension + ".*" + System.IO.Path.GetExtension(LogFileName));
                        foreach (string LogFile in LogFiles)
                        {
                            // For CELL_TEMP.3.CSV this gives CELL_TEMP.3, whose extension ".3"
                            // yields 3 once the dot is dropped; names with no middle part are
                            // skipped, and non-numeric middles fail to parse and are ignored.
                            string FileName_WithoutExtension = System.IO.Path.GetFileNameWithoutExtension(LogFile);
                            string FileNameExtension_WithoutExtension = System.IO.Path.GetExtension(FileName_WithoutExtension);
                            if (!string.IsNullOrEmpty(FileNameExtension_WithoutExtension))
                            {
                                int Seq_WithoutExtension = 1;
                                try
                                {
                                    Seq_WithoutExtension = int.Parse(FileNameExtension_WithoutExtension.Substring(1));
                                }
                                catch
                                {
                                    continue;
                                }

                                // Keeps one past the highest number seen, so with .1 and .3
                                // present the live file becomes .4; gaps are not refilled, and
                                // with no numbered files it becomes .1.
                                if (UsableSeq <= Seq_WithoutExtension)
                                {
                                    UsableSeq = Seq_WithoutExtension + 1;
                                }
                            }
                        }
                        if (UsableSeq > 0)
                        {
                            string LogFileExtension = System.IO.Path.GetExtension(LogFilePath);
                            File.Move(LogFilePath, LogDir + "\\" + LogFileNameWithoutExtension + "." + UsableSeq.ToString() + LogFileExtension);
                        }
                    }
                }
                
                // Append recreates the file after rotation has moved it away; FileShare.Read lets
                // others read the log during the write.
                fs = new FileStream(LogFilePath, FileMode.Append, FileAccess.Write, FileShare.Read);
                sw = new StreamWriter(fs, defaultEncoding);

                string TimezoneExt = "";
                TimeTool.GetTimezoneExtFmt(Temperature_Cell_Date, out TimezoneExt);
                // Fields are the MeasDateTime text, the STKF text, the timezone text, the
                // temperature and the set point, separated by tabs and ending in CRLF; "R" with
                // the fixed culture keeps the doubles round-trippable whatever the machine locale.
                string sformat = "{4}{0}{5}{0}{6}{0}{2}{0}{3}{1}";
                string s = string.Format(sformat, sepa, sepb,
                                                Temperature_Cell.ToString("R", SALDDefines.SALDFixedCulture),
                                                SetPoint.ToString("R", SALDDefines.SALDFixedCulture),
                                                DateTimeUtil.MeasDateTimeStr(Temperature_Cell_Date, DateTimeUtil.MeasDateTimeType.MeasDateTime)
                                                , DateTimeUtil.MeasDateTimeStr(Temperature_Cell_Date, DateTimeUtil.MeasDateTimeType.STKF)
                                                , TimezoneExt
);
                sw.Write(s);
                // The line is only written out when the writer closes, so it closes here, where a
                // failed write such as a full disk answers false.
                sw.Close();
            }
            catch (Exception)
            {
                // Any failure in the folder, rotation or write steps is only debug-logged and
                // turned into false; the reading is not retried.
                ServiceLogger.Debug("Exception is throwed at WingSALD_II.JMEUtility.JulaboMELogUtility.LogOutputTempratureCell()");
                ret = false;
            }

            // Closed outside the try too so handles are released on the failure paths; on
            // success they are already closed and these calls do nothing.
            if (sw != null) sw.Close();
            if (fs != null) fs.Close();


            return ret;
        }
    }
}
