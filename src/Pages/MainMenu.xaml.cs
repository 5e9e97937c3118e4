/*
 * Lets the user pick a machine type from buttons and opens the main page for it. Each click
 * handler passes a fixed type string to GoToMainPage, which stores it in the static
 * MainPage.sTypeSystem and then navigates to MainPage.xaml.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace MDLogger.Pages
{
    /// <summary>
    /// Interaction logic for MainMenu.xaml
    /// </summary>
    public partial class MainMenu : Page
    {
        public MainMenu()
        {
            InitializeComponent();
        }
        private void GoToMainPage(string smachinetype)
        {
            // The type must be stored before navigating, because the constructor of the page
            // created from the URI reads it to choose its picture.
            MainPage.sTypeSystem = smachinetype;
            this.NavigationService.Navigate(new Uri("Pages/MainPage.xaml", UriKind.Relative));
        }



        private void btnFlex_Click(object sender, RoutedEventArgs e)
        {
            GoToMainPage("FlexTC");
        }

        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            GoToMainPage("MaxTC");
        }

        private void btnPP_Click(object sender, RoutedEventArgs e)
        {
            GoToMainPage("PowerPlus");
        }

        private void btnEco_Click(object sender, RoutedEventArgs e)
        {
            GoToMainPage("EcoCool");
        }

        private void btnEcoDual_Click(object sender, RoutedEventArgs e)
        {
            GoToMainPage("EcoDualHead");
        }

        private void btnTopCool_Click(object sender, RoutedEventArgs e)
        {
            GoToMainPage("TopCool");
        }
    }
}
