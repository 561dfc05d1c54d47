/*
 * Opens the program session, engine factory and playout hub, and starts a game if none exists. It
 * then creates the resource locator and sound player and runs the main window inside those scopes.
 */
using App2;
using AiPlayers;
using XFoundationOpen;

[assembly: System.Reflection.AssemblyVersion(BuildInfo.Version)]

namespace CChess;

/// <summary>
/// App.xaml 的交互逻辑
/// </summary>
public partial class App : System.Windows.Application {
    protected override void OnStartup(System.Windows.StartupEventArgs e) {
        base.OnStartup(e);
        System.Threading.Thread.Sleep(1900);
    }

    [System.STAThread]
    public static int Main() {
        try {
            using (new ProgramSession(EHWaresSystem.ZhuluCChess, EProgramType.WindowsDesktopApplication, 20, 10)) {
                new UcciEngineFactory();

                using (new PlayoutHub()) {
                    if (PlayoutHub.GetInstance().GetPlayoutCount() < 1) {
                        PlayoutHub.GetInstance().StartNewGame(null);
                    }

                    // Must come before any sound loads, since its constructor registers the
                    // IAssetProvider that SoundEffectPlayer reads.
                    new ResourceLocator();
                    new SoundEffectPlayer();

                    App app = new();
                    MainWindow window = new();
                    app.Run(window);
                }
            }
        }
        catch (Exception ex) {
            System.Windows.MessageBox.Show("非常抱歉，出现了未预料的异常：" + ex.Message, "系统出错");
            return -1;
        }
        finally {
            EngineManager.Instance.Dispose();
        }

        return 0;
    }
}
