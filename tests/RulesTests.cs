/*
 * Checks the smaller rules that the game tests build on: which Sumo arm animates for each bowl or
 * cake tap, when the bell lights and ignores taps, and how the SoundManager hands out its sixteen
 * channels. The Sumo and bell tests run inside a Free game. The sound test uses the shared
 * SoundManager instance, so it first stops every channel to start from a known state.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RulesTests : PlayerTest {
    /// <summary>
    /// The first call for a bowl goes to arm A and the second to arm B. While both arms are busy,
    /// further calls change only the body. After half a second both arms go back to neutral.
    /// </summary>
    [Fact]
    public void SumoPicksAFreeArmForEachBowlAndOnlyTheBodyMovesWhenNoneIs() {
        PlayMode("Free");
        Sumo sumo = Game.FreeManager.Sumo;
        sumo.AnimarComer(2);
        sumo.AnimarComer(2);
        Assert.Equal(("BrazoA2_", "BrazoB3_"), (sumo.BrazoA.namePrefix, sumo.BrazoB.namePrefix));
        sumo.AnimarComer(1);
        sumo.AnimarComer(4);
        Assert.Equal(("BrazoA2_", "BrazoB3_"), (sumo.BrazoA.namePrefix, sumo.BrazoB.namePrefix));
        Assert.Equal("Comiendo_", sumo.Cuerpo.namePrefix);

        Run("wait 0.5");
        Assert.Equal(("BrazoA_Neutral", "BrazoB_Neutral"), (sumo.BrazoA.namePrefix, sumo.BrazoB.namePrefix));
        sumo.AnimarComer(3);
        sumo.AnimarComer(3);
        Assert.Equal(("BrazoA3_", "BrazoB2_"), (sumo.BrazoA.namePrefix, sumo.BrazoB.namePrefix));

        Run("wait 0.5");
        sumo.AnimarComer(1);
        sumo.AnimarComer(4);
        Assert.Equal(("BrazoA1_", "BrazoB1_"), (sumo.BrazoA.namePrefix, sumo.BrazoB.namePrefix));

        Run("wait 0.5");
        sumo.AnimarComerTarta();
        sumo.AnimarComerTarta();
        Assert.Equal(("BrazoA2_", "BrazoB2_"), (sumo.BrazoA.namePrefix, sumo.BrazoB.namePrefix));
    }

    /// <summary>
    /// The bell stays hidden until the bowl is empty, and emptying takes a multiple of three taps.
    /// A second bell tap during the ringing leaves the bowl sprite unchanged.
    /// </summary>
    [Fact]
    public void BellLightsOnlyOnAnEmptyBowlAndASecondTapWhileRingingDoesNothing() {
        PlayMode("Free");
        int bocados = 0;
        while (Sprite("Cuenco3") != "Cuenco_Vacio") {
            Assert.False(Shown("Campana"));
            Run("click Cuenco3");
            bocados++;
        }
        Assert.Equal(0, bocados % 3);
        Assert.True(Shown("Campana"));
        Run("click Campana");
        string sprite = Sprite("Cuenco3");
        Run("click Campana");
        Assert.Equal(sprite, Sprite("Cuenco3"));
        Assert.Equal("Campana_Sonando_", Get<UISpriteAnimation>("Campana").namePrefix);
    }

    /// <summary>
    /// PlayClip returns the lowest free channel it is allowed to use, or -1 when there is none. The
    /// mask 0x7fff covers channels 0 to 14, all of them busy at that point. The mask 0b1100 allows
    /// channels 2 and 3, and only 3 is free.
    /// </summary>
    [Fact]
    public void SoundManagerKeepsSixteenChannelsAndAFadeToZeroFreesOne() {
        SoundManager sound = SoundManager.Instance;
        AudioClip clip = new AudioClip { name = "clip" };
        AudioClip other = new AudioClip { name = "other" };
        for (int i = 0; i < 16; i++) {
            sound.StopChannel(i);
        }
        for (int i = 0; i < 15; i++) {
            Assert.Equal(i, sound.PlayClip(clip, false));
        }
        Assert.Equal(-1, sound.PlayClip(other, 0x7fff, false));
        Assert.Equal(15, sound.PlayClip(other, true));
        Assert.Equal(-1, sound.PlayClip(other, false));

        sound.StopChannel(3);
        Assert.Equal(-1, sound.PlayClip(other, 0b0100, false));
        Assert.Equal(3, sound.PlayClip(other, 0b1100, false));

        // Stopping a clip frees every channel playing it, so channel 0 is free again.
        sound.StopClip(clip);
        Assert.Equal(0, sound.PlayClip(other, false));

        // Channel 0 fades to zero over one second. It is still taken after 0.5 s and free after
        // 1.1 s.
        sound.SetVolume(0, 0f, 1f);
        Run("wait 0.5");
        Assert.Equal(1, sound.PlayClip(other, false));
        Run("wait 0.6");
        Assert.Equal(0, sound.PlayClip(other, false));
    }
}
