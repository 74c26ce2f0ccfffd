/*
 * Appends timestamped lines to daily text logs under the startup folder, in Log\yyyyMM subfolders.
 * The three static methods follow one pattern and differ only in file prefix (Data_, Error_,
 * Elec_) and timestamp precision. Each uses its own lock, so writes of one kind are serialized
 * within the process while different kinds can run at the same time. SerialPortUtil and
 * SerialPortUtilEx report exceptions through SaveLogByError.
 */
namespace ElecApp
{
    using System;
    using System.IO;

    /// <summary> 
    ///	Log 的摘要说明。
    /// </summary>
    public class Log
    {
        /// <summary>
        /// One lock per log kind, each guarding its own file, since a FileStream opened for append
        /// keeps other writers out of that file until it is closed.
        /// </summary>
        private static readonly object lockBusiness = new object();
        private static readonly object lockError = new object();
        private static readonly object lockElec = new object();

        #region 操作日志
        /// <summary> 
        /// 操作日志
        /// </summary>
        /// <param name="strContent"></param>
        public static void SaveLogByBusiness(string strContent)
        {
            lock (lockBusiness)
            {
                string currentPath = System.Windows.Forms.Application.StartupPath;
                // "yyyy-MM" with the dash removed gives a six-digit month folder, so a month's
                // logs share one folder and each day gets its own file.
                string stPath = Path.Combine(currentPath, "Log", DateTime.Today.ToString("yyyy-MM").Replace("-", ""));
                // CreateDirectory also builds the Log parent folder when it is missing.
                // FileMode.Append below creates the day's file if it does not exist yet.
                if (!Directory.Exists(stPath))
                {
                    //不存，则创建
                    Directory.CreateDirectory(stPath);
                }
                // 获取路径       
                string path = Path.Combine(stPath, "Data_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
                // 打开，将 FileStream 换成StreamWriter 这边可以节省代码       
                using (FileStream fs = new FileStream(path, FileMode.Append))
                {
                    // 新建 StreamWriter 传入 fs        
                    using (StreamWriter sr = new StreamWriter(fs))
                    {
                        // 时间 + 传入内容            
                        string nowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // Business lines carry seconds only, as "yyyy-MM-dd HH:mm:ss text".
                        sr.WriteLine(string.Format("{0} {1}", nowTime, strContent));
                        sr.Close();
                    }
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
            }
        }
        #endregion

        #region 异常日志
        /// <summary> 
        /// 异常日志
        /// </summary>
        /// <param name="strContent"></param>
        public static void SaveLogByError(string strContent)
        {
            // Same steps as SaveLogByBusiness, but under lockError and writing to
            // Error_yyyyMMdd.log.
            lock (lockError)
            {
                string currentPath = System.Windows.Forms.Application.StartupPath;
                string stPath = Path.Combine(currentPath, "Log", DateTime.Today.ToString("yyyy-MM").Replace("-", ""));
                if (!Directory.Exists(stPath))
                {
                    //不存，则创建
                    Directory.CreateDirectory(stPath);
                }
                // 获取路径       
                string path = Path.Combine(stPath, "Error_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
                // 打开，将 FileStream 换成StreamWriter 这边可以节省代码       
                using (FileStream fs = new FileStream(path, FileMode.Append))
                {
                    // 新建 StreamWriter 传入 fs        
                    using (StreamWriter sr = new StreamWriter(fs))
                    {
                        // 时间 + 传入内容            
                        string nowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                        // Milliseconds follow the seconds after a colon, not a dot.
                        sr.WriteLine(string.Format("{0} {1}", nowTime, strContent));
                        sr.Close();
                    }
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
            }
        }
        #endregion

        #region 通讯日志
        /// <summary> 
        /// 通讯日志
        /// </summary>
        /// <param name="strContent"></param>
        public static void SaveLogByElec(string strContent)
        {
            // Same steps again, under lockElec and writing to Elec_yyyyMMdd.log with the
            // millisecond timestamp.
            lock (lockElec)
            {
                string currentPath = System.Windows.Forms.Application.StartupPath;
                string stPath = Path.Combine(currentPath, "Log", DateTime.Today.ToString("yyyy-MM").Replace("-", ""));
                if (!Directory.Exists(stPath))
                {
                    //不存，则创建
                    Directory.CreateDirectory(stPath);
                }
                // 获取路径       
                string path = Path.Combine(stPath, "Elec_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
                // 打开，将 FileStream 换成StreamWriter 这边可以节省代码       
                using (FileStream fs = new FileStream(path, FileMode.Append))
                {
                    // 新建 StreamWriter 传入 fs        
                    using (StreamWriter sr = new StreamWriter(fs))
                    {
                        // 时间 + 传入内容            
                        string nowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                        sr.WriteLine(string.Format("{0} {1}", nowTime, strContent));
                        sr.Close();
                    }
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
            }
        }
        #endregion
    }
}
