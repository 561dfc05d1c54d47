/*
 * Shows the outcome of a playout as text and closes itself after a one-minute countdown driven by
 * a DispatcherTimer on the UI thread.
 */
using CChessOpen;
using CChessShared.ClientCore;
using System.Windows;
using System.Windows.Threading;
using XFoundationOpen;

namespace CChess.UIDialogs;

/// <summary>
/// Interaction logic for GameOverDialog.xaml
/// </summary>
public partial class GameOverDialog : Window {
    private DispatcherTimer mTimer;
    private int mSeconds = 60;

    public GameOverDialog(Playout playout) {
        this.InitializeComponent();

        this.eLabel.Visibility = Visibility.Collapsed;
        EPlayoutStatus playoutStatus = playout.GetStatus();

        if (playoutStatus == EPlayoutStatus.Draw) {
            this.mNotice.Content = "和棋";
        }
        else if (playoutStatus == EPlayoutStatus.RedWin) {
            this.mNotice.Content = "红棋获胜";
        }
        else if (playoutStatus == EPlayoutStatus.BlackGiveup) {
            this.mNotice.Content = "黑棋认输，红棋获胜";
        }
        else if (playoutStatus == EPlayoutStatus.BlackWin) {
            this.mNotice.Content = "黑棋获胜";
        }
        else if (playoutStatus == EPlayoutStatus.RedGiveup) {
            this.mNotice.Content = "红棋认输，黑棋获胜";
        }
        else {
            this.mNotice.Content = string.Empty;
        }

        this.mTimer = new();
        this.mTimer.Interval = TimeSpan.FromSeconds(1);
        this.mTimer.Tick += this.Timer_Tick;
        this.mTimer.Start();
        // Stopped when the dialog closes, on its own or by the user.
        this.Closed += (sender, e) => this.mTimer.Stop();
    }

    /// <summary>
    /// Counts down before checking, so the label reads 59 after the first tick, and the sixtieth
    /// tick brings the count to 0 and calls Close. The label is still updated after Close is
    /// called.
    /// </summary>
    private void Timer_Tick(object? sender, EventArgs e) {
        this.mSeconds--;
        if (this.mSeconds < 1) {
            this.Close();
        }
        this.mLbSeondsClose.Content = $"此对话框将在{this.mSeconds}秒后自动关闭...";
    }
}
