using System;
using System.Runtime.InteropServices;


namespace Selretec.ColorCore
{
    /// <summary>
    /// 加载CalculateColor相关的DLL。
    /// </summary>
    public static class CalcColorDllDir
    {
        /// <summary>
        /// 将检索用于加载DLL的目录添加到应用程序的搜索路径。 
        /// 应用程序的目录（默认搜索目录）将添加到搜索路径的最后。
        /// </summary>
        /// <param name="lpPathName">要添加到搜索路径的目录，如传null则还原为默认目录</param>
        [DllImport("kernel32", SetLastError = true)]
        private static extern bool SetDllDirectory(string lpPathName);

        /// <summary>
        /// 设置DLL搜索路径
        /// </summary>
        public static bool SetPath(string x86DllDir = null, string x64DllDir = null)
        {
            //重置DLL搜索路径，还原为默认路径
            SetDllDirectory(null);

            //IntPtr.Size返回的是IntPtr的类型大小，64位为8，32位为4
            //平台检测，x64为8，x86为4
            if (IntPtr.Size == 8) //调用的x64的DLL。
                return SetDllDirectory(string.IsNullOrEmpty(x64DllDir) ? "." : x64DllDir);
            else if (IntPtr.Size == 4) //调用x86的DLL。
                return SetDllDirectory(string.IsNullOrEmpty(x86DllDir) ? "." : x86DllDir);
            else
                throw new PlatformNotSupportedException();
        }
    }
}
