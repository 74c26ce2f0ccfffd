namespace ElecApp
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// ini配置文件操作
    /// </summary>
    public static class IniApi
    {
        /// <summary>
        /// 写ini配置文件
        /// </summary>
        /// <param name="section">名称/节</param>
        /// <param name="key">健</param>
        /// <param name="val"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        public static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// 读ini配置文件
        /// </summary>
        /// <param name="section">名称/节</param>
        /// <param name="key">健</param>
        /// <param name="def"></param>
        /// <param name="retVal"></param>
        /// <param name="size"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 配置文件的路径+ini文件名
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetFullPath(string filePath, string fileName)
        {
            // Example: GetFullPath("Config", "a.ini") with base directory "C:\App\" gives
            // "C:\App\Config\a.ini".
            return GetFilePath(filePath) + "\\" + fileName;
        }

        /// <summary>
        /// 获取文件路径
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <returns></returns>
        public static string GetFilePath(params string[] fileName)
        {
            string file = string.Empty;
            // Only the first argument is used. With no argument or null, the result is the base
            // directory itself.
            if (fileName != null && fileName.Length > 0)
            {
                file = fileName[0];
            }

            // No separator is inserted here, so the argument is appended directly to the base
            // directory.
            return AppDomain.CurrentDomain.BaseDirectory + file;
        }
    }
}
