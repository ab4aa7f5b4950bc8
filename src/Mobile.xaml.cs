/*
 * Looks up a phone number through a SOAP service. A button click starts an asynchronous call, and
 * the completion handler writes the reply, or a fixed error message, into QueryResult. When the
 * page loads with no network available, it shows a message and navigates back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Net.NetworkInformation;

namespace QuickQuery
{
    public partial class Mobile : PhoneApplicationPage
    {
        

        public Mobile()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // A new proxy is created on each click, so each proxy has one handler attached and
            // answers one request.
            QuickQuery.MobileReference.MobileCodeWSSoapClient proxy = new MobileReference.MobileCodeWSSoapClient();
            proxy.getMobileCodeInfoCompleted += new EventHandler<MobileReference.getMobileCodeInfoCompletedEventArgs>(proxy_getMobileCodeInfoCompleted);
            proxy.getMobileCodeInfoAsync(phoneNumber.Text, "");
            
        }

        void proxy_getMobileCodeInfoCompleted(object sender, MobileReference.getMobileCodeInfoCompletedEventArgs e)
        {
           
            // e.Result may only be read when Error is null, because reading it after a failure
            // throws; a fixed message is shown instead.
            if (e.Error == null)
                QueryResult.Text = e.Result;
            else
                QueryResult.Text = "不好意思，服务出了点小状况。";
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
            
        }
    }
}
