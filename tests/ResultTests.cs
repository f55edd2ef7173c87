using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ResultTests {

	/// <summary>Plays Main for a moment, then opens Result with the ScoreManager carried over.</summary>
	static ScoreManager ToResult() {
		Play.Start("Main");
		Play.Seconds(0.1f);
		ScoreManager score = Play.Get<ScoreManager>("ScoreManager");
		SceneManager.LoadScene("Result");
		// One frame lets the scene load take effect.
		Engine.Frame();
		Assert.Equal("Result", Play.Scene);
		return score;
	}

	[Fact]
	public void ResultShowsTheCountsRevealsTheRankSavesItAndSpaceStartsAFreshRound() {
		ScoreManager score = ToResult();
		// Two of colour 1, one of 2 and three of 3 make six in all, as the score text must show.
		foreach (int colour in new[] { 1, 1, 2, 3, 3, 3 }) score.CountStar(colour);
		Play.Seconds(0.1f);
		Assert.Matches("(?s)赤い星2個.*緑の星1個.*黄の星3個.*= 6個", Play.Get<Text>("ScoreText").text);
		// Slot 6 belongs to RankS1 in the table below, the rank this round ends with.
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 1 }, PlayerPrefsX.GetIntArray("Collection"));
		Assert.Null(GameObject.Find("ResultBack"));
		Play.Seconds(2);
		Assert.NotNull(GameObject.Find("ResultBack"));
		Play.Seconds(3);
		Assert.Equal("スペシャルなクラゲ\nバランスの良い食は\n美の基本", Play.Get<Text>("FlavorText").text);
		Assert.Equal("", Play.Get<Text>("RankText").text);
		Play.Seconds(1.5f);
		Assert.Equal("S級", Play.Get<Text>("RankText").text);
		Play.Hold(KeyCode.Space);
		Assert.Null(GameObject.Find("Finish"));
		Play.Seconds(1);
		AudioSource[] audio = Play.Get<ResultUI>("ResultUI").GetComponents<AudioSource>();
		Assert.True(audio[1].isPlaying);
		Assert.Equal("RankS", audio[1].clip.name);
		Play.Seconds(4);
		Assert.Equal(-200, GameObject.Find("Mask").transform.position.y, 3);
		Assert.True(audio[1].isPlaying && audio[1].loop);
		Assert.Equal("ResultBGM", audio[1].clip.name);
		Assert.NotNull(GameObject.Find("PushSpaceButton"));
		Play.Hold(KeyCode.Space);
		Assert.NotNull(GameObject.Find("Finish"));
		Assert.Equal("Finish", audio[0].clip.name);
		// The carried-over ScoreManager is destroyed by the second Space.
		Assert.True(audio[0].isPlaying && score == null);
		// The scene changes between 2.9 s and 3.1 s after that Space.
		Play.Seconds(2.9f);
		Assert.Equal("Result", Play.Scene);
		Play.Seconds(0.2f);
		Assert.Equal("Main", Play.Scene);
		Play.Seconds(0.1f);
		Assert.Equal(0, Play.Get<ScoreManager>("ScoreManager").R_COUNT);
	}

	[Theory]
	[InlineData("RankS1", 6, "King_RGY", "S級")]
	[InlineData("RankA2", 5, "King_GY", "A級")]
	[InlineData("RankA3", 4, "King_RY", "A級")]
	[InlineData("RankB4", 3, "King_RG", "B級")]
	[InlineData("RankB5", 2, "King_Y", "B級")]
	[InlineData("RankC6", 1, "King_G", "C級")]
	[InlineData("RankD7", 0, "King_R", "D級")]
	public void EachRankSavesItsSlotAndShowsItsType(string rank, int slot, string type, string grade) {
		// Overrides the carried-over rank before the 7 s in which Result saves and shows it.
		ToResult().FinalRank = rank;
		Play.Seconds(7);
		int[] saved = new int[7];
		saved[slot] = 1;
		Assert.Equal(saved, PlayerPrefsX.GetIntArray("Collection"));
		Assert.Equal(type, Play.Get<Image>("ResultImage").sprite.name);
		Assert.Equal(grade, Play.Get<Text>("RankText").text);
	}

	[Fact]
	public void CollectionUncoversTheSavedTypesAlsoAfterARestartAndSpaceOpensTitle() {
		Play.Start("Collection");
		Play.Seconds(0.1f);
		for (int i = 0; i < 7; i++) Assert.NotNull(GameObject.Find("Question" + i));
		Play.Get<SaveManager>("SaveManager").SaveCollection(2);
		// Restarting on the same prefs file checks that the saved slot survives a restart.
		Engine.PrefsFile = Play.Prefs;
		Engine.Start("Collection");
		Play.Seconds(0.1f);
		for (int i = 0; i < 7; i++) Assert.Equal(i == 2, GameObject.Find("Question" + i) == null);
		Play.Hold(KeyCode.Space);
		Assert.Equal("Title", Play.Scene);
	}
}
