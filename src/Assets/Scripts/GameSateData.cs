/*
 * Keeps a ten-row high-score table in an XML file under the persistent data path. LoadData reads
 * the file back, or starts an empty table when no file exists. SaveData either posts the score
 * online or inserts it at the rank GUIs computed and rewrites the file. gManage must be set before
 * SaveData is called.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class GameSateData : MonoBehaviour {
	public GameData myData = new GameData();
	public GameManager gManage;
	public string fileName = "highScores.xml";

	string path () {
		return Path.Combine(Application.persistentDataPath, fileName);
	}

	public void LoadData () {
		myData = new GameData();
		if (File.Exists(path())) {
			using (FileStream stream = File.OpenRead(path())) {
				myData = (GameData)new XmlSerializer(typeof(GameData)).Deserialize(stream);
			}
		}
	}
	
	public void SaveData () {
		GUIs guiScr = GetComponent<GUIs>();
		// With online scores on, the local table and file are left untouched.
		if (PlayerPrefs.GetInt("OnlineHighScores") != 0) {
			guiScr.postOnlineScores(guiScr.player_name, gManage.score.ToString());
			return;
		}
		HighScores table = myData.highScores;
		System.Type type = typeof(HighScores);
		// Rows move down one, starting from the bottom, so none is overwritten before it is
		// copied. For rank 3, row 9 goes to 10 and so on down to 3 going to 4, which drops the old
		// tenth row; then row 3 is filled. highScoreRank must be 1 to 10.
		for (int rank = 10; rank > guiScr.highScoreRank; rank--) {
			type.GetField("name" + rank).SetValue(table, type.GetField("name" + (rank - 1)).GetValue(table));
			type.GetField("scores" + rank).SetValue(table, type.GetField("scores" + (rank - 1)).GetValue(table));
		}
		type.GetField("name" + guiScr.highScoreRank).SetValue(table, guiScr.player_name);
		type.GetField("scores" + guiScr.highScoreRank).SetValue(table, gManage.score);
		using (FileStream stream = File.Create(path())) {
			new XmlSerializer(typeof(GameData)).Serialize(stream, myData);
		}
	}
}

public class GameData {
	public HighScores highScores = new HighScores();
}

public class HighScores {
	public string name1 = "", name2 = "", name3 = "", name4 = "", name5 = "", name6 = "", name7 = "", name8 = "", name9 = "", name10 = "";
	public int scores1, scores2, scores3, scores4, scores5, scores6, scores7, scores8, scores9, scores10;
}
