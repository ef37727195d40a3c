/*
 * Drives the whole game through the console player, one test for each job: starting through the
 * splash and load scenes into the menu, the menu panels, each of the three modes from Ready-Go to
 * game over, pausing, the debug overlay, the menu background and the HUD panels. Every test begins
 * from the state that PlayerTest sets up, with no saved keys, and it moves only by typed click,
 * key, gui and wait commands. Assertions read the results back from scene objects, from
 * PlayerPrefs and from the printed output.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>One test a job, through the scenes and the player's commands.</summary>
public class GameTests : PlayerTest {
    /// <summary>
    /// Number of pieces for each bowl sprite family, keyed by the sprite name without its two-digit
    /// frame suffix.
    /// </summary>
    private static readonly Dictionary<string, int> piezas = new Dictionary<string, int> {
        { "Albondigas_", 4 }, { "Arroz_", 3 }, { "Coles_", 3 }, { "Muslitos_", 5 }, { "Pescado_", 6 }, { "Pollo_", 5 }
    };

    /// <summary>
    /// Looks up how many pieces the bowl's current dish has. A sprite such as "Pollo_01" loses its
    /// last two characters to become "Pollo_", which maps to 5. A bowl showing "Cuenco_Vacio" has
    /// no entry and would throw.
    /// </summary>
    private static int Piezas(string cuenco) {
        string sprite = Sprite(cuenco);
        return piezas[sprite.Substring(0, sprite.Length - 2)];
    }

    [Fact]
    public void StartLoadsSavedSettingsThenGoesThroughLoadSceneToTheMainPanel() {
        // The keys are saved before Start so that the game has to load them. IsMusic is left
        // unset, and the assertion below shows that it defaults to on.
        PlayerPrefsX.SetBool("IsSound", false);
        PlayerPrefs.SetInt("Best_Free", 12);
        PlayerPrefs.SetFloat("Best_Cake", 83250f);
        PlayerPrefs.SetInt("Played_Multi", 3);
        StartToMenu();
        Assert.False(Game.IsSound);
        Assert.True(Game.IsMusic);
        Assert.Equal(12, Game.BestFree);
        Assert.Equal(83250f, Game.BestCake);
        Assert.Equal(3, Game.PlayedMulti);
        // Carriage returns are stripped so the expected newlines match whatever line endings the
        // console writer uses.
        Assert.Contains("scene: SplashScene\n", output.ToString().Replace("\r", ""));
        Assert.Contains("scene: LoadScene\nscene: MenuScene\n", output.ToString().Replace("\r", ""));
        Assert.True(Shown("Main") && Shown("Play"));
        Assert.Equal(Structs.GameState.MainMenu, Game.GameState);
    }

    [Fact]
    public void MainPanelSwitchesSoundAndMusicAndPlayOpensSelectMode() {
        StartToMenu();
        // Each click stores the new setting at once, so the saved keys are already off before the
        // game is read again.
        Run("click Sound", "click Music");
        Assert.False(PlayerPrefsX.GetBool("IsSound", true));
        Assert.False(PlayerPrefsX.GetBool("IsMusic", true));
        Assert.Equal("Sonido OFF", Sprite("Sound"));
        Assert.Equal("Musica OFF", Sprite("Music"));
        Run("click Sound");
        Assert.True(Game.IsSound);
        Assert.Equal("Sonido ON", Sprite("Sound"));
        // The wait lets the panel transition finish before the panels are checked.
        Run("click Play", "wait 1.1");
        Assert.True(Shown("SelectMode"));
        Assert.False(Shown("Main"));
    }

    [Fact]
    public void EscapeGoesBackFromHowToToSelectModeToMain() {
        StartToSelectMode();
        Run("click Free", "click Continue", "wait 1.1");
        Assert.True(Shown("HowTo"));
        Run("key Escape", "wait 1.1");
        Assert.True(Shown("SelectMode"));
        Run("key Escape", "wait 1.1");
        Assert.True(Shown("Main"));
        Assert.False(Host.quit);

        // A PanelMenu value that is set before the menu starts makes the menu open on that panel
        // instead of Main.
        Game.PanelMenu = "SelectMode";
        StartToMenu();
        Assert.True(Shown("SelectMode"));
        Assert.False(Shown("Main"));
    }

    [Fact]
    public void SelectModeShowsEachModesFiguresAndGoLoadsTheMode() {
        PlayerPrefs.SetInt("Best_Free", 9);
        PlayerPrefs.SetInt("Played_Free", 4);
        PlayerPrefs.SetFloat("Best_Cake", 83250f);
        PlayerPrefs.SetInt("Played_Cake", 2);
        // With multiplayer still locked, its button shows the OFF sprite and clicking it shows no
        // figures.
        PlayerPrefsX.SetBool("IsMulti", false);
        StartToSelectMode();
        Assert.Equal("Boton_Multiplayer OFF", Sprite("Multi"));
        Assert.False(Shown("Continue"));
        Run("click Multi");
        Assert.False(Shown("Puntos"));
        Game.IsMulti = true;
        Run("click Multi");
        Assert.Equal(new[] { false, true, false }, new[] { Shown("Puntos1"), Shown("Puntos2"), Shown("Puntos3") });
        Run("click Free");
        // For Free, Puntos1 shows the best score and Puntos3 shows the play count.
        Assert.Equal(new[] { "9", "0", "4" }, new[] { Label("Puntos1"), Label("Puntos2"), Label("Puntos3") });
        Run("click Cake");
        Assert.Equal("Panel_The cake", Sprite("FondoPuntos"));
        // Best_Cake is held in milliseconds, so 83250 is shown as 1 minute and 23.250 seconds.
        Assert.Equal(new[] { "00:01:23.250", "0", "2" }, new[] { Label("Puntos1"), Label("Puntos2"), Label("Puntos3") });
        Run("click Continue", "wait 1.1");
        Assert.Equal("HowTo_Cake", Get<UITexture>("HowToImage").mainTexture.name);
        Run("click Go", "wait 1.1");
        // Go passes through LoadScene first, and the mode's own scene arrives after one more
        // second.
        Assert.Equal("LoadScene", Application.loadedLevelName);
        Run("wait 1");
        Assert.Equal("GameCake", Application.loadedLevelName);
    }

    [Fact]
    public void PlayBeginsFourSecondsAfterTheModeLoadsAndTapsBeforeAreIgnored() {
        StartMode("Cake");
        // The eight taps come before play starts, so the cake is still on its first frame after
        // them.
        Run("click Tarta 8", "wait 2.8");
        Assert.Equal("Tarta_00", Sprite("Tarta"));
        Assert.True(Shown("Go"));
        Assert.Equal(Structs.GameState.ReadyGo, Game.GameState);
        Run("wait 1");
        Assert.Equal(Structs.GameState.Play, Game.GameState);
        Assert.False(Shown("ReadyGo"));
    }

    [Fact]
    public void FreeBuffetEmptiesBowlsRingsTheBellAndEndsWithTheCount() {
        PlayerPrefsX.SetBool("IsMulti", false);
        PlayMode("Free");
        Run("click Cuenco1 2");
        Assert.EndsWith("_01", Sprite("Cuenco1"));
        Run("click Cuenco1");
        Assert.EndsWith("_02", Sprite("Cuenco1"));
        Assert.False(Shown("Campana"));
        // A bowl empties after Piezas × 3 taps in total. Cuenco1 has already had 3, so for a dish
        // of 5 pieces this adds 12 more, 15 in all. Cuenco2 gets 3 taps so that the bell can be
        // seen to leave it as it is.
        Run("click Cuenco2 3", "click Cuenco1 " + (Piezas("Cuenco1") * 3 - 3));
        Assert.Equal("Cuenco_Vacio", Sprite("Cuenco1"));
        Assert.Equal("1", Label("Peso"));
        Run("click Cuenco1 3");
        // Taps on a bowl that is already empty do not add to Peso.
        Assert.Equal("1", Label("Peso"));
        Assert.True(Shown("Campana"));
        Run("click Campana");
        Assert.EndsWith("_01", Sprite("Cuenco1"));
        Assert.EndsWith("_02", Sprite("Cuenco2"));
        Run("wait 1.1");
        Assert.False(Shown("Campana"));

        // The round lasts 90 seconds, the "01:30" that the timer starts from.
        Run("wait 90");
        Assert.Equal(Structs.GameState.GameOver, Game.GameState);
        Assert.Equal("1", Label("Puntos"));
        Assert.Equal(1, PlayerPrefs.GetInt("Best_Free", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("Played_Free", 0));
        // Finishing a Free round unlocks multiplayer, even though it was saved as locked before
        // the game.
        Assert.True(PlayerPrefsX.GetBool("IsMulti"));
        Assert.Contains("GooglePlayManager.submitScore leaderboard_free 1", output.ToString());
    }

    [Fact]
    public void RaceGoesToTheFirstToFinishTheDish() {
        PlayerPrefsX.SetBool("IsCake", false);
        PlayMode("Multi");
        Run("click Comida1 40", "click Comida2 10");
        // Each bar fills by taps / 78, so 40 taps give about 0.513.
        Assert.Equal(40 / 78f, Get<UISlider>("Barra1").value, 4);
        Assert.Equal(10 / 78f, Get<UISlider>("Barra2").value, 4);
        Assert.Equal("ComidaMulti_03", Sprite("Comida2"));
        Run("click Comida2 68");
        // Player 2 reaches 10 + 68 = 78 taps first and wins.
        Assert.Equal("Player2 WIN!", Label("Puntos"));
        Assert.Equal(1f, Get<UISlider>("Barra2").value);
        Run("click Comida1 38");
        // After the win, Player 1's further taps no longer move its bar.
        Assert.Equal(40 / 78f, Get<UISlider>("Barra1").value, 4);
        Assert.Equal(1, PlayerPrefs.GetInt("Played_Multi", 0));
        // Playing a Multi round unlocks the Cake mode.
        Assert.True(PlayerPrefsX.GetBool("IsCake"));
    }

    [Fact]
    public void CakeEndsAfter152TapsAndKeepsOnlyTheLowerBestTime() {
        PlayMode("Cake");
        Run("click Tarta 4");
        Assert.Equal("Tarta_01", Sprite("Tarta"));
        // After 4 + 147 = 151 taps the round is still in play. The 152nd tap ends it.
        Run("click Tarta 147");
        Assert.Equal(Structs.GameState.Play, Game.GameState);
        Run("click Tarta");
        Assert.Equal(Structs.GameState.GameOver, Game.GameState);
        Assert.Equal(Label("Tiempo"), Label("Puntos"));
        Assert.StartsWith("00:00:05.", Label("Puntos"));
        float best = PlayerPrefs.GetFloat("Best_Cake", 0f);
        // The first finished round always sets the best time, because no earlier best is saved.
        Assert.Equal(Game.CakeManager.Tiempo, best);

        // The waits cover the reload, Ready-Go and one extra second, so the second round's 152
        // taps finish with a later time that must not replace the best.
        Run("click GameOverPlay", "wait 3.1", "wait 4.1", "wait 1", "click Tarta 152");
        Assert.Equal(Structs.GameState.GameOver, Game.GameState);
        Assert.Equal(best, PlayerPrefs.GetFloat("Best_Cake", 0f));
        Assert.Equal(2, PlayerPrefs.GetInt("Played_Cake", 0));
    }

    [Fact]
    public void EscapePausesAndThePausePanelContinuesRestartsOrGoesToTheMenu() {
        PlayMode("Free");
        Run("key Escape");
        Assert.Equal(Structs.GameState.Pause, Game.GameState);
        string tiempo = Label("Tiempo");
        Run("wait 2");
        // While paused, the timer label stays frozen.
        Assert.Equal(tiempo, Label("Tiempo"));
        Run("click Continue", "wait 2");
        Assert.Equal(Structs.GameState.Play, Game.GameState);
        Assert.NotEqual(tiempo, Label("Tiempo"));

        Run("key Escape", "click Restart", "wait 2.1");
        Assert.Equal("GameFree", Application.loadedLevelName);
        // Restart reloads the scene, and the timer starts again from its full 90 seconds.
        Assert.Equal("01:30", Label("Tiempo"));
        Run("wait 4.1", "click PauseButton", "click Menu", "wait 2.1");
        Assert.Equal("MenuScene", Application.loadedLevelName);
        // Leaving a game through the pause menu returns to the menu with SelectMode open, not
        // Main.
        Assert.True(Shown("SelectMode"));
    }

    [Fact]
    public void GameOverPlaysTheSameModeAgainOrGoesToTheMenu() {
        PlayMode("Multi");
        // 78 taps end the race at once, so the game-over buttons can be clicked straight away.
        Run("click Comida1 78", "click GameOverPlay", "wait 2.1");
        Assert.Equal("GameMulti", Application.loadedLevelName);
        Assert.Equal(Structs.GameState.ReadyGo, Game.GameState);
        Run("wait 4.1", "click Comida1 78", "click GameOverMenu", "wait 2.1");
        Assert.Equal("MenuScene", Application.loadedLevelName);
        Assert.True(Shown("SelectMode"));
    }

    [Fact]
    public void DebugOverlayResetsSavedKeysInTheMenuAndTogglesThePanelInAGame() {
        StartToMenu();
        Run("click Sound");
        Assert.True(PlayerPrefs.HasKey("IsSound"));
        // The Menu debug command turns debug on, and Reset deletes the saved keys, IsSound among
        // them.
        Run("gui Debug Menu", "gui Reset");
        Assert.True(Game.DebugGame);
        Assert.False(PlayerPrefs.HasKey("IsSound"));

        Run("click Play", "wait 1.1", "click Free", "click Continue", "wait 1.1", "click Go", "wait 2.1");
        Assert.Equal("GameFree", Application.loadedLevelName);
        // In a game, each Debug command toggles the debug panel.
        Run("gui Debug");
        Assert.True(Shown("DebugPanel"));
        Run("gui Debug");
        Assert.False(Shown("DebugPanel"));
    }

    [Fact]
    public void MenuBackgroundChangesEveryPeriodAndWraps() {
        // Player.Start is run with no wait to the menu, so the times count from the very start.
        Player.Start();
        Run("wait 4.2");
        Assert.Equal("Fondo1", Get<UITexture>("Background").mainTexture.name);
        Run("wait 5.1");
        Assert.Equal("Fondo2", Get<UITexture>("Background").mainTexture.name);
        // 10.2 seconds covers two more changes, and the first background is back, so the sequence
        // wraps.
        Run("wait 10.2");
        Assert.Equal("Fondo1", Get<UITexture>("Background").mainTexture.name);
    }

    [Fact]
    public void HudDirectorShowsAtMostOneOfItsPanels() {
        // A bare HUD whose three panels are plain objects, so only the director's own switching is
        // tested.
        GameplayHUDDirector hud = new GameObject("HUD", typeof(GameplayHUDDirector)).GetComponent<GameplayHUDDirector>();
        hud.PausePanel = new GameObject("PausePanel");
        hud.GameOverPanel = new GameObject("GameOverPanel");
        hud.EndedPanel = new GameObject("EndedPanel");
        hud.OnPause();
        Assert.Equal(new[] { true, false, false }, new[] { hud.PausePanel.activeSelf, hud.GameOverPanel.activeSelf, hud.EndedPanel.activeSelf });
        hud.OnGameEnded();
        Assert.Equal(new[] { false, false, true }, new[] { hud.PausePanel.activeSelf, hud.GameOverPanel.activeSelf, hud.EndedPanel.activeSelf });
        // A name matching none of the panels hides all three.
        hud.ActivatePanel("None");
        Assert.Equal(new[] { false, false, false }, new[] { hud.PausePanel.activeSelf, hud.GameOverPanel.activeSelf, hud.EndedPanel.activeSelf });
    }

    [Fact]
    public void LoteryAtOneHundredIsAlwaysTrueAndBelowZeroNever() {
        // Lotery is random, so each bound is checked many times: 100 must always win and a
        // negative chance must never win.
        for (int i = 0; i < 1000; i++) {
            Assert.True(Game.Lotery(100f));
            Assert.False(Game.Lotery(-1f));
        }
    }
}
