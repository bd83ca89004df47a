/*
 * Static helpers for a clock-setting app: settings are stored as JSON in a config file under the
 * user's local application data folder, shortcuts are created and removed on the desktop and in
 * the Startup folder, and the clock is read and set. Loading runs GetConfigInfo, then
 * JsonEngine.Deserialize, then CheckConfigInfo; saving runs SaveConfigInfo through
 * JsonEngine.Serialize, and failures to read or write the file are shown in a message box rather
 * than thrown. GetNetTime asks a list of time servers over TCP and GetNetTimeHttp asks one web
 * page; both return DateTime.MinValue when they get no time. SetLocalTime writes a DateTime into
 * the system clock through Win32.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Media;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BraviLix
{
    class Modules
    {
        public const string AppName = "精诚校时";
        public const string AppVersion = "v1.0";
        public const string ShortCutFileName = "精诚校时.lnk";
        private const string ConfigFileName = "config.ini";

        /// <summary>
        /// Each entry is "hostname,address"; GetNetTime connects only to the address after the
        /// comma.
        /// </summary>
        private static string[] TimeServer = new string[]
        {
            "time-a.timefreq.bldrdoc.gov,132.163.4.101",
            "time-c.timefreq.bldrdoc.gov,132.163.4.103",
            "utcnist.colorado.edu,128.138.140.44",
            "time.nist.gov,64.113.32.5",
            "time-a.nist.gov,129.6.15.28",
            "time-b.nist.gov,129.6.15.29",
            "time-b.timefreq.bldrdoc.gov,132.163.4.102",
            "time-nw.nist.gov,131.107.1.10",
            "nist1.symmetricom.com,69.25.96.13",
            "nist1-dc.glassey.com,216.200.93.8",
            "nist1-ny.glassey.com,208.184.49.9",
            "nist1-sj.glassey.com,207.126.98.204",
            "nist1.aol-ca.truetime.com,207.200.81.113",
            "nist1.aol-va.truetime.com,64.236.96.53"
        };

        //网络状态
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int connectionDescription, int reservedValue);

        //获取用户程序数据目录
        public static string GetDataPath()
        {
            // GetConfigInfo and SaveConfigInfo both build the config path from this folder, so
            // reading and writing always use the same file.
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + Modules.AppName;
        }
        //获取程序标题
        public static string GetAppTitle()
        {

            return Application.ProductName + " v" + Application.ProductVersion;
           
        }

        //获取自启动关键字
        public static string GetStartupFlag()
        {
            return "autorun";
           
        }
        
        //创建桌面快捷方式
        public static void CreateDesktopLnk()
        {
            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            //exe正好在桌面不生成快捷方式
            if (!desktopPath.ToLower().Equals(Application.StartupPath.ToLower()))
            {
                CreateDesktopLnkEx(desktopPath,ShortCutFileName,"");
            }
        }
        //删除桌面快捷方式
        public static void DeleteDesktopLnk()
        {
            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            DeleteLinkFile(desktopPath,ShortCutFileName);
        }
        //创建启动开始菜单快捷方式
        public static void CreateStartupLnk()
        {
            string startupPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
            // Unlike the desktop shortcut, this one passes the autorun flag on the command line
            // when it launches the program.
            CreateDesktopLnkEx(startupPath, ShortCutFileName,Modules.GetStartupFlag());
        }
        //删除启动开始菜单快捷方式
        public static void DeleteStartupLnk()
        {
            string startupPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
            DeleteLinkFile(startupPath, ShortCutFileName);
        }
        /// <summary>
        /// Builds a .lnk through the WSH COM object that points at the running executable and
        /// starts in its folder.
        /// </summary>
        private static void CreateDesktopLnkEx(string LnkPath, string LnkFileName,string arguments="")
        {
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(LnkPath + "\\" + LnkFileName);
            shortcut.TargetPath = Application.ExecutablePath;
            shortcut.Arguments = arguments;
            shortcut.Description = AppName;
            shortcut.WorkingDirectory = Application.StartupPath;
            // ",0" selects the first icon stored in the executable.
            shortcut.IconLocation = Application.ExecutablePath + ",0";
            // A window style of 1 opens a normal window.
            shortcut.WindowStyle = 1;
            shortcut.Save();
        }
        //删除快捷方式文件
        private static void DeleteLinkFile(string LnkPath, string LnkFileName)
        {
            string filePath = LnkPath + "\\" + LnkFileName;
            if (File.Exists(filePath))
            {
                FileInfo fi=new FileInfo(filePath);
                // File.Delete fails on a read-only file, so the flag is cleared first; the
                // attributes' text lists flag names, so "ReadOnly" appears whenever that flag is
                // set.
                if (fi.Attributes.ToString().IndexOf("ReadOnly")!=-1)
                {
                    fi.Attributes = FileAttributes.Normal;
                }
                File.Delete(filePath);
            }
        }
        //获取配置信息
        public static ConfigInfo GetConfigInfo()
        {
            string cfgFilepath = Modules.GetDataPath() + "\\" + Modules.ConfigFileName;
            // A missing file is not an error: defaults are returned with no message.
            if (File.Exists(cfgFilepath))
            {
                try
                {
                    string str = File.ReadAllText(cfgFilepath, Encoding.Default);
                    // Deserialize throws on bad JSON and returns null on empty text, so CheckConfigInfo
                    // then throws; either way the catch below falls back to defaults.
                    ConfigInfo cfg = JsonEngine.Deserialize<ConfigInfo>(str);
                    cfg = CheckConfigInfo(cfg);
                    return cfg;
                }
                catch
                {
                    MessageBox.Show("读取配置文件失败。");
                }
            }
            return GetDefaultConfigInfo();
        }
        /// <summary>
        /// Replaces each non-positive number with its default and leaves the two flags as read; for
        /// example TimeDiff 0 and TryInterval -2 become 5 and 3. Keys missing from the JSON arrive
        /// here as 0 and are filled in the same way.
        /// </summary>
        private static ConfigInfo CheckConfigInfo(ConfigInfo cfg)
        {
            ConfigInfo cfgDef = GetDefaultConfigInfo();
            if (cfg._timeDiff <= 0)
            {
                cfg._timeDiff = cfgDef._timeDiff;
            }
            if (cfg._tryMaxValue <= 0)
            {
                cfg._tryMaxValue = cfgDef._tryMaxValue;
            }
            if (cfg._tryInterval <= 0)
            {
                cfg._tryInterval = cfgDef._tryInterval;
            }
            return cfg;
        }
        /// <summary>
        /// The defaults are both shortcuts off, TimeDiff 5, TryMaxValue 5 and TryInterval 3.
        /// </summary>
        private static ConfigInfo GetDefaultConfigInfo()
        {
            ConfigInfo cfg = new ConfigInfo();
            cfg._desktop = false;
            cfg._startup=false;
            cfg._timeDiff = 5;
            cfg._tryMaxValue = 5;
            cfg._tryInterval = 3;
            return cfg;
        }
        //保存配置信息
        public static void SaveConfigInfo(ConfigInfo cfg)
        {
            string dataPath = Modules.GetDataPath();
            // Creates the folder on first save, so the file write below has somewhere to go.
            if (!Directory.Exists(dataPath))
            {
                Directory.CreateDirectory(dataPath);
            }
            try
            {
                string cfgFilepath = dataPath + "\\" + Modules.ConfigFileName;
                string str = JsonEngine.Serialize(cfg);
                // Uses the same Encoding.Default as GetConfigInfo, so saved text reads back
                // unchanged.
                File.WriteAllText(cfgFilepath, str, Encoding.Default);
            }
            catch
            {
                MessageBox.Show("保存配置文件失败。");
            }
        }
        //检查网络状态
        public static bool  NetworkIsConnected()
        {
            int desc=0;
            // The connection-type flags are discarded; only the boolean result is used.
            return InternetGetConnectedState(out desc, 0);
        }
        //获取网络时间
        public static DateTime GetNetTime()
        {
            int rc = 0;
            DateTime nt = DateTime.MinValue;
            if (!NetworkIsConnected())
            {
                MessageBox.Show("网络异常，获取时间失败。");
                return nt;
            }
            Byte[] recvBuf = new Byte[1024];
            recvBuf.Initialize();
            string strHostIP;
            //环境变量TIME_SERVER设置时代替时间服务器列表，格式相同，以;分隔
            string[] TimeServer = (Environment.GetEnvironmentVariable("TIME_SERVER") ?? string.Join(";", Modules.TimeServer)).Split(';');

            //连接时间服务器
            for (int i = 0; i < TimeServer.Length; i++)
            {
                strHostIP = TimeServer[i].Split(',')[1];
                // Port 37 is the time protocol, where the server sends four bytes and closes.
                IPEndPoint EPhost = new IPEndPoint(IPAddress.Parse(strHostIP), 37);
                Socket theSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);

                // A server that sends nothing within two seconds throws, and the catch moves on to
                // the next one.
                theSocket.ReceiveTimeout = 2000;
                try
                {
                    theSocket.Connect(EPhost);
                    rc = theSocket.Receive(recvBuf);
                    theSocket.Close();
                    // The loop stops at the first server that sends exactly four bytes; otherwise
                    // rc keeps the last count and the next server is tried.
                    if (rc == 4) { break; }
                }
                catch (Exception)
                {
                    theSocket.Close();
                    continue;
                }

            }

            //返回值为4，说明接收到时间信息
            if (rc == 4)
            {
                try
                {
                    //高低位转换
                    int iTime = BitConverter.ToInt32(recvBuf, 0);
                    // The four bytes are big-endian seconds since 1900; NetworkToHostOrder puts
                    // them in host order.
                    iTime = IPAddress.NetworkToHostOrder(iTime);
                    // Reading as unsigned keeps large counts positive: 2147483648 would be
                    // negative as an int but as a uint gives 1968-01-19 03:14:08.
                    uint u_time = (uint)iTime;

                    nt = DateTime.Parse("1900-01-01 00:00:00 ");
                    nt = nt.AddSeconds(u_time);
                    // A fixed eight hours is added whatever the machine's time zone.
                    nt = nt.AddHours(8);
                }
                catch
                {

                }
            }
            // Stays DateTime.MinValue when there is no network, no server gives four bytes, or the
            // conversion throws.
            return nt;
        }

        //获取本机时间
        public static DateTime GetLocalTime()
        {
            return DateTime.Now;
        }
        //设置本机时间
        public static bool SetLocalTime(DateTime dt)
        {
            bool r = false;
            // Milliseconds and wDayOfWeek stay 0; Win32 SetLocalTime ignores the day of week.
            SystemTime sysTime = new SystemTime();
            sysTime.wYear = (ushort)dt.Year;
            sysTime.wMonth = (ushort)dt.Month;
            sysTime.wDay = (ushort)dt.Day;
            sysTime.wHour = (ushort)dt.Hour;
            sysTime.wMinute = (ushort)dt.Minute;
            sysTime.wSecond = (ushort)dt.Second;
            try
            {
                // Returns false when Windows refuses the change; an exception is logged to the
                // console and also gives false.
                r=Win32.SetLocalTime(ref sysTime);
            }
            catch (Exception ex)
            {
                Console.WriteLine("SetLocalTime函数执行异常" + ex.Message);
            }
            return r;
        }

        internal static DateTime GetNetTimeHttp()
        {
            DateTime nowTime = DateTime.MinValue;
            // The query carries the current local time, so the request URL changes from call to
            // call.
            string uriStr = @"http://www.timeservice.example/time/GetTime.asp?time="+DateTime.Now.ToString();
            WebRequest webRequest = WebRequest.Create(uriStr);
            HttpWebResponse webResponse = null;
            try
            {
                webResponse = (HttpWebResponse)webRequest.GetResponse();
            }
            catch (Exception)
            {
                return nowTime;
            }
            // Every failure path returns DateTime.MinValue, the same value GetNetTime uses for
            // failure.
            if (webResponse == null)
                return nowTime;
            if (webResponse.StatusCode != HttpStatusCode.OK)
            {
                webResponse.Close();
                return nowTime;
            }
            Stream stream = webResponse.GetResponseStream();
            StreamReader Reader = new StreamReader(stream, Encoding.Default);
            try
            {
                string str = Reader.ReadToEnd();
                // When the body is not a date, TryParse sets nowTime to DateTime.MinValue, so the
                // caller sees the usual failure value.
                DateTime.TryParse(str, out nowTime);
            }
            finally
            {
                // Closing in finally releases the reader, stream and response even when reading
                // throws.
                Reader.Close();
                stream.Close();
                webResponse.Close();
            }
            return nowTime;
        }
    }
}
