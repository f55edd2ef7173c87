using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class RoundTests {

	static string Clock() {
		return Play.Get<Image>("NumberMinute").sprite.name + ":" + Play.Get<Image>("NumberTen").sprite.name + Play.Get<Image>("NumberOne").sprite.name;
	}

	static GameObject[] Roots(string name) {
		return SceneManager.GetActiveScene().GetRootGameObjects().Where(g => g.name == name).ToArray();
	}

	static GameObject Prefab(int colour) { return Play.Field<GameObject[]>(Play.Get<StarManager>("Manager"), "starList")[colour]; }

	static Transform Launch(int colour, float x, float y, float yTurn) {
		return Object.Instantiate(Prefab(colour), new Vector3(x, y, 0), Quaternion.Euler(0, yTurn, 0)).transform;
	}


	[Fact]
	public void ClockCountsDownThenRunsToTimeUpWhichOpensResult() {
		Play.Start("Main");
		TimeManager clock = Play.Get<TimeManager>("TimeManager");
		Image countDown = Play.Get<Image>("CountDown");
		foreach (string shown in new[] { "2", "1", "0" }) {
			Play.Seconds(1.03f);
			Assert.Equal(shown, countDown.sprite.name);
			Assert.True(clock.isCountDown);
		}
		Assert.Equal("1:00", Clock());
		Play.Seconds(1.05f);
		Assert.False(clock.isCountDown);
		Assert.Equal(0, countDown.rectTransform.localScale.x);
		Assert.Equal("0:59", Clock());
		Play.Seconds(50);	// a clock second takes 61 frames: the timer is reset, not reduced
		Assert.Equal("0:10", Clock());
		Play.Seconds(10.3f);
		Assert.Equal("0:00", Clock());
		Assert.False(Play.Get<ChildInstantiateManager>("InstantiateManager").enabled);
		for (int i = 1; i <= 3; i++) {
			GameObject child = GameObject.FindGameObjectWithTag("child" + i);
			Assert.True(child == null || !child.GetComponent<StarGet>().enabled);
		}
		Assert.Equal(GameObject.FindGameObjectWithTag("child4") == null, Play.Get<StarManager>("Manager").enabled);
		Assert.NotNull(GameObject.Find("ProcessCollider"));
		Play.Seconds(0.8f);
		Assert.Equal("Main", Play.Scene);
		Play.Seconds(0.6f);
		Assert.Equal("Result", Play.Scene);
	}

	[Fact]
	public void StarsComeAfterTheCountdownInShuffledCountsAndFlyByColour() {
		Play.Start("Main");
		StarManager manager = Play.Get<StarManager>("Manager");
		Transform red = Launch(0, -5, 2, 90), green = Launch(1, -5, 0, 90), yellow = Launch(2, -5, -2, 90);
		Play.Seconds(1);
		int[] order = Play.Field<int[]>(manager, "createList");
		Assert.Equal(new[] { 10, 10, 10 }, new[] { 0, 1, 2 }.Select(c => order.Count(o => o == c)));
		Assert.Equal(-2, red.position.x, 3);
		Assert.Equal(2, red.position.y, 3);
		Assert.Equal(1, yellow.position.x, 3);
		Assert.True(green.position.y < -0.1f && green.position.x > -2.1f);

		Play.Seconds(2.9f);
		Transform stars = GameObject.Find("Stars").transform;
		Assert.Empty(stars);
		Play.Seconds(0.3f);
		Transform first = Assert.Single(stars.Cast<Transform>());
		Assert.Equal(new[] { "Star(Clone)", "GreenStar(Clone)", "YellowStar(Clone)" }[order[0]], first.name);
		Assert.Contains(Play.Field<GameObject[]>(manager, "createPosition"), p => Vector3.Distance(p.transform.position, first.position) < 1);
	}

	[Fact]
	public void StarsThatMeetBreakWithOneSoundAndLeavingTheFieldRemovesAFreeStar() {
		Play.Start("Main");
		Transform a = Launch(0, -1, 4, 90), b = Launch(2, 1, 4, -90), leaving = Launch(0, 9, -4, 90), held = Launch(1, 9.8f, 4, 90);
		held.GetComponent<Star>().Snach = true;
		Play.Seconds(0.5f);
		Assert.True(a == null && b == null && leaving == null);
		Assert.True(held != null);
		GameObject[] crashes = Roots("Crash(Clone)");
		Assert.Equal(2, crashes.Length);
		Assert.Single(crashes, c => c.GetComponent<AudioSource>().isPlaying);
		Play.Seconds(1.5f);
		Assert.Empty(Roots("Crash(Clone)"));
	}
}
