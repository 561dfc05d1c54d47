using App2;
using XFoundationOpen;

namespace CChess.UIDialogs {
    /// <summary>
    /// Interaction logic for AboutDialog.xaml
    /// </summary>
    public partial class AboutDialog : System.Windows.Window {
        public AboutDialog() {
            InitializeComponent();

            this.mLbVersion.Content = XAssemblyInfo.GetEntryAssemblyVersion();
            this.mLbCopyright.Content = $"示例软件版权所有 © 2022 - {DateTime.Today.Year}";
            this.mLbExpireDate.Content = $"此版本将在{BuildInfo.ExpiryDate:yyyy-M-d}过期";
        }

        private void HlVisitHomepage_Click(object sender, System.Windows.RoutedEventArgs e) {
            XWebPages.OpenProductHomepage(EHWaresSystem.ZhuluCChess);
        }

        private void HlVisitBlog_Click(object sender, System.Windows.RoutedEventArgs e) {
            XWebPages.OpenFeedbackPage(EHWaresSystem.ZhuluCChess);
        }

        private void BtnOk_Click(object sender, System.Windows.RoutedEventArgs e) {
            // Setting DialogResult on a dialog opened with ShowDialog closes it, and ShowDialog
            // returns true.
            this.DialogResult = true;
        }
    }
}
