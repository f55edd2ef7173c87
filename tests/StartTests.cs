/*
 * Drives the opening scenes through a harness that opens a scene, advances simulated time, holds
 * keys and then checks fade alpha, scene names, audio playback and positions. Successive
 * Play.Seconds calls add up within a test, so each later check depends on the waits before it. Two
 * tests first pass Engine.Scene a name and a lambda that builds objects, then start that name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests {

	[Fact]
	public void LogoFadesInWaitsFadesOutAndOpensTitle() {
		Play.Start("Logo");
		Image black = Play.Get<Image>("Black");
		Play.Seconds(1.8f);
		Assert.True(black.color.a < 0.05f);
		// Still clear 3.5 s in, so the logo stays visible between fading in and fading out.
		Play.Seconds(1.7f);
		Assert.True(black.color.a < 0.05f);
		// At 5.5 s the overlay is nearly opaque, but the scene changes only after one more second.
		Play.Seconds(2);
		Assert.True(black.color.a > 0.98f);
		Assert.Equal("Logo", Play.Scene);
		Play.Seconds(1);
		Assert.Equal("Title", Play.Scene);
	}

	[Fact]
	public void TitleStarsDriftAndSpaceFadesOutToTutorial() {
		Play.Start("Title");
		Play.Seconds(1.1f);
		// Finds a spawned clone under Stars. It must move more than 2 units in half a second, then
		// be destroyed, which Unity's == reports as null.
		Transform name = GameObject.Find("Stars").transform.Find("StaffName2(Clone)");
		Vector3 from = name.position;
		Play.Seconds(0.5f);
		Assert.True(Vector3.Distance(from, name.position) > 2);
		Play.Seconds(5);
		Assert.True(name == null);
		// Compares to one decimal place: the title has faded fully in before Space is pressed.
		Assert.Equal(0.0f, Play.Get<Image>("Black").color.a, 1);
		Play.Hold(KeyCode.Space);
		Assert.True(Play.Get<AudioSource>("PushSpaceSE").isPlaying);
		Play.Seconds(1);
		Assert.True(Play.Get<Image>("Black").color.a > 0.5f);
		Play.Seconds(0.8f);
		Assert.Equal("Tutorial", Play.Scene);
	}

	[Fact]
	public void SpaceBeforeTheTitleHasFadedInIsIgnored() {
		Play.Start("Title");
		// Space pressed right away is ignored: two seconds later no fade-out has begun.
		Play.Hold(KeyCode.Space);
		Play.Seconds(2);
		Assert.Equal("Title", Play.Scene);
		Assert.False(Play.Get<Fadeinout>("Black").Out);
	}

	[Fact]
	public void MusicIsMadeOnceKeptRestartedOnMainStoppedOnResultAndEscapeRoutes() {
		Play.Start("Title");
		Play.Seconds(0.1f);
		GameObject music = GameObject.Find("BGMer");
		Assert.Contains(music, Engine.Kept);
		Play.Hold(KeyCode.Escape);
		Play.Seconds(0.6f);
		Assert.Equal("Collection", Play.Scene);
		Play.Hold(KeyCode.Escape);
		Play.Seconds(0.6f);
		Assert.Equal("Title", Play.Scene);
		// The Collection round trip must not add a second BGMer; the first instance survives.
		Assert.Single(Engine.Kept, kept => kept.name == "BGMer");
		Assert.Same(music, GameObject.Find("BGMer"));

		AudioSource audio = music.GetComponent<AudioSource>();
		// The music keeps playing in Main, stops in Result, and plays again after Escape back to
		// Title.
		UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
		Play.Seconds(0.1f);
		Assert.True(audio.isPlaying);
		UnityEngine.SceneManagement.SceneManager.LoadScene("Result");
		Play.Seconds(0.1f);
		Assert.False(audio.isPlaying);
		Play.Hold(KeyCode.Escape);
		Play.Seconds(0.6f);
		Assert.Equal("Title", Play.Scene);
		Assert.True(audio.isPlaying);
	}

	[Fact]
	public void TutorialPagesWithinItsPanelsAndSpaceOnTheLastOpensMain() {
		Play.Start("Tutorial");
		Play.Seconds(0.5f);
		Description tutorial = Play.Get<Description>("Description");
		AudioSource page = tutorial.GetComponent<AudioSource>();
		// Left on the first page leaves frag at 0 and plays no page sound.
		Play.Hold(KeyCode.LeftArrow);
		Assert.Equal(0, tutorial.frag);
		Assert.False(page.isPlaying);
		Play.Hold(KeyCode.RightArrow);
		Assert.True(page.isPlaying);
		// Space before the last page does nothing; one Right has moved Image1 to -1200.
		Play.Hold(KeyCode.Space);
		Play.Seconds(2);
		Assert.Equal("Tutorial", Play.Scene);
		Assert.Equal(-1200, GameObject.Find("Image1").transform.position.x);
		Play.Hold(KeyCode.RightArrow);
		Play.Hold(KeyCode.RightArrow);
		Play.Seconds(3);
		// This is the fourth Right, which is ignored on the last page: frag stays 3, with no
		// sound, at -3660.
		Play.Hold(KeyCode.RightArrow);
		Assert.Equal(3, tutorial.frag);
		Assert.False(page.isPlaying);
		Assert.Equal(-3660, GameObject.Find("Image1").transform.position.x);
		Play.Hold(KeyCode.Space);
		Play.Seconds(1.8f);
		Assert.Equal("Main", Play.Scene);
	}

	[Fact]
	public void MoveDiscriptPagesThroughVecAndSpaceOnTheLastOpensMain() {
		Engine.Scene("Pages", () => {
			GameObject images = new GameObject("Images");
			MoveDiscript pages = new GameObject("MoveDiscript", typeof(AudioSource)).AddComponent<MoveDiscript>();
			pages.GetComponent<AudioSource>().clip = new AudioClip { name = "Page" };
			// Each entry is where Images sits for one page, so Right number i moves it to x = -10
			// * i.
			pages.vec = new[] { new Vector3(0, 0, 0), new Vector3(-10, 0, 0), new Vector3(-20, 0, 0), new Vector3(-30, 0, 0) };
			Scenes.Set(pages, "Images", images);
		});
		Play.Start("Pages");
		Transform images = GameObject.Find("Images").transform;
		AudioSource page = Play.Get<AudioSource>("MoveDiscript");
		Play.Seconds(1.1f);
		Play.Hold(KeyCode.Space);
		Play.Hold(KeyCode.LeftArrow);
		Assert.False(page.isPlaying);
		for (int i = 1; i <= 3; i++) {
			Play.Hold(KeyCode.RightArrow);
			Assert.Equal(-10 * i, images.position.x);
		}
		Assert.True(page.isPlaying);
		Play.Seconds(1.1f);
		// Right on the last page is ignored, and the page sound has ended during the wait.
		Play.Hold(KeyCode.RightArrow);
		Assert.Equal(-30, images.position.x);
		Assert.False(page.isPlaying);
		Play.Hold(KeyCode.LeftArrow);
		Assert.Equal(-20, images.position.x);
		Play.Seconds(1);
		Assert.Equal("Pages", Play.Scene);
		// Returns to the last page, where Space opens Main within 0.6 s.
		Play.Hold(KeyCode.RightArrow);
		Play.Hold(KeyCode.Space);
		Play.Seconds(0.6f);
		Assert.Equal("Main", Play.Scene);
	}

	[Fact]
	public void FadeSampleFadesOutThenOpensScene1() {
		Engine.Scene("Scene1", () => new GameObject("Scene1"));
		Engine.Scene("Sample", () => new GameObject("Sample").AddComponent<FadeSample>());
		Play.Start("Sample");
		Play.Get<FadeSample>("Sample").FadeScene();
		// At 1.9 s the overlay is almost opaque. Scene1 loads by 2.1 s, and the overlay is fully
		// clear two seconds later.
		Play.Seconds(1.9f);
		Assert.Equal("Sample", Play.Scene);
		Assert.True(Play.Get<Image>("FadeManager").color.a > 0.9f);
		Play.Seconds(0.2f);
		Assert.Equal("Scene1", Play.Scene);
		Play.Seconds(2);
		Assert.Equal(0, Play.Get<Image>("FadeManager").color.a);
	}
}
