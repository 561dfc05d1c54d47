/*
 * WPF user control whose code only loads its XAML layout.
 */
using System.Windows.Controls;

namespace CChess.UIControls;

public partial class PlayHistory : UserControl
{
	public PlayHistory()
	{
		InitializeComponent();
	}
}
