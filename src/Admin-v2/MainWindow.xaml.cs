/*
 * Lets an operator view and edit the settings of booth devices kept in a SQL Server database, with
 * every read and write going through stored procedures. At startup the constructor fills the fixed
 * option lists and the group lists, then starts a repeating update check. Choosing a group fills
 * dt_deviceInfo_all, which feeds DeviceList, the tile panel and the save lookup. Choosing a device
 * fills the one-row dt_deviceInfo_selected, and LoadFromDatabase copies each of its columns into a
 * control; SaveClick reads the controls back into UPDATE_DEVICE and then rewrites the device's
 * group, countries, documents and languages. Many handlers read Rows[0] of dt_deviceInfo_selected,
 * so a device must be loaded before they run.
 */
using AutoUpdaterDotNET;
using Const;
using EOSDigital.API;
using EOSDigital.SDK;
using ExeHelper;
using HandyControl.Controls;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using ComboBox = HandyControl.Controls.ComboBox;
using MenuItem = System.Windows.Controls.MenuItem;
using MessageBox = System.Windows.MessageBox;
using TextBox = HandyControl.Controls.TextBox;
using Window = System.Windows.Window;

namespace Admin_v2
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Holds the update-check timer started in the constructor. The field reference keeps the
        /// System.Threading.Timer from being garbage collected while the process runs. Because the
        /// field is static, a second MainWindow would replace the first window's timer rather than
        /// add another one.
        /// </summary>
        private static Timer UpdateTimer;

        private int _userId;

        /// <summary>
        /// Read from the "booth_db" entry in the application configuration while the window is
        /// being constructed. ConnectionStrings returns null for a missing name, so a missing entry
        /// makes this initializer throw before InitializeComponent runs. Every method in the window
        /// opens a new SqlConnection from this one string.
        /// </summary>
        public string sConnection
            = ConfigurationManager.ConnectionStrings["booth_db"].ConnectionString;

        /// <summary>
        /// Every device row for the group chosen in DeviceGroupList. The field starts as an empty
        /// table so that LiveDevicePanel, SearchDevice_TextChanged and SaveClick can loop over it
        /// before the first load without a null check. LoadAllDeviceInfo replaces it on each load.
        /// Rows are looked up by iID (tile clicks) and by sDevice (SaveClick).
        /// </summary>
        public DataTable dt_deviceInfo_all = new DataTable();
        /// <summary>
        /// One-row result of GET_DEVICE_INFO for the device chosen in DeviceList. Only Rows[0] is
        /// ever read. It stays null until LoadDeviceInfo first runs, and the restart, clear and
        /// load helpers need at least one row in it.
        /// </summary>
        public DataTable dt_deviceInfo_selected;
        /// <summary>
        /// Group rows returned for _userId. Only the sGroup column is read; it fills four lists in
        /// the same order.
        /// </summary>
        public DataTable dt_groups;
        /// <summary>
        /// dt_countries and dt_selectedCountries are the raw results that LoadCountries merges into
        /// dt_countryPrices. The same pattern, a full list plus the rows chosen for this device,
        /// repeats for documents and languages below.
        /// </summary>
        public DataTable dt_countries;
        public DataTable dt_selectedCountries;
        public DataTable dt_documents;
        public DataTable dt_selectedDocuments;
        public DataTable dt_languages;
        public DataTable dt_selectedLanguages;
        /// <summary>
        /// Working table behind CountryGrid, with the columns Active, Country, Paper1Price,
        /// Paper2Price and Paper3Price. UpdateCountries and the Apply/SelectAll handlers reach
        /// these columns by position 0 to 4, so their order must stay as LoadCountries creates
        /// them.
        /// </summary>
        public DataTable dt_countryPrices;

        /// <summary>
        /// Window setup needs this order. InitializeComponent must run first because LoadUI fills
        /// named controls. LoadUI runs its database queries on the UI thread, so the window shows
        /// only after groups and options load. The updater is configured before the timer starts
        /// because the timer's first tick, with due time 0, can fire straight away on a thread-pool
        /// thread.
        /// </summary>
        public MainWindow(int _userId)
        {

            InitializeComponent();
            this._userId = _userId;
            DataContext = this;
            LoadUI();

            // Reads the file version of Admin-v2.exe from the current working directory, not from
            // the assembly's own folder. If the process starts from another directory,
            // GetVersionInfo finds no file there and throws, so the constructor fails.
            ExeVersion.Content = FileVersionInfo.GetVersionInfo(Path.Combine(Directory.GetCurrentDirectory(), "Admin-v2.exe")).FileVersion;

            // Sets the updater to run synchronously, make the update mandatory, force the download
            // and hide its own error reports. With CheckForUpdateEvent handled, AutoUpdater.NET
            // passes each check result to AutoUpdaterOnCheckForUpdateEvent and shows none of its
            // own dialogs, so every decision about an update is made in that handler.
            AutoUpdater.Synchronous = true;
            AutoUpdater.Mandatory = true;
            AutoUpdater.UpdateMode = Mode.ForcedDownload;
            AutoUpdater.ReportErrors = false;
            AutoUpdater.RunUpdateAsAdmin = true;
            AutoUpdater.OpenDownloadPage = true;
            AutoUpdater.CheckForUpdateEvent += AutoUpdaterOnCheckForUpdateEvent;

            // Due time 0 starts a check at once; the period 10 * 60 * 1000 = 600000 ms repeats it
            // every ten minutes for the life of the process.
            UpdateTimer = new Timer(UpdateTimerCallback, null, 0, 10 * 60 * 1000);
        }

        /// <summary>
        /// Runs on a thread-pool thread, not the UI thread. The catch is needed because an
        /// exception escaping a System.Threading.Timer callback ends the process. Console output is
        /// the only trace of a failed check, and in a windowed app nothing may show it.
        /// </summary>
        private void UpdateTimerCallback(Object o)
        {
            try
            {

                // Paths.AdminVersionXML is the update manifest location that AutoUpdater.Start
                // reads; its result comes back through CheckForUpdateEvent.
                AutoUpdater.Start(Paths.AdminVersionXML);

            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Acts only when the check succeeded and an update exists; an error or "no update" does
        /// nothing until the next tick. A true result from DownloadUpdate means the update was
        /// handed off, and the app then reports a SHUTDOWN status through ExeHelper.Status. A false
        /// result leaves the app running.
        /// </summary>
        private void AutoUpdaterOnCheckForUpdateEvent(UpdateInfoEventArgs args)
        {
            if (args.Error == null && args.IsUpdateAvailable)
            {
                if (AutoUpdater.DownloadUpdate(args))
                {
                    ExeHelper.ExeHelper.Status(ExeHelper.STATUS_TYPE.SHUTDOWN);
                }
            }
        }

        #region FILL UI
        /// <summary>
        /// Fetches the groups visible to _userId and copies each sGroup, in query order, into four
        /// separate lists, so index n points to the same group in all of them. Each list is cleared
        /// first so that reloads do not add duplicates.
        /// </summary>
        private void LoadGroups()
        {
            dt_groups = new DataTable();

            using (SqlConnection myConnection = new SqlConnection(sConnection))
            {
                using (SqlDataAdapter myDataAdapter = new SqlDataAdapter())
                {
                    // The connection is opened by hand before Fill. Fill leaves an already open
                    // connection open, and the using block closes it. The same open/Fill/dispose
                    // pattern repeats in every loader below.
                    myConnection.Open();
                    myDataAdapter.SelectCommand = new SqlCommand("GET_GROUP_WITH_USER_ID", myConnection);
                    myDataAdapter.SelectCommand.Parameters.Add("@UserId", SqlDbType.Int).Value = _userId;

                    myDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    myDataAdapter.Fill(dt_groups);
                }
            }

            // Clearing a list that has a selection raises its SelectionChanged. This is why
            // DeviceGroupList_SelectionChanged and LoadDeviceInfo return early when nothing is
            // selected.
            GroupList.Items.Clear();
            DeviceGroupList.Items.Clear();
            GroupListChange.Items.Clear();
            GroupListForLivePanel.Items.Clear();

            foreach (DataRow dataRow in dt_groups.Rows)
            {
                GroupList.Items.Add(dataRow["sGroup"].ToString());
                DeviceGroupList.Items.Add(dataRow["sGroup"].ToString());
                GroupListChange.Items.Add(dataRow["sGroup"].ToString());
                GroupListForLivePanel.Items.Add(dataRow["sGroup"].ToString());
            }

            // Selecting index 0 in each list starts the chain: if DeviceGroupList_SelectionChanged
            // is attached to DeviceGroupList, this line loads the first group's devices, which
            // then selects and loads the first device.
            DeviceGroupList.SelectedIndex = 0;
            GroupList.SelectedIndex = 0;
            GroupListForLivePanel.SelectedIndex = 0;
            GroupListChange.SelectedIndex = 0;
        }

        /// <summary>
        /// Replaces dt_deviceInfo_all with the devices of the group chosen in DeviceGroupList and
        /// puts their names in DeviceList. It needs a selected group because it calls
        /// SelectedItem.ToString() without a check; DeviceGroupList_SelectionChanged guards that.
        /// The tile panel is not rebuilt here; LiveDevicePanel reads the new table the next time it
        /// runs.
        /// </summary>
        private void LoadAllDeviceInfo()
        {
            dt_deviceInfo_all = new DataTable();
            // Clearing DeviceList drops its selection, which can fire LoadDeviceInfo with a null
            // SelectedItem; that handler returns early in that case.
            DeviceList.Items.Clear();
            using (SqlConnection myConnection = new SqlConnection(sConnection))
            {
                using (SqlDataAdapter myDataAdapter = new SqlDataAdapter())
                {
                    myConnection.Open();
                    myDataAdapter.SelectCommand = new SqlCommand("GET_DEVICE_INFO_ALL", myConnection);

                    myDataAdapter.SelectCommand.Parameters.Add("@sGroup", SqlDbType.NVarChar, 255).Value = DeviceGroupList.SelectedItem.ToString();
                    myDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    myDataAdapter.Fill(dt_deviceInfo_all);
                }
            }

            foreach (DataRow dataRow in dt_deviceInfo_all.Rows)
                DeviceList.Items.Add(dataRow["sDevice"].ToString());

            // Selecting the first name, if LoadDeviceInfo handles DeviceList's SelectionChanged,
            // loads that device's full settings at once. With an empty group the list stays empty
            // and nothing more is loaded.
            DeviceList.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads one device by its name in DeviceList through GET_DEVICE_INFO. The null guard
        /// covers the moments when the list is cleared or refilled. When the query returns no row,
        /// the status fields and the rest of the form keep the previous device's values, but
        /// dt_deviceInfo_selected has already been replaced by an empty table.
        /// </summary>
        private void LoadDeviceInfo(object sender, SelectionChangedEventArgs e)
        {
            if (DeviceList.SelectedItem == null)
                return;

            dt_deviceInfo_selected = new DataTable();

            using (SqlConnection myConnection = new SqlConnection(sConnection))
            {
                using (SqlDataAdapter myDataAdapter = new SqlDataAdapter())
                {
                    myConnection.Open();
                    myDataAdapter.SelectCommand = new SqlCommand("GET_DEVICE_INFO", myConnection);

                    myDataAdapter.SelectCommand.Parameters.Add("@sDevice", SqlDbType.NVarChar, 255).Value = DeviceList.SelectedItem.ToString();
                    myDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    myDataAdapter.Fill(dt_deviceInfo_selected);
                }
            }

            // The four status boxes are filled here, and then LoadFromDatabase fills every
            // settings control from the same row. LoadFromDatabase reads Rows[0] throughout, so it
            // is only called after this row-count check.
            if (dt_deviceInfo_selected.Rows.Count > 0)
            {
                LastSeen.Text = dt_deviceInfo_selected.Rows[0]["dLastUpdate"].ToString();
                DeviceVersion.Text = dt_deviceInfo_selected.Rows[0]["sVersion"].ToString();
                RemainPaper.Text = dt_deviceInfo_selected.Rows[0]["iPaperCount"].ToString();
                Anydesk.Text = dt_deviceInfo_selected.Rows[0]["sAnydesk"].ToString();
                LoadFromDatabase();
            }
        }

        /// <summary>
        /// Copies the settings in Rows[0] of dt_deviceInfo_selected into the form. It first
        /// rebuilds the fixed choice lists, which also drops every selection left from the previous
        /// device, and then selects or checks items from the columns. Convert.ToInt32 on a column
        /// whose value is NULL gets "" and throws FormatException, so numeric columns must hold
        /// integers. At the end it loads countries, documents and languages for the same device.
        /// </summary>
        public void LoadFromDatabase()
        {

            ActiveMenus.Items.Clear();

            // These label strings are the keys shared with SaveClick. For example, "Eğlenceli"
            // selected here comes from the Funny column, and SaveClick's Contains("Eğlenceli")
            // writes @Funny. Renaming a label means changing it in both places, or the flag
            // silently saves as 0.
            ActiveMenus.Items.Add("Eğlenceli");
            ActiveMenus.Items.Add("Biyometrik");
            ActiveMenus.Items.Add("Telefondan Baskı");
            ActiveMenus.Items.Add("Popcorn");
            ActiveMenus.Items.Add("Fotoroll");
            ActiveMenus.Items.Add("Filmark");
            ActiveMenus.Items.Add("Postcard");

            ActiveCampaines.Items.Clear();

            // The campaign list has the same labels as ActiveMenus without "Popcorn", matching the
            // six *Campain columns read and written below.
            ActiveCampaines.Items.Add("Eğlenceli");
            ActiveCampaines.Items.Add("Biyometrik");
            ActiveCampaines.Items.Add("Telefondan Baskı");
            ActiveCampaines.Items.Add("Fotoroll");
            ActiveCampaines.Items.Add("Filmark");
            ActiveCampaines.Items.Add("Postcard");

            Themes.Items.Clear();

            Themes.Items.Add("Velvalin");
            Themes.Items.Add("Fotomatik");
            Themes.Items.Add("Vize");

            Funny_Payments.Items.Clear();

            // The payment labels map, per product, to the columns *_Cash, *_Barcode, *_CreditCard,
            // *_Gateway and *_Freepass, in this order: "Nakit", "Barkod", "Kredi Kartı",
            // "Gateway", "Freepass". The same five labels are repeated for each of the six product
            // lists, and SaveClick tests the same strings.
            Funny_Payments.Items.Add("Nakit");
            Funny_Payments.Items.Add("Barkod");
            Funny_Payments.Items.Add("Kredi Kartı");
            Funny_Payments.Items.Add("Gateway");
            Funny_Payments.Items.Add("Freepass");

            Bio_Payments.Items.Clear();

            Bio_Payments.Items.Add("Nakit");
            Bio_Payments.Items.Add("Barkod");
            Bio_Payments.Items.Add("Kredi Kartı");
            Bio_Payments.Items.Add("Gateway");
            Bio_Payments.Items.Add("Freepass");

            Phone_Payments.Items.Clear();

            Phone_Payments.Items.Add("Nakit");
            Phone_Payments.Items.Add("Barkod");
            Phone_Payments.Items.Add("Kredi Kartı");
            Phone_Payments.Items.Add("Gateway");
            Phone_Payments.Items.Add("Freepass");

            Fotoroll_Payments.Items.Clear();

            Fotoroll_Payments.Items.Add("Nakit");
            Fotoroll_Payments.Items.Add("Barkod");
            Fotoroll_Payments.Items.Add("Kredi Kartı");
            Fotoroll_Payments.Items.Add("Gateway");
            Fotoroll_Payments.Items.Add("Freepass");

            Filmark_Payments.Items.Clear();

            Filmark_Payments.Items.Add("Nakit");
            Filmark_Payments.Items.Add("Barkod");
            Filmark_Payments.Items.Add("Kredi Kartı");
            Filmark_Payments.Items.Add("Gateway");
            Filmark_Payments.Items.Add("Freepass");

            Postcard_Payments.Items.Clear();

            Postcard_Payments.Items.Add("Nakit");
            Postcard_Payments.Items.Add("Barkod");
            Postcard_Payments.Items.Add("Kredi Kartı");
            Postcard_Payments.Items.Add("Gateway");
            Postcard_Payments.Items.Add("Freepass");



            // A menu is selected only when the column's text is exactly "1". Any other value,
            // including 0 or a NULL (which prints as ""), leaves it unselected. Because the list
            // was just rebuilt, an unselected item here really means off, not a leftover.
            if (dt_deviceInfo_selected.Rows[0]["Funny"].ToString() == "1")
                ActiveMenus.SelectedItems.Add("Eğlenceli");

            if (dt_deviceInfo_selected.Rows[0]["Biometric"].ToString() == "1")
                ActiveMenus.SelectedItems.Add("Biyometrik");

            if (dt_deviceInfo_selected.Rows[0]["Phone"].ToString() == "1")
                ActiveMenus.SelectedItems.Add("Telefondan Baskı");

            if (dt_deviceInfo_selected.Rows[0]["Popcorn"].ToString() == "1")
                ActiveMenus.SelectedItems.Add("Popcorn");

            if (dt_deviceInfo_selected.Rows[0]["Fotoroll"].ToString() == "1")
                ActiveMenus.SelectedItems.Add("Fotoroll");

            if (dt_deviceInfo_selected.Rows[0]["Filmark"].ToString() == "1")
                ActiveMenus.SelectedItems.Add("Filmark");

            if (dt_deviceInfo_selected.Rows[0]["Postcard"].ToString() == "1")
                ActiveMenus.SelectedItems.Add("Postcard");

            // Themes, the camera lists, Currency, Cpu, Ram and GroupListChange are all selected by
            // text. The stored value must equal one of the strings the list was filled with,
            // letter for letter; otherwise no item matches it.
            Themes.SelectedItem = dt_deviceInfo_selected.Rows[0]["Theme"].ToString();
            Volume.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Volume"].ToString());
            Anydesk.Text = dt_deviceInfo_selected.Rows[0]["sAnydesk"].ToString();

            // Only the exact texts "Kodak" and "Dnp" check a printer radio. Neither radio is
            // unchecked here, so any other stored value leaves both in whatever state they were
            // already in.
            if (dt_deviceInfo_selected.Rows[0]["sPrinter"].ToString().Equals("Kodak"))
                KodakActive.IsChecked = true;

            if (dt_deviceInfo_selected.Rows[0]["sPrinter"].ToString().Equals("Dnp"))
                DnpActive.IsChecked = true;

            // These camera lists were filled by LoadCameraDefaults from EOSDigital StringValue
            // texts and enum names. SaveClick stores the chosen text back, so a value round-trips
            // only while those tables produce the same strings.
            Modes.SelectedItem = dt_deviceInfo_selected.Rows[0]["Mode"].ToString();
            Isoes.SelectedItem = dt_deviceInfo_selected.Rows[0]["ISO"].ToString();
            ShutterSpeeds.SelectedItem = dt_deviceInfo_selected.Rows[0]["ShutterSpeed"].ToString();
            Fnumbers.SelectedItem = dt_deviceInfo_selected.Rows[0]["FNumber"].ToString();
            WhiteBalances.SelectedItem = dt_deviceInfo_selected.Rows[0]["WhiteBalance"].ToString();
            ExpModes.SelectedItem = dt_deviceInfo_selected.Rows[0]["ExpMode"].ToString();
            MeteringModes.SelectedItem = dt_deviceInfo_selected.Rows[0]["MeteringModes"].ToString();
            ImagesFormats.SelectedItem = dt_deviceInfo_selected.Rows[0]["ImageFormat"].ToString();
            PicturesStyles.SelectedItem = dt_deviceInfo_selected.Rows[0]["PictureStyle"].ToString();
            Sharpness.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Sharpness"].ToString());
            Contrast.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Contrast"].ToString());
            Saturation.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Saturation"].ToString());
            Colortone.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Colortone"].ToString());

            // Paired radios such as Active/Passive set one side in every case: "1" picks the first
            // radio and anything else picks the second. Unlike the single flags, this always
            // overwrites the previous device's state.
            if (dt_deviceInfo_selected.Rows[0]["ValidatorActive"].ToString() == "1")
                ValidatorActive.IsChecked = true;
            else
                ValidatorPassive.IsChecked = true;

            Currency.SelectedItem = dt_deviceInfo_selected.Rows[0]["Currency"].ToString();
            ValidatorComPort.Text = dt_deviceInfo_selected.Rows[0]["ValidatorCom"].ToString();
            ArduinoComPort.Text = dt_deviceInfo_selected.Rows[0]["ArduinoCom"].ToString();

            // Each of the three controller options is checked only when its own column is "1", and
            // none is unchecked here. If several columns are "1", each gets checked in turn, and
            // the radio group, if they share one, keeps only the last.
            if (dt_deviceInfo_selected.Rows[0]["ArduinoActive"].ToString() == "1")
                ArduinoActive.IsChecked = true;

            if (dt_deviceInfo_selected.Rows[0]["RaspiActive"].ToString() == "1")
                RaspiActive.IsChecked = true;

            if (dt_deviceInfo_selected.Rows[0]["NoneActive"].ToString() == "1")
                NoneActive.IsChecked = true;

            // Pin numbers and open/close values for four outputs are loaded into numeric controls.
            // LightClick can overwrite them with fixed presets, and SaveClick sends whatever the
            // controls hold.
            FrontPin.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["FrontPin"].ToString());
            FrontOpen.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["FrontOpen"].ToString());
            FrontClose.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["FrontClose"].ToString());
            BackPin.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["BackPin"].ToString());
            BackOpen.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["BackOpen"].ToString());
            BackClose.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["BackClose"].ToString());
            TopPin.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["TopPin"].ToString());
            TopOpen.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["TopOpen"].ToString());
            TopClose.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["TopClose"].ToString());
            InitPin.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["InitPin"].ToString());
            InitOpen.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["InitOpen"].ToString());
            InitClose.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["InitClose"].ToString());

            MaximumPrint.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["MaximumPrint"].ToString());

            // Per-product prices for one, two and three papers plus an additional price. The
            // additional price reads the column *_AdditionalPrice into the control
            // *_AddPaperPrice; the names differ, so a search for one will not find the other.
            Funny_1PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Funny_1PaperPrice"].ToString());
            Funny_2PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Funny_2PaperPrice"].ToString());
            Funny_3PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Funny_3PaperPrice"].ToString());
            Funny_AddPaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Funny_AdditionalPrice"].ToString());

            if (dt_deviceInfo_selected.Rows[0]["Funny_Cash"].ToString() == "1")
                Funny_Payments.SelectedItems.Add("Nakit");

            if (dt_deviceInfo_selected.Rows[0]["Funny_Barcode"].ToString() == "1")
                Funny_Payments.SelectedItems.Add("Barkod");

            if (dt_deviceInfo_selected.Rows[0]["Funny_CreditCard"].ToString() == "1")
                Funny_Payments.SelectedItems.Add("Kredi Kartı");

            if (dt_deviceInfo_selected.Rows[0]["Funny_Gateway"].ToString() == "1")
                Funny_Payments.SelectedItems.Add("Gateway");

            if (dt_deviceInfo_selected.Rows[0]["Funny_Freepass"].ToString() == "1")
                Funny_Payments.SelectedItems.Add("Freepass");

            // The two AF mode lists hold enum names from LoadCameraDefaults; only the Funny
            // product has them on screen. SaveClick sends "" for the AF modes of every other
            // product.
            Funny_AFMode.SelectedItem = dt_deviceInfo_selected.Rows[0]["Funny_AFMode"].ToString();
            Funny_EvAFMode.SelectedItem = dt_deviceInfo_selected.Rows[0]["Funny_EvAFMode"].ToString();
            Funny_CaptureTime.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Funny_CaptureTime"].ToString());

            if (dt_deviceInfo_selected.Rows[0]["Funny_Mail"].ToString() == "1")
                Funny_MailActive.IsChecked = true;
            else
                Funny_MailPasive.IsChecked = true;

            // The Bio product shows only a one-paper price. Per-country paper prices for biometric
            // use live in CountryGrid instead, loaded by LoadCountries.
            Bio_1PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Bio_1PaperPrice"].ToString());

            if (dt_deviceInfo_selected.Rows[0]["Bio_Cash"].ToString() == "1")
                Bio_Payments.SelectedItems.Add("Nakit");

            if (dt_deviceInfo_selected.Rows[0]["Bio_Barcode"].ToString() == "1")
                Bio_Payments.SelectedItems.Add("Barkod");

            if (dt_deviceInfo_selected.Rows[0]["Bio_CreditCard"].ToString() == "1")
                Bio_Payments.SelectedItems.Add("Kredi Kartı");

            if (dt_deviceInfo_selected.Rows[0]["Bio_Gateway"].ToString() == "1")
                Bio_Payments.SelectedItems.Add("Gateway");

            if (dt_deviceInfo_selected.Rows[0]["Bio_Freepass"].ToString() == "1")
                Bio_Payments.SelectedItems.Add("Freepass");

            Bio_CaptureTime.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Bio_CaptureTime"].ToString());

            if (dt_deviceInfo_selected.Rows[0]["Bio_Mail"].ToString() == "1")
                Bio_MailActive.IsChecked = true;
            else
                Bio_MailPasive.IsChecked = true;

            // Bio_Decupe, Bio_Keyboard, Bio_SaveFlash and Bio_SaveXML are each a plain "1"/other
            // switch pair, written back by SaveClick as 1 or 0.
            if (dt_deviceInfo_selected.Rows[0]["Bio_Decupe"].ToString() == "1")
                Bio_DecupeActive.IsChecked = true;
            else
                Bio_DecupePassive.IsChecked = true;

            if (dt_deviceInfo_selected.Rows[0]["Bio_Keyboard"].ToString() == "1")
                Bio_KeyboardActive.IsChecked = true;
            else
                Bio_KeyboardPassive.IsChecked = true;

            if (dt_deviceInfo_selected.Rows[0]["Bio_SaveFlash"].ToString() == "1")
                Bio_SaveFlashActive.IsChecked = true;
            else
                Bio_SaveFlashPassive.IsChecked = true;

            if (dt_deviceInfo_selected.Rows[0]["Bio_SaveXML"].ToString() == "1")
                Bio_SaveXMLActive.IsChecked = true;
            else
                Bio_SaveXMLPassive.IsChecked = true;

            Phone_1PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Phone_1PaperPrice"].ToString());
            Phone_2PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Phone_2PaperPrice"].ToString());
            Phone_3PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Phone_3PaperPrice"].ToString());
            Phone_AddPaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Phone_AdditionalPrice"].ToString());

            if (dt_deviceInfo_selected.Rows[0]["Phone_Cash"].ToString() == "1")
                Phone_Payments.SelectedItems.Add("Nakit");

            if (dt_deviceInfo_selected.Rows[0]["Phone_Barcode"].ToString() == "1")
                Phone_Payments.SelectedItems.Add("Barkod");

            if (dt_deviceInfo_selected.Rows[0]["Phone_CreditCard"].ToString() == "1")
                Phone_Payments.SelectedItems.Add("Kredi Kartı");

            if (dt_deviceInfo_selected.Rows[0]["Phone_Gateway"].ToString() == "1")
                Phone_Payments.SelectedItems.Add("Gateway");

            if (dt_deviceInfo_selected.Rows[0]["Phone_Freepass"].ToString() == "1")
                Phone_Payments.SelectedItems.Add("Freepass");

            // The Phone product has both mail and print switches loaded. Funny and Bio load only
            // mail, and SaveClick writes their *_Print as a fixed 0.
            if (dt_deviceInfo_selected.Rows[0]["Phone_Mail"].ToString() == "1")
                Phone_MailActive.IsChecked = true;
            else
                Phone_MailPasive.IsChecked = true;


            if (dt_deviceInfo_selected.Rows[0]["Phone_Print"].ToString() == "1")
                Phone_PrintActive.IsChecked = true;
            else
                Phone_PrintPassive.IsChecked = true;

            // Fotoroll, Filmark and Postcard share one layout: four prices, five payment flags, a
            // mail switch, a print switch and a capture time. A change to one block usually has to
            // be repeated in the other two and in SaveClick.
            Fotoroll_1PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Fotoroll_1PaperPrice"].ToString());
            Fotoroll_2PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Fotoroll_2PaperPrice"].ToString());
            Fotoroll_3PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Fotoroll_3PaperPrice"].ToString());
            Fotoroll_AddPaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Fotoroll_AdditionalPrice"].ToString());

            if (dt_deviceInfo_selected.Rows[0]["Fotoroll_Cash"].ToString() == "1")
                Fotoroll_Payments.SelectedItems.Add("Nakit");

            if (dt_deviceInfo_selected.Rows[0]["Fotoroll_Barcode"].ToString() == "1")
                Fotoroll_Payments.SelectedItems.Add("Barkod");

            if (dt_deviceInfo_selected.Rows[0]["Fotoroll_CreditCard"].ToString() == "1")
                Fotoroll_Payments.SelectedItems.Add("Kredi Kartı");

            if (dt_deviceInfo_selected.Rows[0]["Fotoroll_Gateway"].ToString() == "1")
                Fotoroll_Payments.SelectedItems.Add("Gateway");

            if (dt_deviceInfo_selected.Rows[0]["Fotoroll_Freepass"].ToString() == "1")
                Fotoroll_Payments.SelectedItems.Add("Freepass");


            if (dt_deviceInfo_selected.Rows[0]["Fotoroll_Mail"].ToString() == "1")
                Fotoroll_MailActive.IsChecked = true;
            else
                Fotoroll_MailPasive.IsChecked = true;



            if (dt_deviceInfo_selected.Rows[0]["Fotoroll_Print"].ToString() == "1")
                Fotoroll_PrintActive.IsChecked = true;
            else
                Fotoroll_PrintPassive.IsChecked = true;



            Fotoroll_CaptureTime.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Fotoroll_CaptureTime"].ToString());

            Filmark_1PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Filmark_1PaperPrice"].ToString());
            Filmark_2PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Filmark_2PaperPrice"].ToString());
            Filmark_3PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Filmark_3PaperPrice"].ToString());
            Filmark_AddPaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Filmark_AdditionalPrice"].ToString());

            if (dt_deviceInfo_selected.Rows[0]["Filmark_Cash"].ToString() == "1")
                Filmark_Payments.SelectedItems.Add("Nakit");

            if (dt_deviceInfo_selected.Rows[0]["Filmark_Barcode"].ToString() == "1")
                Filmark_Payments.SelectedItems.Add("Barkod");

            if (dt_deviceInfo_selected.Rows[0]["Filmark_CreditCard"].ToString() == "1")
                Filmark_Payments.SelectedItems.Add("Kredi Kartı");

            if (dt_deviceInfo_selected.Rows[0]["Filmark_Gateway"].ToString() == "1")
                Filmark_Payments.SelectedItems.Add("Gateway");

            if (dt_deviceInfo_selected.Rows[0]["Filmark_Freepass"].ToString() == "1")
                Filmark_Payments.SelectedItems.Add("Freepass");


            if (dt_deviceInfo_selected.Rows[0]["Filmark_Mail"].ToString() == "1")
                Filmark_MailActive.IsChecked = true;
            else
                Filmark_MailPasive.IsChecked = true;



            if (dt_deviceInfo_selected.Rows[0]["Filmark_Print"].ToString() == "1")
                Filmark_PrintActive.IsChecked = true;
            else
                Filmark_PrintPassive.IsChecked = true;



            Filmark_CaptureTime.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Filmark_CaptureTime"].ToString());

            Postcard_1PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Postcard_1PaperPrice"].ToString());
            Postcard_2PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Postcard_2PaperPrice"].ToString());
            Postcard_3PaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Postcard_3PaperPrice"].ToString());
            Postcard_AddPaperPrice.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Postcard_AdditionalPrice"].ToString());

            if (dt_deviceInfo_selected.Rows[0]["Postcard_Cash"].ToString() == "1")
                Postcard_Payments.SelectedItems.Add("Nakit");

            if (dt_deviceInfo_selected.Rows[0]["Postcard_Barcode"].ToString() == "1")
                Postcard_Payments.SelectedItems.Add("Barkod");

            if (dt_deviceInfo_selected.Rows[0]["Postcard_CreditCard"].ToString() == "1")
                Postcard_Payments.SelectedItems.Add("Kredi Kartı");

            if (dt_deviceInfo_selected.Rows[0]["Postcard_Gateway"].ToString() == "1")
                Postcard_Payments.SelectedItems.Add("Gateway");

            if (dt_deviceInfo_selected.Rows[0]["Postcard_Freepass"].ToString() == "1")
                Postcard_Payments.SelectedItems.Add("Freepass");


            if (dt_deviceInfo_selected.Rows[0]["Postcard_Mail"].ToString() == "1")
                Postcard_MailActive.IsChecked = true;
            else
                Postcard_MailPasive.IsChecked = true;



            if (dt_deviceInfo_selected.Rows[0]["Postcard_Print"].ToString() == "1")
                Postcard_PrintActive.IsChecked = true;
            else
                Postcard_PrintPassive.IsChecked = true;



            Postcard_CaptureTime.Value = Convert.ToInt32(dt_deviceInfo_selected.Rows[0]["Postcard_CaptureTime"].ToString());

            // The rich-text Description is replaced by one Paragraph holding the stored text as a
            // single Run. SaveClick reads it back with a TextRange over the whole document.
            Description.Document.Blocks.Clear();
            Description.Document.Blocks.Add(new Paragraph(new Run(dt_deviceInfo_selected.Rows[0]["Description"].ToString())));
            Cpu.SelectedItem = dt_deviceInfo_selected.Rows[0]["Cpu"].ToString();
            Ram.SelectedItem = dt_deviceInfo_selected.Rows[0]["Ram"].ToString();

            if (dt_deviceInfo_selected.Rows[0]["BarcodeExists"].ToString() == "1")
                BarcodeActive.IsChecked = true;
            else
                BarcodePasive.IsChecked = true;

            if (dt_deviceInfo_selected.Rows[0]["Funny_SinglePrint"].ToString() == "1")
                Funny_SinglePrint.IsChecked = true;
            else
                Funny_MultiplePrint.IsChecked = true;

            if (dt_deviceInfo_selected.Rows[0]["Bio_SinglePrint"].ToString() == "1")
                Bio_SinglePrint.IsChecked = true;
            else
                Bio_MultiplePrint.IsChecked = true;

            if (dt_deviceInfo_selected.Rows[0]["Phone_SinglePrint"].ToString() == "1")
                Phone_SinglePrint.IsChecked = true;
            else
                Phone_MultiplePrint.IsChecked = true;

            if (dt_deviceInfo_selected.Rows[0]["Fotoroll_SinglePrint"].ToString() == "1")
                Fotoroll_SinglePrint.IsChecked = true;
            else
                Fotoroll_MultiplePrint.IsChecked = true;

            if (dt_deviceInfo_selected.Rows[0]["Filmark_SinglePrint"].ToString() == "1")
                Filmark_SinglePrint.IsChecked = true;
            else
                Filmark_MultiplePrint.IsChecked = true;

            if (dt_deviceInfo_selected.Rows[0]["Postcard_SinglePrint"].ToString() == "1")
                Postcard_SinglePrint.IsChecked = true;
            else
                Postcard_MultiplePrint.IsChecked = true;

            // TerminalNo and BankaTerminalNo are shown as plain text. SaveClick sends @TerminalNo
            // back; this method only reads BankaTerminalNo.
            TerminalNo.Text = dt_deviceInfo_selected.Rows[0]["TerminalNo"].ToString();
            BankaTerminalNo.Text = dt_deviceInfo_selected.Rows[0]["BankaTerminalNo"].ToString();

            if (dt_deviceInfo_selected.Rows[0]["Vertical"].ToString() == "1")
                VerticalScreen.IsChecked = true;
            else
                HorizontalScreen.IsChecked = true;


            // The campaign flags are matched to the same labels that ActiveCampaines was filled
            // with above, with one column per product.
            if (dt_deviceInfo_selected.Rows[0]["FunnyCampain"].ToString() == "1")
                ActiveCampaines.SelectedItems.Add("Eğlenceli");

            if (dt_deviceInfo_selected.Rows[0]["BioCampain"].ToString() == "1")
                ActiveCampaines.SelectedItems.Add("Biyometrik");

            if (dt_deviceInfo_selected.Rows[0]["PhoneCampain"].ToString() == "1")
                ActiveCampaines.SelectedItems.Add("Telefondan Baskı");

            if (dt_deviceInfo_selected.Rows[0]["FotorollCampain"].ToString() == "1")
                ActiveCampaines.SelectedItems.Add("Fotoroll");

            if (dt_deviceInfo_selected.Rows[0]["FilmarkCampain"].ToString() == "1")
                ActiveCampaines.SelectedItems.Add("Filmark");

            if (dt_deviceInfo_selected.Rows[0]["PostcardCampain"].ToString() == "1")
                ActiveCampaines.SelectedItems.Add("Postcard");


            // Picks the device's current group in GroupListChange. SaveClick sends the chosen
            // entry both as @sGroup and through UpdateGroup, so changing this list moves the
            // device.
            GroupListChange.SelectedItem = dt_deviceInfo_selected.Rows[0]["sGroup"].ToString();

            if (dt_deviceInfo_selected.Rows[0]["Suspend"].ToString() == "1")
                SuspendActive.IsChecked = true;
            else
                SuspendPassive.IsChecked = true;

            // These three need Rows[0]["iID"] and so come after the row has been read.
            // LoadLanguages clears and refills DefaultLanguage, so the default language can only
            // be selected after it runs.
            LoadCountries();
            LoadDocuments();
            LoadLanguages();

            // The stored code is upper-cased before matching. For example, a stored "en" selects a
            // list item "EN" but would not select an item spelled "en".
            DefaultLanguage.SelectedItem = dt_deviceInfo_selected.Rows[0]["LanguageCode"].ToString().ToUpper();
        }

        /// <summary>
        /// Builds the editable country price table for the loaded device. It first fetches every
        /// country, then the device's chosen countries with their prices, then merges the two into
        /// dt_countryPrices. Unchosen countries get Active false and the default texts "100",
        /// "150", "200".
        /// </summary>
        private void LoadCountries()
        {
            dt_countries = new DataTable();

            using (SqlConnection myConnection = new SqlConnection(sConnection))
            {
                using (SqlDataAdapter myDataAdapter = new SqlDataAdapter())
                {
                    myConnection.Open();
                    myDataAdapter.SelectCommand = new SqlCommand("GET_COUNTRIES", myConnection);
                    myDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    myDataAdapter.Fill(dt_countries);
                }
            }

            dt_selectedCountries = new DataTable();

            using (SqlConnection myConnection = new SqlConnection(sConnection))
            {
                using (SqlDataAdapter myDataAdapter = new SqlDataAdapter())
                {
                    myConnection.Open();
                    myDataAdapter.SelectCommand = new SqlCommand("GET_SELECTED_COUNTRIES", myConnection);
                    // The device id is passed as the text of iID into an Int parameter; ADO.NET
                    // converts it when the command runs, so iID must hold a whole number.
                    myDataAdapter.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = dt_deviceInfo_selected.Rows[0]["iID"].ToString();
                    myDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    myDataAdapter.Fill(dt_selectedCountries);
                }
            }

            dt_countryPrices = new DataTable();
            // Prices are kept as strings so grid edits go straight into the table. UpdateCountries
            // hands these strings to Int parameters, so each cell must hold integer text when
            // saving.
            dt_countryPrices.Columns.Add("Active", typeof(bool));
            dt_countryPrices.Columns.Add("Country", typeof(string));
            dt_countryPrices.Columns.Add("Paper1Price", typeof(string));
            dt_countryPrices.Columns.Add("Paper2Price", typeof(string));
            dt_countryPrices.Columns.Add("Paper3Price", typeof(string));

            foreach (DataRow row in dt_countries.Rows)
                dt_countryPrices.Rows.Add(false, row["Country"].ToString(), "100", "150", "200");



            // Nested scan: for each country, every chosen row is checked by name. On a match the
            // row is marked active and chosen columns 2 to 4 are copied by position, so
            // GET_SELECTED_COUNTRIES must return the three prices at those positions. Example:
            // countries A and B, chosen B with 120/170/220, gives A false 100/150/200 and B true
            // 120/170/220.
            foreach (DataRow row in dt_countryPrices.Rows)
            {
                foreach (DataRow selectedRow in dt_selectedCountries.Rows)
                {
                    if (row["Country"].ToString() == selectedRow["Country"].ToString())
                    {
                        row[0] = true;
                        row[2] = selectedRow[2];
                        row[3] = selectedRow[3];
                        row[4] = selectedRow[4];
                    }
                }
            }

            // Binding DefaultView means grid edits, SelectAllCountries and the Apply price
            // handlers all change this same table, and that table is what UpdateCountries saves.
            CountryGrid.ItemsSource = dt_countryPrices.DefaultView;
        }

        /// <summary>
        /// Fills ActiveDocuments with every document name, then selects the ones
        /// GET_SELECTED_DOCUMENTS returns for the loaded device. Items are the raw column values; a
        /// selection finds its item by value equality, so each chosen Document must equal one of
        /// the names added from GET_DOCUMENTS.
        /// </summary>
        private void LoadDocuments()
        {
            ActiveDocuments.Items.Clear();

            dt_documents = new DataTable();

            using (SqlConnection myConnection = new SqlConnection(sConnection))
            {
                using (SqlDataAdapter myDataAdapter = new SqlDataAdapter())
                {
                    myConnection.Open();
                    myDataAdapter.SelectCommand = new SqlCommand("GET_DOCUMENTS", myConnection);
                    myDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    myDataAdapter.Fill(dt_documents);
                }
            }

            foreach (DataRow row in dt_documents.Rows)
                ActiveDocuments.Items.Add(row["Document"]);


            dt_selectedDocuments = new DataTable();

            using (SqlConnection myConnection = new SqlConnection(sConnection))
            {
                using (SqlDataAdapter myDataAdapter = new SqlDataAdapter())
                {
                    myConnection.Open();
                    myDataAdapter.SelectCommand = new SqlCommand("GET_SELECTED_DOCUMENTS", myConnection);
                    myDataAdapter.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = dt_deviceInfo_selected.Rows[0]["iID"].ToString();
                    myDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    myDataAdapter.Fill(dt_selectedDocuments);
                }
            }

            // The values come from a different table than the items, but string values compare by
            // content, so the same name matches the item added above.
            foreach (DataRow row in dt_selectedDocuments.Rows)
                ActiveDocuments.SelectedItems.Add(row["Document"]);

        }

        /// <summary>
        /// Fills both language lists from GET_LANGUAGES, then selects the device's active codes in
        /// ActiveLanguages. DefaultLanguage gets no selection here; LoadFromDatabase sets it
        /// afterward from the device row.
        /// </summary>
        private void LoadLanguages()
        {
            ActiveLanguages.Items.Clear();
            DefaultLanguage.Items.Clear();

            dt_languages = new DataTable();

            using (SqlConnection myConnection = new SqlConnection(sConnection))
            {
                using (SqlDataAdapter myDataAdapter = new SqlDataAdapter())
                {
                    myConnection.Open();
                    myDataAdapter.SelectCommand = new SqlCommand("GET_LANGUAGES", myConnection);
                    myDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    myDataAdapter.Fill(dt_languages);
                }
            }

            foreach (DataRow row in dt_languages.Rows)
            {
                ActiveLanguages.Items.Add(row["LanguageCode"]);
                DefaultLanguage.Items.Add(row["LanguageCode"]);
            }

            dt_selectedLanguages = new DataTable();

            using (SqlConnection myConnection = new SqlConnection(sConnection))
            {
                using (SqlDataAdapter myDataAdapter = new SqlDataAdapter())
                {
                    myConnection.Open();
                    myDataAdapter.SelectCommand = new SqlCommand("GET_SELECTED_LANGUAGES", myConnection);
                    myDataAdapter.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = dt_deviceInfo_selected.Rows[0]["iID"].ToString();
                    myDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                    myDataAdapter.Fill(dt_selectedLanguages);
                }
            }

            foreach (DataRow row in dt_selectedLanguages.Rows)
                ActiveLanguages.SelectedItems.Add(row["LanguageCode"]);
        }

        #endregion

        #region UPDATE DB
        /// <summary>
        /// Rewrites the device's country prices as a delete followed by one insert per active row,
        /// each insert on its own connection. The delete uses iID from dt_deviceInfo_selected and
        /// the inserts use DeviceId, so callers must pass the id of the loaded device. If an insert
        /// fails partway, the rows inserted so far stay saved and the rest are missing.
        /// </summary>
        private void UpdateCountries(int DeviceId)
        {
            ClearSelectedCountrisFromDB();

            foreach (DataRow row in dt_countryPrices.Rows)
            {
                // Column 0 is the Active flag. Its text "True" or "False" is parsed back to bool,
                // and only active rows are saved.
                if (Convert.ToBoolean(row[0].ToString()))
                {
                    using (SqlConnection myConnection = new SqlConnection(sConnection))
                    {
                        using (SqlCommand myCommand = new SqlCommand("ADD_BIOMETRIC_COUNTRIES", myConnection))
                        {
                            myCommand.CommandType = CommandType.StoredProcedure;

                            myCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                            // Columns 1 to 4 are Country and the three prices. Example: an active
                            // row ("X", "120", "170", "220") calls ADD_BIOMETRIC_COUNTRIES with
                            // that device id, "X", 120, 170 and 220.
                            myCommand.Parameters.Add("@Country", SqlDbType.NVarChar, 50).Value = row[1].ToString();
                            myCommand.Parameters.Add("@Paper1Price", SqlDbType.Int).Value = row[2].ToString();
                            myCommand.Parameters.Add("@Paper2Price", SqlDbType.Int).Value = row[3].ToString();
                            myCommand.Parameters.Add("@Paper3Price", SqlDbType.Int).Value = row[4].ToString();

                            myConnection.Open();
                            myCommand.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every stored country row for the device loaded in dt_deviceInfo_selected. It
        /// runs before the inserts so that unchecked countries end up removed rather than left from
        /// the last save.
        /// </summary>
        private void ClearSelectedCountrisFromDB()
        {
            using (SqlConnection myConnection = new SqlConnection(sConnection))
            {
                using (SqlCommand myCommand = new SqlCommand("DELETE_ALL_COUNTRIES", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = dt_deviceInfo_selected.Rows[0]["iID"].ToString();

                    myConnection.Open();
                    myCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Select-all toggle for the document list. IsChecked is a nullable bool, so only true
        /// selects all; false and the indeterminate null both clear the selection.
        /// </summary>
        private void DocumentsSelect(object sender, RoutedEventArgs e)
        {
            if (SelectallDocuments.IsChecked == true)
                ActiveDocuments.SelectAll();

            else
                ActiveDocuments.UnselectAll();
        }

        /// <summary>
        /// Stores ActiveDocuments' current selection as the device's full document set: first
        /// delete everything, then insert one row per selected name. With nothing selected, the
        /// device is left with no documents.
        /// </summary>
        private void UpdateDocuments(int DeviceId)
        {
            ClearSelectedDocumentsFromDB();

            foreach (var document in ActiveDocuments.SelectedItems)
            {
                using (SqlConnection myConnection = new SqlConnection(sConnection))
                {
                    using (SqlCommand myCommand = new SqlCommand("ADD_BIOMETRIC_DOCUMENTS", myConnection))
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;

                        myCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                        myCommand.Parameters.Add("@Document", SqlDbType.NVarChar, 50).Value = document.ToString();

                        myConnection.Open();
                        myCommand.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the loaded device's document rows; UpdateDocuments calls it before inserting so
        /// that the saved set equals the current selection.
        /// </summary>
        private void ClearSelectedDocumentsFromDB()
        {
            using (SqlConnection myConnection = new SqlConnection(sConnection))
            {
                using (SqlCommand myCommand = new SqlCommand("DELETE_ALL_DOCUMENTS", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = dt_deviceInfo_selected.Rows[0]["iID"].ToString();

                    myConnection.Open();
                    myCommand.ExecuteNonQuery();
                }
            }
        }

        private void UpdateLanguages(int DeviceId)
        {
            ClearSelectedLanguagesFromDB();

            foreach (var language in ActiveLanguages.SelectedItems)
            {
                using (SqlConnection myConnection = new SqlConnection(sConnection))
                {
                    using (SqlCommand myCommand = new SqlCommand("ADD_DEVICE_LANGUAGES", myConnection))
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;

                        myCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = DeviceId;
                        myCommand.Parameters.Add("@LanguageCode", SqlDbType.NVarChar, 50).Value = language.ToString();

                        myConnection.Open();
                        myCommand.ExecuteNonQuery();
                    }
                }
            }

        }

        /// <summary>
        /// Deletes the loaded device's language rows before UpdateLanguages inserts the new
        /// selection.
        /// </summary>
        private void ClearSelectedLanguagesFromDB()
        {
            using (SqlConnection myConnection = new SqlConnection(sConnection))
            {
                using (SqlCommand myCommand = new SqlCommand("DELETE_ALL_LANGUAGES", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = dt_deviceInfo_selected.Rows[0]["iID"].ToString();

                    myConnection.Open();
                    myCommand.ExecuteNonQuery();
                }
            }
        }

        private void UpdateGroup(string sGroup)
        {
            using (SqlConnection myConnection = new SqlConnection(sConnection))
            {
                using (SqlCommand myCommand = new SqlCommand("UPDATE_GROUP_FROM_ADMIN", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;

                    myCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = dt_deviceInfo_selected.Rows[0]["iID"].ToString();
                    myCommand.Parameters.Add("@sGroup", SqlDbType.NVarChar, 50).Value = sGroup;

                    myConnection.Open();
                    myCommand.ExecuteNonQuery();
                }
            }
        }

        #endregion

        /// <summary>
        /// Startup order matters. The fixed lists (report types, currency, camera values, hardware
        /// notes) are filled before LoadGroups because loading groups can lead to LoadFromDatabase,
        /// which selects items in those lists by text.
        /// </summary>
        private void LoadUI()
        {
            LoadReportTypes();

            LoadCurrency();

            LoadCameraDefaults();

            LoadNotes();

            LoadGroups();

            // Called directly with null arguments because the handler reads neither. It draws
            // tiles from whatever dt_deviceInfo_all holds at this point, which is empty unless the
            // group selection above has already loaded devices.
            LiveDevicePanel(null, null);

            // EndDate gets today as dd.MM.yyyy, while StartDate gets one month earlier in the
            // current culture's default date-and-time format. CreateReport passes both texts to
            // DateTime parameters, so they must parse under the culture the conversion uses.
            EndDate.Text = DateTime.Now.ToString("dd.MM.yyyy");
            StartDate.Text = DateTime.Now.AddMonths(-1).ToString();
        }

        #region REPORTS
        /// <summary>
        /// The three labels are compared verbatim in CreateReport to choose a stored procedure. A
        /// label without a matching branch there produces an empty report.
        /// </summary>
        private void LoadReportTypes()
        {
            ReportType.Items.Add("Mali");
            ReportType.Items.Add("Ülke Dağılım");
            ReportType.Items.Add("Terminal Dağılımı");
        }

        #endregion

        #region NOTES

        /// <summary>
        /// Fixed choices for the device's hardware notes. LoadFromDatabase selects stored Cpu and
        /// Ram values by exact text, so a stored "32" for Ram, for example, would match nothing.
        /// </summary>
        private void LoadNotes()
        {
            Cpu.Items.Clear();

            Cpu.Items.Add("I5 GEN5");
            Cpu.Items.Add("I5 GEN6");
            Cpu.Items.Add("J1900");
            Cpu.Items.Add("1037U");

            Ram.Items.Clear();

            Ram.Items.Add("4");
            Ram.Items.Add("8");
            Ram.Items.Add("16");
        }

        #endregion

        #region SETTINGS

        /// <summary>
        /// Currency texts the validator currency can be set to. The stored Currency must equal one
        /// of them to be selected, and the same text is put in front of the profit on each device
        /// tile.
        /// </summary>
        private void LoadCurrency()
        {
            Currency.Items.Clear();

            Currency.Items.Add("₺");
            Currency.Items.Add("€");
            Currency.Items.Add("$");
            Currency.Items.Add("DZD");
        }
        #endregion

        #region CAMERADEFAULTS
        /// <summary>
        /// Fills the camera setting lists. Value tables from EOSDigital supply their StringValue
        /// texts, and enums supply their names. Each list is cleared first, so calling it again
        /// does not duplicate items. The texts placed here are what get stored and later matched on
        /// load.
        /// </summary>
        private void LoadCameraDefaults()
        {

            Modes.Items.Clear();
            foreach (CameraValue item in AEModeValues.Values)
            {
                Modes.Items.Add(item.StringValue);
            }

            Isoes.Items.Clear();
            foreach (CameraValue item in ISOValues.Values)
            {
                Isoes.Items.Add(item.StringValue);
            }

            ShutterSpeeds.Items.Clear();
            foreach (CameraValue item in TvValues.Values)
            {
                ShutterSpeeds.Items.Add(item.StringValue);
            }

            Fnumbers.Items.Clear();
            foreach (CameraValue item in AvValues.Values)
            {
                Fnumbers.Items.Add(item.StringValue);
            }

            MeteringModes.Items.Clear();
            foreach (CameraValue item in MeteringModeValues.Values)
            {
                MeteringModes.Items.Add(item.StringValue);
            }

            // "0" is placed first and the table's own "0" is skipped, so it appears once at the
            // top. Example: a table giving "-1", "0", "+1" yields "0", "-1", "+1".
            ExpModes.Items.Clear();
            ExpModes.Items.Add("0");
            foreach (CameraValue item in ExpCompValues.Values)
            {
                if (item.StringValue.Equals("0"))
                    continue;

                ExpModes.Items.Add(item.StringValue);
            }

            WhiteBalances.Items.Clear();
            // Enum names come from ToString. If two enum members share a value, both names are
            // listed, but ToString on either returns only one of them, so a name can appear twice.
            foreach (WhiteBalance item in Enum.GetValues(typeof(WhiteBalance)))
            {

                WhiteBalances.Items.Add(item.ToString());
            }

            ImagesFormats.Items.Clear();
            foreach (ImageQuality item in Enum.GetValues(typeof(ImageQuality)))
            {
                ImagesFormats.Items.Add(item.ToString());
            }

            PicturesStyles.Items.Clear();
            foreach (PictureStyle item in Enum.GetValues(typeof(PictureStyle)))
            {
                PicturesStyles.Items.Add(item.ToString());
            }

            Funny_AFMode.Items.Clear();
            foreach (AFMode item in Enum.GetValues(typeof(AFMode)))
            {
                Funny_AFMode.Items.Add(item.ToString());
            }

            Funny_EvAFMode.Items.Clear();
            foreach (EvfAFMode item in Enum.GetValues(typeof(EvfAFMode)))
            {
                Funny_EvAFMode.Items.Add(item.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the tile panel from scratch, with one tile for each row of dt_deviceInfo_all
        /// whose group is among GroupListForLivePanel's selections. Since dt_deviceInfo_all only
        /// holds the group loaded through DeviceGroupList, tiles appear only for devices in that
        /// group that are also ticked here. Sender and event args are not used.
        /// </summary>
        private void LiveDevicePanel(object sender, SelectionChangedEventArgs e)
        {
            LiveDevicePanelUI.Children.Clear();

            foreach (DataRow row in dt_deviceInfo_all.Rows)
            {
                if (GroupListForLivePanel.SelectedItems.Contains(row["sGroup"].ToString()))
                {
                    Grid grid = new Grid();

                    // The tile's click handler and the detail button both find the device by
                    // parsing its iID out of the element Name. This is why Name is built as
                    // "Grid_" or "Detail_" plus iID, and why iID must keep the name a valid WPF
                    // element name.
                    grid.MouseLeftButtonUp += Grid_MouseLeftButtonUp;

                    grid.Name = "Grid_" + row["iID"].ToString();
                    grid.Width = 100;
                    grid.Height = 100;
                    grid.Margin = new Thickness(2, 2, 2, 2);

                    // Five fixed rows: 35 px for the name or button and four rows of 15 px, 95 px
                    // in all, inside the 100 px tile.
                    RowDefinition rowdefinition1 = new RowDefinition();
                    rowdefinition1.Height = new GridLength(35, GridUnitType.Pixel);

                    RowDefinition rowdefinition2 = new RowDefinition();
                    rowdefinition2.Height = new GridLength(15, GridUnitType.Pixel);

                    RowDefinition rowdefinition3 = new RowDefinition();
                    rowdefinition3.Height = new GridLength(15, GridUnitType.Pixel);

                    RowDefinition rowdefinition4 = new RowDefinition();
                    rowdefinition4.Height = new GridLength(15, GridUnitType.Pixel);

                    RowDefinition rowdefinition5 = new RowDefinition();
                    rowdefinition5.Height = new GridLength(15, GridUnitType.Pixel);

                    grid.RowDefinitions.Add(rowdefinition1);
                    grid.RowDefinitions.Add(rowdefinition2);
                    grid.RowDefinitions.Add(rowdefinition3);
                    grid.RowDefinitions.Add(rowdefinition4);
                    grid.RowDefinitions.Add(rowdefinition5);

                    TextBlock blockName = new TextBlock();
                    blockName.TextWrapping = TextWrapping.Wrap;
                    blockName.Text = row["sDevice"].ToString();
                    blockName.Foreground = Brushes.Black;
                    blockName.HorizontalAlignment = HorizontalAlignment.Center;
                    blockName.VerticalAlignment = VerticalAlignment.Center;
                    blockName.TextAlignment = TextAlignment.Center;

                    Grid.SetRow(blockName, 0);
                    grid.Children.Add(blockName);


                    TextBlock blockDate = new TextBlock();
                    // Formats the last update as day.month hour:minute. Convert.ToDateTime throws
                    // on a NULL dLastUpdate, so every row drawn needs a value there.
                    blockDate.Text = Convert.ToDateTime(row["dLastUpdate"]).ToString("dd.MM HH:mm");
                    blockDate.Foreground = Brushes.Black;
                    blockDate.HorizontalAlignment = HorizontalAlignment.Center;
                    blockDate.VerticalAlignment = VerticalAlignment.Center;
                    blockDate.TextAlignment = TextAlignment.Center;

                    Grid.SetRow(blockDate, 1);
                    grid.Children.Add(blockDate);


                    TextBlock blockPaper = new TextBlock();
                    // Shows the printer name and paper count, for example "Dnp: 340".
                    blockPaper.Text = row["sPrinter"].ToString() + ": " + row["iPaperCount"].ToString();
                    blockPaper.Foreground = Brushes.Black;
                    blockPaper.HorizontalAlignment = HorizontalAlignment.Center;
                    blockPaper.VerticalAlignment = VerticalAlignment.Center;
                    blockPaper.TextAlignment = TextAlignment.Center;

                    Grid.SetRow(blockPaper, 2);
                    grid.Children.Add(blockPaper);


                    TextBlock blockProfit = new TextBlock();
                    // Currency and profit are joined with no space, for example "₺1250".
                    blockProfit.Text = row["Currency"].ToString() + row["Profit"].ToString();
                    blockProfit.Foreground = Brushes.Black;
                    blockProfit.HorizontalAlignment = HorizontalAlignment.Center;
                    blockProfit.VerticalAlignment = VerticalAlignment.Center;
                    blockProfit.TextAlignment = TextAlignment.Center;

                    Grid.SetRow(blockProfit, 3);
                    grid.Children.Add(blockProfit);

                    TextBlock blockVersion = new TextBlock();
                    blockVersion.Text = row["sVersion"].ToString();
                    blockVersion.Foreground = Brushes.Black;
                    blockVersion.HorizontalAlignment = HorizontalAlignment.Center;
                    blockVersion.VerticalAlignment = VerticalAlignment.Center;
                    blockVersion.TextAlignment = TextAlignment.Center;

                    Grid.SetRow(blockVersion, 4);
                    grid.Children.Add(blockVersion);


                    // The button shares row 0 with the name text. Added later, it is drawn over
                    // the name and takes clicks in that row. Button handles the mouse-up itself,
                    // so the tile handler only reacts to clicks on the lower rows.
                    Button buttonDetail = new Button();

                    buttonDetail.Width = 100;
                    buttonDetail.Height = 35;

                    buttonDetail.HorizontalAlignment = HorizontalAlignment.Center;
                    buttonDetail.VerticalAlignment = VerticalAlignment.Center;

                    buttonDetail.Margin = new Thickness(2, 2, 2, 2);

                    buttonDetail.Name = "Detail_" + row["iID"].ToString();
                    buttonDetail.Content = row["sDevice"].ToString();
                    buttonDetail.Click += Detail_Click;

                    Grid.SetRow(buttonDetail, 0);
                    grid.Children.Add(buttonDetail);

                    Border border = new Border();

                    border.Margin = new Thickness(2, 2, 2, 2);
                    border.BorderThickness = new Thickness(1, 1, 1, 1);
                    border.BorderBrush = Brushes.Black;
                    border.Child = grid;

                    // Colour rule. The age in minutes, less 180, must exceed 10 for red. Example:
                    // an update 195 minutes ago gives 15, so the tile is red; one 185 minutes ago
                    // gives 5, so it goes on to the profit test. There, only the exact text "0"
                    // turns it orange (a value printed as "0.00" does not), and anything else is
                    // green.
                    if ((DateTime.Now - Convert.ToDateTime(row["dLastUpdate"])).TotalMinutes - 180 > 10)
                        grid.Background = Brushes.PaleVioletRed;
                    else if (row["Profit"].ToString().Equals("0"))
                        grid.Background = Brushes.Orange;
                    else
                        grid.Background = Brushes.LightGreen;

                    LiveDevicePanelUI.Children.Add(border);

                }

            }
        }

        /// <summary>
        /// Reads the device id from the tile's Name, for example "Grid_42" gives "42", and finds
        /// that row's sAnydesk. The loop has no break, so if the id repeats, the last match wins.
        /// "0" or empty shows a warning; otherwise it starts the executable at the fixed path with
        /// the id and --fullscreen. A start failure, such as a missing file, is shown to the user.
        /// </summary>
        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Grid grid = (Grid)sender;

            string deviceId = grid.Name.Split('_')[1];

            string anydeskid = string.Empty;

            foreach (DataRow row in dt_deviceInfo_all.Rows)
            {
                if (row["iID"].ToString().Equals(deviceId))
                    anydeskid = row["sAnydesk"].ToString();
            }

            if (anydeskid.Equals("0") || string.IsNullOrEmpty(anydeskid))
            {
                MessageBox.Show("Anydesk id kontrol edin.");
            }
            else
            {
                try
                {
                    Process process = new Process();
                    process.StartInfo.FileName = @"C:\Program Files (x86)\AnyDesk\AnyDesk.exe";
                    process.StartInfo.Arguments = anydeskid + " --fullscreen";
                    process.Start();
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
            }
        }

        /// <summary>
        /// Parses the id from a Name like "Detail_42", then opens a modal Detail window with that
        /// device's row and the whole group table. It stops at the first match, and no window opens
        /// if the id is not found.
        /// </summary>
        private void Detail_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;

            string deviceId = button.Name.Split('_')[1];

            foreach (DataRow row in dt_deviceInfo_all.Rows)
            {
                if (row["iID"].ToString().Equals(deviceId))
                {
                    Detail detail = new Detail(row, this.dt_deviceInfo_all);
                    detail.ShowDialog();
                    break;
                }
            }
        }

        #region CREATE REPORT

        /// <summary>
        /// Runs the report picked in ReportType over the groups selected in GroupList and binds the
        /// result to ReportGrid. The three branches are separate ifs, but their labels differ, so
        /// at most one runs. The financial ("Mali") branch then adds a grand-total row. A blank
        /// ReportType selection throws, because SelectedItem is read without a check.
        /// </summary>
        private void CreateReport(object sender, RoutedEventArgs e)
        {
            using (SqlConnection myConnection = new SqlConnection(sConnection))
            {
                DataTable dt_report = new DataTable();

                using (SqlDataAdapter myDataAdapter = new SqlDataAdapter())
                {
                    myConnection.Open();

                    if (ReportType.SelectedItem.ToString() == "Mali")
                    {
                        myDataAdapter.SelectCommand = new SqlCommand("GET_SPECIAL_REPORT", myConnection);
                        // The date texts go into DateTime parameters and are converted when the
                        // command executes, so a StartDate or EndDate text that does not parse
                        // makes Fill throw.
                        myDataAdapter.SelectCommand.Parameters.Add("@dStart", SqlDbType.DateTime).Value = StartDate.Text;
                        myDataAdapter.SelectCommand.Parameters.Add("@dEnd", SqlDbType.DateTime).Value = EndDate.Text;

                        // Selected groups are joined with a trailing "-". Example: A and B give
                        // "A-B-", and no selection gives "". The procedure gets this single string
                        // to split.
                        string selectedGroup = string.Empty;

                        foreach (var item in GroupList.SelectedItems)
                            selectedGroup += item.ToString() + "-";

                        myDataAdapter.SelectCommand.Parameters.Add("@sGroups", SqlDbType.NVarChar, 255).Value = selectedGroup;

                        myDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                        myDataAdapter.Fill(dt_report);

                        // Builds one total row. CİHAZ is left blank and GRUP gets the label "GENEL
                        // TOPLAM"; these names must match the result columns exactly, dotted İ
                        // included. Every other column is summed as integers.
                        DataRow dataRow = dt_report.NewRow();

                        foreach (DataColumn column in dt_report.Columns)
                        {
                            if (column.ColumnName.Equals("CİHAZ"))
                            {
                                dataRow[column.ColumnName] = "";
                                continue;
                            }

                            if (column.ColumnName.Equals("GRUP"))
                            {
                                dataRow[column.ColumnName] = "GENEL TOPLAM";
                                continue;
                            }

                            int total = 0;

                            // Empty cells are skipped; other cells must be integer text. Example:
                            // 10, "", 5 sum to 15, while a cell like "12.5" throws
                            // FormatException. The total row is added only after all sums, so it
                            // never counts itself.
                            foreach (DataRow row in dt_report.Rows)
                            {
                                if (string.IsNullOrEmpty(row[column.ColumnName].ToString()))
                                    continue;
                                else
                                    total += Convert.ToInt32(row[column.ColumnName].ToString());
                            }


                            dataRow[column.ColumnName] = total;
                        }

                        dt_report.Rows.Add(dataRow);
                    }

                    if (ReportType.SelectedItem.ToString() == "Ülke Dağılım")
                    {
                        myDataAdapter.SelectCommand = new SqlCommand("GET_BIOMETRIC_COUNTRY_USAGE_REPORT", myConnection);
                        myDataAdapter.SelectCommand.Parameters.Add("@dStart", SqlDbType.DateTime).Value = StartDate.Text;
                        myDataAdapter.SelectCommand.Parameters.Add("@dEnd", SqlDbType.DateTime).Value = EndDate.Text;

                        string selectedGroup = string.Empty;

                        foreach (var item in GroupList.SelectedItems)
                            selectedGroup += item.ToString() + "-";

                        myDataAdapter.SelectCommand.Parameters.Add("@sGroups", SqlDbType.NVarChar, 255).Value = selectedGroup;

                        myDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                        myDataAdapter.Fill(dt_report);
                    }

                    // The terminal report takes only the group list; the date range is not passed.
                    if (ReportType.SelectedItem.ToString() == "Terminal Dağılımı")
                    {
                        myDataAdapter.SelectCommand = new SqlCommand("GET_TERMINAL", myConnection);

                        string selectedGroup = string.Empty;

                        foreach (var item in GroupList.SelectedItems)
                            selectedGroup += item.ToString() + "-";

                        myDataAdapter.SelectCommand.Parameters.Add("@sGroups", SqlDbType.NVarChar, 255).Value = selectedGroup;

                        myDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;

                        myDataAdapter.Fill(dt_report);
                    }

                }

                // A report type that matches none of the branches leaves dt_report empty, so the
                // grid is cleared.
                ReportGrid.ItemsSource = dt_report.DefaultView;
            }
        }

        /// <summary>
        /// Exports what ReportGrid shows, not the query result. The grid is turned back into a
        /// table through the clipboard, the date texts are parsed with Convert.ToDateTime, and only
        /// GroupList's first selected group is passed. SelectedItem is read without a check, so
        /// this needs at least one group selected.
        /// </summary>
        private void CreateExcel(object sender, RoutedEventArgs e)
        {

            Excel excel = new Excel(DataGridtoDataTable(ReportGrid), Convert.ToDateTime(StartDate.Text), Convert.ToDateTime(EndDate.Text), GroupList.SelectedItem.ToString());
            excel.ShowDialog();
        }

        /// <summary>
        /// Rebuilds a string-only table from a DataGrid by copying it with headers to the clipboard
        /// and parsing the comma-separated text. This replaces whatever was on the user's
        /// clipboard. Header names are upper-cased, and every value is kept as text.
        /// </summary>
        public static DataTable DataGridtoDataTable(DataGrid dg)
        {
            dg.SelectAllCells();
            dg.ClipboardCopyMode = DataGridClipboardCopyMode.IncludeHeader;
            ApplicationCommands.Copy.Execute(null, dg);
            dg.UnselectAllCells();

            string stringpaste = (string)Clipboard.GetData(DataFormats.CommaSeparatedValue);
            // The copied text ends with a line break, so splitting leaves an empty last element;
            // that is why the row loop stops one line early. Example: "A,B\r\n1,2\r\n" gives lines
            // "A,B", "1,2" and "", producing columns A and B and a single row 1,2.
            string[] lines = stringpaste.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            string[] fields = lines[0].Split(',');

            int columns = fields.GetLength(0);
            DataTable dt = new DataTable();
            for (int i = 0; i < columns; i++)
            {
                dt.Columns.Add(fields[i].ToUpper(), typeof(string));
            }

            DataRow dataRow;
            for (int i = 1; i < (lines.GetLength(0)) - 1; i++)
            {
                // Each line is split on every comma and its first `columns` pieces fill the row,
                // so each line must yield at least as many pieces as the header.
                fields = lines[i].Split(',');
                dataRow = dt.NewRow();
                for (int f = 0; f < columns; f++)
                {
                    dataRow[f] = fields[f];
                }
                dt.Rows.Add(dataRow);
            }
            return dt;
        }
        #endregion

        /// <summary>
        /// Sets up the four output channels (Front, Top, Back, Init) for the chosen controller. All
        /// twelve inputs are first enabled, then filled with a fixed preset: Arduino uses pins 11,
        /// 10, 9, 3 and Raspi uses 0, 1, 2, 3. With neither chosen, everything is disabled and set
        /// to 0. Any values loaded from the database are overwritten on each click.
        /// </summary>
        private void LightClick(object sender, RoutedEventArgs e)
        {
            FrontPin.IsEnabled = true;
            FrontOpen.IsEnabled = true;
            FrontClose.IsEnabled = true;
            TopPin.IsEnabled = true;
            TopOpen.IsEnabled = true;
            TopClose.IsEnabled = true;
            BackPin.IsEnabled = true;
            BackOpen.IsEnabled = true;
            BackClose.IsEnabled = true;
            InitPin.IsEnabled = true;
            InitOpen.IsEnabled = true;
            InitClose.IsEnabled = true;

            if (ArduinoActive.IsChecked == true)
            {
                FrontPin.Value = 11;
                FrontOpen.Value = 100;
                FrontClose.Value = 0;
                TopPin.Value = 10;
                TopOpen.Value = 65;
                TopClose.Value = 15;
                BackPin.Value = 9;
                BackOpen.Value = 0;
                BackClose.Value = 0;
                InitPin.Value = 3;
                InitOpen.Value = 100;
                InitClose.Value = 100;
            }
            else if (RaspiActive.IsChecked == true)
            {
                FrontPin.Value = 0;
                FrontOpen.Value = 80;
                FrontClose.Value = 0;
                TopPin.Value = 1;
                TopOpen.Value = 65;
                TopClose.Value = 15;
                BackPin.Value = 2;
                BackOpen.Value = 0;
                BackClose.Value = 0;
                InitPin.Value = 3;
                InitOpen.Value = 100;
                InitClose.Value = 100;
            }
            else
            {
                FrontPin.IsEnabled = false;
                FrontOpen.IsEnabled = false;
                FrontClose.IsEnabled = false;
                TopPin.IsEnabled = false;
                TopOpen.IsEnabled = false;
                TopClose.IsEnabled = false;
                BackPin.IsEnabled = false;
                BackOpen.IsEnabled = false;
                BackClose.IsEnabled = false;
                InitPin.IsEnabled = false;
                InitOpen.IsEnabled = false;
                InitClose.IsEnabled = false;
                FrontPin.Value = 0;
                FrontOpen.Value = 0;
                FrontClose.Value = 0;
                TopPin.Value = 0;
                TopOpen.Value = 0;
                TopClose.Value = 0;
                BackPin.Value = 0;
                BackOpen.Value = 0;
                BackClose.Value = 0;
                InitPin.Value = 0;
                InitOpen.Value = 0;
                InitClose.Value = 0;
            }
        }

        /// <summary>
        /// Enables the validator's COM port and currency only while ValidatorActive is checked.
        /// SaveClick still sends both values when they are disabled, so a disabled Currency must
        /// keep a selection for the save to succeed.
        /// </summary>
        private void ValidatorCheck(object sender, RoutedEventArgs e)
        {
            if (ValidatorActive.IsChecked == true)
            {
                ValidatorComPort.IsEnabled = true;
                Currency.IsEnabled = true;
            }
            else
            {
                ValidatorComPort.IsEnabled = false;
                Currency.IsEnabled = false;
            }
        }

        /// <summary>
        /// Saves the form into UPDATE_DEVICE for the device named in DeviceList, after a yes/no
        /// confirmation. It finds the row by sDevice; each row with that name is saved with the
        /// same control values. On success it then rewrites group, countries, documents and
        /// languages in turn, each on its own connection. Any exception, such as an empty combo
        /// selection, is caught and shown, and steps already done stay saved.
        /// </summary>
        private void SaveClick(object sender, RoutedEventArgs e)
        {
            try
            {
                MessageBoxResult Confirmation = MessageBox.Show(DeviceList.SelectedItem.ToString() + " Cihazının bilgileri onaylıyor musun?", "Onay", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (Confirmation == MessageBoxResult.Yes)
                {
                    using (SqlConnection myConnection = new SqlConnection(sConnection))
                    {
                        using (SqlCommand myCommand = new SqlCommand("UPDATE_DEVICE", myConnection))
                        {
                            myCommand.CommandType = CommandType.StoredProcedure;

                            foreach (DataRow row in dt_deviceInfo_all.Rows)
                            {
                                // row["sDevice"] is a boxed string, and string's Equals override
                                // compares by content, so matching the DeviceList text works.
                                if (row["sDevice"].Equals(DeviceList.SelectedItem.ToString()))
                                {
                                    myCommand.Parameters.Add("@iDeviceID", SqlDbType.NVarChar, 255).Value = row["iID"].ToString();
                                    myCommand.Parameters.Add("@sAnydesk", SqlDbType.NVarChar, 255).Value = Anydesk.Text;

                                    // Only a checked printer radio adds @sPrinter. With neither
                                    // checked the parameter is left out, and UPDATE_DEVICE then
                                    // needs its own default for it.
                                    if (DnpActive.IsChecked == true)
                                        myCommand.Parameters.Add("@sPrinter", SqlDbType.NVarChar, 255).Value = "Dnp";

                                    if (KodakActive.IsChecked == true)
                                        myCommand.Parameters.Add("@sPrinter", SqlDbType.NVarChar, 255).Value = "Kodak";


                                    // Each menu flag is 1 when its label is in
                                    // ActiveMenus.SelectedItems, else 0. The labels are the ones
                                    // LoadFromDatabase added, so both places must spell them
                                    // alike.
                                    if (ActiveMenus.SelectedItems.Contains("Eğlenceli"))
                                        myCommand.Parameters.Add("@Funny", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Funny", SqlDbType.Int).Value = 0;

                                    if (ActiveMenus.SelectedItems.Contains("Biyometrik"))
                                        myCommand.Parameters.Add("@Biometric", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Biometric", SqlDbType.Int).Value = 0;

                                    if (ActiveMenus.SelectedItems.Contains("Telefondan Baskı"))
                                        myCommand.Parameters.Add("@Phone", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Phone", SqlDbType.Int).Value = 0;

                                    if (ActiveMenus.SelectedItems.Contains("Popcorn"))
                                        myCommand.Parameters.Add("@Popcorn", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Popcorn", SqlDbType.Int).Value = 0;

                                    if (ActiveMenus.SelectedItems.Contains("Fotoroll"))
                                        myCommand.Parameters.Add("@Fotoroll", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Fotoroll", SqlDbType.Int).Value = 0;

                                    if (ActiveMenus.SelectedItems.Contains("Filmark"))
                                        myCommand.Parameters.Add("@Filmark", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Filmark", SqlDbType.Int).Value = 0;

                                    if (ActiveMenus.SelectedItems.Contains("Postcard"))
                                        myCommand.Parameters.Add("@Postcard", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Postcard", SqlDbType.Int).Value = 0;

                                    // These values have no control on the form and are sent as the
                                    // fixed numbers 3, 120 and 10 on every save, replacing
                                    // whatever the device had stored for them.
                                    myCommand.Parameters.Add("@AcceptRemain", SqlDbType.Int).Value = 3;
                                    myCommand.Parameters.Add("@Theme", SqlDbType.NVarChar, 255).Value = Themes.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@Volume", SqlDbType.Int).Value = Volume.Value;
                                    myCommand.Parameters.Add("@WaitingTime", SqlDbType.Int).Value = 120;
                                    myCommand.Parameters.Add("@AdditionalWaitingTime", SqlDbType.Int).Value = 10;

                                    // Every camera list must have a selection here, because
                                    // SelectedItem.ToString() on an empty list throws and the
                                    // outer catch stops the save before anything runs.
                                    myCommand.Parameters.Add("@Mode", SqlDbType.NVarChar, 255).Value = Modes.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@ISO", SqlDbType.NVarChar, 255).Value = Isoes.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@ShutterSpeed", SqlDbType.NVarChar, 255).Value = ShutterSpeeds.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@FNumber", SqlDbType.NVarChar, 255).Value = Fnumbers.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@WhiteBalance", SqlDbType.NVarChar, 255).Value = WhiteBalances.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@MeteringModes", SqlDbType.NVarChar, 255).Value = MeteringModes.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@ImageFormat", SqlDbType.NVarChar, 255).Value = ImagesFormats.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@PictureStyle", SqlDbType.NVarChar, 255).Value = PicturesStyles.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@ExpMode", SqlDbType.NVarChar, 255).Value = ExpModes.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@Sharpness", SqlDbType.Int).Value = Sharpness.Value;
                                    myCommand.Parameters.Add("@Contrast", SqlDbType.Int).Value = Contrast.Value;
                                    myCommand.Parameters.Add("@Saturation", SqlDbType.Int).Value = Saturation.Value;
                                    myCommand.Parameters.Add("@Colortone", SqlDbType.Int).Value = Colortone.Value;

                                    if (ValidatorActive.IsChecked == true)
                                        myCommand.Parameters.Add("@ValidatorActive", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@ValidatorActive", SqlDbType.Int).Value = 0;

                                    myCommand.Parameters.Add("@Currency", SqlDbType.NVarChar, 255).Value = Currency.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@ValidatorCom", SqlDbType.NVarChar, 255).Value = ValidatorComPort.Text;
                                    myCommand.Parameters.Add("@ArduinoCom", SqlDbType.NVarChar, 255).Value = ArduinoComPort.Text;

                                    if (ArduinoActive.IsChecked == true)
                                        myCommand.Parameters.Add("@ArduinoActive", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@ArduinoActive", SqlDbType.Int).Value = 0;

                                    if (RaspiActive.IsChecked == true)
                                        myCommand.Parameters.Add("@RaspiActive", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@RaspiActive", SqlDbType.Int).Value = 0;

                                    if (NoneActive.IsChecked == true)
                                        myCommand.Parameters.Add("@NoneActive", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@NoneActive", SqlDbType.Int).Value = 0;

                                    myCommand.Parameters.Add("@FrontPin", SqlDbType.Int).Value = FrontPin.Value;
                                    myCommand.Parameters.Add("@FrontOpen", SqlDbType.Int).Value = FrontOpen.Value;
                                    myCommand.Parameters.Add("@FrontClose", SqlDbType.Int).Value = FrontClose.Value;
                                    myCommand.Parameters.Add("@BackPin", SqlDbType.Int).Value = BackPin.Value;
                                    myCommand.Parameters.Add("@BackOpen", SqlDbType.Int).Value = BackOpen.Value;
                                    myCommand.Parameters.Add("@BackClose", SqlDbType.Int).Value = BackClose.Value;
                                    myCommand.Parameters.Add("@TopPin", SqlDbType.Int).Value = TopPin.Value;
                                    myCommand.Parameters.Add("@TopOpen", SqlDbType.Int).Value = TopOpen.Value;
                                    myCommand.Parameters.Add("@TopClose", SqlDbType.Int).Value = TopClose.Value;
                                    myCommand.Parameters.Add("@InitPin", SqlDbType.Int).Value = InitPin.Value;
                                    myCommand.Parameters.Add("@InitOpen", SqlDbType.Int).Value = InitOpen.Value;
                                    myCommand.Parameters.Add("@InitClose", SqlDbType.Int).Value = InitClose.Value;

                                    myCommand.Parameters.Add("@MaximumPrint", SqlDbType.Int).Value = MaximumPrint.Value;
                                    // PrintX and PrintY are always sent as 0, as are the other
                                    // fixed parameters below that have no control on the form.
                                    myCommand.Parameters.Add("@PrintX", SqlDbType.Int).Value = 0;
                                    myCommand.Parameters.Add("@PrintY", SqlDbType.Int).Value = 0;

                                    myCommand.Parameters.Add("@Funny_1PaperPrice", SqlDbType.Int).Value = Funny_1PaperPrice.Value;
                                    myCommand.Parameters.Add("@Funny_2PaperPrice", SqlDbType.Int).Value = Funny_2PaperPrice.Value;
                                    myCommand.Parameters.Add("@Funny_3PaperPrice", SqlDbType.Int).Value = Funny_3PaperPrice.Value;
                                    myCommand.Parameters.Add("@Funny_AdditionalPrice", SqlDbType.Int).Value = Funny_AddPaperPrice.Value;

                                    if (Funny_Payments.SelectedItems.Contains("Nakit"))
                                        myCommand.Parameters.Add("@Funny_Cash", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Funny_Cash", SqlDbType.Int).Value = 0;

                                    if (Funny_Payments.SelectedItems.Contains("Barkod"))
                                        myCommand.Parameters.Add("@Funny_Barcode", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Funny_Barcode", SqlDbType.Int).Value = 0;

                                    if (Funny_Payments.SelectedItems.Contains("Kredi Kartı"))
                                        myCommand.Parameters.Add("@Funny_CreditCard", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Funny_CreditCard", SqlDbType.Int).Value = 0;

                                    if (Funny_Payments.SelectedItems.Contains("Gateway"))
                                        myCommand.Parameters.Add("@Funny_Gateway", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Funny_Gateway", SqlDbType.Int).Value = 0;

                                    if (Funny_Payments.SelectedItems.Contains("Freepass"))
                                        myCommand.Parameters.Add("@Funny_Freepass", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Funny_Freepass", SqlDbType.Int).Value = 0;

                                    myCommand.Parameters.Add("@Funny_AFMode", SqlDbType.NVarChar, 255).Value = Funny_AFMode.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@Funny_EvAFMode", SqlDbType.NVarChar, 255).Value = Funny_EvAFMode.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@Funny_CaptureTime", SqlDbType.Int).Value = Funny_CaptureTime.Value;

                                    if (Funny_MailActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Funny_Mail", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Funny_Mail", SqlDbType.Int).Value = 0;

                                    myCommand.Parameters.Add("@Funny_Print", SqlDbType.Int).Value = 0;


                                    // Only the one-paper Bio price comes from a control; the other
                                    // three are fixed texts "150", "200" and "50", converted to
                                    // int when the command runs. Per-country Bio prices are saved
                                    // separately by UpdateCountries.
                                    myCommand.Parameters.Add("@Bio_1PaperPrice", SqlDbType.Int).Value = Bio_1PaperPrice.Value;
                                    myCommand.Parameters.Add("@Bio_2PaperPrice", SqlDbType.Int).Value = "150";
                                    myCommand.Parameters.Add("@Bio_3PaperPrice", SqlDbType.Int).Value = "200";
                                    myCommand.Parameters.Add("@Bio_AdditionalPrice", SqlDbType.Int).Value = "50";

                                    if (Bio_Payments.SelectedItems.Contains("Nakit"))
                                        myCommand.Parameters.Add("@Bio_Cash", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Bio_Cash", SqlDbType.Int).Value = 0;

                                    if (Bio_Payments.SelectedItems.Contains("Barkod"))
                                        myCommand.Parameters.Add("@Bio_Barcode", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Bio_Barcode", SqlDbType.Int).Value = 0;

                                    if (Bio_Payments.SelectedItems.Contains("Kredi Kartı"))
                                        myCommand.Parameters.Add("@Bio_CreditCard", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Bio_CreditCard", SqlDbType.Int).Value = 0;

                                    if (Bio_Payments.SelectedItems.Contains("Gateway"))
                                        myCommand.Parameters.Add("@Bio_Gateway", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Bio_Gateway", SqlDbType.Int).Value = 0;

                                    if (Bio_Payments.SelectedItems.Contains("Freepass"))
                                        myCommand.Parameters.Add("@Bio_Freepass", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Bio_Freepass", SqlDbType.Int).Value = 0;

                                    // AF modes are sent empty for every product but Funny, the
                                    // only one with AF lists on the form.
                                    myCommand.Parameters.Add("@Bio_AFMode", SqlDbType.NVarChar, 255).Value = "";
                                    myCommand.Parameters.Add("@Bio_EvAFMode", SqlDbType.NVarChar, 255).Value = "";
                                    myCommand.Parameters.Add("@Bio_CaptureTime", SqlDbType.Int).Value = Bio_CaptureTime.Value;

                                    if (Bio_MailActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Bio_Mail", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Bio_Mail", SqlDbType.Int).Value = 0;

                                    myCommand.Parameters.Add("@Bio_Print", SqlDbType.Int).Value = 0;

                                    if (Bio_DecupeActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Bio_Decupe", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Bio_Decupe", SqlDbType.Int).Value = 0;

                                    if (Bio_SaveFlashActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Bio_SaveFlash", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Bio_SaveFlash", SqlDbType.Int).Value = 0;

                                    if (Bio_SaveXMLActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Bio_SaveXML", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Bio_SaveXML", SqlDbType.Int).Value = 0;

                                    // Bio identity, visa and passport add-on prices are 0 and
                                    // Bio_PrintType is 1 on each save; the form has no inputs for
                                    // them.
                                    myCommand.Parameters.Add("@Bio_AddIdentiyPrice", SqlDbType.Int).Value = 0;
                                    myCommand.Parameters.Add("@Bio_AddVisaPrice", SqlDbType.Int).Value = 0;
                                    myCommand.Parameters.Add("@Bio_AddPasaportPrice", SqlDbType.Int).Value = 0;

                                    myCommand.Parameters.Add("@Bio_PrintType", SqlDbType.Int).Value = 1;

                                    if (Bio_KeyboardActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Bio_Keyboard", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Bio_Keyboard", SqlDbType.Int).Value = 0;


                                    myCommand.Parameters.Add("@Phone_1PaperPrice", SqlDbType.Int).Value = Phone_1PaperPrice.Value;
                                    myCommand.Parameters.Add("@Phone_2PaperPrice", SqlDbType.Int).Value = Phone_2PaperPrice.Value;
                                    myCommand.Parameters.Add("@Phone_3PaperPrice", SqlDbType.Int).Value = Phone_3PaperPrice.Value;
                                    myCommand.Parameters.Add("@Phone_AdditionalPrice", SqlDbType.Int).Value = Phone_AddPaperPrice.Value;

                                    if (Phone_Payments.SelectedItems.Contains("Nakit"))
                                        myCommand.Parameters.Add("@Phone_Cash", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Phone_Cash", SqlDbType.Int).Value = 0;

                                    if (Phone_Payments.SelectedItems.Contains("Barkod"))
                                        myCommand.Parameters.Add("@Phone_Barcode", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Phone_Barcode", SqlDbType.Int).Value = 0;

                                    if (Phone_Payments.SelectedItems.Contains("Kredi Kartı"))
                                        myCommand.Parameters.Add("@Phone_CreditCard", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Phone_CreditCard", SqlDbType.Int).Value = 0;

                                    if (Phone_Payments.SelectedItems.Contains("Gateway"))
                                        myCommand.Parameters.Add("@Phone_Gateway", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Phone_Gateway", SqlDbType.Int).Value = 0;

                                    if (Phone_Payments.SelectedItems.Contains("Freepass"))
                                        myCommand.Parameters.Add("@Phone_Freepass", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Phone_Freepass", SqlDbType.Int).Value = 0;


                                    if (Phone_MailActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Phone_Mail", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Phone_Mail", SqlDbType.Int).Value = 0;


                                    if (Phone_PrintActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Phone_Print", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Phone_Print", SqlDbType.Int).Value = 0;

                                    // Popcorn has an on/off menu flag but no settings controls, so
                                    // its AF, capture, mail and print fields are sent as empty or
                                    // 0. @Update is also sent as 0.
                                    myCommand.Parameters.Add("@Popcorn_AFMode", SqlDbType.NVarChar, 255).Value = "";
                                    myCommand.Parameters.Add("@Popcorn_EvAFMode", SqlDbType.NVarChar, 255).Value = "";
                                    myCommand.Parameters.Add("@Popcorn_CaptureTime", SqlDbType.NVarChar, 255).Value = "";
                                    myCommand.Parameters.Add("@Popcorn_Mail", SqlDbType.Int).Value = 0;
                                    myCommand.Parameters.Add("@Popcorn_Print", SqlDbType.Int).Value = 0;
                                    // GroupListChange's choice is saved here and again through
                                    // UpdateGroup after a successful update.
                                    myCommand.Parameters.Add("@sGroup", SqlDbType.NVarChar, 50).Value = GroupListChange.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@Update", SqlDbType.Int).Value = 0;

                                    myCommand.Parameters.Add("@Fotoroll_1PaperPrice", SqlDbType.Int).Value = Fotoroll_1PaperPrice.Value;
                                    myCommand.Parameters.Add("@Fotoroll_2PaperPrice", SqlDbType.Int).Value = Fotoroll_2PaperPrice.Value;
                                    myCommand.Parameters.Add("@Fotoroll_3PaperPrice", SqlDbType.Int).Value = Fotoroll_3PaperPrice.Value;
                                    myCommand.Parameters.Add("@Fotoroll_AdditionalPrice", SqlDbType.Int).Value = Fotoroll_AddPaperPrice.Value;

                                    if (Fotoroll_Payments.SelectedItems.Contains("Nakit"))
                                        myCommand.Parameters.Add("@Fotoroll_Cash", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Fotoroll_Cash", SqlDbType.Int).Value = 0;

                                    if (Fotoroll_Payments.SelectedItems.Contains("Barkod"))
                                        myCommand.Parameters.Add("@Fotoroll_Barcode", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Fotoroll_Barcode", SqlDbType.Int).Value = 0;

                                    if (Fotoroll_Payments.SelectedItems.Contains("Kredi Kartı"))
                                        myCommand.Parameters.Add("@Fotoroll_CreditCard", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Fotoroll_CreditCard", SqlDbType.Int).Value = 0;

                                    if (Fotoroll_Payments.SelectedItems.Contains("Gateway"))
                                        myCommand.Parameters.Add("@Fotoroll_Gateway", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Fotoroll_Gateway", SqlDbType.Int).Value = 0;

                                    if (Fotoroll_Payments.SelectedItems.Contains("Freepass"))
                                        myCommand.Parameters.Add("@Fotoroll_Freepass", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Fotoroll_Freepass", SqlDbType.Int).Value = 0;

                                    myCommand.Parameters.Add("@Fotoroll_AFMode", SqlDbType.NVarChar, 255).Value = "";
                                    myCommand.Parameters.Add("@Fotoroll_EvAFMode", SqlDbType.NVarChar, 255).Value = "";
                                    myCommand.Parameters.Add("@Fotoroll_CaptureTime", SqlDbType.Int).Value = Fotoroll_CaptureTime.Value;

                                    if (Fotoroll_MailActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Fotoroll_Mail", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Fotoroll_Mail", SqlDbType.Int).Value = 0;

                                    if (Fotoroll_PrintActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Fotoroll_Print", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Fotoroll_Print", SqlDbType.Int).Value = 0;

                                    myCommand.Parameters.Add("@Filmark_1PaperPrice", SqlDbType.Int).Value = Filmark_1PaperPrice.Value;
                                    myCommand.Parameters.Add("@Filmark_2PaperPrice", SqlDbType.Int).Value = Filmark_2PaperPrice.Value;
                                    myCommand.Parameters.Add("@Filmark_3PaperPrice", SqlDbType.Int).Value = Filmark_3PaperPrice.Value;
                                    myCommand.Parameters.Add("@Filmark_AdditionalPrice", SqlDbType.Int).Value = Filmark_AddPaperPrice.Value;

                                    if (Filmark_Payments.SelectedItems.Contains("Nakit"))
                                        myCommand.Parameters.Add("@Filmark_Cash", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Filmark_Cash", SqlDbType.Int).Value = 0;

                                    if (Filmark_Payments.SelectedItems.Contains("Barkod"))
                                        myCommand.Parameters.Add("@Filmark_Barcode", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Filmark_Barcode", SqlDbType.Int).Value = 0;

                                    if (Filmark_Payments.SelectedItems.Contains("Kredi Kartı"))
                                        myCommand.Parameters.Add("@Filmark_CreditCard", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Filmark_CreditCard", SqlDbType.Int).Value = 0;

                                    if (Filmark_Payments.SelectedItems.Contains("Gateway"))
                                        myCommand.Parameters.Add("@Filmark_Gateway", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Filmark_Gateway", SqlDbType.Int).Value = 0;

                                    if (Filmark_Payments.SelectedItems.Contains("Freepass"))
                                        myCommand.Parameters.Add("@Filmark_Freepass", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Filmark_Freepass", SqlDbType.Int).Value = 0;

                                    myCommand.Parameters.Add("@Filmark_AFMode", SqlDbType.NVarChar, 255).Value = "";
                                    myCommand.Parameters.Add("@Filmark_EvAFMode", SqlDbType.NVarChar, 255).Value = "";
                                    myCommand.Parameters.Add("@Filmark_CaptureTime", SqlDbType.Int).Value = Filmark_CaptureTime.Value;

                                    if (Filmark_MailActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Filmark_Mail", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Filmark_Mail", SqlDbType.Int).Value = 0;

                                    if (Filmark_PrintActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Filmark_Print", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Filmark_Print", SqlDbType.Int).Value = 0;

                                    // The default language is stored in the device row itself; the
                                    // set of active languages is rewritten later by
                                    // UpdateLanguages.
                                    myCommand.Parameters.Add("@LanguageCode", SqlDbType.NVarChar, 50).Value = DefaultLanguage.SelectedItem.ToString();

                                    myCommand.Parameters.Add("@Fuar", SqlDbType.Int).Value = 0;

                                    myCommand.Parameters.Add("@Postcard_1PaperPrice", SqlDbType.Int).Value = Postcard_1PaperPrice.Value;
                                    myCommand.Parameters.Add("@Postcard_2PaperPrice", SqlDbType.Int).Value = Postcard_2PaperPrice.Value;
                                    myCommand.Parameters.Add("@Postcard_3PaperPrice", SqlDbType.Int).Value = Postcard_3PaperPrice.Value;
                                    myCommand.Parameters.Add("@Postcard_AdditionalPrice", SqlDbType.Int).Value = Postcard_AddPaperPrice.Value;

                                    if (Postcard_Payments.SelectedItems.Contains("Nakit"))
                                        myCommand.Parameters.Add("@Postcard_Cash", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Postcard_Cash", SqlDbType.Int).Value = 0;

                                    if (Postcard_Payments.SelectedItems.Contains("Barkod"))
                                        myCommand.Parameters.Add("@Postcard_Barcode", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Postcard_Barcode", SqlDbType.Int).Value = 0;

                                    if (Postcard_Payments.SelectedItems.Contains("Kredi Kartı"))
                                        myCommand.Parameters.Add("@Postcard_CreditCard", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Postcard_CreditCard", SqlDbType.Int).Value = 0;

                                    if (Postcard_Payments.SelectedItems.Contains("Gateway"))
                                        myCommand.Parameters.Add("@Postcard_Gateway", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Postcard_Gateway", SqlDbType.Int).Value = 0;

                                    if (Postcard_Payments.SelectedItems.Contains("Freepass"))
                                        myCommand.Parameters.Add("@Postcard_Freepass", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Postcard_Freepass", SqlDbType.Int).Value = 0;

                                    myCommand.Parameters.Add("@Postcard_AFMode", SqlDbType.NVarChar, 255).Value = "";
                                    myCommand.Parameters.Add("@Postcard_EvAFMode", SqlDbType.NVarChar, 255).Value = "";
                                    myCommand.Parameters.Add("@Postcard_CaptureTime", SqlDbType.Int).Value = Postcard_CaptureTime.Value;

                                    if (Postcard_MailActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Postcard_Mail", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Postcard_Mail", SqlDbType.Int).Value = 0;

                                    if (Postcard_PrintActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Postcard_Print", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Postcard_Print", SqlDbType.Int).Value = 0;

                                    // TextRange from ContentStart to ContentEnd reads the plain
                                    // text of the whole rich-text box. Size -1 makes the parameter
                                    // NVARCHAR(MAX), so long descriptions are not cut short.
                                    myCommand.Parameters.Add("@Description", SqlDbType.NVarChar, -1).Value = new TextRange(Description.Document.ContentStart, Description.Document.ContentEnd).Text;
                                    myCommand.Parameters.Add("@Cpu", SqlDbType.NVarChar, 50).Value = Cpu.SelectedItem.ToString();
                                    myCommand.Parameters.Add("@Ram", SqlDbType.NVarChar, 50).Value = Ram.SelectedItem.ToString();

                                    if (BarcodeActive.IsChecked == true)
                                        myCommand.Parameters.Add("@BarcodeExists", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@BarcodeExists", SqlDbType.Int).Value = 0;

                                    // Payment-terminal fields are sent as 0 or "" because the form
                                    // has no controls for them.
                                    myCommand.Parameters.Add("@Verifone", SqlDbType.Int).Value = 0;
                                    myCommand.Parameters.Add("@BKMTech", SqlDbType.Int).Value = 0;
                                    myCommand.Parameters.Add("@CreditCardNone", SqlDbType.Int).Value = 0;
                                    myCommand.Parameters.Add("@BKMTechSerial", SqlDbType.NVarChar, 50).Value = "";
                                    myCommand.Parameters.Add("@BKMTechFlutterBase", SqlDbType.NVarChar, 255).Value = "";
                                    myCommand.Parameters.Add("@Hugin", SqlDbType.Int).Value = 0;

                                    if (Funny_SinglePrint.IsChecked == true)
                                        myCommand.Parameters.Add("@Funny_SinglePrint", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Funny_SinglePrint", SqlDbType.Int).Value = 0;

                                    if (Bio_SinglePrint.IsChecked == true)
                                        myCommand.Parameters.Add("@Bio_SinglePrint", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Bio_SinglePrint", SqlDbType.Int).Value = 0;

                                    if (Phone_SinglePrint.IsChecked == true)
                                        myCommand.Parameters.Add("@Phone_SinglePrint", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Phone_SinglePrint", SqlDbType.Int).Value = 0;

                                    if (Fotoroll_SinglePrint.IsChecked == true)
                                        myCommand.Parameters.Add("@Fotoroll_SinglePrint", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Fotoroll_SinglePrint", SqlDbType.Int).Value = 0;

                                    if (Filmark_SinglePrint.IsChecked == true)
                                        myCommand.Parameters.Add("@Filmark_SinglePrint", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Filmark_SinglePrint", SqlDbType.Int).Value = 0;

                                    if (Postcard_SinglePrint.IsChecked == true)
                                        myCommand.Parameters.Add("@Postcard_SinglePrint", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Postcard_SinglePrint", SqlDbType.Int).Value = 0;

                                    myCommand.Parameters.Add("@TerminalNo", SqlDbType.NVarChar, 255).Value = TerminalNo.Text;

                                    if (VerticalScreen.IsChecked == true)
                                        myCommand.Parameters.Add("@Vertical", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Vertical", SqlDbType.Int).Value = 0;

                                    if (ActiveCampaines.SelectedItems.Contains("Eğlenceli"))
                                        myCommand.Parameters.Add("@FunnyCampain", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@FunnyCampain", SqlDbType.Int).Value = 0;

                                    if (ActiveCampaines.SelectedItems.Contains("Biyometrik"))
                                        myCommand.Parameters.Add("@BioCampain", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@BioCampain", SqlDbType.Int).Value = 0;

                                    if (ActiveCampaines.SelectedItems.Contains("Telefondan Baskı"))
                                        myCommand.Parameters.Add("@PhoneCampain", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@PhoneCampain", SqlDbType.Int).Value = 0;

                                    if (ActiveCampaines.SelectedItems.Contains("Fotoroll"))
                                        myCommand.Parameters.Add("@FotorollCampain", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@FotorollCampain", SqlDbType.Int).Value = 0;

                                    if (ActiveCampaines.SelectedItems.Contains("Filmark"))
                                        myCommand.Parameters.Add("@FilmarkCampain", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@FilmarkCampain", SqlDbType.Int).Value = 0;

                                    if (ActiveCampaines.SelectedItems.Contains("Postcard"))
                                        myCommand.Parameters.Add("@PostcardCampain", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@PostcardCampain", SqlDbType.Int).Value = 0;

                                    if (SuspendActive.IsChecked == true)
                                        myCommand.Parameters.Add("@Suspend", SqlDbType.Int).Value = 1;
                                    else
                                        myCommand.Parameters.Add("@Suspend", SqlDbType.Int).Value = 0;

                                    // UPDATE_DEVICE reports success through this output parameter,
                                    // which is read after ExecuteNonQuery. If the procedure leaves
                                    // it NULL, Convert.ToInt32 throws InvalidCastException, and
                                    // the outer catch shows it.
                                    myCommand.Parameters.Add("@iResult", SqlDbType.TinyInt).Direction = ParameterDirection.Output;

                                    myConnection.Open();
                                    myCommand.ExecuteNonQuery();

                                    // A result above 0 counts as saved. Otherwise an error is
                                    // shown and the method returns, so the group, country,
                                    // document and language updates below are skipped for that
                                    // device.
                                    if (Convert.ToInt32(myCommand.Parameters["@iResult"].Value) > 0)
                                        MessageBox.Show(row["sDevice"].ToString() + " için ayarlar kaydedildi.", "Onay", MessageBoxButton.OK, MessageBoxImage.Information);
                                    else
                                    {
                                        MessageBox.Show(row["sDevice"].ToString() + " için bilgileri kaydedilemedi, lütfen tekrar deneyin.", "Onay", MessageBoxButton.OK, MessageBoxImage.Error);
                                        return;
                                    }

                                    // Runs only after UPDATE_DEVICE succeeds. The country,
                                    // document and language helpers delete by the loaded device's
                                    // iID and insert under this row's iID, so the loaded device
                                    // and DeviceList's selection must be the same device.
                                    UpdateGroup(GroupListChange.SelectedItem.ToString());
                                    UpdateCountries(Convert.ToInt32(row["iID"].ToString()));
                                    UpdateDocuments(Convert.ToInt32(row["iID"].ToString()));
                                    UpdateLanguages(Convert.ToInt32(row["iID"].ToString()));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Asks, after confirmation, for the loaded device to restart by calling UPDATE_RESTART
        /// with its iID. It works on dt_deviceInfo_selected, the last device loaded, not on the
        /// current DeviceList text. A result above 0 means the request was stored, which is the
        /// message shown.
        /// </summary>
        private void RestartClick(object sender, RoutedEventArgs e)
        {
            MessageBoxResult Confirmation = MessageBox.Show(dt_deviceInfo_selected.Rows[0]["sDevice"].ToString() + " için yeniden başlatmayı onaylıyor musun?", "Onay", MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (Confirmation == MessageBoxResult.Yes)
            {
                using (SqlConnection myConnection = new SqlConnection(sConnection))
                {
                    using (SqlCommand myCommand = new SqlCommand("UPDATE_RESTART", myConnection))
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = dt_deviceInfo_selected.Rows[0]["iID"].ToString();

                        myCommand.Parameters.Add("@iResult", SqlDbType.TinyInt).Direction = ParameterDirection.Output;

                        myConnection.Open();
                        myCommand.ExecuteNonQuery();

                        if (Convert.ToInt32(myCommand.Parameters["@iResult"].Value) > 0)
                            MessageBox.Show(dt_deviceInfo_selected.Rows[0]["sDevice"].ToString() + " için yeniden başlatma talimatı gönderildi.\nCihaz 1 dakika içerisinde yeniden başlatılacak.", "Onay", MessageBoxButton.OK, MessageBoxImage.Information);
                        else
                            MessageBox.Show(dt_deviceInfo_selected.Rows[0]["sDevice"].ToString() + " için  yeniden başlatma talimatı gönderilemedi!", "Onay", MessageBoxButton.OK, MessageBoxImage.Error);

                    }
                }
            }
        }

        /// <summary>
        /// Same flow as RestartClick, but through UPDATE_EXE_RESTART, asking for only the device's
        /// program to restart.
        /// </summary>
        private void ExeRestartClick(object sender, RoutedEventArgs e)
        {
            MessageBoxResult Confirmation = MessageBox.Show(dt_deviceInfo_selected.Rows[0]["sDevice"].ToString() + " için exeyi yeniden başlatmayı onaylıyor musun?", "Onay", MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (Confirmation == MessageBoxResult.Yes)
            {
                using (SqlConnection myConnection = new SqlConnection(sConnection))
                {
                    using (SqlCommand myCommand = new SqlCommand("UPDATE_EXE_RESTART", myConnection))
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = dt_deviceInfo_selected.Rows[0]["iID"].ToString();

                        myCommand.Parameters.Add("@iResult", SqlDbType.TinyInt).Direction = ParameterDirection.Output;

                        myConnection.Open();
                        myCommand.ExecuteNonQuery();

                        if (Convert.ToInt32(myCommand.Parameters["@iResult"].Value) > 0)
                            MessageBox.Show(dt_deviceInfo_selected.Rows[0]["sDevice"].ToString() + " için exe yeniden başlatma talimatı gönderildi.\nCihaz 1 dakika içerisinde yeniden başlatılacak.", "Onay", MessageBoxButton.OK, MessageBoxImage.Information);
                        else
                            MessageBox.Show(dt_deviceInfo_selected.Rows[0]["sDevice"].ToString() + " için exe  yeniden başlatma talimatı gönderilemedi!", "Onay", MessageBoxButton.OK, MessageBoxImage.Error);

                    }
                }
            }
        }

        /// <summary>
        /// Index -1 happens while LoadGroups clears the list. Returning there avoids
        /// LoadAllDeviceInfo's unguarded SelectedItem.ToString().
        /// </summary>
        private void DeviceGroupList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DeviceGroupList.SelectedIndex < 0)
                return;

            LoadAllDeviceInfo();
        }

        /// <summary>
        /// Environment.Exit ends the whole process at once, including the update timer and any open
        /// Detail or Excel windows. Closing this window therefore cannot be cancelled and shuts
        /// everything down.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            Environment.Exit(0);
        }

        /// <summary>
        /// Builds the same tiles as LiveDevicePanel, but filters dt_deviceInfo_all by a
        /// case-insensitive substring of sDevice instead of by group. An empty search text matches
        /// every loaded row. The tile code is a copy, so a layout or colour change must be made in
        /// both methods.
        /// </summary>
        private void SearchDevice_TextChanged(object sender, TextChangedEventArgs e)
        {
            LiveDevicePanelUI.Children.Clear();

            foreach (DataRow row in dt_deviceInfo_all.Rows)
            {
                if (row["sDevice"].ToString().ToLower().Contains(SearchDevice.Text.ToLower()))
                {
                    Grid grid = new Grid();

                    grid.MouseLeftButtonUp += Grid_MouseLeftButtonUp;

                    grid.Name = "Grid_" + row["iID"].ToString();
                    grid.Width = 100;
                    grid.Height = 100;
                    grid.Margin = new Thickness(2, 2, 2, 2);

                    RowDefinition rowdefinition1 = new RowDefinition();
                    rowdefinition1.Height = new GridLength(35, GridUnitType.Pixel);

                    RowDefinition rowdefinition2 = new RowDefinition();
                    rowdefinition2.Height = new GridLength(15, GridUnitType.Pixel);

                    RowDefinition rowdefinition3 = new RowDefinition();
                    rowdefinition3.Height = new GridLength(15, GridUnitType.Pixel);

                    RowDefinition rowdefinition4 = new RowDefinition();
                    rowdefinition4.Height = new GridLength(15, GridUnitType.Pixel);

                    RowDefinition rowdefinition5 = new RowDefinition();
                    rowdefinition5.Height = new GridLength(15, GridUnitType.Pixel);

                    grid.RowDefinitions.Add(rowdefinition1);
                    grid.RowDefinitions.Add(rowdefinition2);
                    grid.RowDefinitions.Add(rowdefinition3);
                    grid.RowDefinitions.Add(rowdefinition4);
                    grid.RowDefinitions.Add(rowdefinition5);

                    TextBlock blockName = new TextBlock();
                    blockName.TextWrapping = TextWrapping.Wrap;
                    blockName.Text = row["sDevice"].ToString();
                    blockName.Foreground = Brushes.Black;
                    blockName.HorizontalAlignment = HorizontalAlignment.Center;
                    blockName.VerticalAlignment = VerticalAlignment.Center;
                    blockName.TextAlignment = TextAlignment.Center;

                    Grid.SetRow(blockName, 0);
                    grid.Children.Add(blockName);


                    TextBlock blockDate = new TextBlock();
                    blockDate.Text = Convert.ToDateTime(row["dLastUpdate"]).ToString("dd.MM HH:mm");
                    blockDate.Foreground = Brushes.Black;
                    blockDate.HorizontalAlignment = HorizontalAlignment.Center;
                    blockDate.VerticalAlignment = VerticalAlignment.Center;
                    blockDate.TextAlignment = TextAlignment.Center;

                    Grid.SetRow(blockDate, 1);
                    grid.Children.Add(blockDate);


                    TextBlock blockPaper = new TextBlock();
                    blockPaper.Text = row["sPrinter"].ToString() + ": " + row["iPaperCount"].ToString();
                    blockPaper.Foreground = Brushes.Black;
                    blockPaper.HorizontalAlignment = HorizontalAlignment.Center;
                    blockPaper.VerticalAlignment = VerticalAlignment.Center;
                    blockPaper.TextAlignment = TextAlignment.Center;

                    Grid.SetRow(blockPaper, 2);
                    grid.Children.Add(blockPaper);


                    TextBlock blockProfit = new TextBlock();
                    blockProfit.Text = row["Currency"].ToString() + row["Profit"].ToString();
                    blockProfit.Foreground = Brushes.Black;
                    blockProfit.HorizontalAlignment = HorizontalAlignment.Center;
                    blockProfit.VerticalAlignment = VerticalAlignment.Center;
                    blockProfit.TextAlignment = TextAlignment.Center;

                    Grid.SetRow(blockProfit, 3);
                    grid.Children.Add(blockProfit);

                    TextBlock blockVersion = new TextBlock();
                    blockVersion.Text = row["sVersion"].ToString();
                    blockVersion.Foreground = Brushes.Black;
                    blockVersion.HorizontalAlignment = HorizontalAlignment.Center;
                    blockVersion.VerticalAlignment = VerticalAlignment.Center;
                    blockVersion.TextAlignment = TextAlignment.Center;

                    Grid.SetRow(blockVersion, 4);
                    grid.Children.Add(blockVersion);


                    Button buttonDetail = new Button();

                    buttonDetail.Width = 100;
                    buttonDetail.Height = 35;

                    buttonDetail.HorizontalAlignment = HorizontalAlignment.Center;
                    buttonDetail.VerticalAlignment = VerticalAlignment.Center;

                    buttonDetail.Margin = new Thickness(2, 2, 2, 2);

                    buttonDetail.Name = "Detail_" + row["iID"].ToString();
                    buttonDetail.Content = row["sDevice"].ToString();
                    buttonDetail.Click += Detail_Click;

                    Grid.SetRow(buttonDetail, 0);
                    grid.Children.Add(buttonDetail);

                    Border border = new Border();

                    border.Margin = new Thickness(2, 2, 2, 2);
                    border.BorderThickness = new Thickness(1, 1, 1, 1);
                    border.BorderBrush = Brushes.Black;
                    border.Child = grid;

                    // Same colour rule as the group panel: more than 190 minutes since the last
                    // update gives red, an exact profit text of "0" gives orange, and anything
                    // else gives green.
                    if ((DateTime.Now - Convert.ToDateTime(row["dLastUpdate"])).TotalMinutes - 180 > 10)
                        grid.Background = Brushes.PaleVioletRed;
                    else if (row["Profit"].ToString().Equals("0"))
                        grid.Background = Brushes.Orange;
                    else
                        grid.Background = Brushes.LightGreen;

                    LiveDevicePanelUI.Children.Add(border);
                }
            }
        }

        /// <summary>
        /// Selects the first DeviceList name containing the typed text, ignoring case. Example:
        /// "oth" picks "Booth-12" if it comes first. Selecting it loads that device if
        /// LoadDeviceInfo handles DeviceList's selection. Empty text returns early and leaves the
        /// current selection alone.
        /// </summary>
        private void SearchSingleDevice_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(SearchSingleDevice.Text))
                return;

            foreach (var item in DeviceList.Items)
            {
                if (item.ToString().ToLower().Contains(SearchSingleDevice.Text.ToLower()))
                {
                    DeviceList.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the Active column (position 0) on every country row. The grid shows the change
        /// through DefaultView, and UpdateCountries saves every country on the next save.
        /// </summary>
        private void SelectAllCountries_Checked(object sender, RoutedEventArgs e)
        {
            foreach (DataRow row in dt_countryPrices.Rows)
            {

                row[0] = true;
            }
        }

        /// <summary>
        /// Clears Active on every country row. Saving after this deletes all of the device's
        /// country prices and inserts none.
        /// </summary>
        private void SelectAllCountries_Unchecked(object sender, RoutedEventArgs e)
        {
            foreach (DataRow row in dt_countryPrices.Rows)
            {

                row[0] = false;
            }
        }

        /// <summary>
        /// Copies the value of Bio_1PaperPrice_All into Paper1Price (column 2) of every active
        /// country. Example: 120 entered with countries A and C active sets both to "120" and
        /// leaves the others unchanged.
        /// </summary>
        private void ApplyBio1PaperPriceToSelected(object sender, RoutedEventArgs e)
        {
            foreach (DataRow row in dt_countryPrices.Rows)
            {
                if (Convert.ToBoolean(row[0].ToString()))
                {
                    row[2] = Bio_1PaperPrice_All.Value.ToString();

                }
            }
        }

        /// <summary>
        /// Same as the one-paper version but writes Paper2Price (column 3) from Bio_2PaperPrice_All
        /// on active rows only.
        /// </summary>
        private void ApplyBio2PaperPriceToSelected(object sender, RoutedEventArgs e)
        {
            foreach (DataRow row in dt_countryPrices.Rows)
            {
                if (Convert.ToBoolean(row[0].ToString()))
                {
                    row[3] = Bio_2PaperPrice_All.Value.ToString();

                }
            }
        }

        /// <summary>
        /// Same as the one-paper version but writes Paper3Price (column 4) from Bio_3PaperPrice_All
        /// on active rows only.
        /// </summary>
        private void ApplyBio3PaperPriceToSelected(object sender, RoutedEventArgs e)
        {
            foreach (DataRow row in dt_countryPrices.Rows)
            {
                if (Convert.ToBoolean(row[0].ToString()))
                {
                    row[4] = Bio_3PaperPrice_All.Value.ToString();

                }
            }
        }
    }
}
