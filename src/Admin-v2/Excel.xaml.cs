/*
 * Builds an Excel report from the DataTable given to the constructor, saves it to a new temporary
 * folder, and lets the user open the file or send it to a Telegram chat. The constructor stores
 * the date range and group, then WriteExcel fills the workbook. A background thread fills the
 * progress bar over about 2.5 seconds before it enables the open and send buttons. An empty table
 * writes no file, so wb stays null and SendExcel does nothing.
 */
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using Telegram.Bot;
using ClosedXML.Excel;

namespace Admin_v2
{
    /// <summary>
    /// Interaction logic for Excel.xaml
    /// </summary>
    public partial class Excel : Window
    {
        /// <summary>
        /// Stays null when the table has no rows, and SendExcel reads that as "no file to send".
        /// </summary>
        XLWorkbook? wb;
        DateTime _dStart;
        DateTime _dEnd;
        string _group;
        /// <summary>
        /// Path of the saved workbook; OpenExcel and SendExcel both read the file from disk here
        /// rather than from wb.
        /// </summary>
        string tempPath;
        public Excel(DataTable dt, DateTime start, DateTime end, string group)
        {
            InitializeComponent();
            this.wb = null;
            _dStart = start;
            _dEnd = end;
            _group = group;
            // Runs after InitializeComponent because it writes to OpenButton, Progress and
            // SendExcelButton.
            WriteExcel(dt);
        }
        private void WriteExcel(DataTable dt)
        {
            // With no rows nothing is saved: the bar jumps to full and the open button is disabled
            // and shows a message.
            if (dt.Rows.Count == 0)
            {
                OpenButton.Content = "Veri bulunamadı.";
                OpenButton.IsEnabled = false;
                Progress.Value = 100;
                return;
            }
            wb = new XLWorkbook();
            var ws = wb.Worksheets.Add(dt, "Report");
            ws.Columns().AdjustToContents();
            ws.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
            ws.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
            // Each call makes a new, uniquely named temp folder, so the fixed name report.xlsx
            // never overwrites an earlier report.
            tempPath = Path.Combine(Directory.CreateTempSubdirectory().FullName, "report.xlsx");
            
            wb.SaveAs(tempPath);
            // The file is already saved, so this loop only paces the bar: 100 steps of +1 with 25
            // ms sleeps take about 2.5 seconds. Controls are changed through Dispatcher.Invoke
            // because this is not the UI thread.
            Thread t = new Thread(new ThreadStart(() =>
            {
                for (int i = 0; i < 100; i++)
                {
                    Progress.Dispatcher.Invoke(new Action(() =>
                    {
                        Progress.Value += 1;
                    }));
                    Thread.Sleep(25);
                }
                OpenButton.Dispatcher.Invoke(new Action(() =>
                {
                    OpenButton.Content = "Raporu Göster";
                    OpenButton.IsEnabled = true;
                }));
                SendExcelButton.Dispatcher.Invoke(new Action(() =>
                {
                    SendExcelButton.Content = "Telegram Gönder";
                    SendExcelButton.IsEnabled = true;
                }));
            }));
            t.Start();
        }

        private void OpenExcel(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shell execution opens the .xlsx with its associated program; errors such as
                // having no associated program are shown in a message box.
                Process.Start(new ProcessStartInfo(tempPath) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private async void SendExcel(object sender, RoutedEventArgs e)
        {
            if (wb != null)
            {
                var bot = new TelegramBotClient(ConfigurationManager.AppSettings["TelegramBotToken"]);
                // FileShare.ReadWrite lets the read go ahead while another process has the file
                // open, for example after OpenExcel.
                using var stream = new FileStream(tempPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // The caption has three lines: group, start and end dates in the current culture's
                // short format, then fixed text.
                await bot.SendDocument("<telegram-chat-id>", Telegram.Bot.Types.InputFile.FromStream(stream, "report.xlsx"), caption: _group + "\n" + _dStart.ToShortDateString() + " - " + _dEnd.ToShortDateString() + "\nTarihleri arası rapor");
            }
        }
    }
}
