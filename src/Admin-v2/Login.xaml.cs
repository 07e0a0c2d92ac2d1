/*
 * Checks the entered username and password with the CHECK_LOGIN stored procedure in the booth_db
 * database. On success it opens MainWindow with the iID from the first returned row. Empty fields
 * are rejected before any connection is made. The login window hides while the main window is
 * shown modally, so Button_Click returns only after the main window closes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;

namespace Admin_v2
{
    /// <summary>
    /// Interaction logic for Login.xaml
    /// </summary>
    public partial class Login : Window
    {
        /// <summary>
        /// If booth_db is missing from the config, the indexer returns null and reading
        /// ConnectionString throws while the window is being built.
        /// </summary>
        public string sConnection = ConfigurationManager.ConnectionStrings["booth_db"].ConnectionString;
        public Login()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(Username.Text))
            {
                Info.Visibility = Visibility.Visible;
                Info.Content = "Please enter a username";
            }
            else if (string.IsNullOrEmpty(Password.Password))
            {
                Info.Visibility = Visibility.Visible;
                Info.Content = "Please enter a password";
            }
            else
            {
                using (DataTable dt1 = new DataTable())
                {
                    using (SqlConnection sConn = new SqlConnection(sConnection))
                    {
                        using (SqlDataAdapter sDataAdapter = new SqlDataAdapter())
                        {
                            sConn.Open();
                            // Both parameters are typed NVarChar(50), so longer input is cut to 50
                            // characters when it is sent.
                            sDataAdapter.SelectCommand = new SqlCommand("CHECK_LOGIN", sConn);
                            sDataAdapter.SelectCommand.Parameters.Add("@sLogin", SqlDbType.NVarChar, 50).Value = Username.Text;
                            sDataAdapter.SelectCommand.Parameters.Add("@sPassword", SqlDbType.NVarChar, 50).Value = Password.Password;
                            sDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                            sDataAdapter.Fill(dt1);
                        }
                    }
                    // Any returned row counts as a valid login. No rows clears both fields and
                    // shows the error.
                    if (!(dt1.Rows.Count > 0))
                    {
                        Username.Text = "";
                        Password.Password = "";
                        Info.Content = "Invalid username or password";
                        Info.Visibility = Visibility.Visible;
                        return;
                    }
                    // Only iID from the first row is used; Convert.ToInt32 throws if that value is
                    // DBNull.
                    var main = new MainWindow(Convert.ToInt32(dt1.Rows[0]["iID"]));
                    // Once hidden, this window is not shown again by this code after the main
                    // window closes.
                    Hide();
                    main.ShowDialog();
                }
            }
        }
    }
}
