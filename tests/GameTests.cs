using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// receives what a popup sends to its target
public class Receiver : MonoBehaviour
{
	/// <summary>
	/// Records the order in which On and Off arrive; they are private, which the stub's SendMessage
	/// still reaches.
	/// </summary>
	public List<string> got = new List<string> ();
	void On () => got.Add ("On");
	void Off () => got.Add ("Off");
}

public class GameTests
{
	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		GoogleIAB.owned.Clear ();
		GoogleIAB.listedPrices.Clear ();
		GoogleIAB.paying = false;
	}

	static T Add<T> (string name) where T : Component, new () => new GameObject (name).AddComponent<T> ();

	// Awake, then OnEnable, then Start, as the engine sends them
	static void Load (params Component[] scripts)
	{
		foreach (string message in new[] { "Awake", "OnEnable", "Start" })
			foreach (Component script in scripts)
				script.gameObject.SendMessage (message);
	}

	// an object with a component and the script that uses it, loaded
	static T Loaded<T, TScript> () where T : Component, new () where TScript : Component, new ()
	{
		// Loading the component's object also reaches TScript, since SendMessage goes to every
		// script on the object.
		T component = Add<T> ("object");
		component.gameObject.AddComponent<TScript> ();
		Load (component);
		return component;
	}

	static thmButton Theme (int index, mainmenu menu = null)
	{
		thmButton button = Add<thmButton> ("thm_" + index);
		button.thmIndex = index;
		button.purchasesID = "theme_" + index;
		button.menuItem = menu;
		button.lookObj = new GameObject ("lock");
		button.rtUsInfo = new GameObject ("rateus");
		button.clickObj = Add<UITexture> ("look");
		return button;
	}

	[Fact]
	public void StoreUnlocksWhatIsOwnedShowsThePriceAndSellsOnlyWhenPaid ()
	{
		// theme_3 and no_ads are owned; only no_ads has a listed price.
		GoogleIAB.owned.AddRange (new[] { "theme_3", "no_ads" });
		GoogleIAB.listedPrices["no_ads"] = "$0.99";
		purchAndroid store = Add<purchAndroid> ("store");
		thmButton[] themes = { store.thm_2 = Theme (2), store.thm_3 = Theme (3), store.thm_4 = Theme (4),
			store.thm_5 = Theme (5), store.thm_6 = Theme (6), store.thm_7 = Theme (7) };
		NoAds noAds = Add<NoAds> ("NoAds");
		noAds.priceLabel = Add<UILabel> ("price");
		noAds.offer = new GameObject ("offer");
		// NoAds comes first, so its Awake sets NoAds.Instance before the store gets any message;
		// the themes load after the store.
		Load (noAds, store);
		Load (themes);

		// Owning theme_3 is expected to save both T3 and 3_1 as 1 and hide its lock, while unowned
		// theme 2 stays locked.
		Assert.Equal (1, PlayerPrefs.GetInt ("T3"));
		Assert.Equal (1, PlayerPrefs.GetInt ("3_1"));
		Assert.False (store.thm_3.lookObj.activeSelf);
		Assert.True (store.thm_2.lookObj.activeSelf);
		Assert.Equal ("$0.99", noAds.priceLabel.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("NOADS"));
		Assert.False (noAds.offer.activeSelf);

		store.thm_2.gameObject.SendMessage ("OnClick");
		Assert.Equal (0, PlayerPrefs.GetInt ("T2"));
		Assert.True (store.thm_2.lookObj.activeSelf);

		GoogleIAB.paying = true;
		store.thm_2.gameObject.SendMessage ("OnClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("T2"));
		Assert.False (store.thm_2.lookObj.activeSelf);
		// Nothing is asserted: this fails the test only if the store's OnDisable throws.
		store.gameObject.SendMessage ("OnDisable");
	}

	[Fact]
	public void TapOnUnlockedThemeSavesItAndTheMenuShowsIt ()
	{
		mainmenu menu = Add<mainmenu> ("menu");
		menu.themes = new[] { new GameObject ("theme1"), new GameObject ("theme2"), new GameObject ("theme3") };
		thmButton button = Theme (3, menu);
		PlayerPrefs.SetInt ("T3", 1);
		Load (button);
		Assert.False (button.lookObj.activeSelf);

		// A tap dims clickObj to 0.5, saves ATM as 3 and leaves only themes [2], theme3, shown; by
		// 0.4 seconds the alpha is back to 1.
		button.gameObject.SendMessage ("OnClick");
		Assert.Equal (0.5f, button.clickObj.alpha);
		Assert.Equal (3, PlayerPrefs.GetInt ("ATM"));
		Assert.Equal (new[] { false, false, true }, System.Array.ConvertAll (menu.themes, t => t.activeSelf));
		MonoBehaviour.LetTimePass (0.4f);
		Assert.Equal (1f, button.clickObj.alpha);
	}

	[Fact]
	public void RateUsThemeShowsItsInfoOnlyWhileLocked ()
	{
		thmButton button = Theme (5);
		// With RtusOpen set, the lock is hidden and the rate-us info shown at start; unlockTHM
		// then hides the info.
		button.RtusOpen = true;
		Load (button);
		Assert.False (button.lookObj.activeSelf);
		Assert.True (button.rtUsInfo.activeSelf);

		button.unlockTHM ();
		Assert.False (button.rtUsInfo.activeSelf);
	}

	/// <summary>
	/// The key holds 1 before loading, which must show as Off; picking On saves 0 and calls the
	/// Audio object's On, picking Off saves 1 and calls Off. The popup with an empty target still
	/// saves but calls nothing, so got keeps two entries; GetInt with -1 as default tells a saved 0
	/// from a missing key.
	/// </summary>
	static void CheckPopup<T> (string key) where T : MonoBehaviour, new ()
	{
		Receiver audio = Add<Receiver> ("Audio");
		PlayerPrefs.SetInt (key, 1);
		UIPopupList withTarget = Popup<T> ("Audio"), alone = Popup<T> ("");
		Assert.Equal ("Off", withTarget.value);

		withTarget.value = "On";
		withTarget.gameObject.SendMessage ("ChangeCombobox");
		Assert.Equal (0, PlayerPrefs.GetInt (key, -1));
		withTarget.value = "Off";
		withTarget.gameObject.SendMessage ("ChangeCombobox");
		Assert.Equal (1, PlayerPrefs.GetInt (key));
		Assert.Equal (new[] { "On", "Off" }, audio.got);

		alone.value = "On";
		alone.gameObject.SendMessage ("ChangeCombobox");
		Assert.Equal (0, PlayerPrefs.GetInt (key, -1));
		Assert.Equal (2, audio.got.Count);
	}

	/// <summary>
	/// dynamic because setMusic and sfx share no shown type with these fields; a field missing from
	/// T fails at run time.
	/// </summary>
	static UIPopupList Popup<T> (string targetName) where T : MonoBehaviour, new ()
	{
		UIPopupList list = Add<UIPopupList> ("popup");
		list.items.AddRange (new[] { "On", "Off" });
		dynamic script = list.gameObject.AddComponent<T> ();
		script.targetName = targetName;
		script.functionON = "On";
		script.functionOFF = "Off";
		Load (list);
		return list;
	}

	[Fact]
	public void MusicPopupShowsSavesAndTellsItsTarget () => CheckPopup<setMusic> ("MUSIC");

	[Fact]
	public void SoundEffectsPopupShowsSavesAndTellsItsTarget () => CheckPopup<sfx> ("SFX");

	[Fact]
	public void ShadowsAreHardOnlyWhenRealTimeShadowsAreOn ()
	{
		// With RTS unsaved the light gets Hard shadows; with RTS saved as 1, None.
		Light on = Loaded<Light, setRTS> ();
		PlayerPrefs.SetInt ("RTS", 1);
		Light off = Loaded<Light, setRTS> ();
		Assert.Equal (LightShadows.Hard, on.shadows);
		Assert.Equal (LightShadows.None, off.shadows);
	}

	[Fact]
	public void AnchorGoesToTheSavedSide ()
	{
		// ANCHOR unsaved gives TopLeft with x offset 0.035; ANCHOR 1 gives TopRight with -0.035.
		UIAnchor left = Loaded<UIAnchor, smartAnchor> ();
		PlayerPrefs.SetInt ("ANCHOR", 1);
		UIAnchor right = Loaded<UIAnchor, smartAnchor> ();
		Assert.Equal ((UIAnchor.Side.TopLeft, 0.035f), (left.side, left.relativeOffset.x));
		Assert.Equal ((UIAnchor.Side.TopRight, -0.035f), (right.side, right.relativeOffset.x));
	}

	[Fact]
	public void ColourButtonPaintsTheCar ()
	{
		playsetting setting = Add<playsetting> ("player");
		setting.car = Add<MeshRenderer> ("car");
		setcolorBUtton button = Add<setcolorBUtton> ("red");
		button.setting = setting;
		button.color = new Color32 (255, 0, 0, 255);
		Load (setting, button);
		button.gameObject.SendMessage ("OnClick");
		// Color32 (255, 0, 0, 255) converts by dividing each byte by 255, giving Color (1, 0, 0,
		// 1).
		Assert.Equal (new Color (1, 0, 0, 1), setting.car.material.color);
	}

	static skipbutton Skip (int escapes)
	{
		PlayerPrefs.SetInt ("ESCAPE", escapes);
		skipbutton skip = Add<skipbutton> ("skip");
		skip.gameObject.AddComponent<BoxCollider> ();
		skip.gameObject.AddComponent<UISprite> ();
		skip.skipcount = Add<UILabel> ("count");
		Load (skip);
		return skip;
	}

	[Fact]
	public void SkipButtonShowsEscapesLeftAndIsGreyedAtNone ()
	{
		// 12 escapes show as (30/12) with the collider on; 0 shows (30/0), disables the collider
		// and greys the sprite at alpha 0.5.
		skipbutton some = Skip (12), none = Skip (0);
		Assert.Equal ("(30/12)", some.skipcount.text);
		Assert.True (some.GetComponent<BoxCollider> ().enabled);
		Assert.Equal ("(30/0)", none.skipcount.text);
		Assert.False (none.GetComponent<BoxCollider> ().enabled);
		Assert.Equal ((0.5f, Color.gray), (none.GetComponent<UISprite> ().alpha, none.GetComponent<UISprite> ().color));
	}

	[Fact]
	public void ShowcaseSwapsCarsAndTheirLightmapsOnTime ()
	{
		// LightmapSettings.lightmaps is static, so the test sets its own single entry.
		LightmapSettings.lightmaps = new[] { new LightmapData () };
		sceneManager showcase = Add<sceneManager> ("showcase");
		MeshRenderer body1 = Add<MeshRenderer> ("body1"), body2 = Add<MeshRenderer> ("body2");
		showcase.car01 = new List<myLightMapData> { new myLightMapData { prob = body1.gameObject, tOfset = new Vector4 (1, 1, 0, 0) } };
		// car02's offset differs from car01's in z, so the checks tell which tiling was applied.
		showcase.car02 = new List<myLightMapData> { new myLightMapData { prob = body2.gameObject, tOfset = new Vector4 (1, 1, 0.5f, 0) } };
		// car03 has no parts and no car03_obj, so SetCar03 below is checked only for its lightmap.
		showcase.car03 = new List<myLightMapData> ();
		showcase.car01_lightmap = new Texture2D ();
		showcase.car02_lightmap = new Texture2D ();
		showcase.car03_lightmap = new Texture2D ();
		showcase.car01_obj = new GameObject ("car01");
		showcase.car02_obj = new GameObject ("car02");
		Load (showcase);

		// At start car01 is shown with its tiling, lightmap index 0 and car01's lightmap.
		Assert.Equal ((new Vector4 (1, 1, 0, 0), 0), (body1.lightmapTilingOffset, body1.lightmapIndex));
		Assert.Same (showcase.car01_lightmap, LightmapSettings.lightmaps[0].lightmapFar);
		Assert.True (showcase.car01_obj.activeSelf);
		Assert.False (showcase.car02_obj.activeSelf);
		// The cars swap every 5 seconds: car02 at 5, car01 at 10, car02 at 15, which leaves
		// car02's tiling and lightmap applied.
		foreach (bool car2Shown in new[] { true, false, true }) {
			MonoBehaviour.LetTimePass (5);
			Assert.Equal (car2Shown, showcase.car02_obj.activeSelf);
			Assert.Equal (!car2Shown, showcase.car01_obj.activeSelf);
		}
		Assert.Equal ((new Vector4 (1, 1, 0.5f, 0), 0), (body2.lightmapTilingOffset, body2.lightmapIndex));
		Assert.Same (showcase.car02_lightmap, LightmapSettings.lightmaps[0].lightmapFar);

		showcase.gameObject.SendMessage ("SetCar03");
		Assert.Same (showcase.car03_lightmap, LightmapSettings.lightmaps[0].lightmapFar);
	}

	[Fact]
	public void SettingsButtonDimsThenOpensTheSettings ()
	{
		LevelManager manager = Add<LevelManager> ("LevelManager");
		manager.settings = new GameObject ("settings");
		manager.settings.SetActive (false);
		UISprite button = Add<UISprite> ("setting");
		button.gameObject.AddComponent<settingbutton> ();
		Load (manager, button);

		// A tap dims the button to 0.5; by 0.25 seconds it is back to 1 and the settings are open.
		button.gameObject.SendMessage ("OnClick");
		Assert.Equal (0.5f, button.alpha);
		MonoBehaviour.LetTimePass (0.25f);
		Assert.Equal (1f, button.alpha);
		Assert.True (manager.settings.activeSelf);
	}

	[Fact]
	public void ServerSwitchesAreReadAtStartAndKeptWhenTheServerIsGone ()
	{
		// Port 0 lets the system pick a free port; the server answers one request with the
		// six-byte body 1:0:45 and closes.
		TcpListener server = new TcpListener (IPAddress.Loopback, 0);
		server.Start ();
		Task.Run (() => {
			using Socket client = server.AcceptSocket ();
			client.Receive (new byte[4096]);
			client.Send (Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Length: 6\r\nConnection: close\r\n\r\n1:0:45"));
		});
		// Settable here because the stub's setter is internal and visible to the Tests assembly.
		Application.platform = RuntimePlatform.Android;
		serverstatics statics = Add<serverstatics> ("serverstatics");
		statics.serverUrl = "http://127.0.0.1:" + ((IPEndPoint) server.LocalEndpoint).Port + "/";
		Load (statics);
		// 1:0:45 is expected to read as AdMob on, Appnext off and 45, and to start both ad
		// services.
		Assert.Equal ((true, false, 45), (serverstatics.admobEnable, serverstatics.appnextEnable, serverstatics.addRefreshTime));
		Assert.NotNull (Prime31.AdMobAndroid.requestedInterstitial);
		Assert.NotNull (Advertisement.gameId);

		// With the server gone, loading again must leave the values read before.
		server.Stop ();
		Load (statics);
		Assert.Equal ((true, false, 45), (serverstatics.admobEnable, serverstatics.appnextEnable, serverstatics.addRefreshTime));
	}
}
