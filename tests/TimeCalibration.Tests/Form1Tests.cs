/*
 * Builds Form1 the way a user would: it finds controls by name, clicks them with PerformClick and
 * pumps messages until the status label shows a final result. Each test starts with no config file
 * and no shortcuts. The tests cover saving settings, creating and deleting shortcuts, calibration,
 * autorun closing, the HTTP fallback, the retry limit, and the UTC+8 offset of the network time.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using BraviLix;
using TimeCalibration;
using Xunit;

// 经 Form1 走程序的各项功能；时间服务器由 TIME_SERVER 和 http_proxy 指向本机
public class Form1Tests
{
    private static readonly string ConfigFile = Modules.GetDataPath() + "\\config.ini";
    private static readonly string DesktopLnk = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + Modules.ShortCutFileName;
    private static readonly string StartupLnk = Environment.GetFolderPath(Environment.SpecialFolder.Startup) + "\\" + Modules.ShortCutFileName;

    public Form1Tests()
    {
        // xUnit makes a new instance for every test, so this cleanup runs before each one.
        File.Delete(ConfigFile);
        File.Delete(DesktopLnk);
        File.Delete(StartupLnk);
    }

    private static Form1 Open(string arg)
    {
        Form1 form = new Form1(arg);
        form.Show();
        // Show raises Load directly but posts Shown, so DoEvents is needed for Form1_Shown to run.
        Application.DoEvents();
        return form;
    }

    private static T Find<T>(Form form, string name) where T : Control
    {
        // Searches nested controls as well; an unknown name throws on [0].
        return (T)form.Controls.Find(name, true)[0];
    }

    //处理窗口消息直到条件成立或超时
    private static void WaitFor(Func<bool> done)
    {
        // On timeout it returns quietly, leaving the caller's assertion to report the failure.
        DateTime end = DateTime.Now.AddSeconds(60);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    private static string Calibrate(Form1 form)
    {
        Label status = Find<Label>(form, "lblStatus");
        Find<Button>(form, "btnCalibrate").PerformClick();
        // Every final status ends in "。", while the in-progress text ends in "……", so this waits
        // out any retries.
        WaitFor(() => status.Text.EndsWith("。"));
        form.Close();
        return status.Text;
    }

    [Fact]
    public void SettingsComeBackAtNextStartAndZeroAsDefault()
    {
        Form1 form = Open(null);
        Assert.Equal(Modules.GetAppTitle(), form.Text);
        // 5 is the tolerance loaded when no config file exists.
        Assert.Equal(5, Find<NumericUpDown>(form, "numTimeDiff").Value);
        Find<NumericUpDown>(form, "numTimeDiff").Value = 0;
        Find<NumericUpDown>(form, "numTryMaxValue").Value = 7;
        Find<NumericUpDown>(form, "numTryInterval").Value = 2;
        Find<Button>(form, "btnSave").PerformClick();
        form.Close();

        form = Open(null);
        // The saved 0 comes back as the default 5, while 7 and 2 are kept as saved.
        Assert.Equal(5, Find<NumericUpDown>(form, "numTimeDiff").Value);
        Assert.Equal(7, Find<NumericUpDown>(form, "numTryMaxValue").Value);
        Assert.Equal(2, Find<NumericUpDown>(form, "numTryInterval").Value);
        form.Close();
    }

    [Fact]
    public void CheckedBoxesCreateShortcutsAndUncheckedDeleteThem()
    {
        Form1 form = Open(null);
        Find<CheckBox>(form, "chkStartup").Checked = true;
        Find<CheckBox>(form, "chkDesktop").Checked = true;
        Find<Button>(form, "btnSave").PerformClick();
        // Index 1 is Arguments in the stub's format: the desktop shortcut has none, while the
        // startup one carries the flag that sets autorun.
        Assert.Equal("", File.ReadAllLines(DesktopLnk)[1]);
        Assert.Equal(Modules.GetStartupFlag(), File.ReadAllLines(StartupLnk)[1]);

        Find<CheckBox>(form, "chkStartup").Checked = false;
        Find<CheckBox>(form, "chkDesktop").Checked = false;
        Find<Button>(form, "btnSave").PerformClick();
        form.Close();
        Assert.False(File.Exists(DesktopLnk));
        Assert.False(File.Exists(StartupLnk));
    }

    [Fact]
    public void CalibrateSetsTheClock()
    {
        Form1 form = Open(null);
        Label netTime = Find<Label>(form, "lblNetTime");
        // This text appears only when the clocks differ by more than the tolerance, so the local
        // clock is expected to be that far off.
        Assert.Equal("校时成功，已设置本机时间。", Calibrate(form));
        // Substring(5) strips the five-character "网络时间：" prefix before comparing with UTC+8 within
        // ±3 s.
        Assert.InRange((DateTime.Parse(netTime.Text.Substring(5)) - DateTime.UtcNow.AddHours(8)).TotalSeconds, -3, 3);
    }

    [Fact]
    public void AutorunCalibratesAndCloses()
    {
        // A closed modeless form is disposed, so IsDisposed shows that autorun finished and
        // closed.
        Form1 form = Open(Modules.GetStartupFlag());
        WaitFor(() => form.IsDisposed);
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void HttpTimeIsUsedWhenTimeServersGiveNone()
    {
        string timeServer = Environment.GetEnvironmentVariable("TIME_SERVER");
        // Neither address gives a time, so success here must come from GetNetTimeHttp.
        Environment.SetEnvironmentVariable("TIME_SERVER", "localhost,127.0.0.2");
        try
        {
            Assert.Equal("校时成功，已设置本机时间。", Calibrate(Open(null)));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TIME_SERVER", timeServer);
        }
    }

    [Fact]
    public void FailsAfterTryMaxValueTries()
    {
        string timeServer = Environment.GetEnvironmentVariable("TIME_SERVER");
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        Environment.SetEnvironmentVariable("TIME_SERVER", "localhost,127.0.0.2");
        // A proxy on port 1 also makes the HTTP request fail. With 2 tries 1 s apart, the second
        // failure finds tryCount 2 not below 2 and ends the run.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
        try
        {
            Form1 form = Open(null);
            Find<NumericUpDown>(form, "numTryMaxValue").Value = 2;
            Find<NumericUpDown>(form, "numTryInterval").Value = 1;
            Find<Button>(form, "btnSave").PerformClick();
            Assert.Equal("获取网络时间失败，已尝试2次。", Calibrate(form));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TIME_SERVER", timeServer);
            WebRequest.DefaultWebProxy = proxy;
        }
    }

    [Fact]
    public void NetTimeIsUtcPlus8()
    {
        // Calls Modules directly, with no form, to check the offset alone.
        double diff = (Modules.GetNetTime() - DateTime.UtcNow.AddHours(8)).TotalSeconds;
        Assert.InRange(diff, -3, 3);
    }
}
