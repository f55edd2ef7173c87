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

// Holds the key (if any) for the seconds (one frame without them), then runs one frame with it
// released, so that the next press is a new one.
static void Run(string seconds, string key = null) {
	if (key != null) Engine.Keys.Add(Enum.Parse<KeyCode>(key));
	Frames(seconds == null ? 1 : (int)Math.Round(float.Parse(seconds, System.Globalization.CultureInfo.InvariantCulture) * 60));
	if (key == null) return;
	Engine.Keys.Clear();
	Frames(1);
}

static void Frames(int frames) {
	for (int i = 0; i < frames; i++) {
		string scene = SceneManager.GetActiveScene().name;
		Engine.Frame();
		if (SceneManager.GetActiveScene().name != scene) Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
	}
}

// Prints each active object with its position and what it shows or plays.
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
	Console.WriteLine(indent + go.name + " " + go.transform.position + what);
	foreach (Transform child in go.transform) ShowObject(child.gameObject, indent + "  ");
}
