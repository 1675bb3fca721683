/*
 * Checks the main menu through Play: the start with intro music and logo, taps on buttons not yet
 * shown or disabled, and options saved to PlayerPrefs and shown on the next run. It also covers
 * the offline and online high-score tables, help, the full-version screen and the quit dialog.
 * Most tests leave their screen with ok.png, ok2.png or no.png and then use MenuIsBack to check
 * that all five menu buttons are back at full alpha.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
	static readonly string[] menu = {
		"button play.png alpha 1.00", "button options.png alpha 1.00", "button highscores.png alpha 1.00",
		"button help.png alpha 1.00", "button getFullVersion.png alpha 1.00" };

	static void MenuIsBack (string[] screen) {
		foreach (string button in menu) {
			Assert.Contains(button, screen);
		}
	}

	[Fact]
	public void StartBringsTheMenuAndTheIntro () {
		Play play = new Play();
		Assert.Contains("GlobalScale 0.5", play.Do("wait 3"));
		string[] screen = play.Screen();
		MenuIsBack(screen);
		Assert.Contains("sprite escapeLogo.png alpha 1.00", screen);
		Assert.Contains("music: intro, playing, pitch 1.00", screen);
		Assert.DoesNotContain(screen, line => line.StartsWith("player"));
	}

	[Fact]
	public void TapOnAHiddenOrDisabledButtonDoesNothing () {
		Play play = new Play();
		// At 0.5 s the menu isn't tappable yet, so both taps find nothing, no LoadLevel 2 is
		// printed and the game doesn't quit.
		string said = play.Do("wait 0.5", "tap play.png", "tap yes.png", "wait 3");
		Assert.Contains("nothing to tap: play.png 1", said);
		Assert.Contains("nothing to tap: yes.png 1", said);
		Assert.DoesNotContain("LoadLevel 2", said);
		Assert.False(Engine.quit);
	}

	[Fact]
	public void OptionsAreSavedAndShownNextRun () {
		Play play = new Play();
		// Tapping the second on.png and then save.png stores musicOnOff 0 while soundOnOff stays
		// 1, and the music stops.
		string[] screen = play.Screen("wait 3", "tap options.png", "wait 2", "tap on.png 2", "tap save.png", "wait 3");
		Assert.Equal(0, PlayerPrefs.GetInt("musicOnOff"));
		Assert.Equal(1, PlayerPrefs.GetInt("soundOnOff"));
		Assert.Contains("music: none, stopped, pitch 1.00", screen);
		MenuIsBack(screen);

		// A new run in the same folder restores that state: of the three on.png toggles only the
		// second is selected, and no music plays.
		screen = new Play(play.folder, new string[0]).Screen("wait 3", "tap options.png", "wait 2");
		Assert.Equal(new[] { "toggle on.png alpha 1.00", "toggle on.png alpha 1.00 selected", "toggle on.png alpha 1.00" },
			screen.Where(line => line.StartsWith("toggle on.png")));
		Assert.Contains("music: none, stopped, pitch 1.00", screen);
	}

	[Fact]
	public void OfflineHighScoresShowTheSavedTable () {
		Play play = new Play();
		// SaveTable writes highScores.xml with names P1 to P10 and scores 100 down to 10. With
		// OnlineHighScores at 0 the table shows that file, as names and six-digit scores joined by
		// " | ".
		Play.SaveTable(play.folder, 100, 90, 80, 70, 60, 50, 40, 30, 20, 10);
		PlayerPrefs.SetInt("OnlineHighScores", 0);
		string[] screen = play.Screen("wait 3", "tap highscores.png", "wait 2");
		Assert.Contains("text \"P1 | P2 | P3 | P4 | P5 | P6 | P7 | P8 | P9 | P10\" alpha 1.00", screen);
		Assert.Contains("text \"000100 | 000090 | 000080 | 000070 | 000060 | 000050 | 000040 | 000030 | 000020 | 000010\" alpha 1.00", screen);
		MenuIsBack(play.Screen("tap ok.png", "wait 3"));
	}

	[Fact]
	public void OnlineHighScoresShowTheServersTable () {
		using (Server server = new Server()) {
			Play play = new Play("--scores", server.url);
			play.Do("wait 0.1");
			// Eleven scores from 10 to 110 reach the server, and the table shows the top ten, n11
			// down to n2, so n1 with 10 is left out.
			for (int i = 1; i <= 11; i++) {
				play.gui.postOnlineScores("n" + i, (i * 10).ToString());
			}
			string[] screen = play.Screen("wait 3", "tap highscores.png", "wait 2");
			Assert.Contains("text \"n11 | n10 | n9 | n8 | n7 | n6 | n5 | n4 | n3 | n2\" alpha 1.00", screen);
			Assert.Contains("text \"000110 | 000100 | 000090 | 000080 | 000070 | 000060 | 000050 | 000040 | 000030 | 000020\" alpha 1.00", screen);
		}
	}

	[Fact]
	public void OnlineHighScoresWithTheServerDownShowConnectionErrors () {
		// FreePort closes its listener, so nothing answers on this port and all ten rows read
		// Connection Error with a score of 0.
		Play play = new Play("--scores", "http://127.0.0.1:" + Play.FreePort());
		string[] screen = play.Screen("wait 3", "tap highscores.png", "wait 2");
		Assert.Contains("text \"" + string.Join(" | ", Enumerable.Repeat("Connection Error", 10)) + "\" alpha 1.00", screen);
		Assert.Contains("text \"" + string.Join(" | ", Enumerable.Repeat("0", 10)) + "\" alpha 1.00", screen);
		MenuIsBack(play.Screen("tap ok.png", "wait 3"));
	}

	[Fact]
	public void HelpAndBack () {
		Play play = new Play();
		string[] screen = play.Screen("wait 3", "tap help.png", "wait 2");
		Assert.Contains("sprite help2.png alpha 1.00", screen);
		Assert.Contains("sprite helpScreen.png alpha 1.00", screen);
		Assert.DoesNotContain("button play.png alpha 1.00", screen);
		MenuIsBack(play.Screen("tap ok.png", "wait 3"));
	}

	[Fact]
	public void FullVersionInfoBuyOpensTheStoreAndBack () {
		Play play = new Play();
		string[] screen = play.Screen("wait 3", "tap getFullVersion.png", "wait 2");
		Assert.Contains("sprite fullVerInfo.png alpha 1.00", screen);
		string said = play.Do("tap getTheFullVersion.png");
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.EscapeFromHell", said);
		MenuIsBack(play.Screen("tap ok2.png", "wait 3"));
	}

	[Fact]
	public void QuitAsksNoReturnsYesQuits () {
		Play play = new Play();
		// Escape brings up exitGame.png over disabled menu buttons. no.png returns to the menu,
		// while yes.png calls Application.Quit and sets Engine.quit.
		string[] screen = play.Screen("wait 3", "key escape");
		Assert.Contains("sprite exitGame.png alpha 1.00", screen);
		Assert.Contains("button play.png alpha 1.00 disabled", screen);
		MenuIsBack(play.Screen("tap no.png", "wait 1"));
		Assert.False(Engine.quit);
		string said = play.Do("key escape", "tap yes.png");
		Assert.Contains("Application.Quit", said);
		Assert.True(Engine.quit);
	}
}
