// The start: plays Unity's part for the game's scripts. It builds each scene's objects in code, as its scene
// file would, runs frames and turns typed lines into taps, keys and swipes. The lines are listed in README.md.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public static class Program
{
	public static void Main(string[] args)
	{
		Run(args.Length > 0 ? args[0] : "PlayerPrefs.txt", Console.In);
	}

	public static void Run(string prefsFile, TextReader input)
	{
		PlayerPrefs.Open(prefsFile);
		Engine.Boot(Build);
		string line;
		while (!Engine.quit && (line = input.ReadLine()) != null && line != "quit")
		{
			try
			{
				Do(line.Split(' '));
			}
			catch (Exception e)
			{
				Console.WriteLine("cannot do \"" + line + "\": " + e.GetBaseException().Message);
			}
		}
		Engine.Send("OnApplicationQuit");
	}

	static void Do(string[] words)
	{
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
		case "frames":
			for (int i=int.Parse(rest); i>0; i--)
			{
				Engine.Frame();
			}
			break;
		case "show":
			Engine.Frame();
			Console.WriteLine("--- scene " + Application.loadedLevel + " ---");
			GUI.drawn.ForEach(Console.WriteLine);
			foreach (GameObject shown in Engine.objects.Where(gameObject => gameObject.activeInHierarchy))
			{
				Image image = shown.GetComponent<Image>();
				AudioSource audio = shown.GetComponent<AudioSource>();
				Console.WriteLine("object " + shown.name + " at " + shown.transform.position + (image == null ? "" : " image " + image.sprite.name) + (audio == null ? "" : " volume " + audio.volume));
			}
			break;
		case "tap":
			GUI.tap = rest;
			Engine.Frame();
			if (!GUI.drawn.Any(drawn => drawn.StartsWith("button " + rest + " ")))
			{
				Console.WriteLine(rest + " is not on the screen");
			}
			break;
		case "key":
			Input.down.Add((KeyCode)Enum.Parse(typeof(KeyCode), rest));
			Engine.Frame();
			break;
		case "call":
			// The button is tapped on a screen that has been drawn, after the scene's Start.
			Engine.Frame();
			typeof(CanvasButtons).GetMethod(rest).Invoke(Find<CanvasButtons>(), null);
			break;
		case "swipe":
			CanvasButtons menu = Find<CanvasButtons>();
			(words[1] == "cars" ? menu.scrollViewCars : menu.scrollViewMaps).GetComponent<ScrollSnap>().page = int.Parse(words[2]);
			break;
		case "set":
			string[] names = words[1].Split('.');
			FieldInfo field = typeof(CanvasButtons).Assembly.GetType(names[0]).GetField(names[1]);
			field.SetValue(null, Convert.ChangeType(words[2], field.FieldType));
			break;
		case "pause":
		case "resume":
			Engine.Send("OnApplicationPause", words[0] == "pause");
			break;
		default:
			Console.WriteLine("unknown line: " + string.Join(" ", words));
			break;
		}
	}

	static T Find<T>() where T : Component
	{
		return Engine.objects.Select(gameObject => gameObject.GetComponent<T>()).First(found => found != null);
	}

	// Builds a level's objects as its scene file would: scene 0 is the menu, scenes 1 to 4 the tracks.
	static void Build(int level)
	{
		Console.WriteLine("loaded scene " + level);
		if (level == 0)
		{
			CanvasButtons menu = Fill(new GameObject("Canvas").AddComponent<CanvasButtons>());
			menu.gameObject.AddComponent<AudioSource>();
			menu.pannel.gameObject.AddComponent<Image>();
			menu.scrollViewCars.gameObject.AddComponent<ScrollSnap>();
			menu.scrollViewMaps.gameObject.AddComponent<ScrollSnap>();
			menu.XpStyle.normal.background = new Texture2D { name = "XpStyle" };
			// Child n of pannelButton is car n's buy button.
			for (int i=0; i<5; i++)
			{
				new GameObject("buyCar" + i).transform.SetParent(menu.pannelButton);
			}
			CanvasScript maps = Fill(menu.pannel.gameObject.AddComponent<CanvasScript>());
			maps.lockMap2.SetParent(menu.scrollViewMaps);
			maps.lockMap3.SetParent(menu.scrollViewMaps);
			maps.lockMap4.SetParent(menu.scrollViewMaps);
		}
		else
		{
			GameObject car = new GameObject("PlayerCar");
			GUIManagerScript gui = Fill(car.AddComponent<GUIManagerScript>());
			// The goals' base values, as set in the inspector.
			gui.bigCoins = 5;
			gui.coins = 50;
			gui.destroyVehicleTurbo = 5;
			gui.CoverDistance = 1000;
			gui.destroyVehicleTrcuk = 5;
			gui.CollectNOS = 3;
			gui.destroyPoliceTruck = 2;
			gui.collectTruck = 2;
			gui.destroyPoliceTurbo = 2;
			gui.destroyVehiclesShield = 5;
			PlayerControll player = Fill(car.AddComponent<PlayerControll>());
			player.camera.gameObject.AddComponent<AudioSource>();
			player.cars = new Transform[5];
			for (int i=0; i<5; i++)
			{
				player.cars[i] = new GameObject("car" + i).transform;
				player.cars[i].SetParent(car.transform);
			}
			car.AddComponent<powerUpsTrigger>();
			new GameObject("gamemanager").AddComponent<gamemanager>();
		}
	}

	// Gives each style, texture, sprite and object field its own, named as the field is.
	static T Fill<T>(T script) where T : Component
	{
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (field.FieldType == typeof(GUIStyle))
			{
				field.SetValue(script, new GUIStyle { name = field.Name });
			}
			else if (field.FieldType == typeof(Texture))
			{
				field.SetValue(script, new Texture2D { name = field.Name });
			}
			else if (field.FieldType == typeof(Sprite))
			{
				field.SetValue(script, new Sprite { texture = new Texture2D { name = field.Name } });
			}
			else if (field.FieldType == typeof(Transform))
			{
				field.SetValue(script, new GameObject(field.Name).transform);
			}
		}
		return script;
	}
}
