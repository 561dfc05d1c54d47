/*
 * Toolbar control whose image buttons carry an EUICommand name in their Tag. The constructor turns
 * each tag into the command's text as a tooltip. A mouse-down parses the tag back into a command,
 * runs any dialog or web page it needs, and forwards the command with its parameter to the
 * PlayoutHub.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AiPlayers;
using CChess.UIDialogs;
using CChessOpen;
using XFoundationOpen;

namespace CChess.UIControls;

public partial class Header : UserControl
{
	public Header()
	{
		InitializeComponent();

		// 更新提示信息
		_ = XEnum.ToDictionary(CChessOpen.EUICommand.Setup);
		foreach (object _item in ButtonPanel.Children)
		{
			// Non-Image children and tags that do not parse as a command are skipped and keep no
			// tooltip.
			if (_item is Image _imgButton
				&& XEnum.TryParse<EUICommand>(GetButtonTag(_item), out EUICommand _command))
			{
				_imgButton.ToolTip = XEnum.GetText(_command);
			}
		}
	}

	/// <summary>
	/// Falls back to an empty string when the sender is not an Image or has no Tag, so TryParse
	/// fails and the click is ignored.
	/// </summary>
	private string GetButtonTag(object imgButton) => (imgButton as Image)?.Tag?.ToString() ?? string.Empty;

	private void OnButtonMouseDown(object sender, MouseButtonEventArgs e)
	{
		// Plain placeholder parameter; only NewGame replaces it, with the dialog's model.
		object _eParam = new();
		if (!XEnum.TryParse<EUICommand>(GetButtonTag(sender), out EUICommand _command)) return;

		switch (_command)
		{
			case EUICommand.NewGame:
				NewGameDialog _newGameDialog = new()
				{
					Owner = Application.Current.MainWindow,
				};
				// ShowDialog gives null or false on cancel, and returning here keeps NewGame from
				// reaching the hub.
				if (!(_newGameDialog.ShowDialog() ?? false)) return;
				_eParam = _newGameDialog.NewGameModel;
				break;
			// Matches every command valued strictly between NewGame and About; these show a notice
			// but are still forwarded below.
			case > EUICommand.NewGame and < EUICommand.About:
				MessageBox.Show("您现在使用的是早期预览版，暂不支持此功能，敬请期待更新版");
				break;
			case EUICommand.About:
				AboutDialog _aboutDialog = new()
				{
					Owner = Application.Current.MainWindow,
				};
				_ = _aboutDialog.ShowDialog();
				break;
			case EUICommand.Homepage:
				XWebPages.OpenProductHomepage(EHWaresSystem.ZhuluCChess);
				break;
			case EUICommand.Feedback:
				XWebPages.OpenWebPage(ECommonWebPages.BelvoTorFeedback);
				break;
			default:
				break;
		}
		// Every parsed command gets here except a cancelled NewGame, including About, Homepage and
		// Feedback.
		PlayoutHub.GetInstance().HandleCommand(_command, _eParam);
	}
}
