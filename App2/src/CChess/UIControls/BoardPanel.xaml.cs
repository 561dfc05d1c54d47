/*
 * Shows the current playout's board: every redraw loads the shared layout with that playout's
 * board, last move and orientation, then has the renderer paint through a SkiaSharp surface
 * straight into the WriteableBitmap's back buffer. Resizes, clicks and playout events all end in
 * Redraw, and events from engine threads are first moved to the UI thread.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using AiPlayers;
using App2;
using CChess.UIDialogs;
using CChessOpen.Models;
using CChessShared.ClientCore;
using SkiaSharp;
using XFoundation.Gui;

namespace CChess.UIControls;

/// <summary>
/// The toolbar on top, the board below it and the play history at its right. The board is drawn
/// with SkiaSharp into a WriteableBitmap at one pixel per device-independent unit.
/// </summary>
public partial class BoardPanel : UserControl, IPlayoutListener
{
	private readonly BoardRenderer mRenderer = new();
	private readonly BoardLayout mLayout = new();
	private WriteableBitmap mBitmap;

	public BoardPanel()
	{
		InitializeComponent();

		PlayoutHub.GetInstance().AddObserver(this);
	}

	private void Redraw()
	{
		Playout _playout = PlayoutHub.GetInstance().GetCurrentPlayout();
		int _width = (int)mBoardArea.ActualWidth;
		int _height = (int)mBoardArea.ActualHeight;
		// Before layout the area has no size, and without a playout there is nothing to draw.
		if (_playout == null || _width < 1 || _height < 1) return;

		// A bitmap's pixel size is fixed, so a new one is made and attached to the image only when
		// the area's size changes.
		if (mBitmap == null || mBitmap.PixelWidth != _width || mBitmap.PixelHeight != _height)
		{
			mBitmap = new WriteableBitmap(_width, _height, 96, 96, PixelFormats.Pbgra32, null);
			mBoardImage.Source = mBitmap;
		}

		mBitmap.Lock();
		// Premultiplied Bgra8888 is the same layout as Pbgra32, and the stride is passed so that
		// Skia writes each row where WPF reads it.
		SKImageInfo _info = new(_width, _height, SKColorType.Bgra8888, SKAlphaType.Premul);
		using (SKSurface _surface = SKSurface.Create(_info, mBitmap.BackBuffer, mBitmap.BackBufferStride))
		{
			mLayout.Board = _playout.GetBoard();
			mLayout.PendingMove = _playout.GetLastMove();
			mLayout.Orientation = _playout.GetBoardOrientation();
			mLayout.AvailableWidth = _width;
			mLayout.AvailableHeight = _height;
			mLayout.Canvas = _surface.Canvas;
			mRenderer.Render(mLayout);
			_surface.Canvas.Flush();
		}
		mBitmap.AddDirtyRect(new Int32Rect(0, 0, _width, _height));
		mBitmap.Unlock();
	}

	private void OnBoardAreaSizeChanged(object sender, SizeChangedEventArgs e) => Redraw();

	private void OnBoardAreaMouseDown(object sender, MouseButtonEventArgs e)
	{
		Point _point = e.GetPosition(mBoardImage);
		// The layout still holds the size and orientation of the last redraw, which is what is on
		// screen, so it can map the click to a board position.
		MChessPosition _position = mLayout.PointToPosition((float)_point.X, (float)_point.Y);
		PlayoutHub.GetInstance().ForwardBoardClick(_position);
		Redraw();
	}

	// Playout events come on engine threads; those of a playout that is not the current one are
	// ignored.
	public void OnNewPlayout(Playout playout)
	{
		if (playout != PlayoutHub.GetInstance().GetCurrentPlayout()) return;
		this.InvokeAction(Redraw);
	}

	public void OnPutPiece(Playout playout, MMoveChess move)
	{
		if (playout != PlayoutHub.GetInstance().GetCurrentPlayout()) return;
		this.InvokeAction(() =>
		{
			Redraw();
			if (move.IsGameOver)
			{
				GameOverDialog _gameOverDialog = new(playout)
				{
					Owner = Application.Current.MainWindow,
				};
				_gameOverDialog.Show();
			}
		});
	}
}
