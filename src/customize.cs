/*
 * Lets UI buttons swap and recolor the parts of a modular pistol, where each part is a tagged
 * child object of this GameObject. getItem stores the chosen category tag. GetItemName then finds
 * that part by tag, records its MeshRenderer and shared material, saves the state of dependent
 * parts and places a locator sprite, which Update keeps on the gun. loadNext and loadPrevious
 * destroy the part, step the index in its "<prefix>_<index>" prefab name, create the replacement
 * from Resources/Models and run the Check methods for materials, shadows, sight cuts, pivots,
 * bushing and extension rules and UI buttons. The Change_ methods need a selected category,
 * because they recolor whatever part is currently selected.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Start reads ListCompatibility with GetComponent, so that component must sit on the same
/// GameObject; every compatibility rule below reads its lists. Parts are spawned at this object's
/// pose and parented to its transform.
/// </summary>
public class customize : MonoBehaviour {

	/// <summary>
	/// gun1911 is this component's own GameObject, and its transform is the spawn pose for every
	/// prefab. Start finds the two locator objects by name. prevBBushing is assigned only when
	/// CheckBB rebuilds a saved bushing, and CheckDetoBB reads it when the category is Barrel.
	/// </summary>
	GameObject gun1911, 
	ui_spriteLocate, go_SpriteLocate,

	// PREV ITEMS
	prevBBushing;

	/// <summary>
	/// gunItem is the part instance being edited; it is replaced on every load and set to null when
	/// an optional category has nothing equipped. gunItem2 is the paired right-hand part (GripsR or
	/// ScrewsR). prevBB and prevBExt are the bushing and extension found when the Barrel or
	/// BarrelBushing category was selected.
	/// </summary>
	public GameObject gunItem, // ACTUAL OBJECT IN THE SCENE
	gunItem2,
	prevBB,
	prevBExt;
	
	/// <summary>
	/// Both are static, so other classes can read them without a reference. nextItem must look like
	/// "1911Slide_5": the load methods split it on '_' and int.Parse element 1, so the prefix
	/// itself must contain no underscore. currentItemTag is also written onto each new instance as
	/// its Unity tag.
	/// </summary>
	public static string nextItem, // CURRENT OBJECT NAME  (PREFAB)
	currentItemTag;	// NAME'S LEFT PART

	/// <summary>
	/// The string "Empty" in nextItem2 means no paired part. Every paired-part step tests nextItem2
	/// != "Empty". The two prev names are kept so that CheckBB and CheckBBExt can rebuild a removed
	/// bushing or extension from Resources/Models.
	/// </summary>
	string nextItem2, // CURRENT OBJECT NAME FOR THE ONE SIDED ITEM (PREFAB)
	tagItem2, // NAME'S LEFT PART FOR THE ONE SIDED ITEM
	prevBBName,  // NAME OF THE PREV BARREL BUSHING EQUIPED
	prevBExtName; // NAME OF THE PREV BARREL EXTENSION EQUIPED

	/// <summary>
	/// The first MeshRenderer found under gunItem or gunItem2. GetItemName clears both and each
	/// load sets them again; CastShadowOff reads gunItemMesh when the category is Markings.
	/// </summary>
	public MeshRenderer gunItemMesh, gunItemMesh2;


	/// <summary>
	/// itemMaterial is the last finish chosen by a Change_ method. itemEmiMaterial goes onto sight
	/// glow children and itemLaserMaterial onto laser children. currentItemMaterial is the finish
	/// CheckMaterial applies to every renderer of the current part; it comes from the scene in
	/// GetItemName, or from the grip rules in the load methods, or from SetMaterial.
	/// </summary>
	public Material itemMaterial, itemEmiMaterial, itemLaserMaterial, currentItemMaterial;

	/// <summary>
	/// isolateState is true while only the selected part is visible, and spriteLocateState decides
	/// whether Update keeps the locator on the gun. bbushingreset and bExtreset record that CheckBB
	/// or CheckBBExt forced a bushing or extension change, which must be undone on a later load.
	/// </summary>
	bool isolateState, spriteLocateState, bbushingreset, bExtreset;
  
	/// <summary>
	/// Start loads all of these once from Resources/Materials. The Mat_LastUsed fields remember the
	/// last pick per material family, so a grip model of another family gets a matching finish when
	/// it loads. prevBBMat and prevBExtMat keep the finish of a removed bushing or extension for
	/// rebuilding it.
	/// </summary>
	Material  M_Metal_2Tones, M_Metal_2Tones_Matt, M_Metal_2TonesDarkGrey, M_Metal_2TonesTan_matt, 
	M_Metal_2TonesTaupe_Matt, M_Metal_Anthracite, M_Metal_Anthracite_Matt, M_Metal_Black, M_Metal_Black_Matt,
	M_Metal_Blue, M_Metal_Charcoal, M_Metal_Chrome, M_Metal_Coyotte_Matt, 
	M_Metal_DarkGrey, M_Metal_DarkGrey_Matt, M_Metal_DavyGrey, M_Metal_Gold,
	M_Metal_GreenArmy_Matt, M_Metal_Kahki_Matt, M_Metal_LightGrey, M_Metal_LightGrey_Matt,
	M_Metal_NavyBlue, M_Metal_Olive_Matt, M_Metal_Onyx, M_Metal_Onyx_Matt, M_Metal_Red, M_Metal_SeaGrey, 
	M_Metal_SeaGrey_Matt, M_Metal_Silver, M_Metal_Tan_Matt, M_Metal_Taupe_Matt, M_part1, M_Plastic_Anthracite_Matt,
	M_Plastic_Black_Matt, M_Plastic_DarkGrey_Matt, M_Plastic_GreenArmy_Matt, M_Plastic_Kahki_Matt,
	M_Plastic_MidnightBlue_Matt, M_Plastic_SeaGrey_Matt, M_Plastic_Tan_Matt, 
	M_Plastic_Taupe_Matt, M_Plastic_White_Matt, Mat_Grips_pearl_1, Mat_Grips_pearl_2, Mat_Grips_pearl_3, 
	Mat_Grips_pearl_4, Mat_Grips_pearl_5, Mat_Grips_pearl_6, Mat_Grips_pearl_7, Mat_Grips_wood_Brown, 
	Mat_Grips_wood_CleanDark, Mat_Grips_wood_CleanLight, Mat_Grips_wood_Dark, Mat_Grips_wood_DarkPlus, 
	Mat_Grips_wood_Light, Mat_Grips_wood_Red, Mat_Grips_wood_Yellow, Mat_Grips_DiaWood_Brown, 
	Mat_Grips_DiaWood_CleanDark, Mat_Grips_DiaWood_CleanLight, Mat_Grips_DiaWood_Dark, Mat_Grips_DiaWood_DarkPlus,
	Mat_Grips_DiaWood_Light, Mat_Grips_DiaWood_Red, Mat_Grips_DiaWood_Yellow, Mat_Grips_PlasticDia_Anthracite_Matt, 
	Mat_Grips_PlasticDia_Black_Matt, Mat_Grips_PlasticDia_DarkGrey_Matt, Mat_Grips_PlasticDia_GreenArmy_Matt,
	Mat_Grips_PlasticDia_Kahki_Matt, Mat_Grips_PlasticDia_MidnightBlue_Matt, Mat_Grips_PlasticDia_SeaGrey_Matt, 
	Mat_Grips_PlasticDia_Tan_Matt, Mat_Grips_PlasticDia_Taupe_Matt, Mat_Grips_PlasticDia_White_Matt, 
	Mat_Grips_11_Unique, Mat_Grips_18_Unique, Mat_Emi_Blue, Mat_Emi_Green, Mat_Emi_Orange, Mat_Emi_Purple,
	Mat_Emi_Red, Mat_Emi_Teal, Mat_Emi_White, Mat_Emi_Yellow, Mat_Laser_Green, Mat_Laser_Red,
	Mat_LastUsedMetal, Mat_LastUsedWood, Mat_LastUsedPearl, Mat_LastUsedPlastic, prevBBMat, prevBExtMat;

	/// <summary>
	/// Local offset of the locator sprite; GetItemName sets it per category and copies it to
	/// ui_spriteLocate.
	/// </summary>
	Vector3 spritePosition;

	/// <summary>
	/// Probe counter for the wrap-around in loadPrevious. After the probe it holds the first index
	/// with no prefab, so valueP - 1 is the last index that exists.
	/// </summary>
	int valueP;

	/// <summary>
	/// Name lists that decide grip families, sight cuts, thick barrels, shadows and the other
	/// compatibility rules; this class only calls Contains on them.
	/// </summary>
	ListCompatibility listC;

	/// <summary>
	/// Shows the part index after a load, or the finish name after a Change_ call.
	/// </summary>
	Text UI_itemNum;

	// Use this for initialization
	void Start () {

		// If ListCompatibility is not on this GameObject, listC stays null and every check that
		// reads a list fails.
		listC = GetComponent<ListCompatibility>();

		// Each part is spawned at this pose and then parented to the same transform, so its local
		// position comes out zero and its local rotation identity.
		gun1911 = this.gameObject;

		// Nothing is selected yet. getItem must run before loadNext, loadPrevious or any Change_
		// method, because those dereference these fields.
		gunItem = null;
		gunItem2 = null;
		gunItemMesh = null;
		gunItemMesh2 = null;

		prevBB = null;
		prevBExt = null;
		// "Empty" until the Barrel or BarrelBushing category is selected and records the equipped
		// names.
		prevBBName = "Empty";
		prevBExtName = "Empty";

		// nextItem has no underscore index until GetItemName replaces it, so the load methods
		// depend on a prior selection.
		nextItem = "Empty";
		nextItem2 = "Empty";
		// The string "null", not a null reference, so the Equals calls in Update-driven paths and
		// checks never run on a null reference before the first selection.
		currentItemTag = "null";

		// Both start false, so Update parks the locator until a part is selected.
		isolateState = false;
		spriteLocateState = false;

		// No bushing or extension has been forced yet, so CheckBB and CheckBBExt have nothing to
		// restore.
		bbushingreset = false;
		bExtreset = false;

		// GameObject.Find returns active objects only. Both must be active at Start, because
		// Update dereferences go_SpriteLocate every frame.
		ui_spriteLocate = GameObject.Find("UI_spriteLocate");
		go_SpriteLocate = GameObject.Find("GO_SpriteLocate");

		// item number info
		UI_itemNum = GameObject.Find("UI_itemNum").GetComponent<Text>();
		// getItem clears the label again on each selection; the load and Change_ methods fill it.
		UI_itemNum.text = null;

		// MATERIAL M_Metal_2Tones
		M_Metal_2Tones = Resources.Load("Materials/M_Metal_2Tones", typeof(Material)) as Material;
		// MATERIAL M_Metal_2Tones_Matt
		M_Metal_2Tones_Matt = Resources.Load("Materials/M_Metal_2Tones_Matt", typeof(Material)) as Material;
		// MATERIAL M_Metal_2TonesDarkGrey
		M_Metal_2TonesDarkGrey = Resources.Load("Materials/M_Metal_2TonesDarkGrey", typeof(Material)) as Material;
		// MATERIAL M_Metal_2TonesTan_matt
		M_Metal_2TonesTan_matt = Resources.Load("Materials/M_Metal_2TonesTan_matt", typeof(Material)) as Material;
		// MATERIAL M_Metal_2TonesTaupe_Matt
		M_Metal_2TonesTaupe_Matt = Resources.Load("Materials/M_Metal_2TonesTaupe_Matt", typeof(Material)) as Material;
		// MATERIAL M_Metal_Anthracite
		M_Metal_Anthracite = Resources.Load("Materials/M_Metal_Anthracite", typeof(Material)) as Material;
		// MATERIAL M_Metal_Anthracite_Matt
		M_Metal_Anthracite_Matt = Resources.Load("Materials/M_Metal_Anthracite_Matt", typeof(Material)) as Material;
		// MATERIAL M_Metal_Black
		M_Metal_Black = Resources.Load("Materials/M_Metal_Black", typeof(Material)) as Material;
		// MATERIAL M_Metal_Black_Matt
		M_Metal_Black_Matt = Resources.Load("Materials/M_Metal_Black_Matt", typeof(Material)) as Material;
		// MATERIAL M_Metal_Blue
		M_Metal_Blue = Resources.Load("Materials/M_Metal_Blue", typeof(Material)) as Material;
		// MATERIAL M_Metal_Charcoal
		M_Metal_Charcoal = Resources.Load("Materials/M_Metal_Charcoal", typeof(Material)) as Material;
		// MATERIAL M_Metal_Chrome
		M_Metal_Chrome = Resources.Load("Materials/M_Metal_Chrome", typeof(Material)) as Material;
		// MATERIAL M_Metal_Coyotte_Matt
		M_Metal_Coyotte_Matt = Resources.Load("Materials/M_Metal_Coyotte_Matt", typeof(Material)) as Material;
		// MATERIAL M_Metal_DarkGrey
		M_Metal_DarkGrey = Resources.Load("Materials/M_Metal_DarkGrey", typeof(Material)) as Material;
		// MATERIAL M_Metal_DarkGrey_Matt
		M_Metal_DarkGrey_Matt = Resources.Load("Materials/M_Metal_DarkGrey_Matt", typeof(Material)) as Material;
		// MATERIAL M_Metal_DavyGrey
		M_Metal_DavyGrey = Resources.Load("Materials/M_Metal_DavyGrey", typeof(Material)) as Material;
		// MATERIAL M_Metal_Gold
		M_Metal_Gold = Resources.Load("Materials/M_Metal_Gold", typeof(Material)) as Material;
		// MATERIAL M_Metal_GreenArmy_Matt
		M_Metal_GreenArmy_Matt = Resources.Load("Materials/M_Metal_GreenArmy_Matt", typeof(Material)) as Material;
		// MATERIAL M_Metal_Kahki_Matt
		M_Metal_Kahki_Matt = Resources.Load("Materials/M_Metal_Kahki_Matt", typeof(Material)) as Material;
		// MATERIAL M_Metal_LightGrey
		M_Metal_LightGrey = Resources.Load("Materials/M_Metal_LightGrey", typeof(Material)) as Material;
		// MATERIAL M_Metal_LightGrey_Matt
		M_Metal_LightGrey_Matt = Resources.Load("Materials/M_Metal_LightGrey_Matt", typeof(Material)) as Material;
		// MATERIAL M_Metal_NavyBlue
		M_Metal_NavyBlue = Resources.Load("Materials/M_Metal_NavyBlue", typeof(Material)) as Material;
		// MATERIAL M_Metal_Olive_Matt
		M_Metal_Olive_Matt = Resources.Load("Materials/M_Metal_Olive_Matt", typeof(Material)) as Material;
		// MATERIAL M_Metal_Red
		M_Metal_Red = Resources.Load("Materials/M_Metal_Red", typeof(Material)) as Material;
		// MATERIAL M_Metal_Onyx
		M_Metal_Onyx = Resources.Load("Materials/M_Metal_Onyx", typeof(Material)) as Material;
		// MATERIAL M_Metal_Onyx_Matt
		M_Metal_Onyx_Matt = Resources.Load("Materials/M_Metal_Onyx_Matt", typeof(Material)) as Material;
		// MATERIAL M_Metal_SeaGrey
		M_Metal_SeaGrey = Resources.Load("Materials/M_Metal_SeaGrey", typeof(Material)) as Material;
		// MATERIAL M_Metal_SeaGrey_Matt
		M_Metal_SeaGrey_Matt = Resources.Load("Materials/M_Metal_SeaGrey_Matt", typeof(Material)) as Material;
		// MATERIAL M_Metal_Silver
		M_Metal_Silver = Resources.Load("Materials/M_Metal_Silver", typeof(Material)) as Material;
		// MATERIAL M_Metal_Tan_Matt
		M_Metal_Tan_Matt = Resources.Load("Materials/M_Metal_Tan_Matt", typeof(Material)) as Material;
		// MATERIAL M_Metal_Taupe_Matt
		M_Metal_Taupe_Matt = Resources.Load("Materials/M_Metal_Taupe_Matt", typeof(Material)) as Material;
		// MATERIAL M_part1
		M_part1 = Resources.Load("Materials/M_part1", typeof(Material)) as Material;
		// MATERIAL M_Plastic_Anthracite_Matt
		M_Plastic_Anthracite_Matt = Resources.Load("Materials/M_Plastic_Anthracite_Matt", typeof(Material)) as Material;
		// MATERIAL M_Plastic_Black_Matt
		M_Plastic_Black_Matt = Resources.Load("Materials/M_Plastic_Black_Matt", typeof(Material)) as Material;
		// MATERIAL M_Plastic_DarkGrey_Matt
		M_Plastic_DarkGrey_Matt = Resources.Load("Materials/M_Plastic_DarkGrey_Matt", typeof(Material)) as Material;
		// MATERIAL M_Plastic_GreenArmy_Matt
		M_Plastic_GreenArmy_Matt = Resources.Load("Materials/M_Plastic_GreenArmy_Matt", typeof(Material)) as Material;
		// MATERIAL M_Plastic_Kahki_Matt
		M_Plastic_Kahki_Matt = Resources.Load("Materials/M_Plastic_Kahki_Matt", typeof(Material)) as Material;
		// MATERIAL M_Plastic_MidnightBlue_Matt
		M_Plastic_MidnightBlue_Matt = Resources.Load("Materials/M_Plastic_MidnightBlue_Matt", typeof(Material)) as Material;
		// MATERIAL M_Plastic_SeaGrey_Matt
		M_Plastic_SeaGrey_Matt = Resources.Load("Materials/M_Plastic_SeaGrey_Matt", typeof(Material)) as Material;
		// MATERIAL M_Plastic_Tan_Matt
		M_Plastic_Tan_Matt = Resources.Load("Materials/M_Plastic_Tan_Matt", typeof(Material)) as Material;
		// MATERIAL M_Plastic_Taupe_Matt
		M_Plastic_Taupe_Matt = Resources.Load("Materials/M_Plastic_Taupe_Matt", typeof(Material)) as Material;
		// MATERIAL M_Plastic_White_Matt
		M_Plastic_White_Matt = Resources.Load("Materials/M_Plastic_White_Matt", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_wood_Brown
		Mat_Grips_wood_Brown = Resources.Load("Materials/Mat_Grips_wood_Brown", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_wood_CleanDark
		Mat_Grips_wood_CleanDark = Resources.Load("Materials/Mat_Grips_wood_CleanDark", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_wood_CleanLight
		Mat_Grips_wood_CleanLight = Resources.Load("Materials/Mat_Grips_wood_CleanLight", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_wood_Dark
		Mat_Grips_wood_Dark = Resources.Load("Materials/Mat_Grips_wood_Dark", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_wood_DarkPlus
		Mat_Grips_wood_DarkPlus = Resources.Load("Materials/Mat_Grips_wood_DarkPlus", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_wood_Light
		Mat_Grips_wood_Light = Resources.Load("Materials/Mat_Grips_wood_Light", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_wood_Red
		Mat_Grips_wood_Red = Resources.Load("Materials/Mat_Grips_wood_Red", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_wood_Yellow
		Mat_Grips_wood_Yellow = Resources.Load("Materials/Mat_Grips_wood_Yellow", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_DiaWood_Brown
		Mat_Grips_DiaWood_Brown = Resources.Load("Materials/Mat_Grips_DiaWood_Brown", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_DiaWood_CleanDark
		Mat_Grips_DiaWood_CleanDark = Resources.Load("Materials/Mat_Grips_DiaWood_CleanDark", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_DiaWood_CleanLight
		Mat_Grips_DiaWood_CleanLight = Resources.Load("Materials/Mat_Grips_DiaWood_CleanLight", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_DiaWood_Dark
		Mat_Grips_DiaWood_Dark = Resources.Load("Materials/Mat_Grips_DiaWood_Dark", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_DiaWood_DarkPlus
		Mat_Grips_DiaWood_DarkPlus = Resources.Load("Materials/Mat_Grips_DiaWood_DarkPlus", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_DiaWood_Light
		Mat_Grips_DiaWood_Light = Resources.Load("Materials/Mat_Grips_DiaWood_Light", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_DiaWood_Red
		Mat_Grips_DiaWood_Red = Resources.Load("Materials/Mat_Grips_DiaWood_Red", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_DiaWood_Yellow
		Mat_Grips_DiaWood_Yellow = Resources.Load("Materials/Mat_Grips_DiaWood_Yellow", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_PlasticDia_Anthracite_Matt
		Mat_Grips_PlasticDia_Anthracite_Matt = Resources.Load("Materials/Mat_Grips_PlasticDia_Anthracite_Matt", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_PlasticDia_Black_Matt
		Mat_Grips_PlasticDia_Black_Matt = Resources.Load("Materials/Mat_Grips_PlasticDia_Black_Matt", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_PlasticDia_DarkGrey_Matt
		Mat_Grips_PlasticDia_DarkGrey_Matt = Resources.Load("Materials/Mat_Grips_PlasticDia_DarkGrey_Matt", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_PlasticDia_GreenArmy_Matt
		Mat_Grips_PlasticDia_GreenArmy_Matt = Resources.Load("Materials/Mat_Grips_PlasticDia_GreenArmy_Matt", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_PlasticDia_Kahki_Matt
		Mat_Grips_PlasticDia_Kahki_Matt = Resources.Load("Materials/Mat_Grips_PlasticDia_Kahki_Matt", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_PlasticDia_MidnightBlue_Matt
		Mat_Grips_PlasticDia_MidnightBlue_Matt = Resources.Load("Materials/Mat_Grips_PlasticDia_MidnightBlue_Matt", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_PlasticDia_SeaGrey_Matt
		Mat_Grips_PlasticDia_SeaGrey_Matt = Resources.Load("Materials/Mat_Grips_PlasticDia_SeaGrey_Matt", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_PlasticDia_Tan_Matt
		Mat_Grips_PlasticDia_Tan_Matt = Resources.Load("Materials/Mat_Grips_PlasticDia_Tan_Matt", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_PlasticDia_Taupe_Matt
		Mat_Grips_PlasticDia_Taupe_Matt = Resources.Load("Materials/Mat_Grips_PlasticDia_Taupe_Matt", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_PlasticDia_White_Matt
		Mat_Grips_PlasticDia_White_Matt = Resources.Load("Materials/Mat_Grips_PlasticDia_White_Matt", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_pearl_1 (D)
		Mat_Grips_pearl_1 = Resources.Load("Materials/Mat_Grips_pearl_1", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_pearl_2
		Mat_Grips_pearl_2 = Resources.Load("Materials/Mat_Grips_pearl_2", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_pearl_3
		Mat_Grips_pearl_3 = Resources.Load("Materials/Mat_Grips_pearl_3", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_pearl_4
		Mat_Grips_pearl_4 = Resources.Load("Materials/Mat_Grips_pearl_4", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_pearl_5
		Mat_Grips_pearl_5 = Resources.Load("Materials/Mat_Grips_pearl_5", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_pearl_6
		Mat_Grips_pearl_6 = Resources.Load("Materials/Mat_Grips_pearl_6", typeof(Material)) as Material;
		// MATERIAL Mat_Grips_pearl_7
		Mat_Grips_pearl_7 = Resources.Load("Materials/Mat_Grips_pearl_7", typeof(Material)) as Material;
		// UNIQUE GRIPS MMATS
		Mat_Grips_11_Unique = Resources.Load("Materials/M_Grips_11_Unique", typeof(Material)) as Material;
		// This unique material is the one loadNext and loadPrevious force onto 1911GripsL_2. Its
		// asset path begins with M_Grips_ rather than the field's Mat_ prefix, so renaming the
		// field alone does not change which asset loads. Resources.Load returns null for a missing
		// asset, and the as-cast then leaves the field null.
		Mat_Grips_18_Unique = Resources.Load("Materials/M_Grips_18_Unique", typeof(Material)) as Material;
		//UNIQUE EMIS MMATS
		// BLUE
		Mat_Emi_Blue = Resources.Load("Materials/Mat_Emi_Blue", typeof(Material)) as Material;
		// GREEN
		Mat_Emi_Green = Resources.Load("Materials/Mat_Emi_Green", typeof(Material)) as Material;
		// ORANGE
		Mat_Emi_Orange = Resources.Load("Materials/Mat_Emi_Orange", typeof(Material)) as Material;
		// PURPLE
		Mat_Emi_Purple = Resources.Load("Materials/Mat_Emi_Purple", typeof(Material)) as Material;
		// RED
		Mat_Emi_Red = Resources.Load("Materials/Mat_Emi_Red", typeof(Material)) as Material;
		// TEAL
		Mat_Emi_Teal = Resources.Load("Materials/Mat_Emi_Teal", typeof(Material)) as Material;
		// WHITE
		Mat_Emi_White = Resources.Load("Materials/Mat_Emi_White", typeof(Material)) as Material;
		// YELLOW
		Mat_Emi_Yellow = Resources.Load("Materials/Mat_Emi_Yellow", typeof(Material)) as Material;
		// RED
		Mat_Laser_Red = Resources.Load("Materials/Mat_Laser_Red", typeof(Material)) as Material;
		// GREEN
		Mat_Laser_Green = Resources.Load("Materials/Mat_Laser_Green", typeof(Material)) as Material;

		// METALS
		itemMaterial = M_Metal_Black_Matt;
		// EMIS
		itemEmiMaterial = Mat_Emi_Green;
		// LASERS
		itemLaserMaterial = Mat_Laser_Red;

		// Default finishes per family, used when a grip model is loaded before any Change_ method
		// has run for that family.
		Mat_LastUsedMetal = M_Metal_Black_Matt;
		Mat_LastUsedWood = Mat_Grips_wood_Brown;
		Mat_LastUsedPearl = Mat_Grips_pearl_1;
		Mat_LastUsedPlastic = M_Plastic_Black_Matt;

		// Zero until GetItemName gives the locator its first per-category offset.
		spritePosition = Vector3.zero;
		
	}
	
	// Update is called once per frame
	void Update () {

		// While a part is selected, the locator follows the gun's pose each frame. Its sprite
		// child turns toward Camera.main, which needs a camera tagged MainCamera, with
		// Vector3.back as the up hint.
		if(spriteLocateState)
		{
			go_SpriteLocate.transform.position = gun1911.transform.position;
			go_SpriteLocate.transform.rotation = gun1911.transform.rotation;

			ui_spriteLocate.transform.LookAt(Camera.main.transform.position, Vector3.back);
		}
		else
		{
			// With the locator off, it is moved to a fixed point instead of being deactivated. It
			// follows the gun again once GetItemName or IsolateItem sets spriteLocateState.
			go_SpriteLocate.transform.position = new Vector3(0,40,0);
			go_SpriteLocate.transform.rotation = Quaternion.identity;
		}
		
	}
	

	/// <summary>
	/// GET BUTTON INFO
	/// </summary>
	/// <param name="itemTag"></param>
	public void getItem(string itemTag)
	{
		// Entry point for the category buttons. The tag must match a case in GetItemName and must
		// be a defined Unity tag, because the load methods assign it to the new instance and Unity
		// throws for undefined tags.
		currentItemTag = itemTag;
		UI_itemNum.text = null;

		// Resolves the selected category into gunItem, its mesh, its material and the locator
		// position.
		GetItemName();
	}

	/// <summary>
	/// SELECT GET NEXT ITEM INFO
	/// </summary>
	public void GetItemName()
	{
		// Paired-part state is cleared on every selection. Only the GripsL and ScrewsL cases fill
		// it again, so other categories load a single part.
		nextItem2 = "Empty";
		tagItem2 = "Empty";

		gunItem2 = null;
		gunItemMesh = null;
		gunItemMesh2 = null;
		// Showing the locator here also undoes SpriteLocateReset.
		spriteLocateState = true;

		// A tag with no case leaves nextItem, gunItem and currentItemMaterial from the previous
		// selection, while the mesh fields are now null. In each case the tag lookups must find an
		// object and a MeshRenderer under it, or the next dereference throws.
		switch (currentItemTag) 
		{
		

		#region "Barrel Bushing"

		// Before the bushing is selected, the equipped extension's name and finish are saved.
		// CheckBBExt can then rebuild it if a bushing in listC.BBCheck forces it off. The save is
		// taken once per selection, not on each load.
		case "BarrelBushing":
			nextItem = GameObject.FindGameObjectWithTag ("BarrelBushing").name;

			if(GameObject.FindGameObjectWithTag ("BarrelExtension"))
			{

				prevBExt = GameObject.FindGameObjectWithTag ("BarrelExtension");

				prevBExtName = prevBExt.name;

				// sharedMaterial reads the material asset without making a per-renderer copy.
				prevBExtMat = prevBExt.GetComponentInChildren<Renderer>().sharedMaterial;

			}
			gunItem = GameObject.FindGameObjectWithTag ("BarrelBushing");
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			// Each case puts the locator sprite at its own local offset near that part.
			spritePosition = new Vector3 (16.4f, 0, -4.2f);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "GripSafety"

		case "GripSafety":
			nextItem = GameObject.FindGameObjectWithTag ("GripSafety").name;
			gunItem = GameObject.Find (nextItem);
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			spritePosition = new Vector3 (-9.6f, 0, -0.5f);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "GripsL"

		// The left grip is the edited part and the right grip is the paired part. tagItem2 lets
		// the load methods re-tag the new right prefab as "GripsR". Only the left grip's finish is
		// read; both sides get it on load.
		case "GripsL":
			nextItem = GameObject.FindGameObjectWithTag ("GripsL").name;
			gunItem = GameObject.Find (nextItem);
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			nextItem2 = GameObject.FindGameObjectWithTag ("GripsR").name;
			gunItem2 = GameObject.Find (nextItem2);
			gunItemMesh2 = gunItem2.gameObject.GetComponentInChildren<MeshRenderer> ();
			tagItem2 = "GripsR";

			spritePosition = new Vector3 (-5.2f, 2f, 5.5f);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "Hammer"

		// Single-part categories follow one pattern: read the name by tag, look the object up by
		// that name, then take its mesh and finish.
		case "Hammer":
			nextItem = GameObject.FindGameObjectWithTag ("Hammer").name;
			gunItem = GameObject.Find (nextItem);
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			spritePosition = new Vector3 (-8.133f, 0, -4.2f);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "HoussingSpring"

		case "HoussingSpring":
			nextItem = GameObject.FindGameObjectWithTag ("HoussingSpring").name;
			gunItem = GameObject.Find (nextItem);
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			spritePosition = new Vector3 (-8.13f, 0, 5);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "Barrel"

		// Selecting Barrel saves the equipped bushing's name and finish. CheckBB later uses them
		// to restore that bushing after a thick barrel forced 1911BarrelBushing_3. A BarrelBushing
		// must exist here, or prevBB.name throws.
		case "Barrel":
			nextItem = GameObject.FindGameObjectWithTag ("Barrel").name;

			prevBB = GameObject.FindGameObjectWithTag ("BarrelBushing");

			prevBBName = prevBB.name;

			prevBBMat = prevBB.GetComponentInChildren<Renderer>().sharedMaterial;

			gunItem = GameObject.FindGameObjectWithTag ("Barrel");
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			spritePosition = new Vector3 (16.65f, 0, -3.9f);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "Mag"

		// Mag uses the tag lookup for the object directly, instead of a second lookup by name.
		case "Mag":
			nextItem = GameObject.FindGameObjectWithTag ("Mag").name;
			gunItem = GameObject.FindGameObjectWithTag ("Mag");
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			spritePosition = new Vector3 (-7.2f, 0, 11.4f);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "MagCatch"

		case "MagCatch":
			nextItem = GameObject.FindGameObjectWithTag ("MagCatch").name;
			gunItem = GameObject.Find (nextItem);
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			spritePosition = new Vector3 (-1.225f, 1.2f, 2.255f);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "Plug"

		case "Plug":
			nextItem = GameObject.FindGameObjectWithTag ("Plug").name;
			gunItem = GameObject.Find (nextItem);
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			spritePosition = new Vector3 (16.4f, 0f, -1.6f);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "Receiver"

		case "Receiver":
			nextItem = GameObject.FindGameObjectWithTag ("Receiver").name;
			gunItem = GameObject.Find (nextItem);
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			spritePosition = new Vector3 (4.2f, 0, -1);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "SafetyCatch"

		case "SafetyCatch":
			nextItem = GameObject.FindGameObjectWithTag ("SafetyCatch").name;
			gunItem = GameObject.Find (nextItem);
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			spritePosition = new Vector3 (-6, 1.5f, -1.25f);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "ScrewsL"

		// Same pairing as GripsL: the left screws are edited and the right screws, tagged
		// "ScrewsR", follow.
		case "ScrewsL":
			nextItem = GameObject.FindGameObjectWithTag ("ScrewsL").name;
			gunItem = GameObject.Find (nextItem);
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			nextItem2 = GameObject.FindGameObjectWithTag ("ScrewsR").name;
			gunItem2 = GameObject.Find (nextItem2);
			gunItemMesh2 = gunItem2.gameObject.GetComponentInChildren<MeshRenderer> ();
			tagItem2 = "ScrewsR";

			spritePosition = new Vector3 (-3.65f, 2, 0.27f);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "Sight"

		case "Sight":
			nextItem = GameObject.FindGameObjectWithTag ("Sight").name;
			gunItem = GameObject.Find (nextItem);
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			spritePosition = new Vector3 (14.7f, 0f, -5);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "Slide"

		case "Slide":
			nextItem = GameObject.FindGameObjectWithTag ("Slide").name;
			gunItem = GameObject.Find (nextItem);
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			spritePosition = new Vector3 (5, 0, -4.5f);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "SlideStop"

		case "SlideStop":
			nextItem = GameObject.FindGameObjectWithTag ("SlideStop").name;
			gunItem = GameObject.Find (nextItem);
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			spritePosition = new Vector3 (2.52f, 1.45f, -0.65f);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "Trigger"

		case "Trigger":
			nextItem = GameObject.FindGameObjectWithTag ("Trigger").name;
			gunItem = GameObject.Find (nextItem);
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			currentItemMaterial = gunItemMesh.sharedMaterial;

			spritePosition = new Vector3 (0.4f, 0, 0.7f);
			ui_spriteLocate.transform.localPosition = spritePosition;

			break;

		#endregion

		#region "BarrelExtension"
		
		// BarrelExtension is optional. When none is equipped, nextItem becomes the index-0 name
		// with gunItem null. The load methods treat index 0 as empty: loadNext then steps to
		// "1911BarrelExt_1" and creates it if that prefab exists.
		case "BarrelExtension":
			
			if (!GameObject.FindGameObjectWithTag ("BarrelExtension"))
			{
				nextItem = "1911BarrelExt_0";
				gunItem = null;
				currentItemMaterial = M_Metal_Black_Matt;
			}
			else
			{
				nextItem = GameObject.FindGameObjectWithTag ("BarrelExtension").name;
				gunItem = GameObject.Find (nextItem);
				gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
				currentItemMaterial = gunItemMesh.sharedMaterial;
			}
			
			spritePosition = new Vector3 (22f, 0, -4);
			ui_spriteLocate.transform.localPosition = spritePosition;
			
			break;
			
		#endregion
			
		#region "RailItem"
			
		// RailItem uses the same empty-at-index-0 pattern as BarrelExtension, with
		// "1911ItemRail_0" as the empty name.
		case "RailItem":
			
			if (!GameObject.FindGameObjectWithTag ("RailItem"))
			{
				nextItem = "1911ItemRail_0";
				gunItem = null;
				currentItemMaterial = M_Metal_Black_Matt;
			}
			else
			{
				nextItem = GameObject.FindGameObjectWithTag ("RailItem").name;
				gunItem = GameObject.Find (nextItem);
				gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
				currentItemMaterial = gunItemMesh.sharedMaterial;
			}
			
			spritePosition = new Vector3 (11, 0, .2f);
			ui_spriteLocate.transform.localPosition = spritePosition;
			
			break;
			
		#endregion
			
		#region "Markings"
			
		// Markings use the same pattern, with "1911Marking_0" as the empty name and the default
		// black matt finish.
		case "Markings":
			
			if (!GameObject.FindGameObjectWithTag ("Markings"))
			{
				nextItem = "1911Marking_0";
				gunItem = null;
				currentItemMaterial = M_Metal_Black_Matt;
			}
			else
			{
				nextItem = GameObject.FindGameObjectWithTag ("Markings").name;
				gunItem = GameObject.Find (nextItem);
				gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
				currentItemMaterial = gunItemMesh.sharedMaterial;
			}
			
			spritePosition = new Vector3 (4.2f, 1.5f, -3.5f);
			ui_spriteLocate.transform.localPosition = spritePosition;
			
			break;
			
		#endregion

		}
	}

	/// <summary>
	/// Steps the selected category to its next prefab index and wraps to 0 when Models has no
	/// prefab at the next index. Example: "1911Slide_5" becomes "1911Slide_6"; if
	/// Models/1911Slide_6 is missing, it becomes "1911Slide_0" and the label shows 0.
	/// </summary>
	public void loadNext()
	{
		// The index-0 names of the three optional categories stand for "nothing equipped", so
		// there is no scene part to destroy.
		if(!nextItem.Equals("1911BarrelExt_0") && !nextItem.Equals("1911ItemRail_0") && !nextItem.Equals("1911Marking_0"))
		{
			Destroy(gunItem);
			
			// The paired part is found again by its stored name before it is destroyed.
			if(nextItem2 != "Empty")
			{
				gunItem2 = GameObject.Find(nextItem2);
				Destroy(gunItem2);
			}
		}

		// "1911GripsL_3" splits into "1911GripsL" and "3", so num becomes 4 and nextItem becomes
		// "1911GripsL_4".
		string[] nameParts = nextItem.Split('_');
		int num = int.Parse(nameParts[1]);
		num++;
		nextItem = nameParts[0] + "_" + num.ToString();
		// Set before the existence check; the wrap branch below then overwrites it with 0.
		UI_itemNum.text = num.ToString();
		// A missing prefab at the new index is the end of the range, so the index wraps to 0.
		if(Resources.Load("Models/" + nextItem, typeof(GameObject))== null)
		{
			nextItem = nameParts[0] + "_" + "0";
			UI_itemNum.text = "0";
		}
		// CHECKS FOR GRIPSL AND PREFORMS NEEDED OPERATIONS BEFORE LOADING NEXT ITEM
		if(nameParts[0].Equals("1911GripsL") || nameParts[0].Equals("1911DSGripsL"))
		{
			
			// Grip models choose their finish by family, judged by listC membership of the new
			// name: wood takes the last wood, plastic the last plastic, 1911GripsL_2 its unique
			// material, and anything else the last metal. The prefix test covers both the
			// 1911GripsL and 1911DSGripsL names.
			if(listC.gripsWood.Contains(nextItem))
			{
				currentItemMaterial = Mat_LastUsedWood;
			}
			else if(listC.plastic.Contains(nextItem))
			{
				currentItemMaterial = Mat_LastUsedPlastic;
			}
			else if(nextItem.Equals("1911GripsL_2"))
			{
				currentItemMaterial = Mat_Grips_18_Unique;
			}
			else
			{
				currentItemMaterial = Mat_LastUsedMetal;
			}
			
		}
		
		// Tested on the new name. If wrapping lands on an optional category's index 0, nothing is
		// created and that category stays empty.
		if(!nextItem.Equals("1911BarrelExt_0") && !nextItem.Equals("1911ItemRail_0") && !nextItem.Equals("1911Marking_0"))
		{
			// The prefab is loaded from Resources/Models under its bare name and spawned at the
			// gun's pose, so parenting it to this transform leaves zero local offset.
			gunItem = Instantiate (Resources.Load ("Models/" + nextItem, typeof(GameObject)), gun1911.transform.position,
			                        gun1911.transform.rotation) as GameObject;
			// The tag and the bare name replace Instantiate's "(Clone)" name. Every later lookup,
			// by tag, by name or by listC membership, depends on them.
			gunItem.tag = currentItemTag;
			gunItem.name = nextItem;
			gunItem.transform.parent = transform;
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();
			
			// Assigning Renderer.material gives each renderer its own material copy. The reference
			// checks in CheckMaterial therefore compare currentItemMaterial, not the renderers'
			// materials.
			foreach (Renderer part in gunItem.GetComponentsInChildren<Renderer>())
			{ 
				part.material = currentItemMaterial;
			}
			
			// CHECKS AND LOADS NEXT ITEM MMTR IF AVAILABLE
			
			if(nextItem2 != "Empty")
			{
				// The paired part steps its own index and wraps on its own missing prefab.
				// Example: "1911GripsR_3" becomes "1911GripsR_4", or "1911GripsR_0" when
				// Models/1911GripsR_4 is absent.
				string[] nameParts2 = nextItem2.Split('_');
				int num2 = int.Parse(nameParts2[1]);
				num2++;
				nextItem2 = nameParts2[0] + "_" + num2.ToString();
				if(Resources.Load("Models/" + nextItem2, typeof(GameObject))== null)
				{
					nextItem2 = nameParts2[0] + "_" + "0";
				}
				gunItem2 = Instantiate (Resources.Load ("Models/" + nextItem2, typeof(GameObject)),
				                         gun1911.transform.position, gun1911.transform.rotation) as GameObject;
				gunItem2.tag = tagItem2;
				gunItem2.name = nextItem2;
				gunItem2.transform.parent = transform;
				gunItemMesh2 = gunItem2.gameObject.GetComponentInChildren<MeshRenderer> ();
				
				foreach (Renderer part in gunItem2.GetComponentsInChildren<Renderer>())
				{ 
					part.material = currentItemMaterial;
				}
			}
			
			// Order matters here. Shadows need the new gunItem. CheckMaterial must follow the
			// blanket material loops so its per-child overrides win. CheckSight then toggles
			// sight-cut children on the finished part.
			CastShadowOff ();
			CheckMaterial ();
			CheckSight();
			// Only a barrel change can force or release 1911BarrelBushing_3.
			if(currentItemTag.Equals("Barrel"))
			{ // on last item load (in case next item is of Barrel type)
				CheckBB ();
			}
			// In the Deto gun type these two categories need their children moved to the shifted
			// pivot.
			if(currentItemTag.Equals("Plug") || currentItemTag.Equals("BarrelExtension"))
			{
				CheckDetoPivots ();
			}
			
			
			// A bushing change may remove or restore the barrel extension, and in Deto it also
			// shifts and toggles the bushing's children.
			if(currentItemTag.Equals("BarrelBushing"))
			{ // on last item load (in case next item is of BB type)
				CheckBBExt ();
				CheckDetoBB ();
			}
			
			
			// Runs after the part exists, because it scales the new instance.
			if(currentItemTag.Equals("MagCatch"))
			{ // must load all items first
				CheckMagCatch ();
			}
			
			// Greys out or re-enables the bushing and extension buttons to match the rules just
			// applied.
			UIButtonCheck ();
		}
	}

	/// <summary>
	/// Mirror of loadNext that steps the index down. At index 0 it wraps to the highest index that
	/// has a prefab in Resources/Models.
	/// </summary>
	public void loadPrevious()
	{
		// As in loadNext, an optional category at index 0 has no scene part to destroy.
		if(!nextItem.Equals("1911BarrelExt_0") && !nextItem.Equals("1911ItemRail_0") && !nextItem.Equals("1911Marking_0"))
		{
			Destroy(gunItem);

			if(nextItem2 != "Empty")
			{
				gunItem2 = GameObject.Find(nextItem2);
				Destroy(gunItem2);
			}
		}

		// Only element 1 of the split is parsed, so "1911Trigger_2" gives num 2.
		string[] nameParts = nextItem.Split('_');
		int num = int.Parse(nameParts[1]);

		// Wrap-around. The probe walks upward from the current name and collects every index whose
		// prefab loads, stopping at the first gap.
		if(num == 0)
		{
			// make list of existing items
			List<string> prevList = new List<string>();

			// Without this step, the probe for an optional category would stop at once on the
			// missing index-0 prefab and collect nothing.
			if(nextItem.Equals("1911BarrelExt_0") || nextItem.Equals("1911ItemRail_0") || nextItem.Equals("1911Marking_0"))
			{
				nextItem = nameParts[0] + "_" + (num + 1).ToString(); // Important to avoid asset loading error for item0
			}

			// UnityEngine.Object converts to false when Resources.Load returns null, which ends
			// the probe. Example: prefabs _0 to _7 exist, so the list ends with _7 and valueP
			// stops at 8.
			while(Resources.Load("Models/" + nextItem, typeof(GameObject)))
			{
				prevList.Add(nextItem);

				string[] probeParts = nextItem.Split('_');
				valueP = int.Parse(probeParts[1]);
				valueP++;
				nextItem = probeParts[0] + "_" + valueP.ToString();

			}
			// The last collected name is the highest contiguous index, and it becomes the part to
			// load.
			nextItem = prevList[prevList.Count - 1];
			prevList.Clear();
			// valueP is the first missing index, so subtracting 1 shows the loaded index; 7 in the
			// example above.
			UI_itemNum.text = (valueP - 1).ToString();
			
		}
		else
		{
			// Stepping down does not check that the prefab exists, so the numbering in
			// Resources/Models must have no gaps. Reaching index 0 of an optional category leaves
			// it empty.
			num--;
			nextItem = nameParts[0] + "_" + num.ToString();
			UI_itemNum.text = num.ToString();
		}

		// CHECKS FOR GRIPSL AND PREFORMS NEEDED OPERATIONS BEFORE LOADING NEXT ITEM
		if(nameParts[0].Equals("1911GripsL") || nameParts[0].Equals("1911DSGripsL"))
		{

			// Same family-based grip finish choice as in loadNext, applied to the name stepped
			// down to.
			if(listC.gripsWood.Contains(nextItem))
			{
				currentItemMaterial = Mat_LastUsedWood;
			}
			else if(listC.plastic.Contains(nextItem))
			{
				currentItemMaterial = Mat_LastUsedPlastic;
			}
			// SPECIAL CASE FOR UNIQUE MMAT
			else if(nextItem.Equals("1911GripsL_2"))
			{
				currentItemMaterial = Mat_Grips_18_Unique;
			}
			else
			{
				currentItemMaterial = Mat_LastUsedMetal;
			}

		}


		// Same empty-index test as loadNext, made after the step so that landing on an optional
		// index 0 creates nothing.
		if(!nextItem.Equals("1911BarrelExt_0") && !nextItem.Equals("1911ItemRail_0") && !nextItem.Equals("1911Marking_0"))
		{
			gunItem = Instantiate (Resources.Load ("Models/" + nextItem, typeof(GameObject)), gun1911.transform.position,
			                        gun1911.transform.rotation) as GameObject;
			gunItem.tag = currentItemTag;
			gunItem.name = nextItem;
			gunItem.transform.parent = transform;
			gunItemMesh = gunItem.gameObject.GetComponentInChildren<MeshRenderer> ();

			foreach (Renderer part in gunItem.GetComponentsInChildren<Renderer>())
			{ 
				part.material = currentItemMaterial;
			}

			// CHECKS AND LOADS NEXT ITEM MMTR IF AVAILABLE

			if(nextItem2 != "Empty")
			{
				// Unlike loadNext, the paired part takes the left part's new index instead of
				// stepping its own. Example: "1911GripsL_0" wraps to "1911GripsL_5", so the right
				// part becomes "1911GripsR_5" without an existence check.
				string[] nameParts2 = nextItem2.Split('_');
				string[] loadedParts = nextItem.Split('_');
				int num2 = int.Parse(loadedParts[1]);
				nextItem2 = nameParts2[0] + "_" + num2.ToString();
				gunItem2 = Instantiate (Resources.Load ("Models/" + nextItem2, typeof(GameObject)),
				                         gun1911.transform.position, gun1911.transform.rotation) as GameObject;
				gunItem2.tag = tagItem2;
				gunItem2.name = nextItem2;
				gunItem2.transform.parent = transform;
				gunItemMesh2 = gunItem2.gameObject.GetComponentInChildren<MeshRenderer> ();

				foreach (Renderer part in gunItem2.GetComponentsInChildren<Renderer>())
				{ 
					part.material = currentItemMaterial;
				}
			}

			// Same post-load sequence and order as in loadNext.
			CastShadowOff ();
			CheckMaterial ();
			CheckSight();
			if(currentItemTag.Equals("Barrel"))
			{ // on last item load
				CheckBB ();
			}
			if(currentItemTag.Equals("Plug") || currentItemTag.Equals("BarrelExtension"))
			{
				CheckDetoPivots ();
			}
			
			
			if(currentItemTag.Equals("BarrelBushing"))
			{ // on last item load
				CheckBBExt ();
				CheckDetoBB ();
			}
			
		
			if(currentItemTag.Equals("MagCatch"))
			{ // must load all items first
				CheckMagCatch ();
			}
		

			UIButtonCheck ();
		}
	}



	#region"Chk Methods"

	// CHECK FOR SCOPE CUTS

	/// <summary>
	/// RESIZE SIGHT DEPENDING ON ATTACHED SLIDE
	/// </summary>
	private void CheckSight()
	{
		// RESIZE SIGHT ON NEXT ITEM LOAD
		if(currentItemTag.Equals("Sight"))
		{
			// When a sight loads, the equipped slide's cut variants are matched to it. A slide
			// with at least four children has three alternative children at 1, 2 and 3, and
			// exactly one is left active. Slides with fewer children are untouched.
			if(GameObject.FindGameObjectWithTag("Slide").gameObject.transform.childCount >= 4)
			{
				// sightCut1 names activate child 1 and sightCut3 names activate child 3; every
				// other sight falls through to child 2.
				if (listC.sightCut1.Contains(nextItem))
				{
					GameObject.FindGameObjectWithTag("Slide").transform.GetChild(1).gameObject.SetActive(true);
					GameObject.FindGameObjectWithTag("Slide").transform.GetChild(2).gameObject.SetActive(false);
					GameObject.FindGameObjectWithTag("Slide").transform.GetChild(3).gameObject.SetActive(false);
				}
				else if (listC.sightCut3.Contains(nextItem))
				{
					GameObject.FindGameObjectWithTag("Slide").transform.GetChild(1).gameObject.SetActive(false);
					GameObject.FindGameObjectWithTag("Slide").transform.GetChild(2).gameObject.SetActive(false);
					GameObject.FindGameObjectWithTag("Slide").transform.GetChild(3).gameObject.SetActive(true);
				}
				else
				{
					GameObject.FindGameObjectWithTag("Slide").transform.GetChild(1).gameObject.SetActive(false);
					GameObject.FindGameObjectWithTag("Slide").transform.GetChild(2).gameObject.SetActive(true);
					GameObject.FindGameObjectWithTag("Slide").transform.GetChild(3).gameObject.SetActive(false);
				}
			}

			// Flat-top slides in the Deto gun type first move every sight child to z 0.12. Then
			// child 0, and child 3 when there are exactly four children, are moved to x -4.115 at
			// the same height. The foreach must run first, or it would overwrite those two
			// children.
			if(listC.slideFlatTop.Contains(GameObject.FindGameObjectWithTag("Slide").name) && GunSelection.GunType.Equals("Deto"))
			{
				foreach(Transform child in gunItem.gameObject.transform)
				{
					child.transform.localPosition = new Vector3(0,0,.12f);
				}
				// Only child 0, and child 3 below, get the x shift; the other children keep the z
				// 0.12 set just above.
				gunItem.transform.GetChild(0).localPosition = new Vector3(-4.115f,0,.12f);
				if(gunItem.transform.childCount == 4)
				{
					gunItem.transform.GetChild(3).localPosition = new Vector3(-4.115f,0,.12f);
				}

			}
			else if(listC.slideFlatTop.Contains(GameObject.FindGameObjectWithTag("Slide").name))
			{
				foreach(Transform child in gunItem.gameObject.transform)
				{
					child.transform.localPosition = new Vector3(0,0,.12f);
				}
			}
			else if(GunSelection.GunType.Equals("Deto"))
			{
				// Non-flat Deto slides move only child 0, and child 3 when there are four
				// children. The other children keep their prefab local positions.
				gunItem.transform.GetChild(0).localPosition = new Vector3(-4.115f,0,0);
				if(gunItem.transform.childCount == 4)
				{
					gunItem.transform.GetChild(3).localPosition = new Vector3(-4.115f,0,0);
				}
			}
			else
			{
				// Without a flat top or the Deto type, every sight child returns to its prefab
				// origin.
				foreach(Transform child in GameObject.FindGameObjectWithTag("Sight").transform)
				{
					child.transform.localPosition = Vector3.zero;
				}
			}


		}
		
		// RESIZE SLIDE ACCORDING TO LAST SIGHT USED
		if(currentItemTag.Equals("Slide"))
		{
			// The reverse case: a newly loaded slide picks its own cut child from the equipped
			// sight's name, using the same sightCut1, sightCut3 and fallback rule.
			if(gunItem.gameObject.transform.childCount >= 4)
			{
				if (listC.sightCut1.Contains(GameObject.FindGameObjectWithTag("Sight").name))
				{
					gunItem.transform.GetChild(1).gameObject.SetActive(true);
					gunItem.transform.GetChild(2).gameObject.SetActive(false);
					gunItem.transform.GetChild(3).gameObject.SetActive(false);
				}
				else if (listC.sightCut3.Contains(GameObject.FindGameObjectWithTag("Sight").name))
				{
					gunItem.transform.GetChild(1).gameObject.SetActive(false);
					gunItem.transform.GetChild(2).gameObject.SetActive(false);
					gunItem.transform.GetChild(3).gameObject.SetActive(true);
				}
				else
				{
					gunItem.transform.GetChild(1).gameObject.SetActive(false);
					gunItem.transform.GetChild(2).gameObject.SetActive(true);
					gunItem.transform.GetChild(3).gameObject.SetActive(false);
				}
			}

			// The equipped sight's children are repositioned for the new slide, using the same
			// four layouts as the Sight branch above.
			if(listC.slideFlatTop.Contains(nextItem) && GunSelection.GunType.Equals("Deto"))
			{
				foreach(Transform child in GameObject.FindGameObjectWithTag("Sight").transform)
				{
					child.transform.localPosition = new Vector3(0,0,.12f);
				}
				GameObject.FindGameObjectWithTag("Sight").transform.GetChild(0).localPosition = new Vector3(-4.115f,0,.12f);
				if(GameObject.FindGameObjectWithTag("Sight").transform.childCount == 4)
				{
					GameObject.FindGameObjectWithTag("Sight").transform.GetChild(3).localPosition = new Vector3(-4.115f,0,.12f);
				}
				
			}
			else if(listC.slideFlatTop.Contains(nextItem))
			{
				foreach(Transform child in GameObject.FindGameObjectWithTag("Sight").transform)
				{
					child.transform.localPosition = new Vector3(0,0,.12f);
				}
			}
			else if(GunSelection.GunType.Equals("Deto"))
			{
				// Unlike the Sight branch, every sight child is reset to zero here before children
				// 0 and 3 get the Deto x shift.
				foreach(Transform child in GameObject.FindGameObjectWithTag("Sight").transform)
				{
					child.transform.localPosition = Vector3.zero;
				}
				GameObject.FindGameObjectWithTag("Sight").transform.GetChild(0).localPosition = new Vector3(-4.115f,0,0);
				if(GameObject.FindGameObjectWithTag("Sight").transform.childCount == 4)
				{
					GameObject.FindGameObjectWithTag("Sight").transform.GetChild(3).localPosition = new Vector3(-4.115f,0,0);
				}
			}
			else
			{
				foreach(Transform child in GameObject.FindGameObjectWithTag("Sight").transform)
				{
					child.transform.localPosition = Vector3.zero;
				}
			}


		}

	}

	/// <summary>
	/// SET DETO PIVOTS ON ITEMS LOAD
	/// </summary>
	private void CheckDetoPivots()
	{
		// foreach over a Transform visits direct children only, so nested meshes move with their
		// direct parent.
		if(GunSelection.GunType.Equals("Deto"))
		{
			foreach(Transform child in gunItem.transform)
			{
				child.transform.localPosition = new Vector3(-4.115f,0,0);
			}
		}
	}

	/// <summary>
	/// SET DETO PIVOTS ON BARREL OR *BARREL BUSHING* LOAD
	/// </summary>
	private void CheckDetoBB()
	{
		// Two callers reach this method. Loading a bushing works on gunItem, and CheckBB's restore
		// path, with the category still Barrel, works on prevBBushing.
		if(GunSelection.GunType.Equals("Deto"))
		{
			// Bushings in listC.DetoBB have three children. In Deto, children 0 and 2 are shown
			// and 1 is hidden; in other gun types, 0 and 1 are shown and 2 is hidden.
			if(currentItemTag.Equals("Barrel"))
			{
				foreach(Transform child in prevBBushing.transform)
				{
					child.transform.localPosition = new Vector3(-4.115f,0,0);
				}

				if(listC.DetoBB.Contains(prevBBushing.name))
				{
					prevBBushing.transform.GetChild(0).gameObject.SetActive(true);
					prevBBushing.transform.GetChild(1).gameObject.SetActive(false);
					prevBBushing.transform.GetChild(2).gameObject.SetActive(true);
				}
			}
			else // SPECIFIC CASE WHERE BB ITEM GOES FIRST
			{
				// Bushing selected in Deto: every direct child moves to the Deto pivot before the
				// variant children are toggled.
				foreach(Transform child in gunItem.transform)
				{
					child.transform.localPosition = new Vector3(-4.115f,0,0);
				}

				if(listC.DetoBB.Contains(nextItem))
				{
					gunItem.transform.GetChild(0).gameObject.SetActive(true);
					gunItem.transform.GetChild(1).gameObject.SetActive(false);
					gunItem.transform.GetChild(2).gameObject.SetActive(true);
				}
			}

		}
		else if(currentItemTag.Equals("Barrel"))
		{
			// Non-Deto restore after a barrel change shows children 0 and 1, the opposite choice
			// to the Deto branch.
			if(listC.DetoBB.Contains(prevBBushing.name))
			{
				prevBBushing.transform.GetChild(0).gameObject.SetActive(true);
				prevBBushing.transform.GetChild(1).gameObject.SetActive(true);
				prevBBushing.transform.GetChild(2).gameObject.SetActive(false);
			}
		}
		else if(listC.DetoBB.Contains(nextItem))
		{
			gunItem.transform.GetChild(0).gameObject.SetActive(true);
			gunItem.transform.GetChild(1).gameObject.SetActive(true);
			gunItem.transform.GetChild(2).gameObject.SetActive(false);
		}

	}


	/// <summary>
	/// CHECK/RESET BARREL BUSHING FOR BARREL PARTS
	/// </summary>
	private void CheckBB()
	{// MECHANISM TO STOP NON COMPATIBLE BARREL BUSHINGS FROM BEIGNG EQUIPED + AUTO BUSHING RESET ON NEXT ITEM
		// Decides the bushing after a barrel load. A thick barrel forces 1911BarrelBushing_3. A
		// later non-thick barrel restores the bushing saved when Barrel was selected. Otherwise
		// only the pivots are adjusted.
		prevBB = GameObject.FindGameObjectWithTag ("BarrelBushing");

		// Trace: "1911BarrelBushing_1" is equipped when Barrel is selected; loading a thick barrel
		// swaps in _3 and sets the flag; loading a non-thick barrel then restores _1 and clears
		// the flag.
		if(listC.thickBarrel.Contains(nextItem))
		{
			// Only a bushing other than _3 is replaced; if _3 is already equipped, only its
			// children are repositioned below.
			if(!prevBB.name.Equals("1911BarrelBushing_3"))
			{
				Destroy(GameObject.FindGameObjectWithTag ("BarrelBushing"));
				GameObject bushing = Instantiate (Resources.Load ("Models/1911BarrelBushing_3", typeof(GameObject)), gun1911.transform.position,
				                                  gun1911.transform.rotation) as GameObject;
				bushing.tag = "BarrelBushing";
				bushing.name = "1911BarrelBushing_3";
				bushing.transform.parent = transform;
				foreach (Renderer part in bushing.GetComponentsInChildren<Renderer>())
				{ 
					part.material = prevBBMat;
				}

				// Thick-barrel bushing offsets are x -0.15, or x -4.5 in Deto. These differ from
				// the 0 and -4.115 used with normal barrels at the end of this method.
				foreach(Transform child in bushing.transform)
				{
					child.transform.localPosition = new Vector3(-.15f,0,0);
				}

				// Records that the bushing was forced, so the next non-thick barrel brings the
				// saved one back.
				bbushingreset = true;
				// The Deto offset overwrites the x -0.15 set just above.
				if(GunSelection.GunType.Equals("Deto"))
				{
					foreach(Transform child in bushing.transform)
					{
						child.transform.localPosition = new Vector3(-4.5f,0,0);
					}
				}
				// While isolated, a bushing created here is hidden, so the isolation view still
				// shows only the selected part.
				if(isolateState)
				{
					foreach(Renderer ren in bushing.GetComponentsInChildren<Renderer>())
					{ 
						ren.enabled = false;
					}
				}
			}
			else if(GunSelection.GunType.Equals("Deto"))
			{
				foreach(Transform child in GameObject.FindGameObjectWithTag ("BarrelBushing").transform)
				{
					child.transform.localPosition = new Vector3(-4.5f,0,0);
				}
			}
			else
			{
				foreach(Transform child in GameObject.FindGameObjectWithTag ("BarrelBushing").transform)
				{
					child.transform.localPosition = new Vector3(-.15f,0,0);
				}
			}
		}
		else if(bbushingreset)
		{
			// Restores the saved bushing by name and finish. prevBBushing keeps a reference to it
			// so CheckDetoBB can adjust it straight away.
			Destroy(GameObject.FindGameObjectWithTag("BarrelBushing"));

			prevBBushing = Instantiate (Resources.Load ("Models/" + prevBBName, typeof(GameObject)), gun1911.transform.position,
			                            gun1911.transform.rotation) as GameObject;
			prevBBushing.tag = "BarrelBushing";
			prevBBushing.name = prevBBName;
			prevBBushing.transform.parent = transform;
			foreach (Renderer part in prevBBushing.GetComponentsInChildren<Renderer>())
			{ 
				part.material = prevBBMat;
			}
			bbushingreset = false;
			// Called with the category still Barrel, so CheckDetoBB takes its prevBBushing
			// branches.
			CheckDetoBB ();
			// A restored bushing in listC.castShadowOff gets shadows turned off on its last child,
			// as CastShadowOff does for freshly loaded parts.
			if(listC.castShadowOff.Contains(prevBBushing.name))
			{
				prevBBushing.gameObject.transform.GetChild(prevBBushing.gameObject.transform.childCount - 1).
					GetComponentInChildren<MeshRenderer> ().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			}

			if(isolateState)
			{
				foreach(Renderer ren in prevBBushing.GetComponentsInChildren<Renderer>())
				{ 
					ren.enabled = false;
				}
			}
		}
		else if(GunSelection.GunType.Equals("Deto"))
		{
			// A non-thick barrel with no pending restore only resets the bushing's pivots: x
			// -4.115 in Deto, zero otherwise.
			foreach(Transform child in GameObject.FindGameObjectWithTag ("BarrelBushing").transform)
			{
				child.transform.localPosition = new Vector3(-4.115f,0,0);
			}
		}
		else
		{
			foreach(Transform child in GameObject.FindGameObjectWithTag ("BarrelBushing").transform)
			{
				child.transform.localPosition = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// STOPS NON COMPATIBLE BARREL EXTENSION FROM BEIGNG EQUIPED + AUTO EXTENSION RESET ON NEXT ITEM
	/// </summary>
	private void CheckBBExt()
	{
		// A bushing in listC.BBCheck cannot carry an extension, so any equipped extension is
		// destroyed and the flag records this for later.
		if(listC.BBCheck.Contains(nextItem))
		{
			// With no extension equipped, nothing is removed and the flag is left as it is.
			if(GameObject.FindGameObjectWithTag ("BarrelExtension"))
			{
				Destroy(GameObject.FindGameObjectWithTag ("BarrelExtension"));
				bExtreset = true;
			}

		}
		else if(bExtreset)
		{
			// A later compatible bushing rebuilds the extension from the name and finish saved
			// when BarrelBushing was selected.
			GameObject barrelExt = Instantiate (Resources.Load ("Models/" + prevBExtName, typeof(GameObject)), gun1911.transform.position,
			                                    gun1911.transform.rotation) as GameObject;
			barrelExt.tag = "BarrelExtension";
			barrelExt.name = prevBExtName;
			barrelExt.transform.parent = transform;
			// Pivots are set before the finish; unlike the bushing restore, this path does not
			// apply shadow settings.
			if(GunSelection.GunType.Equals("Deto"))
			{
				foreach(Transform child in barrelExt.transform)
				{
					child.transform.localPosition = new Vector3(-4.115f,0,0);
				}
			}
			foreach (Renderer part in barrelExt.GetComponentsInChildren<Renderer>())
			{ 
				part.material = prevBExtMat;
			}
			bExtreset = false;
			// Hidden while isolated, for the same reason as the bushing rebuilt in CheckBB.
			if(isolateState)
			{
				foreach(Renderer ren in barrelExt.GetComponentsInChildren<Renderer>())
				{ 
					ren.enabled = false;
				}
			}
		}

	}

	/// <summary>
	/// SET CASTSHADOW OFF FOR PARTED ITEMS
	/// </summary>
	private void CastShadowOff()
	{
		// Markings never cast shadows; gunItemMesh is the first MeshRenderer of the new markings
		// part.
		if(currentItemTag.Equals("Markings"))
		{
			gunItemMesh.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		}
		
		// For listed parts only the last direct child stops casting shadows, and the first
		// MeshRenderer under that child is the one changed.
		if(listC.castShadowOff.Contains(nextItem))
		{
			gunItem.gameObject.transform.GetChild(gunItem.gameObject.transform.childCount - 1).
				GetComponentInChildren<MeshRenderer> ().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		}

		// These names must be paired parts, because gunItem2 is dereferenced as well.
		if(listC.cast2ItemShadowOff.Contains(nextItem))
		{
			gunItem.gameObject.transform.GetChild(gunItem.gameObject.transform.childCount - 1).
				GetComponentInChildren<MeshRenderer> ().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			gunItem2.gameObject.transform.GetChild(gunItem2.gameObject.transform.childCount - 1).
				GetComponentInChildren<MeshRenderer> ().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		}

	}
	
	/// <summary>
	/// SETS THE MATERIAL FOR ALL PARTED ITEMS
	/// </summary>
	private void CheckMaterial()
	{
		// The current finish goes on every renderer first, and the child-index overrides below
		// replace it. Reordering would let the blanket loop overwrite them.
		// GetComponentsInChildren skips inactive children by default.
		foreach (Renderer part in gunItem.GetComponentsInChildren<Renderer>())
		{ 
			part.material = currentItemMaterial;
		}

		// EXTRA WORK FOR 2 SIDED PARTS
		if(nextItem2 != "Empty")
		{
			foreach (Renderer part in gunItem2.GetComponentsInChildren<Renderer> ())
			{ 
				part.material = currentItemMaterial;
			}
		}

		// Sight layout by child index: child 1 takes the body finish, and children 2 and 3, when
		// present, take the glow material.
		if(currentItemTag.Equals("Sight"))
		{
			gunItem.gameObject.transform.GetChild(1).GetComponent<Renderer> ().material = currentItemMaterial;
			if(gunItem.gameObject.transform.childCount >= 3)
			{
				gunItem.gameObject.transform.GetChild(2).GetComponent<Renderer> ().material = itemEmiMaterial;
				if(gunItem.gameObject.transform.childCount >= 4)
				{
					gunItem.gameObject.transform.GetChild(3).GetComponent<Renderer>().material = itemEmiMaterial;
				}
			}
		}

		// Recoloring a slide also recolors the equipped markings, so markings follow the slide
		// finish.
		if (currentItemTag.Equals ("Slide") && GameObject.FindGameObjectWithTag ("Markings"))
		{
			GameObject.FindGameObjectWithTag ("Markings").GetComponentInChildren<Renderer> ().material = currentItemMaterial;
		}

		// Laser plugs carry the laser lens on child 1.
		if(currentItemTag.Equals("Plug") && listC.laser.Contains(nextItem))
		{
			gunItem.gameObject.transform.GetChild(1).GetComponent<Renderer> ().material = itemLaserMaterial;				
		}

		// Barrels with a second child get the body finish applied to it explicitly.
		if(currentItemTag.Equals("Barrel") && 
			gunItem.gameObject.transform.childCount >= 2)
		{
			gunItem.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = currentItemMaterial;
		}

		if(currentItemTag.Equals("RailItem"))
		{

			// Laser rail items need at least five children. The laser lens is found counting from
			// the end, at childCount - 3, while children 1, 3 and 4 get fixed chrome, fixed black
			// and the current finish.
			if(listC.laser.Contains(nextItem))
			{
				gunItem.gameObject.transform.GetChild(gunItem.gameObject.transform.childCount - 3).GetComponent<Renderer> ().material = itemLaserMaterial;

				// SPECIAL CASE FOR COM-BNG ITEM
				gunItem.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = M_Metal_Chrome;
				gunItem.gameObject.transform.GetChild(3).GetComponent<Renderer>().material = M_Metal_Black;
				gunItem.gameObject.transform.GetChild(4).GetComponent<Renderer>().material = currentItemMaterial;


			}
			// Listed rail items carry a part at childCount - 2 that always takes M_part1, whatever
			// finish is chosen.
			if(listC.part1.Contains(nextItem))
			{
				gunItem.gameObject.transform.GetChild(gunItem.transform.childCount - 2).GetComponent<Renderer>().material = M_part1;
			}
		}

		if(currentItemTag.Equals("GripsL"))
		{
			// This grip model's child 1 always takes Mat_Grips_pearl_1 on both sides.
			if(nextItem.Equals("1911GripsL_4"))
			{
				gunItem.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_pearl_1;
				gunItem2.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_pearl_1;
			}
			// Diamond wood grips replace child 1 with the DiaWood version of the chosen wood.
			// Matching uses reference equality with the loaded assets, which works because
			// currentItemMaterial holds the asset reference and not a renderer copy. An unmatched
			// finish leaves the blanket material.
			if(listC.gripsWoodDia.Contains(nextItem))
			{
				if(currentItemMaterial == Mat_Grips_wood_Brown)
				{
					gunItem.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_Brown;
					gunItem2.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_Brown;
				}
				else if(currentItemMaterial == Mat_Grips_wood_CleanDark)
				{
					gunItem.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_CleanDark;
					gunItem2.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_CleanDark;
				}
				else if(currentItemMaterial == Mat_Grips_wood_CleanLight)
				{
					gunItem.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_CleanLight;
					gunItem2.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_CleanLight;
				}
				else if(currentItemMaterial == Mat_Grips_wood_Dark)
				{
					gunItem.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_Dark;
					gunItem2.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_Dark;
				}
				else if(currentItemMaterial == Mat_Grips_wood_DarkPlus)
				{
					gunItem.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_DarkPlus;
					gunItem2.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_DarkPlus;
				}
				else if(currentItemMaterial == Mat_Grips_wood_Light)
				{
					gunItem.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_Light;
					gunItem2.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_Light;
				}
				else if(currentItemMaterial == Mat_Grips_wood_Red)
				{
					gunItem.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_Red;
					gunItem2.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_Red;
				}
				else if(currentItemMaterial == Mat_Grips_wood_Yellow)
				{
					gunItem.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_Yellow;
					gunItem2.gameObject.transform.GetChild(1).GetComponent<Renderer>().material = Mat_Grips_DiaWood_Yellow;
				}
			}
			// Diamond rubber grips map the chosen plastic to its PlasticDia version on child 0 of
			// both sides, with the same reference match and fallback.
			if(listC.gripsRubberDia.Contains(nextItem))
			{
				if(currentItemMaterial == M_Plastic_Anthracite_Matt)
				{
					gunItem.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_Anthracite_Matt;
					gunItem2.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_Anthracite_Matt;
				}
				else if(currentItemMaterial == M_Plastic_Black_Matt)
				{
					gunItem.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_Black_Matt;
					gunItem2.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_Black_Matt;
				}
				else if(currentItemMaterial == M_Plastic_DarkGrey_Matt)
				{
					gunItem.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_DarkGrey_Matt;
					gunItem2.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_DarkGrey_Matt;
				}
				else if(currentItemMaterial == M_Plastic_GreenArmy_Matt)
				{
					gunItem.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_GreenArmy_Matt;
					gunItem2.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_GreenArmy_Matt;
				}
				else if(currentItemMaterial == M_Plastic_Kahki_Matt)
				{
					gunItem.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_Kahki_Matt;
					gunItem2.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_Kahki_Matt;
				}
				else if(currentItemMaterial == M_Plastic_MidnightBlue_Matt)
				{
					gunItem.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_MidnightBlue_Matt;
					gunItem2.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_MidnightBlue_Matt;
				}
				else if(currentItemMaterial == M_Plastic_SeaGrey_Matt)
				{
					gunItem.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_SeaGrey_Matt;
					gunItem2.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_SeaGrey_Matt;
				}
				else if(currentItemMaterial == M_Plastic_Tan_Matt)
				{
					gunItem.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_Tan_Matt;
					gunItem2.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_Tan_Matt;
				}
				else if(currentItemMaterial == M_Plastic_Taupe_Matt)
				{
					gunItem.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_Taupe_Matt;
					gunItem2.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_Taupe_Matt;
				}
				else if(currentItemMaterial == M_Plastic_White_Matt)
				{
					gunItem.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_White_Matt;
					gunItem2.gameObject.transform.GetChild(0).GetComponent<Renderer>().material = Mat_Grips_PlasticDia_White_Matt;
				} 
			}
			// Grips in listC.part1 take M_part1 on their second-to-last child.
			if(listC.part1.Contains(nextItem))
			{
				gunItem.gameObject.transform.GetChild(gunItem.transform.childCount - 2).GetComponent<Renderer>().material = M_part1;
				// The index comes from the left part's child count, so both sides are expected to
				// have the same number of children.
				gunItem2.gameObject.transform.GetChild(gunItem.transform.childCount - 2).GetComponent<Renderer>().material = M_part1;
			}
		}


	}


	/// <summary>
	/// SET NEXT ITEM AFTER MAGCARCH RESIZE
	/// </summary>
	private void CheckMagCatch()
	{
		// In the DS gun type a new mag catch is stretched to 1.35 on y. Other types keep the
		// prefab's scale, because each load creates a fresh instance.
		if(GunSelection.GunType.Equals("DS"))
		{
			gunItem.gameObject.transform.localScale = new Vector3(1,1.35f,1);
		}
	}


	/// <summary>
	/// MANUAL CHECK FOR UI BUTTON COMPATIBILITY
	/// </summary>
	private void UIButtonCheck()
	{
		// HIDE BARREL BUSHING BUTTON
		if(currentItemTag.Equals("Barrel"))
		{
			// A thick barrel always forces bushing _3, so the bushing button is disabled and
			// dimmed to alpha 0.4. Each button needs a CanvasGroup as well as a Button.
			if(listC.thickBarrel.Contains(nextItem))
			{
				GameObject.Find("B_BBushing").GetComponent<Button>().interactable = false;
				GameObject.Find("B_BBushing").GetComponent<CanvasGroup>().alpha = 0.4f;
			}
			else
			{
				GameObject.Find("B_BBushing").GetComponent<Button>().interactable = true;
				GameObject.Find("B_BBushing").GetComponent<CanvasGroup>().alpha = 1;
			}
		}
		
		// HIDE BARREL EXTENTION BUTTON
		if(currentItemTag.Equals("BarrelBushing"))
		{
			// Bushings in listC.BBCheck remove the extension in CheckBBExt, so the extension
			// button is disabled to match.
			if(listC.BBCheck.Contains(nextItem))
			{
				GameObject.Find("B_BExtension").GetComponent<Button>().interactable = false;
				GameObject.Find("B_BExtension").GetComponent<CanvasGroup>().alpha = 0.4f;
			}
			else
			{
				GameObject.Find("B_BExtension").GetComponent<Button>().interactable = true;
				GameObject.Find("B_BExtension").GetComponent<CanvasGroup>().alpha = 1;
			}
		}
	}

	/// <summary>
	/// Applies the same two button rules from the equipped parts' names rather than nextItem, so it
	/// works before any load. Objects tagged BarrelBushing and Barrel must exist.
	/// </summary>
	public void UIButtonCheckInit()
	{
		// HIDE BARREL EXTENTION BUTTON
		if(listC.BBCheck.Contains(GameObject.FindGameObjectWithTag("BarrelBushing").name))
		{
			GameObject.Find("B_BExtension").GetComponent<Button>().interactable = false;
			GameObject.Find("B_BExtension").GetComponent<CanvasGroup>().alpha = 0.4f;
		}
		else
		{
			GameObject.Find("B_BExtension").GetComponent<Button>().interactable = true;
			GameObject.Find("B_BExtension").GetComponent<CanvasGroup>().alpha = 1;
		}
		
		// HIDE BARREL BUSHING BUTTON
		if(listC.thickBarrel.Contains(GameObject.FindGameObjectWithTag("Barrel").name))
		{
			GameObject.Find("B_BBushing").GetComponent<Button>().interactable = false;
			GameObject.Find("B_BBushing").GetComponent<CanvasGroup>().alpha = 0.4f;
		}
		else
		{
			GameObject.Find("B_BBushing").GetComponent<Button>().interactable = true;
			GameObject.Find("B_BBushing").GetComponent<CanvasGroup>().alpha = 1;
		}
	}

	#endregion


	#region"Isolate Methods"

	/// <summary>
	/// ISOLATE THE CURRENT PART BEING ATTACHED
	/// </summary>
	public void IsolateItem()
	{
		// Toggle. If already isolated, every renderer under the gun is enabled again, since
		// isolateState is still true at that point. Then the flag flips and the locator comes
		// back.
		if(isolateState)
		{
			foreach(Renderer ren in GetComponentsInChildren<Renderer>())
			{ 
				ren.enabled = isolateState;
			}
			isolateState = false;
			spriteLocateState = true;
		}
		else
		{
			// Isolating: each renderer under the gun is hidden unless it belongs to the selected
			// part. Renderers are matched by their direct parent's name, so a part's meshes are
			// expected one level below its root.
			foreach(Renderer ren in GetComponentsInChildren<Renderer>())
			{ 
				// Optional categories keep only their own renderers, matched through the parent's
				// name.
				if(currentItemTag.Equals("BarrelExtension"))
				{
					if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("BarrelExtension").name && currentItemTag.Equals("BarrelExtension"))
					{
						continue;
					}
					else
					{
						ren.enabled = isolateState;
					}
				}
				else if(currentItemTag.Equals("RailItem"))
				{
					if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("RailItem").name && currentItemTag.Equals("RailItem"))
					{
						continue;
					}
					else
					{
						ren.enabled = isolateState;
					}
				}
				else if(currentItemTag.Equals("Markings"))
				{
					// Isolating markings also keeps the slide and receiver visible around them.
					if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("Markings").name && currentItemTag.Equals("Markings"))
					{
						continue;
					}
					else if (ren.transform.parent.name == GameObject.FindGameObjectWithTag ("Slide").name && currentItemTag.Equals ("Markings")) {
						continue;
					} else if (ren.transform.parent.name == GameObject.FindGameObjectWithTag ("Receiver").name && currentItemTag.Equals ("Markings")) {
						continue;
					}
					else
					{
						ren.enabled = isolateState;
					}
				}
				// IF THEY ARE 2SIDED ITEMS, EXCLUDE "L" AND "R" GAMEOBJECTS AS WELL
				else if(gunItem2 != null)
				{
					// For paired parts, a renderer whose own name equals the first renderer name
					// of either side is skipped. It stays enabled wherever it sits, as do
					// renderers whose parent is either side of the pair.
					if(ren.name != (gunItem.gameObject.GetComponentInChildren<Renderer>()).name && 
					   ren.name != (gunItem2.gameObject.GetComponentInChildren<Renderer>()).name)
					{
						if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("GripsL").name && currentItemTag.Equals("GripsL"))
						{
							continue;
						}
						else if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("GripsR").name && currentItemTag.Equals("GripsL"))
						{
							continue;
						}
						else if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("ScrewsL").name && currentItemTag.Equals("ScrewsL"))
						{
							continue;
						}
						else if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("ScrewsR").name && currentItemTag.Equals("ScrewsL"))
						{
							continue;
						}
						else
						{
							ren.enabled = isolateState;
						}
					}
				}
				else if(ren.name != (gunItem.gameObject.GetComponentInChildren<Renderer>()).name)
				{
					if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("Sight").name && currentItemTag.Equals("Sight"))
					{
						continue;
					}
					else if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("Slide").name && currentItemTag.Equals("Slide"))
					{
						continue;
					}
					else if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("Barrel").name && currentItemTag.Equals("Barrel"))
					{
						continue;
					}
					else if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("Plug").name && currentItemTag.Equals("Plug"))
					{
						continue;
					}
					else if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("Mag").name && currentItemTag.Equals("Mag"))
					{
						continue;
					}
					else if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("Trigger").name && currentItemTag.Equals("Trigger"))
					{
						continue;
					}
					else if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("Receiver").name && currentItemTag.Equals("Receiver"))
					{
						continue;
					}
					else if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("HoussingSpring").name && currentItemTag.Equals("HoussingSpring"))
					{
						continue;
					}
					else if(ren.transform.parent.name == GameObject.FindGameObjectWithTag("BarrelBushing").name && currentItemTag.Equals("BarrelBushing"))
					{
						continue;
					}
					else
					{
						ren.enabled = isolateState;
					}
				}
			}
			// The flags are set after the loop, so ren.enabled = isolateState hides renderers with
			// the old false value.
			isolateState = true;
			spriteLocateState = false;
		}
	}

	/// <summary>
	/// LOAD ALL OBJECTS BEFORE NEXT CYCLE (LOAD_()) - CALLED IN CUSTOMIZED BUTTONS FUNCTIONS
	/// </summary>
	public void IsolateReset()
	{
		// Re-enables everything and clears isolation, but unlike IsolateItem it leaves the locator
		// state alone.
		if(isolateState)
		{
			foreach(Renderer ren in GetComponentsInChildren<Renderer>())
			{ 
				ren.enabled = isolateState;
			}
			isolateState = false;
		}
	}

	/// <summary>
	/// CHECK FOR || ACTIONS [ LOAD_NEXT() ]
	/// </summary>
	public void CheckIsolate()
	{
		// An optional category at its empty index has no part to isolate, so every renderer is
		// re-enabled.
		if(nextItem.Equals("1911BarrelExt_0") || nextItem.Equals("1911ItemRail_0") || nextItem.Equals("1911Marking_0"))
		{
			IsolateReset ();
		}
	}

	public void SpriteLocateReset()
	{
		// Update parks the locator from the next frame; GetItemName or IsolateItem turns it back
		// on.
		spriteLocateState = false;
	}
	#endregion

	#region "Customize all parts methods"
	
	#region "Metal Methods"
	
	// METALS
	
	public void Change_M_Metal_2Tones()
	{
		// Each metal method sets the chosen finish, records it as the last metal for grip loads,
		// shows its display name and recolors the selected part through SetMaterial.
		itemMaterial = M_Metal_2Tones;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "2 Tones Grey";

		SetMaterial ();
	}
	
	public void Change_M_Metal_2Tones_Matt()
	{
		itemMaterial = M_Metal_2Tones_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "2 Tones Grey Matt";

		SetMaterial ();
	}
	
	public void Change_M_Metal_2TonesDarkGrey()
	{
		itemMaterial = M_Metal_2TonesDarkGrey;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "2 Tones DarkGrey";

		SetMaterial ();
	}
	
	public void Change_M_Metal_2TonesTan_matt()
	{
		itemMaterial = M_Metal_2TonesTan_matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "2 Tones Tan Matt";

		SetMaterial ();
	}
	
	public void Change_M_Metal_2TonesTaupe_Matt()
	{
		itemMaterial = M_Metal_2TonesTaupe_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "2 Tones Taupe Matt";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Anthracite()
	{
		itemMaterial = M_Metal_Anthracite;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Anthracite";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Anthracite_Matt()
	{
		itemMaterial = M_Metal_Anthracite_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Anthracite Matt";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Black()
	{
		itemMaterial = M_Metal_Black;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Diamond Black";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Black_Matt()
	{
		itemMaterial = M_Metal_Black_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Diamond Black Matt";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Blue()
	{
		itemMaterial = M_Metal_Blue;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Imperial blue";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Charcoal()
	{
		itemMaterial = M_Metal_Charcoal;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Charcoal";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Chrome()
	{
		itemMaterial = M_Metal_Chrome;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Chrome";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Coyotte_Matt()
	{
		itemMaterial = M_Metal_Coyotte_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Coyotte Matt";

		SetMaterial ();
	}
	
	public void Change_M_Metal_DarkGrey()
	{
		itemMaterial = M_Metal_DarkGrey;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Dark Grey";

		SetMaterial ();
	}
	
	public void Change_M_Metal_DarkGrey_Matt()
	{
		itemMaterial = M_Metal_DarkGrey_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Dark Grey Matt";

		SetMaterial ();
	}
	
	public void Change_M_Metal_DavyGrey()
	{
		itemMaterial = M_Metal_DavyGrey;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Davy Grey";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Gold()
	{
		itemMaterial = M_Metal_Gold;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Gold";

		SetMaterial ();
	}
	
	public void Change_M_Metal_GreenArmy_Matt()
	{
		itemMaterial = M_Metal_GreenArmy_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Green Army Matt";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Kahki_Matt()
	{
		itemMaterial = M_Metal_Kahki_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Kahki Matt";

		SetMaterial ();
	}
	
	public void Change_M_Metal_LightGrey()
	{
		itemMaterial = M_Metal_LightGrey;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Light Grey";

		SetMaterial ();
	}
	
	public void Change_M_Metal_LightGrey_Matt()
	{
		itemMaterial = M_Metal_LightGrey_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Light Grey Matt";

		SetMaterial ();
	}
	
	public void Change_M_Metal_NavyBlue()
	{
		itemMaterial = M_Metal_NavyBlue;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Midnight Blue";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Olive_Matt()
	{
		itemMaterial = M_Metal_Olive_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Olive Matt";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Onyx()
	{
		itemMaterial = M_Metal_Onyx;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Onyx";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Onyx_Matt()
	{
		itemMaterial = M_Metal_Onyx_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Onyx Matt";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Red()
	{
		itemMaterial = M_Metal_Red;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Carmine Red";

		SetMaterial ();
	}
	
	public void Change_M_Metal_SeaGrey()
	{
		itemMaterial = M_Metal_SeaGrey;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Sea Grey";

		SetMaterial ();
	}
	
	public void Change_M_Metal_SeaGrey_Matt()
	{
		itemMaterial = M_Metal_SeaGrey_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Sea Grey Matt";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Silver()
	{
		itemMaterial = M_Metal_Silver;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Silver";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Tan_Matt()
	{
		itemMaterial = M_Metal_Tan_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Tan Matt";

		SetMaterial ();
	}
	
	public void Change_M_Metal_Taupe_Matt()
	{
		itemMaterial = M_Metal_Taupe_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Taupe Matt";

		SetMaterial ();
	}
	
	/// <summary>
	/// This metal option uses the plastic white asset and records it as the last metal, so
	/// metal-family grips loaded later get this white.
	/// </summary>
	public void Change_M_Metal_White_Matt()
	{
		itemMaterial = M_Plastic_White_Matt;
		Mat_LastUsedMetal = itemMaterial;

		UI_itemNum.text = "Pearl White";

		SetMaterial ();
	}
	
	#endregion
	
	#region "Plastic Methods"
	
	// PLASTICS
	
	public void Change_M_Plastic_Anthracite_Matt()
	{
		// Plastic choices become the finish for grip models in listC.plastic on later loads, and
		// for diamond rubber grips they select the matching PlasticDia child material.
		itemMaterial = M_Plastic_Anthracite_Matt;
		Mat_LastUsedPlastic = itemMaterial;

		UI_itemNum.text = "Anthracite Plastic ";

		SetMaterial ();
	}
	
	public void Change_M_Plastic_Black_Matt()
	{
		itemMaterial = M_Plastic_Black_Matt;
		Mat_LastUsedPlastic = itemMaterial;

		UI_itemNum.text = "Black Plastic ";

		SetMaterial ();
	}
	
	public void Change_M_Plastic_DarkGrey_Matt()
	{
		itemMaterial = M_Plastic_DarkGrey_Matt;
		Mat_LastUsedPlastic = itemMaterial;

		UI_itemNum.text = "Dark Grey Plastic ";

		SetMaterial ();
	}
	
	public void Change_M_Plastic_GreenArmy_Matt()
	{
		itemMaterial = M_Plastic_GreenArmy_Matt;
		Mat_LastUsedPlastic = itemMaterial;

		UI_itemNum.text = "Green Army Plastic ";

		SetMaterial ();
	}
	
	public void Change_M_Plastic_Kahki_Matt()
	{
		itemMaterial = M_Plastic_Kahki_Matt;
		Mat_LastUsedPlastic = itemMaterial;

		UI_itemNum.text = "Kahki Plastic ";

		SetMaterial ();
	}
	
	public void Change_M_Plastic_MidnightBlue_Matt()
	{
		itemMaterial = M_Plastic_MidnightBlue_Matt;
		Mat_LastUsedPlastic = itemMaterial;

		UI_itemNum.text = "Midnight Blue Plastic ";

		SetMaterial ();
	}
	
	public void Change_M_Plastic_SeaGrey_Matt()
	{
		itemMaterial = M_Plastic_SeaGrey_Matt;
		Mat_LastUsedPlastic = itemMaterial;

		UI_itemNum.text = "Sea Grey Plastic ";

		SetMaterial ();
	}
	
	public void Change_M_Plastic_Tan_Matt()
	{
		itemMaterial = M_Plastic_Tan_Matt;
		Mat_LastUsedPlastic = itemMaterial;

		UI_itemNum.text = "Tan Plastic ";

		SetMaterial ();
	}
	
	public void Change_M_Plastic_Taupe_Matt()
	{
		itemMaterial = M_Plastic_Taupe_Matt;
		Mat_LastUsedPlastic = itemMaterial;

		UI_itemNum.text = "Taupe Plastic ";

		SetMaterial ();
	}
	
	public void Change_M_Plastic_White_Matt()
	{
		itemMaterial = M_Plastic_White_Matt;
		Mat_LastUsedPlastic = itemMaterial;

		UI_itemNum.text = "Pearl White Plastic ";

		SetMaterial ();
	}

	#endregion

	#region "Wood Methods"

	// WOOD GRIPS METHODS

	public void Change_Mat_Grips_wood_Brown() 
	{
		// Wood methods leave the label text unchanged. The chosen reference is also the key
		// CheckMaterial uses to pick the matching DiaWood child material.
		itemMaterial = Mat_Grips_wood_Brown;
		Mat_LastUsedWood = itemMaterial;

		SetMaterial ();
	}

	public void Change_Mat_Grips_wood_CleanDark() 
	{
		itemMaterial = Mat_Grips_wood_CleanDark;
		Mat_LastUsedWood = itemMaterial;

		SetMaterial ();
	}

	public void Change_Mat_Grips_wood_CleanLight() 
	{
		itemMaterial = Mat_Grips_wood_CleanLight;
		Mat_LastUsedWood = itemMaterial;

		SetMaterial ();
	}

	public void Change_Mat_Grips_wood_Dark() 
	{
		itemMaterial = Mat_Grips_wood_Dark;
		Mat_LastUsedWood = itemMaterial;

		SetMaterial ();
	}

	public void Change_Mat_Grips_wood_DarkPlus() 
	{
		itemMaterial = Mat_Grips_wood_DarkPlus;
		Mat_LastUsedWood = itemMaterial;

		SetMaterial ();
	}

	public void Change_Mat_Grips_wood_Light() 
	{
		itemMaterial = Mat_Grips_wood_Light;
		Mat_LastUsedWood = itemMaterial;

		SetMaterial ();
	}

	public void Change_Mat_Grips_wood_Red() 
	{
		itemMaterial = Mat_Grips_wood_Red;
		Mat_LastUsedWood = itemMaterial;

		SetMaterial ();
	}

	public void Change_Mat_Grips_wood_Yellow() 
	{
		itemMaterial = Mat_Grips_wood_Yellow;
		Mat_LastUsedWood = itemMaterial;

		SetMaterial ();
	}
	
	#endregion

	#region "Pearl Methods"

	// PEARL METHODS
	public void Change_Mat_Grips_pearl_1() 
	{
		// Pearl methods set the finish and remember it in Mat_LastUsedPearl; the label is not
		// changed.
		itemMaterial = Mat_Grips_pearl_1;
		Mat_LastUsedPearl = itemMaterial;

		SetMaterial ();
	}

	public void Change_Mat_Grips_pearl_2() 
	{
		itemMaterial = Mat_Grips_pearl_2;
		Mat_LastUsedPearl = itemMaterial;

		SetMaterial ();
	}

	public void Change_Mat_Grips_pearl_3() 
	{
		itemMaterial = Mat_Grips_pearl_3;
		Mat_LastUsedPearl = itemMaterial;

		SetMaterial ();
	}

	public void Change_Mat_Grips_pearl_4() 
	{
		itemMaterial = Mat_Grips_pearl_4;
		Mat_LastUsedPearl = itemMaterial;

		SetMaterial ();
	}

	public void Change_Mat_Grips_pearl_5() 
	{
		itemMaterial = Mat_Grips_pearl_5;
		Mat_LastUsedPearl = itemMaterial;

		SetMaterial ();
	}

	public void Change_Mat_Grips_pearl_6() 
	{
		itemMaterial = Mat_Grips_pearl_6;
		Mat_LastUsedPearl = itemMaterial;

		SetMaterial ();
	}

	public void Change_Mat_Grips_pearl_7() 
	{
		itemMaterial = Mat_Grips_pearl_7;
		Mat_LastUsedPearl = itemMaterial;

		SetMaterial ();
	}
	
	#endregion

	#region "EMI Methods"
	
	// EMIS

	public void Change_Mat_Emi_Blue() 
	{
		// Only the glow material changes; currentItemMaterial stays as it was. The glow shows only
		// when the selected part is a Sight with at least three children.
		itemEmiMaterial = Mat_Emi_Blue;

		UI_itemNum.text = "Blue Sight";
		
		SetEmiMaterial ();
	}
	
	public void Change_Mat_Emi_Green() 
	{
		itemEmiMaterial = Mat_Emi_Green;

		UI_itemNum.text = "Green Sight";
		
		SetEmiMaterial ();
	}

	public void Change_Mat_Emi_Orange() 
	{
		itemEmiMaterial = Mat_Emi_Orange;

		UI_itemNum.text = "Orange Sight";
		
		SetEmiMaterial ();
	}

	public void Change_Mat_Emi_Purple() 
	{
		itemEmiMaterial = Mat_Emi_Purple;

		UI_itemNum.text = "Purple Sight";
		
		SetEmiMaterial ();
	}

	public void Change_Mat_Emi_Red() 
	{
		itemEmiMaterial = Mat_Emi_Red;

		UI_itemNum.text = "Red Sight";
		
		SetEmiMaterial ();
	}

	public void Change_Mat_Emi_Teal() 
	{
		itemEmiMaterial = Mat_Emi_Teal;

		UI_itemNum.text = "Teal Sight";
		
		SetEmiMaterial ();
	}

	public void Change_Mat_Emi_White() 
	{
		itemEmiMaterial = Mat_Emi_White;

		UI_itemNum.text = "White Sight";
		
		SetEmiMaterial ();
	}

	public void Change_Mat_Emi_Yellow() 
	{
		itemEmiMaterial = Mat_Emi_Yellow;

		UI_itemNum.text = "Yellow Sight";
		
		SetEmiMaterial ();
	}
	
	#endregion

	#region "LASER METHODS"
	
	// LASERS
	public void Change_Mat_Laser_Red() 
	{
		// Visible only on a Plug or RailItem in listC.laser, where CheckMaterial places the laser
		// material.
		itemLaserMaterial = Mat_Laser_Red;

		UI_itemNum.text = "Laser Red";
		
		SetLaserMaterial ();
	}

	public void Change_Mat_Laser_Green() 
	{
		itemLaserMaterial = Mat_Laser_Green;

		UI_itemNum.text = "Laser Green";
		
		SetLaserMaterial ();
	}
	#endregion

	// MATERIALS FY
	private void SetMaterial()
	{
		// The chosen finish becomes the current one before CheckMaterial spreads it over the part.
		currentItemMaterial = itemMaterial;

		if(currentItemTag.Equals("Slide"))
		{
			// The three cut children are activated first because GetComponentsInChildren skips
			// inactive objects, so hidden cut variants would otherwise keep the old finish.
			// CheckSight then disables the two that do not fit the equipped sight.
			if(gunItem.transform.childCount >= 4)
			{
				gunItem.transform.GetChild (1).gameObject.SetActive (true);
				gunItem.transform.GetChild (2).gameObject.SetActive (true);
				gunItem.transform.GetChild (3).gameObject.SetActive (true);
			}
			CheckMaterial();
			CheckSight();
		}
		else
		{
			CheckMaterial ();

		}
	}

	// EMISSION MATERIALS
	private void SetEmiMaterial()
	{
		// The glow material is applied by the Sight branch of CheckMaterial, which also reapplies
		// the unchanged body finish.
		CheckMaterial ();
	}

	// LASER WORK
	private void SetLaserMaterial()
	{
		// The laser material is applied by the Plug and RailItem branches of CheckMaterial.
		CheckMaterial();
	}


	#endregion
}
