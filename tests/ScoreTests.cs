/*
 * Tests for the high score table. They cover an offline new record and its rank, a record posted
 * to a local test Server, and a post refused by a server with another key. HitWith calls
 * Play.LastLife and then sets the score, so each test controls the score the run ends with.
 */
using UnityEngine;
using Xunit;

public class ScoreTests {
	static void HitWith (GameManager gManager, int score) {
		Play.LastLife(gManager);
		gManager.score = score;
	}

	[Fact]
	public void NewRecordOfflineIsKeptAtItsRank () {
		Play play = new Play("--name", "Dante");
		// Ten stored scores from 100 down to 10, so 65 falls between 70 and 60 at rank 5.
		Play.SaveTable(play.folder, 100, 90, 80, 70, 60, 50, 40, 30, 20, 10);
		// Setting OnlineHighScores to 0 keeps the record in the local table.
		PlayerPrefs.SetInt("OnlineHighScores", 0);
		play.Escape(gManager => HitWith(gManager, 65));
		string[] screen = play.Screen("wait 4.5");
		Assert.True(play.gui.newRecord);
		Assert.Equal(5, play.gui.highScoreRank);
		Assert.Contains("sprite highscores2.png alpha 1.00", screen);
		Assert.Contains("button continued.png alpha 1.00", screen);

		// A new Play on the same folder reads the table back. Dante is 5th, 10 is dropped and
		// scores show six digits.
		screen = new Play(play.folder, new string[0]).Screen("wait 3", "tap highscores.png", "wait 2");
		Assert.Contains("text \"P1 | P2 | P3 | P4 | Dante | P5 | P6 | P7 | P8 | P9\" alpha 1.00", screen);
		Assert.Contains("text \"000100 | 000090 | 000080 | 000070 | 000065 | 000060 | 000050 | 000040 | 000030 | 000020\" alpha 1.00", screen);
	}

	[Fact]
	public void NewRecordOnlineIsPosted () {
		using (Server server = new Server()) {
			Play play = new Play("--scores", server.url, "--name", "Dante");
			play.Do("wait 0.1");
			// Fills the server with n1 to n10 scoring 10 to 100.
			for (int i = 1; i <= 10; i++) {
				play.gui.postOnlineScores("n" + i, (i * 10).ToString());
			}
			play.Escape(gManager => HitWith(gManager, 65));
			string[] screen = play.Screen("wait 5");
			Assert.Contains("sprite highscores2.png alpha 1.00", screen);
			// The server returns name and score pairs, each followed by </next>, highest first.
			Assert.StartsWith("n10</next>100</next>n9</next>90</next>n8</next>80</next>n7</next>70</next>Dante</next>65</next>n6</next>60</next>", server.Table());
		}
	}

	[Fact]
	public void PostedScoresAreSignedWithTheSecretKey () {
		using (Server server = new Server())
		using (Server other = new Server("another key")) {
			Play play = new Play("--scores", server.url);
			play.Do("wait 0.1");
			play.gui.postOnlineScores("Dante", "42");
			play.Do("wait 0.1");
			Assert.Equal("Dante</next>42</next>", server.Table());

			// The other server uses a different key, so the post is expected to fail and its table
			// to stay empty.
			play.gui.PostScoreUrl = other.url + "/unityHighscore/postScore.php";
			string said = play.Do("wait 0.1");
			play.gui.postOnlineScores("Dante", "42");
			said += play.Do("wait 0.1");
			Assert.Contains("There was an error posting the high score", said);
			Assert.Equal("", other.Table());
		}
	}
}
