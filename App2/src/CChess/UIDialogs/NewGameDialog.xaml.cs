/*
 * Lets the user pick players, engines, levels, handicap and undo mode for a new game, starting
 * from the saved choice. On OK the picks become an MNewGame, which is saved back into the settings
 * before the dialog closes with a true result.
 */
using App2;
using CChessOpen;
using CChessOpen.Models;
using System.Windows;
using System.Windows.Controls;
using XFoundationOpen;

namespace CChess.UIDialogs;

/// <summary>
/// Interaction logic for NewGameDialog.xaml
/// </summary>
public partial class NewGameDialog : Window {
    private readonly SettingStore mSettingStore = new();
    /// <summary>
    /// Loaded once and saved whole on OK, so settings other than the new game are written back
    /// unchanged.
    /// </summary>
    private readonly MCChessSetting mSetting;

    /// <summary>
    /// Set when OK closes the dialog.
    /// </summary>
    public MNewGame NewGameModel { get; private set; }

    /// <summary>
    /// Opens with the last choice. The engine lists fill the level lists through their selection.
    /// </summary>
    public NewGameDialog() {
        this.InitializeComponent();

        this.mSetting = this.mSettingStore.Load();
        MNewGame newGame = this.mSetting.NewGame;
        this.Fill(this.mCbRedPlayer, XEnum.ToList<EPlayerType>(), newGame.RedIsHuman ? EPlayerType.Human : EPlayerType.Engine);
        this.Fill(this.mCbRedEngine, XEnum.ToList<ECChessEngineType>(), newGame.RedEngineType);
        // The engine box is filled first because its selection fills this level list, and setting
        // the level before that would leave it no list to pick from.
        this.mCbRedLevel.SelectedValue = newGame.RedEngineLevel;
        this.Fill(this.mCbBlackPlayer, XEnum.ToList<EPlayerType>(), newGame.BlackIsHuman ? EPlayerType.Human : EPlayerType.Engine);
        this.Fill(this.mCbBlackEngine, XEnum.ToList<ECChessEngineType>(), newGame.BlackEngineType);
        this.mCbBlackLevel.SelectedValue = newGame.BlackEngineLevel;
        this.Fill(this.mCbHandicap, XEnum.ToList<EHandicapType>(), newGame.HandicapType);
        this.Fill(this.mCbUndoMode, XEnum.ToList<EUndoMode>(), newGame.UndoMode);
    }

    private void Fill(ComboBox comboBox, System.Collections.IEnumerable items, object value) {
        comboBox.ItemsSource = items;
        comboBox.SelectedValue = value;
    }

    private void CbEngine_SelectionChanged(object sender, SelectionChangedEventArgs e) {
        // Any sender other than the red engine box is taken as the black one.
        ComboBox levelBox = sender == this.mCbRedEngine ? this.mCbRedLevel : this.mCbBlackLevel;
        // The level is read before the list is replaced and set again afterwards, so a level that
        // the new engine also offers stays chosen.
        object level = levelBox.SelectedValue;
        levelBox.ItemsSource = EngineLevelCatalog.GetEngineLevels((ECChessEngineType)((ComboBox)sender).SelectedValue);
        levelBox.SelectedValue = level;
    }

    private void BtnOk_Click(object sender, RoutedEventArgs e) {
        // An empty level box gives EEngineLevel.Unknown, but the other boxes are unboxed directly
        // and throw if nothing is selected.
        this.NewGameModel = new MNewGame() {
            RedIsHuman = (EPlayerType)this.mCbRedPlayer.SelectedValue == EPlayerType.Human,
            RedEngineType = (ECChessEngineType)this.mCbRedEngine.SelectedValue,
            RedEngineLevel = (EEngineLevel)(this.mCbRedLevel.SelectedValue ?? EEngineLevel.Unknown),
            BlackIsHuman = (EPlayerType)this.mCbBlackPlayer.SelectedValue == EPlayerType.Human,
            BlackEngineType = (ECChessEngineType)this.mCbBlackEngine.SelectedValue,
            BlackEngineLevel = (EEngineLevel)(this.mCbBlackLevel.SelectedValue ?? EEngineLevel.Unknown),
            HandicapType = (EHandicapType)this.mCbHandicap.SelectedValue,
            UndoMode = (EUndoMode)this.mCbUndoMode.SelectedValue,
        };
        this.mSetting.NewGame = this.NewGameModel;
        this.mSettingStore.Save(this.mSetting);
        // Setting DialogResult closes the dialog and makes ShowDialog return true.
        this.DialogResult = true;
    }
}
