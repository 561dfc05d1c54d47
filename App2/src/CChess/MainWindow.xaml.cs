/*
 * Main game window. On its first activation it checks the days left before the build expires, then
 * warns, or closes, and opens the home page. F1 opens the About dialog.
 */
using App2;
using CChess.UIDialogs;
using System.Windows;
using System.Windows.Input;
using XFoundationOpen;
using MessageBox = System.Windows.MessageBox;

namespace CChess;

/// <summary>
/// MainWindow.xaml 的交互逻辑
/// </summary>
public partial class MainWindow : Window {
    private bool mIsFirstAppear = true;

    public MainWindow() {
        this.InitializeComponent();

        this.Title = "逐鹿象棋 v0.8.2024.9";
    }

    protected override void OnActivated(EventArgs e) {
        if (mIsFirstAppear) {
            mIsFirstAppear = false;
            // Holds whole days until expiry. For example, 30 days left shows a warning and opens
            // the home page, while 0 or fewer shows a message, waits two seconds and closes. At
            // 100 or more nothing happens.
            int seconds = (int)(BuildInfo.ExpiryDate - DateTime.Today).TotalDays;
            if (seconds < 100) {
                if (seconds < 1) {
                    MessageBox.Show("您现在使用的版本已经过期，请立即到逐鹿象棋网站下载最新版！", "软件已经过期");
                    Thread.Sleep(2000);
                    this.Close();
                }
                else {
                    MessageBox.Show($"当前版本的逐鹿象棋将在{seconds}天后过期，请尽快到逐鹿象棋网站下载最新版！", "软件即将过期");
                }
                XWebPages.OpenWebPage(ECommonWebPages.CChesHome);
            }
        }
    }

    protected override void OnPreviewKeyDown(KeyEventArgs e) {
        base.OnPreviewKeyDown(e);

        if (e.Key == Key.F1) {
            AboutDialog dlg = new() { Owner = System.Windows.Application.Current.MainWindow };
            dlg.ShowDialog();
            // Marked handled so the F1 press is not processed further.
            e.Handled = true;
        }
    }
}
