using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the app's scene, which is not written: builds the objects that the scripts find by name and
/// tag, fills the fields that the Inspector would, and runs frames through the Unity stand-in. The player and the
/// tests both start the app through it.
/// </summary>
public class Scene
{
	public const float FrameTime = 1f / 30;

	static Scene current;
	public readonly List<string> errors = new List<string>();
	public readonly GameObject gun;
	readonly Dictionary<string, MonoBehaviour> scripts = new Dictionary<string, MonoBehaviour>();
	readonly Dictionary<string, (Component script, string isOpen)> panels = new Dictionary<string, (Component, string)>();
	Touch[] lastTouches = new Touch[0];

	static readonly string[] controls = { "B_Fclose", "B_SnapShot", "B_Share", "B_GunInfo", "SunHandle", "B_BGSwitcher", "B_LightAnim", "UI_ShareLogo", "UI_SearchMy1911" };

	static Scene()
	{
		Application.logMessageReceived += (condition, stackTrace, type) => current?.errors.Add(condition);
	}

	public Scene()
	{
		PlayerLoop.Reset();
		current = this;

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(-5, 60, -5);
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		GameObject touchArea = new GameObject("TouchArea");
		touchArea.transform.position = new Vector3(-5, 50, -5);
		touchArea.AddComponent<BoxCollider>().size = new Vector3(200, 1, 200);

		GameObject background = new GameObject("BG_Env");
		foreach (string name in new[] { "UI_GunName", "UI_GunSaveName", "UI_itemNum" })
			new GameObject(name).AddComponent<Text>();
		new GameObject("UI_spriteLocate").transform.parent = new GameObject("GO_SpriteLocate").transform;
		foreach (string name in new[] { "B_BBushing", "B_BExtension" })
		{
			GameObject button = new GameObject(name);
			button.AddComponent<Button>();
			button.AddComponent<CanvasGroup>();
		}
		foreach (string name in new[] { "B_Start", "B_Upgrade" })
		{
			GameObject button = new GameObject(name);
			button.AddComponent<Image>().enabled = name == "B_Start";
			button.AddComponent<Button>().interactable = name == "B_Start";
		}
		foreach (string name in controls)
			new GameObject(name).AddComponent<Image>().enabled = !name.StartsWith("UI_");

		new GameObject("SunLight").transform.rotation = Quaternion.Euler(40, 350, 214);
		Slider sunSlider = new GameObject("SunSlider").AddComponent<Slider>();
		sunSlider.value = 350;
		LightSetup lightSetup = Script<LightSetup>(new GameObject("LightSetup"));
		sunSlider.onValueChanged.AddListener(value => lightSetup.ChangeSunLight());

		MenuManager menuManager = Script<MenuManager>(new GameObject("MenuManager"));
		menuManager.BG = background;
		menuManager.CurrentMenu = Panel<Menu>("Menu_Start", "IsOpen");
		menuManager.mainMenu = Panel<Menu>("Menu_Main", "IsOpen");
		menuManager.menuCam = Panel<MenuCam>("Menu_Cam", "IsCamOpen");
		menuManager.menuInfo = Panel<MenuInfo>("Menu_Info", "IsInfoOpen");
		Panel<MenuInfo>("Menu_GunIsolate", "IsInfoOpen");
		for (int i = 0; i <= 7; i++)
			typeof(MenuManager).GetField("menuMat_" + i).SetValue(menuManager, Panel<MenuMat>("Menu_Mat_" + i, "IsMatOpen"));
		RatingControl rating = Panel<RatingControl>("Menu_Rating", null);
		scripts["RatingControl"] = rating;
		GameObject saveMenu = new GameObject("Menu_Save");
		Closed(saveMenu.AddComponent<CanvasGroup>());
		Script<RenderControl>(new GameObject("RenderControl"));
		Script<SnapShot>(new GameObject("SnapShot"));
		Script<ShareGun>(new GameObject("ShareGun"));
		Script<Social>(new GameObject("Social"));

		gun = new GameObject("1911");
		gun.transform.position = new Vector3(-5, 7, -5);
		Script<ListCompatibility>(gun);
		GunSelection gunSelection = Script<GunSelection>(gun);
		Script<customize>(gun).enabled = false;
		Script<ChangeCam>(gun).enabled = false;
		Script<GameControl>(gun).subSaveMenu = saveMenu;
		Button start = GameObject.Find("B_Start").GetComponent<Button>();
		start.onClick.AddListener(gunSelection.ActivatingAppScripts);
		start.onClick.AddListener(menuManager.ShowMainMenu);

		// The Colt's parts, as the gun selection lays them out, once its Start has run.
		Frame();
		typeof(GunSelection).GetMethod("GunColt1911", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gunSelection, null);
		Frame();
	}

	T Script<T>(GameObject owner) where T : MonoBehaviour, new()
	{
		T script = owner.AddComponent<T>();
		scripts[typeof(T).Name] = script;
		return script;
	}

	/// <summary>
	/// A menu panel: Animator, CanvasGroup, RectTransform and its script.
	/// </summary>
	T Panel<T>(string name, string isOpen) where T : MonoBehaviour, new()
	{
		GameObject panel = new GameObject(name, typeof(RectTransform));
		panel.AddComponent<Animator>();
		panel.AddComponent<CanvasGroup>();
		T script = panel.AddComponent<T>();
		panels[name] = (script, isOpen);
		return script;
	}

	/// <summary>
	/// A panel that starts hidden and takes no input.
	/// </summary>
	static void Closed(CanvasGroup group)
	{
		group.alpha = 0;
		group.interactable = group.blocksRaycasts = false;
	}

	/// <summary>
	/// The scene's script of that type.
	/// </summary>
	public T Script<T>() where T : MonoBehaviour
	{
		return (T)scripts[typeof(T).Name];
	}

	public void Frame()
	{
		PlayerLoop.Step(FrameTime);
		Input.touches = new Touch[0];
	}

	public void Wait(float seconds)
	{
		for (int i = 0; i < Math.Ceiling(seconds / FrameTime - 0.001); i++)
			Frame();
	}

	/// <summary>
	/// That button's onClick, only while it is interactable, as in Unity.
	/// </summary>
	public bool Click(string name)
	{
		GameObject go = GameObject.Find(name);
		Button button = go == null ? null : go.GetComponent<Button>();
		if (button == null || !button.interactable)
			return false;
		button.onClick.Invoke();
		return true;
	}

	/// <summary>
	/// The touches of the next frame, each with its delta from the same finger's last position.
	/// </summary>
	public void Touch(params (float x, float y, TouchPhase phase)[] fingers)
	{
		Touch[] touches = new Touch[fingers.Length];
		for (int i = 0; i < fingers.Length; i++)
		{
			Vector2 position = new Vector2(fingers[i].x, fingers[i].y);
			bool moved = i < lastTouches.Length && fingers[i].phase != TouchPhase.Began;
			touches[i] = new Touch { position = position, deltaPosition = moved ? position - lastTouches[i].position : Vector2.zero, phase = fingers[i].phase };
		}
		Input.touches = lastTouches = touches;
	}

	/// <summary>
	/// A public method of the scene's script, as a button in the scene would call it; the argument is a string, a
	/// number, or the name of the panel that the method takes.
	/// </summary>
	public void Call(string script, string method, string argument)
	{
		MonoBehaviour target = scripts[script];
		MethodInfo call = target.GetType().GetMethods().First(m => m.Name == method && m.GetParameters().Length == (argument == null ? 0 : 1));
		Type type = argument == null ? null : call.GetParameters()[0].ParameterType;
		object value = type == null ? null : typeof(Component).IsAssignableFrom(type) ? panels[argument].script : Convert.ChangeType(argument, type, CultureInfo.InvariantCulture);
		call.Invoke(target, type == null ? null : new[] { value });
	}

	public bool IsOpen(string panel)
	{
		return panels[panel].script.GetComponent<Animator>().GetBool(panels[panel].isOpen);
	}

	/// <summary>
	/// What the screen shows: each part of the gun (and of a saved build's preview), the texts, the open menus, the
	/// buttons, the sun and the sky.
	/// </summary>
	public List<string> Show()
	{
		List<string> lines = new List<string>();
		foreach (GameObject root in new[] { gun, GameObject.Find("1911_Loaded") }.Where(go => go))
		{
			lines.Add("gun " + root.name + " at " + root.transform.position + " turned " + root.transform.rotation.eulerAngles);
			foreach (Transform part in root.transform)
			{
				IEnumerable<string> pieces = part.Cast<Transform>().Select(piece => piece.name + " " + Finish(piece.GetComponent<Renderer>()) + (piece.gameObject.activeSelf ? "" : " inactive"));
				lines.Add("  " + part.name + " [" + part.tag + "] at " + part.localPosition + " scale " + part.localScale + ": " + string.Join(", ", pieces));
			}
		}
		foreach (string name in new[] { "UI_GunName", "UI_GunSaveName", "UI_itemNum" })
			lines.Add(name + ": " + GameObject.Find(name).GetComponent<Text>().text);
		lines.Add("menus open: " + string.Join(", ", panels.Keys.Where(name => panels[name].isOpen != null && IsOpen(name))));
		lines.Add("rating prompt " + Shown(panels["Menu_Rating"].script.GetComponent<CanvasGroup>()) + ", save menu " + Shown(GameObject.Find("Menu_Save").GetComponent<CanvasGroup>()));
		foreach (string name in new[] { "B_Start", "B_Upgrade", "B_BBushing", "B_BExtension" })
		{
			GameObject button = GameObject.Find(name);
			string look = button.GetComponent<Image>() != null ? (button.GetComponent<Image>().enabled ? "shown" : "hidden") : "alpha " + button.GetComponent<CanvasGroup>().alpha;
			lines.Add(name + ": " + look + ", " + (button.GetComponent<Button>().interactable ? "interactable" : "not interactable"));
		}
		lines.Add("controls hidden: " + string.Join(", ", controls.Where(name => !GameObject.Find(name).GetComponent<Image>().enabled)));
		lines.Add("sun turned " + GameObject.Find("SunLight").transform.rotation.eulerAngles + ", slider " + GameObject.Find("SunSlider").GetComponent<Slider>().value);
		lines.Add("locator at " + GameObject.Find("GO_SpriteLocate").transform.position);
		lines.Add("sky " + Name(RenderSettings.skybox) + ", reflection " + Name(RenderSettings.customReflection));
		return lines;
	}

	static string Finish(Renderer renderer)
	{
		return Name(renderer.material) + (renderer.enabled ? "" : " hidden");
	}

	static string Shown(CanvasGroup group)
	{
		return group.alpha > 0 ? "shown" : "hidden";
	}

	static string Name(UnityEngine.Object asset)
	{
		return asset ? asset.name : "none";
	}
}
