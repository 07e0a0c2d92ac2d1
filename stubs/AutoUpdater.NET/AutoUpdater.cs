// Stand-in for AutoUpdater.NET, which NuGet does not serve here: the settings and calls Admin-v2 uses.
// Start reads the update XML (<item><version>…</version><url>…</url></item>) and reports whether
// its version is newer than the running program's; DownloadUpdate opens or runs the download.
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace AutoUpdaterDotNET
{
    public enum Mode
    {
        ForcedDownload,
    }

    public class UpdateInfoEventArgs : EventArgs
    {
        public Exception Error { get; set; }
        public bool IsUpdateAvailable { get; set; }
        public string CurrentVersion { get; set; }
        public string DownloadURL { get; set; }
    }

    public delegate void CheckForUpdateEventHandler(UpdateInfoEventArgs args);

    public static class AutoUpdater
    {
        public static bool Synchronous { get; set; }
        public static bool Mandatory { get; set; }
        public static Mode UpdateMode { get; set; }
        public static bool ReportErrors { get; set; }
        public static bool RunUpdateAsAdmin { get; set; }
        public static bool OpenDownloadPage { get; set; }

        public static event CheckForUpdateEventHandler CheckForUpdateEvent;

        /// <summary>Reads the update XML at appCast and raises CheckForUpdateEvent with what it found.</summary>
        public static void Start(string appCast)
        {
            if (Synchronous)
                Check(appCast);
            else
                Task.Run(() => Check(appCast));
        }

        static void Check(string appCast)
        {
            var args = new UpdateInfoEventArgs();
            try
            {
                using var client = new HttpClient();
                XElement item = XDocument.Parse(client.GetStringAsync(appCast).GetAwaiter().GetResult()).Root;
                args.CurrentVersion = (string)item.Element("version");
                args.DownloadURL = (string)item.Element("url");
                Version installed = (Assembly.GetEntryAssembly() ?? typeof(AutoUpdater).Assembly).GetName().Version;
                args.IsUpdateAvailable = new Version(args.CurrentVersion) > installed;
            }
            catch (Exception exception)
            {
                args.Error = exception;
            }
            CheckForUpdateEvent?.Invoke(args);
        }

        /// <summary>Opens the download address, or downloads the update and starts it; returns whether it did.</summary>
        public static bool DownloadUpdate(UpdateInfoEventArgs args)
        {
            try
            {
                if (OpenDownloadPage)
                {
                    Process.Start(new ProcessStartInfo(args.DownloadURL) { UseShellExecute = true });
                    return true;
                }
                string file = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(args.DownloadURL).LocalPath));
                using (var client = new HttpClient())
                    File.WriteAllBytes(file, client.GetByteArrayAsync(args.DownloadURL).GetAwaiter().GetResult());
                var start = new ProcessStartInfo(file) { UseShellExecute = true };
                if (RunUpdateAsAdmin)
                    start.Verb = "runas";
                Process.Start(start);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
