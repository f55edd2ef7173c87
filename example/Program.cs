// The start: plays Unity's part. It loads Logo, then reads commands from standard input, one a line:
// wait SECONDS, press KEY, hold KEY SECONDS, show.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
Engine.Start("Logo");
Console.WriteLine("scene " + SceneManager.GetActiveScene().name);

string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	switch (words[0]) {
		case "wait": Run(words[1]); break;
		case "press": Run(null, words[1]); break;
		case "hold": Run(words[2], words[1]); break;
		case "show": Show(); break;
		default: Console.WriteLine("commands: wait SECONDS, press KEY, hold KEY SECONDS, show"); break;
	}
}

// Holds the key (if any) for the seconds (one frame without them). A held key is released for one
// frame before the next command's frames, so that the next press is a new one and `show` sees the
// screen while it is held.
static void Run(string seconds, string key = null) {
	if (Engine.Keys.Count > 0) {
		Engine.Keys.Clear();
		Frames(1);
	}
	if (key != null) Engine.Keys.Add(Enum.Parse<KeyCode>(key));
	Frames(seconds == null ? 1 : (int)Math.Round(float.Parse(seconds, System.Globalization.CultureInfo.InvariantCulture) * 60));
}

static void Frames(int frames) {
	for (int i = 0; i < frames; i++) {
		string scene = SceneManager.GetActiveScene().name;
		Engine.Frame();
		if (SceneManager.GetActiveScene().name != scene) Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
	}
}

// Prints each active object with its position, what it shows or plays, its z angle against
// its parent and its scale where they aren't 0 and 1, and an Animator's isMove or isIdle.
static void Show() {
	Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
	foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects()) ShowObject(root, "  ");
	Console.WriteLine("[kept across loads]");
	foreach (GameObject root in Engine.Kept) ShowObject(root, "  ");
}

static void ShowObject(GameObject go, string indent) {
	if (!go.activeSelf) return;
	string what = "";
	Image image = go.GetComponent<Image>();
	if (image != null) what += string.Format(" image {0} alpha {1:F2} fill {2:F2}", image.sprite ? image.sprite.name : "-", image.color.a, image.fillAmount);
	if (go.GetComponent<Text>() != null) what += " text \"" + go.GetComponent<Text>().text.Replace("\n", " / ") + "\"";
	SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
	if (sprite != null && sprite.sprite) what += " sprite " + sprite.sprite.name;
	foreach (AudioSource audio in go.GetComponents<AudioSource>())
		if (audio.isPlaying) what += " plays " + (audio.clip ? audio.clip.name : "-");
	if (go.GetComponent<ParticleSystem>() != null && go.GetComponent<ParticleSystem>().isPlaying) what += " particles";
	double angle = Math.Round(go.transform.localRotation.eulerAngles.z) % 360;
	if (angle != 0) what += " angle " + angle;
	Vector3 scale = go.transform.localScale;
	if (scale.x != 1 || scale.y != 1 || scale.z != 1) what += " scale " + scale;
	Animator anim = go.GetComponent<Animator>();
	if (anim != null) what += anim.GetBool("isMove") ? " isMove" : anim.GetBool("isIdle") ? " isIdle" : "";
	Console.WriteLine(indent + go.name + " " + go.transform.position + what);
	foreach (Transform child in go.transform) ShowObject(child.gameObject, indent + "  ");
}
