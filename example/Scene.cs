// The host's part: builds the game's scene in code, as the scene file would hold it, and turns
// typed commands into the input that Unity's event system would deliver.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Builds the scene in its constructor and keeps the parts that Command and Look reach again. It
/// owns the menu, one UiElement per screen name, each screen's label Text, the name Text, the
/// keyboard and the bubble.
/// </summary>
public class Scene
{
	public Menu2D menu;
	public Dictionary<string, UiElement> screens = new Dictionary<string, UiElement>();
	public List<Text> labels = new List<Text>();
	public Text nameText;
	public Keyboard keyboard;
	public BubbleInfoUGUI bubble;

	public Scene()
	{
		// GameObject's constructor adds the RectTransform as the object's first component, so
		// later casts of transform to RectTransform hold. A component added to an active object
		// runs Awake at once, so Menu2D sets BrGlobals.menu here.
		menu = new GameObject("Menu").AddComponent<Menu2D>();
		AddScreen("main", "title_main");
		AddScreen("name", "title_name");
		nameText = new GameObject("Name").AddComponent<Text>();

		GameObject board = new GameObject("Keyboard");
		// Keyboard wakes before its fields below are set; its Start runs only on the first
		// Engine.Frame, after the constructor has set them.
		keyboard = board.AddComponent<Keyboard>();
		RectTransform rt = (RectTransform)board.transform;
		rt.sizeDelta = new Vector2(720, 400);
		rt.anchoredPosition = new Vector2(0, 200);
		keyboard.keyboard = Child(board, "Keys").transform;
		// Children are added in this order: 26 letters, then shift and backspace, 28 in all. Look
		// depends on this order when it reads keys[26] and keys[27].
		foreach (string name in "abcdefghijklmnopqrstuvwxyz".Select(c => c.ToString()).Concat(new[] { "shift", "backspace" }))
		{
			GameObject key = Child(keyboard.keyboard.gameObject, name);
			Text text = Child(key, "Text").AddComponent<Text>();
			text.text = name;
			keyboard.CharColorNormal(text);
			// Only shift and backspace are longer than one character, so they are the only keys
			// with a Picture Image.
			if (name.Length > 1)
				keyboard.ImageColorNormal(Child(key, "Picture").AddComponent<Image>());
		}
		keyboard.inputField = Child(board, "Input").AddComponent<InputField>();
		keyboard.blocker = Child(board, "Blocker");
		// With the blocker inactive, Key can reach the keys from the start.
		keyboard.blocker.SetActive(false);
		keyboard.isVisible = true;
		menu.keyboard = keyboard;

		new GameObject("CapScreen").AddComponent<CapScreen>();
		new GameObject("Admob").AddComponent<AdmobScript>();
		bubble = new GameObject("Bubble").AddComponent<BubbleInfoUGUI>();
		bubble.text = Child(bubble.gameObject, "Text").AddComponent<Text>();
		// The bubble's object stays active; only its Text's object is hidden until a message
		// shows.
		bubble.text.gameObject.SetActive(false);
	}

	/// <summary>A screen with a label, a panel and a button.</summary>
	void AddScreen(string name, string locID)
	{
		GameObject screen = new GameObject(name);
		screen.AddComponent<CanvasGroup>();
		// A repeated name replaces the earlier screen in the dictionary, but its label stays in
		// labels.
		screens[name] = screen.AddComponent<UiElement>();
		GameObject label = Child(screen, "Label");
		labels.Add(label.AddComponent<Text>());
		label.AddComponent<Lang>().locID = locID;
		GameObject panel = Child(screen, "Panel");
		panel.AddComponent<CanvasGroup>();
		panel.AddComponent<UiElement>();
		Child(screen, "Button").AddComponent<Button2D>();
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// Setting the parent appends the child to the parent's list, so enumeration order matches
		// creation order.
		child.transform.parent = parent.transform;
		return child;
	}

	public void Command(string line)
	{
		// The line is split at most once, so "fill admob on" gives the command "fill" and the
		// argument "admob on". A blank line gives a single "" word and does nothing.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		try
		{
			switch (words[0])
			{
				case "": break;
				// Engine.Run makes Math.Round(seconds / Step) frames, so "wait 0.5" runs 32 frames
				// of 1/64 s each.
				case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				case "look": Look(); break;
				case "show": menu.ShowScreen(Screen(arg)); break;
				case "hide": menu.HideScreen(Screen(arg)); break;
				case "more": menu.MoreGame(); break;
				case "rate": menu.RateGame(); break;
				case "quit": menu.Quit(); break;
				case "down": Key(arg, true); break;
				case "up": Key(arg, false); break;
				// Each character is pressed and then released. Spaces and capital letters match no
				// key and print "unknown key".
				case "type":
					foreach (char c in arg)
					{
						Key(c.ToString(), true);
						Key(c.ToString(), false);
					}
					break;
				case "kbshow": keyboard.Show(); break;
				case "kbhide": keyboard.Hide(); break;
				case "edit":
					nameText.text = arg;
					keyboard.SetKeybordString(nameText);
					break;
				case "capture":
					// The pressed key lasts only through the next Frame, which clears it at its
					// end.
					Engine.Press(KeyCode.C);
					Engine.Frame();
					break;
				case "video": AdmobScript.s_ShowRewardVideo(Closed); break;
				case "adorvideo": AdmobScript.s_ShowInterstitialOrVideo(float.Parse(arg, CultureInfo.InvariantCulture), Closed); break;
				case "interstitial": AdmobScript.s_ShowInterstitial(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				case "videoready": Console.WriteLine("video ready: " + AdmobScript.s_IsVideoReady().ToString().ToLower()); break;
				case "checkvideo": AdmobScript.s_CheckVideoReady(int.Parse(arg)); break;
				case "fill":
					// The last word is the setting. "fill admob" alone passes "admob" to On, which
					// throws, so the line prints "cannot read".
					string[] setting = arg.Split(' ');
					if (setting[0] == "admob")
						MobileAds.Fill = On(setting.Last());
					else if (setting[0] == "unityads")
						Advertisement.Fill = On(setting.Last());
					else
						throw new FormatException();
					break;
				// One command sets skipping on both ad networks.
				case "skip": MobileAds.UserSkips = Advertisement.UserSkips = On(arg); break;
				case "tap": MobileAds.UserTaps = On(arg); break;
				default: Console.WriteLine("unknown command: " + line); break;
			}
		}
		catch (FormatException)
		{
			Console.WriteLine("cannot read: " + line);
		}
	}

	static bool On(string state)
	{
		if (state != "on" && state != "off")
			throw new FormatException();
		return state == "on";
	}

	static void Closed(bool reward)
	{
		Console.WriteLine("closed, reward: " + reward.ToString().ToLower());
	}

	UiElement Screen(string name)
	{
		if (!screens.ContainsKey(name))
			Console.WriteLine("unknown screen: " + name);
		// For an unknown name this returns null, and that null is passed to the menu.
		return screens.GetValueOrDefault(name);
	}

	/// <summary>
	/// A pointer down or up on a key, wired as the scene wires its event triggers. The blocker, or a
	/// keyboard out of view, takes the pointer instead.
	/// </summary>
	void Key(string name, bool down)
	{
		// Only direct children of the keys' parent are searched, so names such as "Text" or
		// "Picture" never match.
		Transform key = keyboard.keyboard.Cast<Transform>().FirstOrDefault(k => k.name == name);
		if (key == null)
		{
			Console.WriteLine("unknown key: " + name);
			return;
		}
		if (!keyboard.gameObject.activeSelf || keyboard.blocker.activeSelf)
		{
			Console.WriteLine("blocked: " + name);
			return;
		}
		if (name == "backspace")
		{
			if (down)
				keyboard.ImageColorPressed(Part<Image>(key, "Picture"));
			else
				keyboard.ImageColorNormal(Part<Image>(key, "Picture"));
			keyboard.BackspacePressUI(down);
		}
		else if (name == "shift")
		{
			// Shift acts only when it is released.
			if (!down)
				keyboard.ShiftPress();
		}
		else if (down)
			keyboard.CharColorPressed(Part<Text>(key, "Text"));
		else
		{
			keyboard.CharColorNormal(Part<Text>(key, "Text"));
			// A letter is typed when the pointer goes up, not when it goes down.
			keyboard.PrintSymbol(name);
		}
	}

	static T Part<T>(Transform key, string name)
	{
		// First throws if the part is missing; letter keys have no "Picture".
		return key.Cast<Transform>().First(t => t.name == name).GetComponent<T>();
	}

	static string State(GameObject go)
	{
		CanvasGroup group = go.GetComponent<CanvasGroup>();
		// Gives, for example, "active, alpha 1.00". An object with no CanvasGroup gives only
		// "active" or "inactive".
		return (go.activeSelf ? "active" : "inactive") + (group != null ? ", alpha " + group.alpha.ToString("0.00", CultureInfo.InvariantCulture) : "");
	}

	public static int Grey(Color color)
	{
		// The result is the red channel as a byte. For example, r = 0.5 becomes Math.Round(127.5)
		// = 128.
		return ((Color32)color).r;
	}

	/// <summary>Prints the screen, one line a part.</summary>
	void Look()
	{
		foreach (KeyValuePair<string, UiElement> s in screens)
			Console.WriteLine("screen " + s.Key + ": " + State(s.Value.gameObject) + "; children: "
				+ string.Join("; ", s.Value.transform.Cast<Transform>().Select(t => t.name + " " + State(t.gameObject))));
		Console.WriteLine("menu: clickable " + menu.IsClickable.ToString().ToLower() + ", menuState " + menu.menuState);
		Console.WriteLine("keyboard: " + State(keyboard.gameObject) + ", visible " + keyboard.isVisible.ToString().ToLower()
			+ ", y " + ((RectTransform)keyboard.transform).anchoredPosition.y + ", blocker " + State(keyboard.blocker)
			+ ", input \"" + keyboard.inputField.text + "\"");
		List<Transform> keys = keyboard.keyboard.Cast<Transform>().ToList();
		Console.WriteLine("keys: " + string.Join(" ", keys.Select(k => Part<Text>(k, "Text").text)));
		// A key counts as pressed when its Text red value differs from 128.
		List<string> pressed = keys.Where(k => Grey(Part<Text>(k, "Text").color) != 128).Select(k => k.name).ToList();
		Console.WriteLine("shift picture " + Grey(Part<Image>(keys[26], "Picture").color) + ", backspace picture " + Grey(Part<Image>(keys[27], "Picture").color)
			+ ", pressed keys: " + (pressed.Count > 0 ? string.Join(" ", pressed) : "none") + " (grey 128 normal, 45 dark)");
		// Each label is named by its parent screen's object.
		Console.WriteLine("labels: " + string.Join("; ", labels.Select(l => l.transform.parent.name + " \"" + l.text + "\"")));
		Console.WriteLine("name: \"" + nameText.text + "\"");
		Console.WriteLine("bubble: " + (bubble.text.gameObject.activeSelf ? "\"" + bubble.text.text + "\"" : "hidden"));
	}
}
