using UnityEngine;
using Xunit;

public class PrefsTests {

	[Fact]
	public void ArraysAndVectorReadBackWithDefaultsAndEmptyRefused() {
		Play.Start("Collection");
		Assert.True(PlayerPrefsX.SetBoolArray("b", true, false));
		Assert.True(PlayerPrefsX.SetIntArray("i", 3, -1, 7));
		Assert.True(PlayerPrefsX.SetFloatArray("f", 1.5f, -0.25f));
		Assert.True(PlayerPrefsX.SetStringArray("s", "a b", "c"));
		// This overload splits on the given separator character, and it is read back with the same
		// one below.
		Assert.True(PlayerPrefsX.SetStringArray("t", ',', "x", "y"));
		Assert.True(PlayerPrefsX.SetVector3("v", new Vector3(1, 2.5f, -3)));
		Assert.Equal(new[] { true, false }, PlayerPrefsX.GetBoolArray("b"));
		Assert.Equal(new[] { 3, -1, 7 }, PlayerPrefsX.GetIntArray("i", 0, 5));
		Assert.Equal(new[] { 1.5f, -0.25f }, PlayerPrefsX.GetFloatArray("f"));
		Assert.Equal(new[] { "a b", "c" }, PlayerPrefsX.GetStringArray("s"));
		Assert.Equal(new[] { "x", "y" }, PlayerPrefsX.GetStringArray("t", ','));
		Vector3 v = PlayerPrefsX.GetVector3("v");
		Assert.Equal((1f, 2.5f, -3f), (v.x, v.y, v.z));

		// A missing key gives an array of the given length filled with the default, so (4, 2)
		// gives {4, 4}.
		Assert.Equal(new[] { 4, 4 }, PlayerPrefsX.GetIntArray("none", 4, 2));
		Assert.Equal(new[] { true, true, true }, PlayerPrefsX.GetBoolArray("none", true, 3));
		Assert.Equal(new[] { 0.5f }, PlayerPrefsX.GetFloatArray("none", 0.5f, 1));
		Assert.Equal(new[] { "d", "d" }, PlayerPrefsX.GetStringArray("none", "d", 2));
		Assert.Empty(PlayerPrefsX.GetIntArray("none"));
		Assert.Equal(0f, PlayerPrefsX.GetVector3("none").x);

		// An empty array is refused: nothing is written, no key is made and the earlier "i" stays.
		Assert.False(PlayerPrefsX.SetIntArray("i"));
		Assert.False(PlayerPrefsX.SetBoolArray("e"));
		Assert.False(PlayerPrefsX.SetStringArray("e"));
		Assert.False(PlayerPrefs.HasKey("e"));
		Assert.Equal(new[] { 3, -1, 7 }, PlayerPrefsX.GetIntArray("i"));
	}

	[Fact]
	public void SavingASlotKeepsTheSlotsSavedBefore() {
		Play.Start("Collection");
		SaveManager save = Play.Get<SaveManager>("SaveManager");
		save.SaveCollection(1);
		save.SaveCollection(4);
		save.LoadCollection();
		// Slots 1 and 4 of the seven are set.
		Assert.Equal(new[] { 0, 1, 0, 0, 1, 0, 0 }, save.CharaTypes);
	}
}
