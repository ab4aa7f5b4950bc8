/*
 * Lets the user pick a city name in an autocomplete box and stores the typed text in the
 * application's isolated storage settings under "cityname" before navigating back. Each time the
 * box asks for suggestions, the city names are reloaded from the Name attributes in
 * Data/Cities.xml. A custom filter then narrows them.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;

namespace QuickQuery
{
    public partial class Choose : PhoneApplicationPage
    {

        public Choose()
        {
            InitializeComponent();

            // Custom mode makes the box use ItemFilter below instead of a built-in filter.
            auto.FilterMode = AutoCompleteFilterMode.Custom;
            auto.Populating += auto_Populating;
            auto.ItemFilter += ItemFilter;
        }

        void auto_Populating(object sender, PopulatingEventArgs e)
        {
            // Cancelling makes the box wait for the PopulateComplete call below instead of
            // finishing population on its own.
            e.Cancel = true;
            XDocument xDoc = XDocument.Load("Data/Cities.xml");
            var cities = from city in xDoc.Descendants("city") select city.Attribute("Name").Value;

            auto.ItemsSource = cities.ToList();
            auto.PopulateComplete();
        }
        public bool ItemFilter(string search, Object item)
        {
            // The match is a case-sensitive substring test on the trimmed search text, so "ork"
            // matches "New York" but "york" does not.
            if (item.ToString().Contains(search.Trim()))
            {
                return true;
            }
            else return false;

        }
        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            IsolatedStorageSettings isoSettings = IsolatedStorageSettings.ApplicationSettings;
            // An existing key is overwritten through the indexer, and Add is used only when the
            // key is absent.
            if (isoSettings.Contains("cityname"))
                isoSettings["cityname"] = auto.Text.Trim();
            else
                isoSettings.Add("cityname", auto.Text.Trim());
            NavigationService.GoBack();
        }
    }
}
