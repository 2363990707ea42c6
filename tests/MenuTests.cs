/*
 * Checks how the menu scene reacts. Statistics and names are read from and saved to PlayerPrefs,
 * and the new-game flow opens the one- and two-player scenes. The popups, store and link buttons,
 * the Facebook sharing, sound levels and session logging are also covered. Tests that need prefs
 * or static flags set before the scene wakes call Game.Reset, set them, then Game.Load; the rest
 * use Game.Start. Where a button only prints, Game.Output captures the console.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The twelve statistic keys, which also name the Text objects that show them.
    /// </summary>
    static readonly string[] Stats = { "EasyWin", "EasyLose", "EasyTie", "MediumWin", "MediumLose", "MediumTie",
        "HardWin", "HardLose", "HardTie", "ProWin", "ProLose", "ProTie" };

    [Fact]
    public void Menu_shows_saved_statistics_resets_the_session_and_opens_the_status_popup_once_on_a_push ()
    {
        Game.Reset ();
        // Each key gets a distinct value, k + 1, so a swapped label would show up.
        for (int k = 0; k < Stats.Length; k++)
            PlayerPrefs.SetInt (Stats [k], k + 1);
        PushStatic.appPushString = true;
        // A leftover win count, which loading the menu must clear.
        Connect3Static.player1_won = 4;
        Game.Load ("Menu");
        Assert.Equal (Enumerable.Range (1, 12).Select (n => n.ToString ()), Stats.Select (Game.Text));
        Assert.Equal (0, Connect3Static.player1_won);
        Assert.True (MmediaAd.Instance ().bannerHidden);
        Assert.True (Game.Shown ("StatusPopUp"));
        Assert.False (PushStatic.appPushString);
        // The first load cleared the push flag, so a second load leaves the status popup closed.
        Game.Load ("Menu");
        Assert.False (Game.Shown ("StatusPopUp"));
    }

    [Fact]
    public void Start_saves_default_names_only_where_none_are_saved ()
    {
        Game.Reset ();
        PlayerPrefs.SetString ("Player1_Name", "ALICE");
        Game.Load ("Menu");
        // Defaults are saved on the first frame, so one Step is needed. The saved name stays, and
        // only the missing one gets its default.
        Engine.Step ();
        Assert.Equal ("ALICE", PlayerPrefs.GetString ("Player1_Name"));
        Assert.Equal ("PLAYER2", PlayerPrefs.GetString ("Player2_Name"));
    }

    [Fact]
    public void One_player_game_saves_the_name_and_opens_the_single_player_scene ()
    {
        Game.Start ("Menu");
        Game.Do ("click PressOnNewGame", "click PressOnSinglePlayer", "click PressEasy", "type Player1Name alice",
            "click Select_Red_Piece", "click PressOnFindOut_Button");
        Assert.True (Game.Shown ("WhosTurnPopUp"));
        // The test doesn't choose who goes first, so the expected label follows whichever side was
        // drawn. The computer shows as OPPONENT.
        Assert.Equal (Connect3Static.WhosFirstTurn == "Player1" ? "alice" : "OPPONENT", Game.Text ("WhosFirstTurn"));
        Game.Do ("wait 2");
        Assert.False (Game.Shown ("WhosTurnPopUp"));
        Game.Do ("click PressOnPlay");
        Assert.Equal ("GamePlayVerSinglePlayer", Application.loadedLevelName);
        // The typed name is saved in capitals.
        Assert.Equal ("ALICE", PlayerPrefs.GetString ("Player1_Name"));
        Assert.Equal ("Red", Connect3Static.Player1_Piece);
        Assert.Equal ("Easy", Connect3Static.GameMode);
    }

    [Fact]
    public void Two_player_game_saves_both_names_and_opens_the_two_player_scene ()
    {
        Game.Start ("Menu");
        Game.Do ("click PressOnNewGame", "click PressOnDoublePlayer", "type Player1Name alice", "type Player2Name bob",
            "click Select_Blue_Piece", "click PressOnFindOut_Button");
        Assert.Equal (Connect3Static.WhosFirstTurn == "Player1" ? "alice" : "bob", Game.Text ("WhosFirstTurn"));
        Game.Do ("click PressOnPlay");
        Assert.Equal ("GamePlayVer1", Application.loadedLevelName);
        Assert.Equal ("ALICE", PlayerPrefs.GetString ("Player1_Name"));
        Assert.Equal ("BOB", PlayerPrefs.GetString ("Player2_Name"));
    }

    [Fact]
    public void An_empty_name_stops_the_colour_choice_and_play ()
    {
        Game.Start ("Menu");
        // Player 2's name is left empty. As a result, the popup stays shut, Play doesn't leave the
        // menu, and player 1's name keeps its default rather than the typed one.
        Game.Do ("click PressOnNewGame", "click PressOnDoublePlayer", "type Player1Name alice", "click Select_Red_Piece");
        Assert.False (Game.Shown ("WhosTurnPopUp"));
        Game.Do ("click PressOnPlay");
        Assert.Equal ("Menu", Application.loadedLevelName);
        Assert.Equal ("PLAYER1", PlayerPrefs.GetString ("Player1_Name"));
    }

    [Fact]
    public void Bluetooth_button_opens_the_bluetooth_scene ()
    {
        Game.Start ("Menu");
        Game.Do ("click PressOnBluetooth");
        Assert.Equal ("GamePlayBluetooth", Application.loadedLevelName);
    }

    [Fact]
    public void Tweak_status_and_instruction_popups_open_and_close ()
    {
        Game.Start ("Menu");
        Game.Do ("click PressOnTweak");
        Assert.True (Game.Shown ("TweakPopUp"));
        Game.Do ("click PressOnStatus");
        Assert.True (Game.Shown ("StatusPopUp"));
        Assert.False (Game.Shown ("TweakPopUp"));
        Game.Do ("click CrossStatus", "click PressOnInstruction");
        Assert.False (Game.Shown ("StatusPopUp"));
        Assert.True (Game.Shown ("InsTructionPopUp"));
        Game.Do ("click CrossInstruction");
        Assert.False (Game.Shown ("InsTructionPopUp"));
    }

    [Fact]
    public void Reset_zeroes_the_statistics_on_yes_and_only_closes_on_no ()
    {
        Game.Reset ();
        foreach (var s in Stats)
            PlayerPrefs.SetInt (s, 5);
        Game.Load ("Menu");
        // No closes the popup and keeps the values. Yes then zeroes both the labels and the saved
        // prefs.
        Game.Do ("click PressOnReset", "click Press_No_OnReset");
        Assert.False (Game.Shown ("ResetPopUp"));
        Assert.All (Stats, s => Assert.Equal ("5", Game.Text (s)));
        Game.Do ("click PressOnReset", "click Press_Yes_OnReset");
        Assert.False (Game.Shown ("ResetPopUp"));
        Assert.All (Stats, s => Assert.Equal ("0", Game.Text (s)));
        Assert.All (Stats, s => Assert.Equal (0, PlayerPrefs.GetInt (s)));
    }

    [Fact]
    public void Remove_ads_buys_and_restores_through_the_store_which_answers_unpaid ()
    {
        Game.Start ("Menu");
        Game.Do ("click PressOnRemoveAds");
        Assert.True (Game.Shown ("RemoveAdPopUp"));
        // The store answers that nothing is paid and nothing can be restored, and the buttons only
        // print this.
        string said = Game.Output (() => Game.Do ("click PressNoAds", "click PressRestorePurchase"));
        Assert.Contains (MenuController.REMOVE_ADD + " not paid", said);
        Assert.Contains ("nothing to restore", said);
        Game.Do ("click CrossRemoveAd");
        Assert.False (Game.Shown ("RemoveAdPopUp"));
    }

    [Fact]
    public void More_games_like_and_rate_open_their_addresses ()
    {
        Game.Start ("Menu");
        // Each button prints the address it opens.
        string said = Game.Output (() => Game.Do ("click PressOnMoreGames", "click PressOnLike", "click PressOnRate"));
        Assert.Contains ("OpenURL: https://play.google.com/store/apps/developer?id=Alratec+Touch+Media", said);
        Assert.Contains ("OpenURL: https://www.facebook.com/connect3pro", said);
        Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=com.caldevia.connect3pro", said);
    }

    [Fact]
    public void Share_banner_logs_in_first_and_then_posts_at_once ()
    {
        Game.Start ("Menu");
        // The first click logs in, which logs the launch event, and then posts. The second click
        // posts again without logging in, so the event stays single.
        Game.Do ("click PressOn_Share_Banner");
        Assert.Contains (FB.AppEvents.Logged, e => e.Key == "APP LAUNCH");
        Assert.True (GFaceBook.Instance.isLoggedIn);
        Assert.Equal ("http://assets.example/Connect3Pro/Uploads/BANNER.png", Assert.Single (GFaceBook.Stories) [5]);
        Game.Do ("click PressOn_Share_Banner");
        Assert.Equal (2, GFaceBook.Stories.Count);
        Assert.Single (FB.AppEvents.Logged, e => e.Key == "APP LAUNCH");
    }

    [Fact]
    public void Menu_sounds_take_the_saved_volume_every_frame ()
    {
        Game.Start ("Menu");
        // This is set after loading, so the test shows the sounds pick up the level on the next
        // frame, not only at start.
        PlayerPrefs.SetFloat ("AllSound", 0.3f);
        Engine.Step ();
        Assert.Equal (0.3f, Actions.Named ("ButtonSound").GetComponent<AudioSource> ().volume);
        Assert.Equal (0.3f, Actions.Named ("BackSound").GetComponent<AudioSource> ().volume);
    }

    [Fact]
    public void Music_slider_sets_and_saves_the_volume_and_shows_the_saved_level ()
    {
        Game.Reset ();
        // When the tweak popup opens, the slider starts at the saved level. Sliding then moves the
        // music volume, the pref and the slider together.
        PlayerPrefs.SetFloat ("BgSound", 0.7f);
        Game.Load ("Menu");
        Game.Do ("click PressOnTweak");
        Assert.Equal (0.7f, Actions.Named ("BGMusicSlider").GetComponent<Slider> ().value);
        Game.Do ("slide BGMusicSlider 0.4");
        Assert.Equal (0.4f, Actions.Named ("BackGroundMusic").GetComponent<AudioSource> ().volume);
        Assert.Equal (0.4f, PlayerPrefs.GetFloat ("BgSound"));
        Assert.Equal (0.4f, Actions.Named ("BGMusicSlider").GetComponent<Slider> ().value);
    }

    [Fact]
    public void Session_length_of_the_last_run_is_logged_and_this_one_saved_on_quit ()
    {
        Game.Reset ();
        // The previous run's length, which the menu is expected to log within half a second.
        PlayerPrefs.SetFloat ("MedianSession", 1234);
        long before = DateTime.Now.Ticks;
        Game.Load ("Menu");
        Game.Do ("wait 0.5");
        Assert.Contains (FB.AppEvents.Logged, e => e.Key == "Median_Session_Length" && e.Value == 1234);
        Engine.Quit ();
        float saved = PlayerPrefs.GetFloat ("MedianSession");
        // The newly saved length must be positive and no longer than the real time elapsed since
        // before loading.
        Assert.InRange (saved, float.Epsilon, (DateTime.Now.Ticks - before) / (float)TimeSpan.TicksPerSecond);
    }

    [Fact]
    public void Closing_the_match_won_popup_copies_the_win_counters_to_the_board ()
    {
        Game.Start ("GamePlayVer1");
        Connect3Static.player1_won = 2;
        Connect3Static.player2_won = 1;
        // Closing the popup copies the static win counters into the board's scores.
        Game.Do ("open MatchWonPopUp", "close MatchWonPopUp");
        Assert.Equal (2, Game.Board.p1Score);
        Assert.Equal (1, Game.Board.p2Score);
    }
}
