/*
 * Shows the weather for a city. The autocomplete box is filled from the bundled Cities.xml and
 * filtered by substring. On submit, the city name is mapped to its ID through the same file, and
 * that city's JSON page is downloaded asynchronously. The completion handler joins selected
 * weatherinfo fields into one text block or shows an error. On load, a saved "cityname" setting
 * runs the same lookup; with no network, the page goes back instead.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Net.NetworkInformation;

namespace QuickQuery
{
    public partial class Weather : PhoneApplicationPage
    {
        public Weather()
        {
            InitializeComponent();
            // Custom mode makes the box call ItemFilter for each candidate instead of using a
            // built-in rule.
            auto.FilterMode = AutoCompleteFilterMode.Custom;
            auto.Populating += new PopulatingEventHandler(auto_Populating);
            auto.ItemFilter += ItemFilter;
        }

        
        //处理搜素框搜索逻辑
        void auto_Populating(object sender, PopulatingEventArgs e)
        {
            // Cancelling tells the box that items are supplied here, and PopulateComplete then
            // makes it filter and show them; Cities.xml is reread on every populate.
            e.Cancel = true;
            XDocument xDoc = XDocument.Load("Data/Cities.xml");
            var cities = from city in xDoc.Descendants("city")
                         select city.Attribute("Name").Value;
            auto.ItemsSource = cities.ToList();
            auto.PopulateComplete();
        }

        //搜索逻辑
        public bool ItemFilter(string search, object item)
        {
            // This is a case-sensitive substring match against the trimmed input, so spaces typed
            // around a name do not stop it from matching.
            if (item.ToString().Contains(search.Trim()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //搜索结果
        private void submit_Click(object sender, RoutedEventArgs e)
        {
            string cityname = auto.Text.Trim();
            
            //得到城市代码
            string code = getCityCode(cityname);
            //开始发起天气请求
            getWeatherInfo(code);

        }

        //城市名 城市ID mapping
        private string getCityCode(string cityname)
        {
            //得到Cities.xml对应信息
            XDocument xDoc = XDocument.Load("Data/Cities.xml");
            var cities = from city in xDoc.Descendants("city")
                         where city.Attribute("Name").Value == cityname
                         select city.Attribute("ID").Value;
            // Returns null when no city element has exactly this Name.
            return cities.FirstOrDefault();
        }

        //通过城市代码得到城市的天气信息
        private void getWeatherInfo(string code)
        {
            WebClient client = new WebClient();
            // The city ID becomes the page name, so an ID of 12345 requests data/12345.html.
            string uri = "http://m.weather.com.cn/data/" + code + ".html";
            client.DownloadStringAsync(new Uri(uri));
            client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(webClient_DownloadStringCompleted);
            
        }

        void webClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            try
            {
                // Reading e.Result throws when the download failed, so network errors land in the
                // same catch as bad JSON; only a missing page (an unknown city) or bad JSON is
                // reported as an unsupported city.
                JObject result = JObject.Parse(e.Result);
                // If weatherinfo is missing, its indexer returns null and the next lookup throws
                // into the catch; a missing field only casts to null, which is concatenated as
                // empty text.
                string cityname = (string)result["weatherinfo"]["city"];
                string date = (string)result["weatherinfo"]["date_y"];
                string week = (string)result["weatherinfo"]["week"];
                string temperature = (string)result["weatherinfo"]["temp1"];
                string cond = (string)result["weatherinfo"]["weather1"];
                string wind = (string)result["weatherinfo"]["wind1"];
                string index = (string)result["weatherinfo"]["index"];
                string indexDetail = (string)result["weatherinfo"]["index_d"];
                weatherinfo.Text = cityname + "\n" + date + "  " + week + "\n" + temperature + "\n" + cond + "\n" + index + "\n" + indexDetail;
                
            }
            catch (Exception ex)
            {
                // The cast gives null for errors that are not WebExceptions. A WebException with
                // no HTTP response, or with a status other than 404, shows its own message;
                // anything else falls through.
                WebException web = e.Error as WebException;
                HttpWebResponse response = web != null ? web.Response as HttpWebResponse : null;
                if (web != null && (response == null || response.StatusCode != HttpStatusCode.NotFound))
                {
                    weatherinfo.Text = web.Message;
                    return;
                }
                weatherinfo.Text = "您查询的城市没有提供服务。"; 
            }
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            if (!DeviceNetworkInformation.IsNetworkAvailable)
            {
                if (MessageBox.Show("您没有可用的网络。", "确定", MessageBoxButton.OK) == MessageBoxResult.OK)
                {
                    NavigationService.GoBack();
                }
            }
            else
            {
                // A city name saved earlier is looked up and its weather is loaded on entry,
                // without any input from the user.
                IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
                if (settings.Contains("cityname"))
                {
                    string city = settings["cityname"].ToString();
                    getWeatherInfo(getCityCode(city));
                }
            }
        }
    }

    
}
