using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JellyTests {

	/// <summary>Main without the star spawner, so that only the stars a test launches fly.</summary>
	static void StartQuiet() {
		Play.Start("Main");
		Play.Get<StarManager>("Manager").enabled = false;
	}

	/// <summary>Runs frames until the jelly maker has made a new group.</summary>
	static Transform NextGroup() {
		ChildInstantiateManager maker = Play.Get<ChildInstantiateManager>("InstantiateManager");
		GameObject last = Play.Field<GameObject>(maker, "clone");
		while (Play.Field<GameObject>(maker, "clone") == last) Engine.Frame();
		return Play.Field<GameObject>(maker, "clone").transform;
	}

	/// <summary>
	/// Measured from the world origin, not from the group or its parent.
	/// </summary>
	static float Out(Transform child) { return Vector3.Distance(child.position, Vector3.zero); }

	[Fact]
	public void AGroupOfFourAppearsAtTheKingWithSoundAndSwirlBurstsOutAndIsGone() {
		StartQuiet();
		Transform group = NextGroup();
		Assert.Same(GameObject.Find("Player").transform, group.parent);
		Assert.Equal(new[] { "Child1", "Child2", "Child3", "Child4" }, group.Cast<Transform>().Select(c => c.name));
		Assert.True(Play.Get<AudioSource>("InstantiateManager").isPlaying);
		Transform swirl = GameObject.Find("uzu_3").transform;
		Assert.True(swirl.GetComponent<ParticleSystem>().isPlaying);
		// The swirl must have turned by 0.5 s and stand still between 1.5 s and 2 s.
		Play.Seconds(0.5f);
		Assert.NotEqual(0, swirl.eulerAngles.z);
		Play.Seconds(1);
		float spun = swirl.eulerAngles.z;
		Play.Seconds(0.5f);
		Assert.Equal(spun, swirl.eulerAngles.z);
		Transform up = group.Find("Child2"), down = group.Find("Child3");
		// Child2 lies on x = y and Child3 on x = -y, both to the right, so the bursts go out at
		// 45° above and below the x axis.
		Assert.True(up.position.x > 0.3f && up.position.x == up.position.y);
		Assert.True(down.position.x > 0.3f && down.position.x == -down.position.y);
		// Counted from the group's creation, it is alive at 0.5 + 1 + 0.5 + 2.75 = 4.75 s and
		// destroyed by 4.8 s.
		Play.Seconds(2.75f);
		Assert.True(group != null);
		Play.Seconds(0.05f);
		Assert.True(group == null);
	}

	[Fact]
	public void BurstsGrowWhenSlowStartsTheyTurnAgainstTheInputWhileSlowAndSpaceDoublesThem() {
		StartQuiet();
		Transform group = NextGroup(), child = group.Find("Child2");
		ChildJellyMove move = group.GetComponent<ChildJellyMove>();
		Play.Seconds(19 / 60f);
		Assert.True(move.slow);
		Engine.Keys.Add(KeyCode.RightArrow);
		Play.Seconds(0.1f);
		Engine.Keys.Clear();
		// 358.2° is a turn of -1.8°, against the right arrow held for 0.1 s.
		Assert.Equal(358.2f, child.localRotation.eulerAngles.z, 1);
		Play.Seconds(0.2f);
		Assert.False(move.slow);
		Play.Seconds(0.3f);
		float first = Out(child);
		Play.Seconds(0.6f);
		// Between the two readings the distance must more than triple.
		Assert.True(Out(child) - first > 2 * first);
		float dashed = Out(child);

		Play.Seconds(1.5f);
		Transform dashing = NextGroup().Find("Child2");
		Engine.Keys.Add(KeyCode.Space);
		// 91 frames is the 19/60 s + 1.2 s at which dashed was read, so both bursts are compared
		// at the same age.
		Play.Seconds(91 / 60f);
		Assert.Equal(2 * dashed, Out(dashing), 2);
	}

	[Fact]
	public void AJellyTakesAStarCarriesItToTheKingAndItScoresWithPopUpsAndASparkle() {
		StartQuiet();
		Transform group = NextGroup();
		Play.Seconds(3);
		Transform jelly = group.Find("Child2");
		// The star is placed on the jelly so it is taken within two frames.
		Transform star = Play.Launch(0, jelly.position.x, jelly.position.y, 90);
		Play.Seconds(2 / 60f);
		Assert.Same(jelly, star.parent);
		Assert.True(jelly.GetComponent<StarGet>().Get && star.GetComponent<Star>().Snach);
		float caught = Out(jelly);
		Assert.True(caught > 2);
		Play.Seconds(0.5f);
		Assert.True(Out(jelly) < caught);
		while (jelly != null && group != null) Engine.Frame();
		Assert.True(group != null);

		ScoreManager score = Play.Get<ScoreManager>("ScoreManager");
		Assert.Equal((0.1f, 0f, 0f, 1), (score.RedScore, score.GreenScore, score.YellowScore, score.R_COUNT));
		GameObject[] pops = Play.Roots("FontObject(Clone)").OrderBy(p => p.GetComponent<SpriteRenderer>().sprite.name).ToArray();
		Assert.Equal(new[] { "GreenDown", "RedUp", "YellowDown" }, pops.Select(p => p.GetComponent<SpriteRenderer>().sprite.name));
		// Sorted by sprite name, pops[1] is RedUp and pops[0] is GreenDown, and RedUp sits 2 units
		// higher.
		Assert.Equal(2, pops[1].transform.position.y - pops[0].transform.position.y, 3);
		Assert.Single(pops, p => p.GetComponent<AudioSource>().isPlaying);
		Assert.Single(Play.Roots("Kirameki(Clone)"));
		Play.Seconds(1.1f);
		Assert.Empty(Play.Roots("FontObject(Clone)"));
	}

	[Fact]
	public void OnlyTheFirstJellyToTouchAStarTakesIt() {
		StartQuiet();
		Transform group = NextGroup();
		Transform star = Play.Launch(0, 0, 0, 90);
		Play.Seconds(1 / 60f);
		Transform taker = Assert.Single(group.Cast<Transform>(), c => c.GetComponent<StarGet>().Get);
		Assert.Same(taker, star.parent);
	}

	[Fact]
	public void TheTypeFollowsTheBalanceWithSmokeOnEachChangeAndSetsTheRank() {
		Play.Start("Main");
		ScoreManager score = Play.Get<ScoreManager>("ScoreManager");
		Play.Seconds(0.1f);
		Assert.Empty(Play.Roots("Smoke(Clone)"));
		score.PointPlus(0.5f, 0.2f, 0);
		Play.Seconds(1 / 60f);
		Assert.Equal(new[] { 0.5f, 0.2f, 0 }, new[] { "RedBar", "GreenBar", "YellowBar" }.Select(b => Play.Get<Image>(b).fillAmount));
		Assert.True(GameObject.Find("_R") != null && GameObject.Find("_RGY") == null);
		Assert.Equal("RankD7", score.FinalRank);
		Assert.Single(Play.Roots("Smoke(Clone)"));
		score.PointPlus(2, 0.3f, 1);
		Play.Seconds(1 / 60f);
		// Totals are now red 2.5, green 0.5 and yellow 1, and the red bar stops at 1.
		Assert.Equal(new[] { 1, 0.5f, 1 }, new[] { "RedBar", "GreenBar", "YellowBar" }.Select(b => Play.Get<Image>(b).fillAmount));
		Assert.True(GameObject.Find("_RY") != null && GameObject.Find("_R") == null);
		Assert.Equal("RankA3", score.FinalRank);
		Assert.Equal(2, Play.Roots("Smoke(Clone)").Length);
	}

	[Theory]
	[InlineData(0.5f, 0.2f, 0f, "_R", "RankD7")]
	[InlineData(0.2f, 0.5f, 0f, "_G", "RankC6")]
	[InlineData(0f, 0.2f, 0.5f, "_Y", "RankB5")]
	[InlineData(0.5f, 0.4f, 0f, "_RG", "RankB4")]
	[InlineData(0.4f, 0f, 0.5f, "_RY", "RankA3")]
	[InlineData(0f, 0.5f, 0.4f, "_GY", "RankA2")]
	[InlineData(0.5f, 0.4f, 0.35f, "_RGY", "RankS1")]
	public void TheColourBalanceChoosesTheTypeAndRank(float red, float green, float yellow, string type, string rank) {
		Play.Start("Main");
		Play.Get<ScoreManager>("ScoreManager").PointPlus(red, green, yellow);
		Play.Seconds(1 / 60f);
		Assert.NotNull(GameObject.Find(type));
		Assert.Equal(rank, Play.Get<ScoreManager>("ScoreManager").FinalRank);
	}
}
