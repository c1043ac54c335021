// Plays Unity's part: builds one scene with the game's scripts and runs a frame for each line typed.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Set by Build, and read by Step, Status and the tests, so Build must run before any of them.
	/// </summary>
	public static PlayerHealth player;
	static CarHealth car;
	public static Share share;
	public static UnityFullAd fullAd;
	static Text loading;
	static Transform spine;
	/// <summary>
	/// Touches queued for the following Step. Starting empty means the first frame sees no touches.
	/// </summary>
	static Touch[] next = { };

	/// <summary>
	/// Clears the scene and recreates every object, so calling it again gives fresh components.
	/// Each call assigns every field above except next.
	/// </summary>
	public static void Build()
	{
		GameObject.scene.Clear();
		loading = new GameObject("Loading").AddComponent<Text>();
		loading.text = "Loading";
		loading.gameObject.AddComponent<Asynco>().messageSays = loading;
		var body = new GameObject("Player");
		player = body.AddComponent<PlayerHealth>();
		player.DieHero1 = new GameObject("DeadHero");
		spine = new GameObject("LowerSpine").transform;
		body.AddComponent<turnBody>().lowerSpine = spine;
		car = new GameObject("Car").AddComponent<CarHealth>();
		car.DieHero1Car = new GameObject("WreckedCar");
		// The tag is set in the object initializer, before AddComponent runs.
		new GameObject("Slider") { tag = "Slider" }.AddComponent<Slider>().value = 500;
		new GameObject("SliderCar") { tag = "SliderCar" }.AddComponent<Slider>().value = 200;
		var button = new GameObject("ShareButton");
		button.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 50);
		share = button.AddComponent<Share>();
		new GameObject("Ads").AddComponent<UnityAds>();
		fullAd = new GameObject("GameOver").AddComponent<UnityFullAd>();
		fullAd.RePlayButtonADS = WithButton("RePlay");
		fullAd.ContinueButtonADS = WithButton("Continue");
		fullAd.FaceBookButtonADS = WithButton("FaceBook");
		fullAd.TagsButtonADS = WithButton("Tags");
	}

	static GameObject WithButton(string name)
	{
		var g = new GameObject(name);
		g.AddComponent<Button>();
		return g;
	}

	public static void Step(string line)
	{
		// Input from the previous line is cleared here. A "tap" or "mouse" line therefore lasts
		// exactly one frame. An Ended touch queued by "touch" still arrives on this frame,
		// whatever this line says.
		Input.touches = next;
		next = new Touch[0];
		Input.buttons.Clear();
		Input.axes.Clear();
		// "touch 10 10" splits to ["touch","10","10"]. An empty line gives [""], which matches no
		// case and only runs a frame.
		var w = line.Split(' ');
		switch (w[0]) {
			case "tap": Input.buttons.Add(0); break;
			case "mouse": Input.axes["Mouse Y"] = float.Parse(w[1]); break;
			case "touch":
				var p = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
				// Began is delivered now and Ended on the next Step, so one "touch" spans two
				// frames.
				Input.touches = new[] { new Touch(p, TouchPhase.Began) };
				next = new[] { new Touch(p, TouchPhase.Ended) };
				break;
			case "hit":
				// Any target other than "player" or "car" is ignored.
				if (w[1] == "player") player.TakeDamage(int.Parse(w[2]));
				else if (w[1] == "car") car.TakeDamage(int.Parse(w[2]));
				break;
			case "incar": Globals.InCar = 1; break;
			case "share": share.ShareButton(); break;
			case "ad": fullAd.PlayUnityVideoAd(); break;
			case "restart": player.RestartLevel(); break;
		}
		// Runs after the input is set, so this frame's scripts see it.
		Engine.Frame();
	}

	public static string Status() => $"level {Application.loadedLevelName} | {loading.text} | player {Globals.PlayerEnergy} ({player.healthSlider.value}) | car {Globals.CarEnergy} ({car.healthSliderCar.value}) | failed {Globals.MissionFailed} | continue {fullAd.ContinueButtonADS.GetComponent<Button>().interactable} | ad {Globals.AdWatched} | spine {spine.rotation}";

	public static void Main()
	{
		Build();
		// One frame runs before any input, as the tests' NewScene also does.
		Engine.Frame();
		for (string line; (line = Console.ReadLine()) != null;) {
			Step(line);
			Console.WriteLine(Status());
		}
	}
}
