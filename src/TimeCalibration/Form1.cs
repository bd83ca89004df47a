/*
 * Loads the settings from Modules into the controls, saves them back while creating or deleting
 * the startup and desktop shortcuts, and calibrates the clock on demand. A click resets tryCount
 * and runs Calibrate, which asks GetNetTime and then GetNetTimeHttp. If both fail, timer1 calls
 * Calibrate again after _tryInterval seconds, up to _tryMaxValue tries. Once a time arrives, the
 * clock is set only when it differs from local time by more than _timeDiff seconds. When started
 * with the startup flag, Shown begins calibration and a successful run closes the form.
 */
using System;
using System.Windows.Forms;
using BraviLix;

namespace TimeCalibration
{
    public partial class Form1 : Form
    {
        private ConfigInfo cfg;
        //是否开机自动校时
        private bool autorun;
        //已尝试次数
        private int tryCount;

        public Form1(string arg)
        {
            InitializeComponent();
            // autorun is true only when the argument matches the startup flag; opening with null
            // leaves it false.
            autorun = Modules.GetStartupFlag().Equals(arg);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.Text = Modules.GetAppTitle();
            cfg = Modules.GetConfigInfo();
            chkStartup.Checked = cfg._startup;
            chkDesktop.Checked = cfg._desktop;
            // NumericUpDown throws if a loaded value is below its Minimum of 0 or above its
            // Maximum.
            numTimeDiff.Value = cfg._timeDiff;
            numTryMaxValue.Value = cfg._tryMaxValue;
            numTryInterval.Value = cfg._tryInterval;
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            //开机启动时立即校时
            if (autorun)
            {
                btnCalibrate_Click(sender, e);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            cfg._startup = chkStartup.Checked;
            cfg._desktop = chkDesktop.Checked;
            cfg._timeDiff = (int)numTimeDiff.Value;
            cfg._tryMaxValue = (int)numTryMaxValue.Value;
            // The casts cannot overflow, since each control's Maximum fits in an int.
            cfg._tryInterval = (int)numTryInterval.Value;
            if (cfg._startup)
            {
                Modules.CreateStartupLnk();
            }
            else
            {
                Modules.DeleteStartupLnk();
            }
            if (cfg._desktop)
            {
                Modules.CreateDesktopLnk();
            }
            else
            {
                Modules.DeleteDesktopLnk();
            }
            Modules.SaveConfigInfo(cfg);
            //重新读取保存的配置，0值取默认
            cfg = Modules.GetConfigInfo();
        }

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            btnCalibrate.Enabled = false;
            // Only a click resets the counter; timer ticks keep counting toward _tryMaxValue.
            tryCount = 0;
            Calibrate();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stops the timer so it does not fire again while the blocking Calibrate runs;
            // Calibrate restarts it if another retry is due.
            timer1.Stop();
            Calibrate();
        }

        //校时一次，取不到网络时间则隔TryInterval秒再试
        private void Calibrate()
        {
            tryCount++;
            lblStatus.Text = "正在获取网络时间（第" + tryCount + "次）……";
            // Repaints the label now, because the network calls below block the UI thread.
            lblStatus.Refresh();
            DateTime netTime = Modules.GetNetTime();
            // DateTime.MinValue marks failure, so the HTTP source is tried next.
            if (netTime == DateTime.MinValue)
            {
                netTime = Modules.GetNetTimeHttp();
            }
            if (netTime == DateTime.MinValue)
            {
                // With _tryMaxValue 3, tries run at about 0, 5 and 10 s for an interval of 5; the
                // third failure gives "已尝试3次". The button stays disabled between tries.
                if (tryCount < cfg._tryMaxValue)
                {
                    // The interval is in milliseconds; the largest allowed 2147483 s gives
                    // 2147483000, which still fits an int.
                    timer1.Interval = cfg._tryInterval * 1000;
                    timer1.Start();
                    return;
                }
                lblStatus.Text = "获取网络时间失败，已尝试" + tryCount + "次。";
                btnCalibrate.Enabled = true;
                return;
            }
            DateTime localTime = Modules.GetLocalTime();
            lblNetTime.Text = "网络时间：" + netTime.ToString("yyyy-MM-dd HH:mm:ss");
            lblLocalTime.Text = "本机时间：" + localTime.ToString("yyyy-MM-dd HH:mm:ss");
            // An in-tolerance clock counts as success, so an autorun window still closes.
            bool success = true;
            // With _timeDiff 5, net 12:00:10 against local 12:00:03 is 7 s and is set; exactly 5 s
            // is left alone.
            if (Math.Abs((netTime - localTime).TotalSeconds) > cfg._timeDiff)
            {
                success = Modules.SetLocalTime(netTime);
                lblStatus.Text = success ? "校时成功，已设置本机时间。" : "设置本机时间失败。";
            }
            else
            {
                lblStatus.Text = "本机时间误差在" + cfg._timeDiff + "秒以内，无需校时。";
            }
            btnCalibrate.Enabled = true;
            //开机启动时校时成功后自动关闭
            if (success && autorun)
            {
                // Network failure returns earlier, so an autorun window stays open after all tries
                // fail.
                this.Close();
            }
        }
    }
}
