/*
 * Keeps window position and size plus two TCP port numbers, read from and written to an INI file
 * through the Windows private-profile functions. The constructor sets defaults, and loadFromFile
 * overwrites them only when the file exists. saveToFile hands the path and FileSave to
 * FileUtils.saveToFile.
 */
using System;
using System.IO;

using DalvoDex.overlay.utils;

namespace DalvoDex.overlay.data
{
    [Serializable]
    public class IniFileInfo
    {

        // 終了後に保存するパス名と、ファイル名
        const String iniFileName = "TCOverlay.ini";

        /// <summary>
        /// Defaults for the constructor and fallbacks for keys missing from the file, for example a
        /// 640 by 360 window at the top-left corner.
        /// </summary>
        const Int32 default_left = 0;
        const Int32 default_top = 0;
        const Int32 default_width = 640;
        const Int32 default_height = 360;

        public const Int32 default_tcp_core_port = 24001;
        public const Int32 default_tcp_engine_port_start = 25001;



        /// <summary>
        /// Realive本体用ポート番号
        /// </summary>
        public int mainTcpPort { get; set; }

        public int startRealivePort { get; set; }

        public int left { get; set; }
        public int top { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        

        public IniFileInfo()
        {
            left = default_left;
            top = default_top;
            width = default_width;
            height = default_height;
            mainTcpPort = default_tcp_core_port;
            startRealivePort = default_tcp_engine_port_start;
        }


        public void loadFromFile()
        {

            // The file sits in the startup directory, so a startup path P gives P\TCOverlay.ini.
            String stFileName = TenUtils.getStartupPath() + "\\" + iniFileName;

            if (File.Exists(stFileName))
            {

                // GetPrivateProfileInt returns the supplied default when the section or key is
                // absent, so a partly written file still yields a full set of values.
                this.left = (Int32)WinApiUtil.GetPrivateProfileInt("location", "left", default_left, stFileName);
                this.top = (Int32)WinApiUtil.GetPrivateProfileInt("location", "top", default_top, stFileName);

                this.width = (Int32)WinApiUtil.GetPrivateProfileInt("location", "width", default_width, stFileName);
                this.height = (Int32)WinApiUtil.GetPrivateProfileInt("location", "height", default_height, stFileName);

                // Any exception from the port reads leaves the default in place; the location
                // reads above have no such guard.
                try
                {
                    this.mainTcpPort = (Int32)WinApiUtil.GetPrivateProfileInt("port", "main", default_tcp_core_port, stFileName);
                }
                catch
                {
                    this.mainTcpPort = default_tcp_core_port;
                }

                try
                {
                    this.startRealivePort = (Int32)WinApiUtil.GetPrivateProfileInt("port", "realive", default_tcp_engine_port_start, stFileName);
                }
                catch
                {
                    this.startRealivePort = default_tcp_engine_port_start;
                }

            }
        }


        public void saveToFile()
        {
            String stFileName = TenUtils.getStartupPath() + "\\" + iniFileName;
            String title = "iniファイル";

            FileUtils.saveToFile(title, stFileName, new FileUtils.FileSaveDelegate(FileSave));
        }

        private void FileSave(string stFileName)
        {

            // WritePrivateProfileString creates the file, section or key when missing and replaces
            // existing values; every value is written as decimal text.
            WinApiUtil.WritePrivateProfileString("location", "left", this.left.ToString(), stFileName);
            WinApiUtil.WritePrivateProfileString("location", "top", this.top.ToString(), stFileName);

            WinApiUtil.WritePrivateProfileString("location", "width", this.width.ToString(), stFileName);
            WinApiUtil.WritePrivateProfileString("location", "height", this.height.ToString(), stFileName);

            WinApiUtil.WritePrivateProfileString("port", "main", this.mainTcpPort.ToString(), stFileName);
            WinApiUtil.WritePrivateProfileString("port", "realive", this.startRealivePort.ToString(), stFileName);

        }
    }
}
