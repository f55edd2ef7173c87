using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class RoundTests {

	static string Clock() {
		// Reads as "m:ss" from the names of the three digit sprites, e.g. "0:59".
		return Play.Get<Image>("NumberMinute").sprite.name + ":" + Play.Get<Image>("NumberTen").sprite.name + Play.Get<Image>("NumberOne").sprite.name;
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
		// Ten clock seconds at 61 frames each take 610 frames, about 10.17 s.
		Play.Seconds(10.3f);
		Assert.Equal("0:00", Clock());
		Assert.False(Play.Get<ChildInstantiateManager>("InstantiateManager").enabled);
		for (int i = 1; i <= 4; i++) {
			GameObject child = GameObject.FindGameObjectWithTag("child" + i);
			// Each child is either gone or has stopped taking stars.
			Assert.True(child == null || !child.GetComponent<StarGet>().enabled);
		}
		Assert.False(Play.Get<StarManager>("Manager").enabled);
		Assert.NotNull(GameObject.Find("ProcessCollider"));
		// Result opens between 0.8 s and 1.4 s after time up.
		Play.Seconds(0.8f);
		Assert.Equal("Main", Play.Scene);
		Play.Seconds(0.6f);
		Assert.Equal("Result", Play.Scene);
	}

	[Fact]
	public void StarsComeAfterTheCountdownInShuffledCountsAndFlyByColour() {
		Play.Start("Main");
		StarManager manager = Play.Get<StarManager>("Manager");
		Transform red = Play.Launch(0, -5, 2, 90), green = Play.Launch(1, -5, 0, 90), yellow = Play.Launch(2, -5, -2, 90);
		Play.Seconds(1);
		int[] order = Play.Field<int[]>(manager, "createList");
		// The spawn order holds ten of each of the three colours, shuffled.
		Assert.Equal(new[] { 10, 10, 10 }, new[] { 0, 1, 2 }.Select(c => order.Count(o => o == c)));
		// In one second red moves 3 units along x and yellow moves 6, both staying level, while
		// green drops below its start.
		Assert.Equal(-2, red.position.x, 3);
		Assert.Equal(2, red.position.y, 3);
		Assert.Equal(1, yellow.position.x, 3);
		Assert.True(green.position.y < -0.1f && green.position.x > -2.1f);
		// Removed before the spawn checks below.
		foreach (Transform star in new[] { red, green, yellow }) Object.Destroy(star.gameObject);

		// There is no star by 3.9 s, and the first one is there by 4.2 s.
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
		// a and b start 2 units apart at the same height so they meet; held is marked as taken and
		// must survive.
		Transform a = Play.Launch(0, -1, 4, 90), b = Play.Launch(2, 1, 4, -90), leaving = Play.Launch(0, 9, -4, 90), held = Play.Launch(1, 9.8f, 4, 90);
		held.GetComponent<Star>().Snach = true;
		Play.Seconds(0.5f);
		Assert.True(a == null && b == null && leaving == null);
		Assert.True(held != null);
		GameObject[] crashes = Play.Roots("Crash(Clone)");
		Assert.Equal(2, crashes.Length);
		Assert.Single(crashes, c => c.GetComponent<AudioSource>().isPlaying);
		Play.Seconds(1.5f);
		Assert.Empty(Play.Roots("Crash(Clone)"));
	}

	[Fact]
	public void GreenStarMovesAlongItsVectorKeepsItsWorldScaleAndBreaksOnAStar() {
		Play.Start("Main");
		GameObject parent = new GameObject("Scaled");
		parent.transform.position = new Vector3(-6, 3, 0);
		GameObject old = new GameObject("OldGreen");
		old.transform.parent = parent.transform;
		old.transform.position = new Vector3(-6, 3, 0);
		old.transform.rotation = Quaternion.Euler(0, 90, 0);
		new GameObject("Vector").transform.parent = old.transform;
		new GameObject("Image").transform.parent = old.transform;
		old.AddComponent<Collider>();
		GreenStar green = old.AddComponent<GreenStar>();
		green.speed = 0.05f;
		green.Crash = Play.Field<GameObject[]>(Play.Get<StarManager>("Manager"), "starList")[0].GetComponent<Star>().Crash;
		Play.Seconds(0.5f);
		// 30 frames at speed 0.05 move it 1.5, from -6 to -4.5.
		Assert.Equal(-4.5f, old.transform.position.x, 3);
		Assert.Equal(3, old.transform.position.y, 3);
		old.transform.localRotation = Quaternion.Euler(0, 0, 30);
		Play.Seconds(0.1f);
		Assert.Equal(30, old.transform.localRotation.eulerAngles.z, 2);
		old.transform.localRotation = Quaternion.identity;
		parent.transform.localScale = new Vector3(2, 2, 2);
		Play.Seconds(0.1f);
		// With the parent scaled by 2, the star still has a world scale of 1.
		Assert.Equal(1, old.transform.lossyScale.x, 3);
		Play.Launch(0, 1, 3, -90);
		Play.Seconds(1);
		Assert.True(old == null);
		Assert.Single(Play.Roots("Crash(Clone)"));
	}

	[Fact]
	public void ArrowsTurnTheKingSwingHisHeadAndSwitchTheAnimator() {
		Play.Start("Main");
		Transform king = GameObject.Find("Player").transform, head = GameObject.Find("King_Head").transform;
		Animator animator = king.GetComponent<Animator>();
		Engine.Keys.Add(KeyCode.RightArrow);
		Play.Seconds(0.5f);
		// The king turns 1° a frame: 30 frames give 30°, and 60 frames of left from there give
		// 330°.
		Assert.Equal(30, king.eulerAngles.z, 2);
		// The head swings to about 270° while turning right and to about 90° while turning left.
		Assert.InRange(head.localRotation.eulerAngles.z, 265, 275);
		Assert.True(animator.GetBool("isMove") && !animator.GetBool("isIdle"));
		Engine.Keys.Clear();
		Play.Seconds(1);
		Assert.True(head.localRotation.eulerAngles.z < 2 || head.localRotation.eulerAngles.z > 358);
		Assert.True(!animator.GetBool("isMove") && animator.GetBool("isIdle"));
		Engine.Keys.Add(KeyCode.LeftArrow);
		Play.Seconds(1);
		Assert.Equal(330, king.eulerAngles.z, 2);
		Assert.InRange(head.localRotation.eulerAngles.z, 85, 95);
		Assert.True(animator.GetBool("isMove"));
	}
}
