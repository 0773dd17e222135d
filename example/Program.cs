// The engine's part for one scene: builds its objects with their scripts and fields, as the editor would have set them,
// sends Awake, OnEnable and Start, then reads lines: NAME taps that object, NAME=ITEM chooses in its popup, a number lets seconds pass.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Every component made through Add or Put, in creation order, including non-script ones such as
// labels; the startup loop takes its objects from here.
List<Component> scripts = new List<Component> ();
List<GameObject> shows = new List<GameObject> ();
T Add<T> (string name) where T : Component, new () => Put<T> (new GameObject (name));
T Put<T> (GameObject o) where T : Component, new ()
{
	T script = o.AddComponent<T> ();
	scripts.Add (script);
	return script;
}
GameObject Obj (string name, bool active = true)
{
	GameObject o = new GameObject (name);
	o.SetActive (active);
	shows.Add (o);
	return o;
}

mainmenu menu = Add<mainmenu> ("menu");
// Range (1, 7) gives 1 to 7, so themes [0] is theme1, the only one active at start.
menu.themes = Enumerable.Range (1, 7).Select (i => Obj ("theme" + i, i == 1)).ToArray ();
purchAndroid store = Add<purchAndroid> ("store");
// Range (2, 6) gives 2 to 7: one button for each theme after the first, each with its own lock
// object and a UITexture on its own object as clickObj.
thmButton[] buttons = Enumerable.Range (2, 6).Select (i => {
	thmButton b = Add<thmButton> ("thm_" + i);
	b.thmIndex = i;
	b.purchasesID = "theme_" + i;
	b.menuItem = menu;
	b.lookObj = Obj ("lock_" + i);
	b.clickObj = Put<UITexture> (b.gameObject);
	return b;
}).ToArray ();
(store.thm_2, store.thm_3, store.thm_4, store.thm_5, store.thm_6, store.thm_7) = (buttons[0], buttons[1], buttons[2], buttons[3], buttons[4], buttons[5]);
NoAds noAds = Add<NoAds> ("NoAds");
UILabel price = noAds.priceLabel = Add<UILabel> ("price");
noAds.offer = Obj ("noads_offer");

// Starts hidden and is handed to LevelManager, whose ClickSetting shows it.
GameObject settings = Obj ("Settings", false);
// The script is dynamic because setMusic and sfx share no shown type, so targetName is set by name
// at run time; the empty name leaves the popup without a target.
UIPopupList Popup<T> (string name) where T : MonoBehaviour, new ()
{
	UIPopupList list = Add<UIPopupList> (name);
	list.items.AddRange (new[] { "On", "Off" });
	dynamic script = Put<T> (list.gameObject);
	script.targetName = "";
	return list;
}
// Named Music and SFX, so input such as Music=Off reaches them.
UIPopupList music = Popup<setMusic> ("Music"), effects = Popup<sfx> ("SFX");
Put<settingbutton> (Add<UISprite> ("SettingButton").gameObject);
Add<LevelManager> ("LevelManager").settings = settings;

playsetting player = Add<playsetting> ("player");
MeshRenderer car = player.car = Add<MeshRenderer> ("car");
foreach ((string name, Color32 color) in new[] { ("Red", new Color32 (255, 0, 0, 255)), ("Blue", new Color32 (0, 0, 255, 255)) }) {
	setcolorBUtton button = Add<setcolorBUtton> (name);
	button.setting = player;
	button.color = color;
}
skipbutton skip = Add<skipbutton> ("Skip");
Put<BoxCollider> (skip.gameObject);
Put<UISprite> (skip.gameObject);
skip.skipcount = Add<UILabel> ("skipcount");
Light light = Add<Light> ("Light");
Put<setRTS> (light.gameObject);
UIAnchor anchor = Add<UIAnchor> ("HUD");
Put<smartAnchor> (anchor.gameObject);

// One entry must exist before Start, since Show reads lightmaps [0] after every line.
LightmapSettings.lightmaps = new[] { new LightmapData () };
sceneManager showcase = Add<sceneManager> ("Showcase");
List<myLightMapData> Car (string name) => new List<myLightMapData> { new myLightMapData { prob = Add<MeshRenderer> (name + "_body").gameObject, tOfset = new Vector4 (1, 1, 0, 0) } };
(showcase.car01, showcase.car02) = (Car ("car01"), Car ("car02"));
// car03 to car06 share one empty list.
showcase.car03 = showcase.car04 = showcase.car05 = showcase.car06 = new List<myLightMapData> ();
(showcase.car01_lightmap, showcase.car02_lightmap) = (new Texture2D { name = "car01_lightmap" }, new Texture2D { name = "car02_lightmap" });
(showcase.car01_obj, showcase.car02_obj) = (Obj ("car01"), Obj ("car02"));
// The server address is the first command-line argument, or empty when none is given.
Add<serverstatics> ("serverstatics").serverUrl = args.Length > 0 ? args[0] : "";

// Every object gets Awake before any gets OnEnable, and OnEnable before Start; Distinct sends each
// message once per object, since SendMessage already reaches all its scripts, and objects lacking
// the method are skipped so nothing is logged as unreceived.
foreach (string message in new[] { "Awake", "OnEnable", "Start" })
	foreach (GameObject o in scripts.Where (s => s.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null).Select (s => s.gameObject).Distinct ().ToList ())
		o.SendMessage (message);
Show ();

// Runs until input ends, printing the state after every line, even one that named nothing.
for (string line; (line = Console.ReadLine ()) != null; Show ()) {
	// Music=Off splits into Music and Off; a line with no = or with two of them is treated as a
	// tap.
	string[] parts = line.Trim ().Split ('=');
	GameObject o = GameObject.Find (parts[0]);
	// A number is tried first, so 2.5 lets 2.5 seconds pass; Find sees only active objects, so
	// tapping a hidden one reports no object.
	if (float.TryParse (parts[0], out float seconds))
		MonoBehaviour.LetTimePass (seconds);
	else if (o == null)
		Console.WriteLine ("no object " + parts[0]);
	else if (parts.Length == 2) {
		// Sets the chosen item first, then sends ChangeCombobox so the popup's script acts on it.
		o.GetComponent<UIPopupList> ().value = parts[1];
		o.SendMessage ("ChangeCombobox");
	} else
		o.SendMessage ("OnClick");
}

void Show ()
{
	Console.WriteLine ("shown: " + string.Join (" ", shows.Where (o => o.activeSelf).Select (o => o.name)));
	Console.WriteLine ("hidden: " + string.Join (" ", shows.Where (o => !o.activeSelf).Select (o => o.name)));
	Console.WriteLine ($"no-ads price: {price.text}; skip: {skip.skipcount.text}; music: {music.value}; sfx: {effects.value}; lightmap: {LightmapSettings.lightmaps[0].lightmapFar.name}");
	Console.WriteLine ($"car colour: {car.material.color}; shadows: {light.shadows}; anchor: {anchor.side}");
}
