/*
 * Connects to a controller through PLCcl, reads and writes single registers, and shows a picture
 * of the machine type chosen on the menu page. The type, folder path, serial, IP, unit and asset
 * numbers and the connection flag live in static fields, so they outlive this page instance and
 * are seen by any new instance after navigation. Connecting must come before Get ID, Get and Set,
 * which each check isConnected first, and the back button refuses to leave while that flag is set.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.Windows.Forms;
using Unitronics.ComDriver;
using MessageBox = System.Windows.MessageBox;

namespace MDLogger.Pages
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : Page
    {
        /// <summary>
        /// Set by MainMenu before navigation; if the page is reached any other way it can be null,
        /// and then no case of the picture switch matches.
        /// </summary>
        public static string sTypeSystem;
        public static string sExcelPath;
        public static string sSNSystem;
        public static string sIPSystem;
        public static string sUnitNo;
        public static string sAssetNo;
        /// <summary>
        /// Static, so a connection made on one MainPage instance still counts as open on a later
        /// one; only btnConnect changes it.
        /// </summary>
        public static bool isConnected;
        public MainPage()
        {
            InitializeComponent();
            // The combo holds OperandTypes values themselves, not strings, so the Get and Set
            // handlers can cast SelectedItem straight back to OperandTypes; any other kind of item
            // would make that cast throw.
            cmbRegistrType.Items.Clear();
            cmbRegistrType.Items.Add(OperandTypes.IntInputRegReadWrite);            
            cmbRegistrType.Items.Add(OperandTypes.BitRegisterRead);
            cmbRegistrType.Items.Add(OperandTypes.Float10ReadWrite);
            ShowPictureSystem();
            
        }

        public void ShowPictureSystem()
        {
            try {
                // Each known type fills the rectangle with its image, loaded relative to the
                // application's site of origin; an unknown or null type leaves the fill as it was,
                // since there is no default case.
                switch (sTypeSystem)
                {
                    case "FlexTC":
                        {
                            var myBrush = new ImageBrush();
                            var image = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resources/Flex.jpg", UriKind.Absolute));
                            myBrush.ImageSource = image;
                            rectSystemPicture.Fill = myBrush;
                            break;
                        }
                    case "MaxTC":
                        {
                            var myBrush = new ImageBrush();
                            var image = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resources/Max.jpg", UriKind.Absolute));
                            myBrush.ImageSource = image;
                            rectSystemPicture.Fill = myBrush;
                            break;
                        }
                    case "PowerPlus":
                        {
                            var myBrush = new ImageBrush();
                            var image = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resources/PowerPlus.jpg", UriKind.Absolute));
                            myBrush.ImageSource = image;
                            rectSystemPicture.Fill = myBrush;
                            break;
                        }
                    case "EcoCool":
                        {
                            var myBrush = new ImageBrush();
                            var image = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resources/Eco.jpg", UriKind.Absolute));
                            myBrush.ImageSource = image;
                            rectSystemPicture.Fill = myBrush;
                            break;
                        }
                    case "EcoDualHead":
                        {
                            var myBrush = new ImageBrush();
                            var image = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resources/EcoDual.jpg", UriKind.Absolute));
                            myBrush.ImageSource = image;
                            rectSystemPicture.Fill = myBrush;
                            break;
                        }
                    case "TopCool":
                        {
                            var myBrush = new ImageBrush();
                            var image = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resources/TopCool.jpg", UriKind.Absolute));
                            myBrush.ImageSource = image;
                            rectSystemPicture.Fill = myBrush;
                            break;
                        }




                }
            }
            catch {

                // Any exception while loading the chosen image falls back to flex.jpg; this
                // fallback has no handler of its own, so a failure here leaves the method and the
                // constructor that called it.
                var myBrush = new ImageBrush();
                var image = new BitmapImage(new Uri("pack://siteoforigin:,,,/Resources/flex.jpg", UriKind.Absolute));
                myBrush.ImageSource = image;
                rectSystemPicture.Fill = myBrush;
            }

        }
      
        private void btnGetID_Click(object sender, RoutedEventArgs e)
        {
            // Register 70 is always read with IntInputRegReadWrite as the unit ID, regardless of
            // the combo selection.
            if (isConnected)
                txtID.Text = PLCcl.PerformRead(70, OperandTypes.IntInputRegReadWrite);
            else MessageBox.Show("Please connect");
        }

        private void btnConnect_Click(object sender, RoutedEventArgs e)
        {
            // Path, IP and serial must be non-empty for either action, Disconnect included; unit
            // and asset numbers may be empty.
            if (txtPath.Text != string.Empty && txtIP.Text != string.Empty && txtSerialSystem.Text !=string.Empty)
                if (btnConnect.Content.ToString() == "Connect")
                {
                    // The button caption doubles as the connection state. Any result from Connect
                    // other than 1 counts as success; on 1 nothing changes and no message is
                    // shown.
                    if (PLCcl.Connect(txtIP.Text) != 1)
                    {
                        btnConnect.Content = "Disconnect";
                        txtIsConnected.Text = "Connected";
                        isConnected = true;
                        // The session values are copied into the statics only on a successful
                        // connect, so they hold the text at that moment, not later edits.
                        sExcelPath = txtPath.Text;
                        sSNSystem = txtSerialSystem.Text;
                        sIPSystem = txtIP.Text;
                        sUnitNo = txtUnitNo.Text;
                        sAssetNo = txtAssetNo.Text;

                    }

                }
                else
                {
                    // Disconnect resets the caption and flag but leaves the copied session values
                    // in the statics.
                    PLCcl.Disconnect();
                    btnConnect.Content = "Connect";
                    txtIsConnected.Text = "Not connected";
                    isConnected = false;

                }

            else
                MessageBox.Show("Please fill in the all fields");
           


        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Going back is allowed only while isConnected is false, so the user must disconnect
            // first; otherwise the message is the only effect.
            if (!isConnected)
                this.NavigationService.Navigate(new Uri("Pages/MainMenu.xaml", UriKind.Relative));
            else
                MessageBox.Show("Before backing to the main menu, please stop the logger and disconnect from the system");
        }

        private void btnGetValue_Click(object sender, RoutedEventArgs e)
        {
            // The IP check is only a field check; the read itself goes over the connection made in
            // btnConnect, whatever txtIP holds now.
            if (txtIP.Text == string.Empty || txtRegistrNumber.Text == string.Empty || cmbRegistrType.SelectedItem ==null || cmbRegistrType.Text == string.Empty)
                    MessageBox.Show("Please set IP & indicator number!!");
                else
            {
                // Text that is not a number from 0 to 65535, for example 70000, gets a message
                // instead of a read.
                if (isConnected)
                {
                    if (ushort.TryParse(txtRegistrNumber.Text, out ushort number))
                        txtGet.Text = PLCcl.PerformRead(number, (OperandTypes)cmbRegistrType.SelectedItem);
                    else
                        MessageBox.Show("Please set an indicator number from 0 to 65535");
                }
                else
                    MessageBox.Show("Please connect");
            }
        }

       

        private void btnSetValue_Click(object sender, RoutedEventArgs e)
        {
            // Same guard as Get, plus a non-empty value to write.
            if (txtIP.Text == string.Empty || txtRegistrNumber.Text == string.Empty || txtSet.Text == string.Empty || cmbRegistrType.SelectedItem ==null || cmbRegistrType.Text == string.Empty)
                MessageBox.Show("Please set IP, value & indicator number!!");
            else
            {
                if (isConnected)
                {
                    // The value goes to PerformWrite as the raw text with the selected operand
                    // type; nothing here checks it against that type.
                    if (ushort.TryParse(txtRegistrNumber.Text, out ushort number))
                        PLCcl.PerformWrite(number, (OperandTypes)cmbRegistrType.SelectedItem, txtSet.Text);
                    else
                        MessageBox.Show("Please set an indicator number from 0 to 65535");
                }
                else
                    MessageBox.Show("Please connect");
            }
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            // The dialog opens at the root of the C: drive each time, not at the previous choice.
            folderBrowserDialog1.SelectedPath = @"C:\";
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Choosing a folder updates sExcelPath right away, even while disconnected;
                    // btnConnect later copies txtPath into it again.
                    sExcelPath = folderBrowserDialog1.SelectedPath;
                    txtPath.Text = sExcelPath;
                    
                }
                catch (UnauthorizedAccessException)
                {
                    System.Windows.Forms.MessageBox.Show("You do not have permissions on the specified directory. \n Please choose another.");
                    sExcelPath = "";
                }
                catch (Exception)
                {
                }
            }
            // Disposed here whether or not a folder was chosen.
            folderBrowserDialog1.Dispose();
        }
    }

}
