/*
 * Drives a gun-selection screen: the object this script sits on is the gun's root, and swiping
 * slides it sideways until it crosses a threshold, at which point the next or previous gun is
 * built in its place. Guns cycle through a Colt 1911 assembled part by part, four single-prefab
 * models, and up to three custom builds read from gunInfo.dat in the persistent data folder. Start
 * caches the name label and shared materials. LateUpdate eases the gun back into pose and sends
 * touches to Swipe. loadNextGun and loadPrevGun clear the old parts and pick the next model from
 * GunName, rebuilding custom builds from saved parallel lists and adjusting them with
 * ListCompatibility's name lists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Selection screen controller; it stays enabled while browsing and is switched off by
/// ActivatingAppScripts when the customize and camera scripts take over.
/// </summary>
public class GunSelection : MonoBehaviour
{
	// Guns in Scene or to be copied 
	public GameObject MainCanvas;
	/// <summary>
	/// Current position in the gun cycle; loadNextGun and loadPrevGun branch on this exact string,
	/// so every value set here must match one of their cases.
	/// </summary>
	public string GunName;
	/// <summary>
	/// Static, so it is shared by every instance and can be read by other scripts without a
	/// reference; values set here are "Default", "1911", "DS", "Commander" and "Deto".
	/// </summary>
	public static string GunType; // To let know script with type of gun it is (mainly to use in slide)

	/// <summary>
	/// Label showing the readable gun name; found by name in Start, so later calls fail if Start
	/// has not run.
	/// </summary>
	Text UI_GunNameTxt;

	/// <summary>
	/// Set to this script's own gameObject in Start, so moving it moves the whole gun and every
	/// part parented under it.
	/// </summary>
	GameObject go1911;
	/// <summary>
	/// Holds the most recent single-prefab showroom model; it is destroyed with the other children
	/// on the next swipe.
	/// </summary>
	GameObject proGun1911;

	// Parts of Gun to be copied on gunself
	GameObject gunSelectItem;
		
	/// <summary>
	/// References to the individually built Colt parts; they are only written in GunColt1911 and
	/// are destroyed with the children on the next gun change.
	/// </summary>
	GameObject BarrelBushing1911;
	GameObject GripSafety1911;
	GameObject GripsL1911; 
	GameObject GripsR1911;
	GameObject Hammer1911;
	GameObject Houssing1911;
	GameObject Barrel1911;
	GameObject Mag1911;
	GameObject MagCatch1911;
	GameObject Plug1911;
	GameObject Receiver1911; 
	GameObject SafetyCatch1911; 
	GameObject ScrewsL1911; 
	GameObject ScrewsR1911;
	GameObject Sight1911;
	GameObject Slide1911;
	GameObject SlideStop1911;
	GameObject Trigger1911;
	GameObject Marking1911;
	
	// To Check items on gun
	GameObject whatReceiver;
	/// <summary>
	/// Saved-build parts found while loading, kept so the Check methods can match their names
	/// against the compatibility lists.
	/// </summary>
	GameObject whatMagC;
	GameObject whatSight;
	GameObject whatSlide;
	GameObject whatPlug;
	GameObject whatBarrel;
	GameObject whatBB;
	GameObject whatBBExt;

	// Materials
	Material M_Metal_SeaGrey_Matt;
	/// <summary>
	/// Loaded once in Start and shared by the Colt parts; the two CleanLight grip materials are
	/// also reused for saved diamond-wood grips.
	/// </summary>
	Material M_Metal_Silver;
	Material Mat_Grips_wood_CleanLight;
	Material Mat_Grips_DiaWood_CleanLight;
	Material M_part1;	

	// Save System
	bool fileOpen;
		
	// Swipe Gun
	public float SwipeFactor;
	/// <summary>
	/// Screen positions of the tracked touch this frame and one frame earlier; only their x values
	/// decide swipe direction.
	/// </summary>
	public Vector2 currSwipeTouch;
	public Vector2 lastSwipeTouch;
	/// <summary>
	/// Set when the gun has been dragged past a side limit; read when a touch ends or is cancelled
	/// to trigger a gun change.
	/// </summary>
	public bool swipeLeftMax;
	public bool swipeRightMax;
	/// <summary>
	/// Index of the touch being processed, written by the LateUpdate loop just before Swipe reads
	/// it.
	/// </summary>
	static int currTouchScreen;

	/// <summary>
	/// Latest contents of gunInfo.dat, reread on every gun change before any saved list is
	/// consulted.
	/// </summary>
	GunData dataSelection;

	// Lists 
	ListCompatibility gunSelectionListC;


	

	// Use this for initialization
	public void Start () 
	{
		// Desactivate BG from intro
		GameObject.Find ("BG_Env").SetActive (false);

		// Get Class
		gunSelectionListC = GetComponent<ListCompatibility>();

		// Setup Swipe
		SwipeFactor = 0;
		// Starting both points at the origin means no direction is detected until a real touch
		// writes them.
		currSwipeTouch = new Vector2 (0, 0);
		lastSwipeTouch = new Vector2 (0, 0);
		swipeLeftMax = false;
		swipeRightMax = false;

		// Set First gun 1911
		go1911 = gameObject;
		// The screen starts on the Colt, so the first next swipe goes to the Tactical model and
		// the first previous swipe looks for saved builds.
		GunName = "COLT1911";
		// "Default" marks the starting Colt; GunColt1911 sets "1911" when the Colt is rebuilt
		// later.
		GunType = "Default";
		UI_GunNameTxt = GameObject.Find ("UI_GunName").GetComponent<Text>();
		UI_GunNameTxt.text = "Colt 1911 A1";
		
		// Resources
		Mat_Grips_wood_CleanLight = Resources.Load ("Materials/Mat_Grips_wood_CleanLight", typeof(Material)) as Material;
		// Loaded once so GunColt1911 and the diamond-wood grip mapping can reuse these instances
		// instead of loading them per part.
		Mat_Grips_DiaWood_CleanLight = Resources.Load ("Materials/Mat_Grips_DiaWood_CleanLight", typeof(Material)) as Material;
		M_Metal_SeaGrey_Matt = Resources.Load ("Materials/M_Metal_SeaGrey_Matt", typeof(Material)) as Material;
		M_Metal_Silver = Resources.Load ("Materials/M_Metal_Silver", typeof(Material)) as Material;
		M_part1 = Resources.Load ("Materials/M_part1", typeof(Material)) as Material;		
	}
	
	// Update is called once per frame
	public void LateUpdate() 
	{ 
		// Each frame the rotation is eased toward a fixed display angle; at 60 fps the factor 5 *
		// 0.0167 is about 0.083, closing roughly 8% of the remaining gap per frame. With no
		// fingers down the position is eased the same way toward (-5, 7, -5), so a gun placed
		// off-screen by a gun change slides back into view.
		transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (new Vector3 (20, 346f, 16)), 5f * Time.deltaTime);

		// Check if user is touching screen
		if (Input.touches.Length <= 0)
			go1911.transform.position = Vector3.Lerp (transform.position, new Vector3 (-5, 7, -5), 5f * Time.deltaTime);
		else
		{
			// Movement with multiple fingers (from 1 to 5)
			for (int x = 0; x < Input.touchCount; ++x) 
			{
				// Several fingers are handled in turn; each one overwrites currTouchScreen and the
				// swipe flags, so the last finger processed in a frame decides the flags.
				currTouchScreen = x;

				// Moved and Stationary both run Swipe; a stationary finger has a zero delta, so
				// Swipe clears both flags and finds no direction.
				if (Input.GetTouch(x).phase == TouchPhase.Moved)
					OnTouchMovedAnywhere ();  

				if (Input.GetTouch(x).phase == TouchPhase.Stationary)
					OnTouchStayedAnywhere ();  

				// A cancelled touch is treated like a lifted finger, so a swipe past the limit
				// still changes the gun if the system cancels the touch.
				if (Input.GetTouch(x).phase == TouchPhase.Canceled)
				{
					// loadNextGun and loadPrevGun both clear the flags, so a second finger ending
					// in the same frame cannot trigger a second change.
					if (swipeLeftMax)
						loadNextGun ();

					if (swipeRightMax)
						loadPrevGun ();
				}
				
				if (Input.GetTouch(x).phase == TouchPhase.Ended)
				{
					if (swipeLeftMax)
						loadNextGun ();
					
					if (swipeRightMax)
						loadPrevGun ();
				}
			}			
		}
	}	


	/// <summary>
	/// Same handling as a stationary touch; both route to Swipe, which reads the touch index from
	/// currTouchScreen.
	/// </summary>
	void OnTouchMovedAnywhere()
	{
		Swipe ();
	}

	void OnTouchStayedAnywhere()
	{
		Swipe ();
	}

	/// <summary>
	/// Drags the gun sideways by the touch's horizontal movement and raises a limit flag once it
	/// passes x 12 or x -20.
	/// </summary>
	void Swipe()
	{
		// Example: position (300, 500) with deltaPosition (-10, 0) gives lastSwipeTouch (310,
		// 500); current x is smaller, so the left branch runs.
		currSwipeTouch = Input.GetTouch(currTouchScreen).position;
		lastSwipeTouch = currSwipeTouch - Input.GetTouch(currTouchScreen).deltaPosition;

		// Flags are cleared on every call, so only a drag that is past the limit on the latest
		// movement counts when the finger lifts.
		swipeLeftMax = false;
		swipeRightMax = false;

		if (currTouchScreen >= 0)
		{
			// The distance is never negative, so the clamp keeps it within 0..80 pixels before
			// scaling; a 30-pixel move at deltaTime 0.02 gives 30 * 7 * 0.02 = 4.2 units.
			SwipeFactor = Mathf.Clamp (Vector2.Distance (currSwipeTouch, lastSwipeTouch), -80, 80) * 7 * Time.deltaTime; 

			if (currSwipeTouch [0] < lastSwipeTouch [0]) 
			{
				// Moving the finger left translates the gun along its local x by a positive
				// amount; the limit is checked on world x after the move.
				go1911.transform.Translate (SwipeFactor, 0, 0);
				if (go1911.transform.position [0] >= 12)
					swipeLeftMax = true;
			}
			else if (currSwipeTouch [0] > lastSwipeTouch [0]) 
			{
				// Moving the finger right translates it the other way, and the limit on that side
				// is world x -20.
				go1911.transform.Translate (-SwipeFactor, 0, 0);
				if (go1911.transform.position [0] <= -20)
					swipeRightMax = true;
			}
		}
	}

	/// <summary>
	/// Advances the cycle Colt, Tactical, Double Stack, Commander, Combat Master, then saved builds
	/// 1 to 3 when their item lists are not empty, then back to the Colt.
	/// </summary>
	public void loadNextGun ()
	{	
		// Move old Gun out
		go1911.transform.position = new Vector3 (-200, 7, -5);
		// Clearing the flags stops LateUpdate from calling a load again for another finger in the
		// same frame.
		swipeLeftMax = false;
		swipeRightMax = false;

		// Destroy all parts
		foreach (Transform child in gameObject.transform)
			GameObject.Destroy (child.gameObject);

		// Check SAveguards
		fileOpen = false;
		// The save file is reread on every change, so builds saved elsewhere since the last swipe
		// appear in the cycle; without the file every saved slot is skipped.
		if (File.Exists (Application.persistentDataPath + "/gunInfo.dat")) 
		{
			dataSelection = JsonUtility.FromJson<GunData> (File.ReadAllText (Application.persistentDataPath + "/gunInfo.dat"));
			fileOpen = true;
		}


		// The showroom models get the Upgrade button through DeactivateStart, while the Colt and
		// saved builds get the Start button through ActivateStart.
		if (GunName == "COLT1911") 
		{
			DeactivateStart ();
			Gun1911Tactical ();
		}
		else if (GunName == "1911Tactical")
		{
			DeactivateStart ();
			Gun1911DoubleStack ();
		}
		else if (GunName == "1911DoubleStack") 
		{
			DeactivateStart ();
			Gun1911Commander ();
		}
		else if (GunName == "1911Commander") 
		{
			DeactivateStart ();
			Gun1911Deto ();
		}
		else if (GunName == "1911Deto") 
		{
			// Saved slots are tried in order and empty ones are skipped; with only slot 3 filled,
			// the Combat Master is followed directly by saved build 3.
			if (fileOpen && dataSelection.itemSaved1.Count > 0) 
			{
				ActivateStart ();
				// GunName must be set before LoadingSaveguard, whose switch reads it to choose the
				// lists and label.
				GunName = "Custom 1911 Saveguard 1";
				LoadingSaveguard ();
			}
			else if (fileOpen && dataSelection.itemSaved2.Count > 0) 
			{
				ActivateStart ();
				GunName = "Custom 1911 Saveguard 2";
				LoadingSaveguard ();
			}
			else if (fileOpen && dataSelection.itemSaved3.Count > 0) 
			{
				ActivateStart ();
				GunName = "Custom 1911 Saveguard 3";
				LoadingSaveguard ();
			}
			else
			{
				ActivateStart ();
				GunColt1911 ();
			}
		}
		else if (GunName.Equals ("Custom 1911 Saveguard 1"))
		{
			if (fileOpen && dataSelection.itemSaved2.Count > 0) 
			{
				ActivateStart ();
				GunName = "Custom 1911 Saveguard 2";
				LoadingSaveguard ();
			}
			else if (fileOpen && dataSelection.itemSaved3.Count > 0) 
			{
				ActivateStart ();
				GunName = "Custom 1911 Saveguard 3";
				LoadingSaveguard ();
			}
			else
			{
				ActivateStart ();
				GunColt1911 ();
			}
		}
		else if (GunName.Equals ("Custom 1911 Saveguard 2")) 
		{
			// This branch tests the file again instead of fileOpen; the && short-circuits, so
			// dataSelection is only read when the file exists.
			if (File.Exists (Application.persistentDataPath + "/gunInfo.dat") && dataSelection.itemSaved3.Count > 0) 
			{
				ActivateStart ();
				GunName = "Custom 1911 Saveguard 3";
				LoadingSaveguard ();
			} 
			else 
			{
				ActivateStart ();
				GunColt1911 ();
			}
		}
		else if (GunName.Equals ("Custom 1911 Saveguard 3"))
		{
			// The last saved slot always wraps back to the Colt.
			ActivateStart ();
			GunColt1911 ();
		}
	}

	/// <summary>
	/// Walks the same cycle in reverse: Colt, saved builds 3 to 1 when not empty, Combat Master,
	/// Commander, Double Stack, Tactical, back to the Colt.
	/// </summary>
	public void loadPrevGun ()
	{	
		// Move old Gun out
		go1911.transform.position = new Vector3 (200, 7, -5);
		// Clears the flags so another ending finger in the same frame cannot load again; x 200
		// places the new gun on the opposite side to loadNextGun.
		swipeLeftMax = false;
		swipeRightMax = false;

		// Destroy all parts
		foreach (Transform child in gameObject.transform)
			GameObject.Destroy (child.gameObject);

		// Check SAveguards
		fileOpen = false;
		// Reread for the same reason as in loadNextGun; a missing file leaves fileOpen false and
		// skips every saved slot.
		if (File.Exists (Application.persistentDataPath + "/gunInfo.dat"))
		{
			dataSelection = JsonUtility.FromJson<GunData> (File.ReadAllText (Application.persistentDataPath + "/gunInfo.dat"));
			fileOpen = true;
		}

		if (GunName == "COLT1911") 
		{
			// Going back from the Colt looks for the highest non-empty saved slot first; with no
			// saved builds it goes to the Combat Master.
			if (fileOpen && dataSelection.itemSaved3.Count > 0) 
			{
				ActivateStart ();
				GunName = "Custom 1911 Saveguard 3";
				LoadingSaveguard ();
			}
			else if (fileOpen && dataSelection.itemSaved2.Count > 0) 
			{
				ActivateStart ();
				GunName = "Custom 1911 Saveguard 2";
				LoadingSaveguard ();
			}
			else if (fileOpen && dataSelection.itemSaved1.Count > 0) 
			{
				ActivateStart ();
				GunName = "Custom 1911 Saveguard 1";
				LoadingSaveguard ();
			}
			else
			{
				DeactivateStart ();
				Gun1911Deto ();
			}
		}
		else if (GunName.Equals ("Custom 1911 Saveguard 3"))
		{
			if (fileOpen && dataSelection.itemSaved2.Count > 0) 
			{
				ActivateStart ();
				GunName = "Custom 1911 Saveguard 2";
				LoadingSaveguard ();
			}
			else if (fileOpen && dataSelection.itemSaved1.Count > 0) 
			{
				ActivateStart ();
				GunName = "Custom 1911 Saveguard 1";
				LoadingSaveguard ();
			}
			else
			{
				DeactivateStart ();
				Gun1911Deto ();
			}
		}
		else if (GunName.Equals ("Custom 1911 Saveguard 2"))
		{
			if (fileOpen && dataSelection.itemSaved1.Count > 0) 
			{
				ActivateStart ();
				GunName = "Custom 1911 Saveguard 1";
				LoadingSaveguard ();
			}
			else
			{
				DeactivateStart ();
				Gun1911Deto ();
			}
		}
		else if (GunName.Equals ("Custom 1911 Saveguard 1"))
		{
			// Saved build 1 is the first saved slot, so going back from it always reaches the
			// Combat Master.
			DeactivateStart ();
			Gun1911Deto ();
		}		
		else if (GunName == "1911Deto") 
		{
			DeactivateStart ();
			Gun1911Commander ();
		}
		else if (GunName == "1911Commander") 
		{
			DeactivateStart ();
			Gun1911DoubleStack ();
		}
		else if (GunName == "1911DoubleStack")
		{
			DeactivateStart ();
			Gun1911Tactical ();
		}
		else if (GunName == "1911Tactical") 
		{
			// The Tactical model is first after the Colt, so going back from it returns to the
			// Colt with the Start button.
			ActivateStart ();
			GunColt1911 ();
		}
	}

	/// <summary>
	/// Hides and disables the Upgrade button and shows and enables Start; DeactivateStart does the
	/// reverse, so one of the two buttons is usable at a time.
	/// </summary>
	void ActivateStart()
	{
		GameObject.Find ("B_Upgrade").GetComponent<Image> ().enabled = false;  
		GameObject.Find ("B_Upgrade").GetComponent<Button> ().interactable = false;
		GameObject.Find ("B_Start").GetComponent<Image> ().enabled = true;  
		GameObject.Find ("B_Start").GetComponent<Button> ().interactable = true; 
	}

	void DeactivateStart()
	{
		GameObject.Find ("B_Start").GetComponent<Image> ().enabled = false;  
		GameObject.Find ("B_Start").GetComponent<Button> ().interactable = false;  
		GameObject.Find ("B_Upgrade").GetComponent<Image> ().enabled = true;  
		GameObject.Find ("B_Upgrade").GetComponent<Button> ().interactable = true; 
	}


	/// <summary>
	/// Rebuilds a saved gun from four lists that run in parallel by item index i: prefab name, tag
	/// and first material. The second-material list is read by its own counter n.
	/// </summary>
	void LoadingSaveguard()
	{
		// Loading the lists to each variable
		List<string> tempItem = new List<string> ();
		List<string> tempTag = new List<string> ();
		List<string> tempMat = new List<string> ();
		List<string> tempSecondMat = new List<string>(); 

		// Reset before the loop so a "Deto" value from the previous gun does not carry over; it
		// changes again only if a Deto slide is loaded.
		GunType = "Default";

		switch (GunName)
		{
		case "Custom 1911 Saveguard 1":
			// These are references to dataSelection's own lists, not copies, so the Clear calls at
			// the end empty them in memory; the next gun change rereads the file before they are
			// used again.
			tempItem = dataSelection.itemSaved1;
			tempTag = dataSelection.itemTagSaved1;
			tempMat = dataSelection.itemMatSaved1;
			tempSecondMat = dataSelection.itemSecondMatSaved1;
			UI_GunNameTxt.text = "Custom 1911 Saveguard 1";
			break;
		
		case "Custom 1911 Saveguard 2":
			tempItem = dataSelection.itemSaved2;
			tempTag = dataSelection.itemTagSaved2;
			tempMat = dataSelection.itemMatSaved2;
			tempSecondMat = dataSelection.itemSecondMatSaved2;
			UI_GunNameTxt.text = "Custom 1911 Saveguard 2";
			break;
		
		case "Custom 1911 Saveguard 3":
			tempItem = dataSelection.itemSaved3;
			tempTag = dataSelection.itemTagSaved3;
			tempMat = dataSelection.itemMatSaved3;
			tempSecondMat = dataSelection.itemSecondMatSaved3;
			UI_GunNameTxt.text = "Custom 1911 Saveguard 3";
			break;
		}
		
		// i indexes the tag and first-material lists for each item; n only advances when an item
		// takes a second material, so the two drift apart.
		var i = 0;
		var n = 0;

		// Cleared so an optional part such as the barrel extension from an earlier build is not
		// reused; whatBBExt stays null when the save has none.
		whatSight = null;
		whatSlide = null;
		whatPlug = null;			
		whatBB = null;
		whatBBExt = null;

		foreach (string gunItemSave in tempItem) // For each Gun item in each List..
		{	
			// Each part is spawned at the gun root's current pose and then parented to it, so it
			// follows later swipes and is removed by the destroy loop.
			gunSelectItem = Instantiate(Resources.Load("Models/" + gunItemSave, typeof(GameObject)),go1911.transform.position, go1911.transform.rotation) as GameObject; // Find in Models
			// The tag is restored from the save because the Check steps below and the
			// compatibility lookups select parts by tag.
			gunSelectItem.tag = tempTag [i]; // Keep tab
			gunSelectItem.name = gunItemSave; 
			gunSelectItem.transform.parent = transform; // Past it to gun
												
			// The first material goes to every renderer in the item; the branches below then
			// override particular children.
			foreach (Renderer childRenderer in gunSelectItem.GetComponentsInChildren<Renderer>()) // Change 1st material for parent and children
				childRenderer.material = Resources.Load ("Materials/" + tempMat [i], typeof(Material)) as Material;	
			
			// Some items need 2 materials
			if (n < tempSecondMat.Count && tempSecondMat.Count != 0)
			{
				// Checking sight because each sight need 2/3 materials
				if (gunSelectItem.tag.Equals ("Sight") && gunSelectItem.gameObject.transform.childCount >= 3)
				{
					// Second materials are used in item order. Example: items Slide, Sight, Plug
					// give the sight tempSecondMat[0] and the plug tempSecondMat[1]. The saved
					// list must follow this order and these child-count rules.
					gunSelectItem.gameObject.transform.GetChild (2).GetComponent<Renderer> ().material = Resources.Load ("Materials/" + tempSecondMat [n], typeof(Material)) as Material;	

					// Sights with a fourth child use the same second material on it, and n still
					// advances only once.
					if (gunSelectItem.gameObject.transform.childCount >= 4)
					{
						gunSelectItem.gameObject.transform.GetChild (3).GetComponent<Renderer> ().material = Resources.Load ("Materials/" + tempSecondMat [n], typeof(Material)) as Material;	
					}
					n++;
				}

				// Checking Plugs so each plug s material child 2 can has new more than one material
				if (gunSelectItem.tag.Equals ("Plug") && gunSelectItem.gameObject.transform.childCount >= 2)
				{
					gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/" + tempSecondMat [n], typeof(Material)) as Material;	
					n++;
				}

				// Checking RailItem 
				if (gunSelectItem.tag.Equals ("RailItem") && gunSelectItem.gameObject.transform.childCount >= 3)
				{
					gunSelectItem.gameObject.transform.GetChild (2).GetComponent<Renderer> ().material = Resources.Load ("Materials/" + tempSecondMat [n], typeof(Material)) as Material;	
					n++;
				}
			}

			// Checking GripsL for pearl and diamond pattern metal
			if (gunSelectItem.tag.Equals ("GripsL"))
			{				
				// Prefab 1911GripsL_4 gets the pearl material on child 1, overriding the first
				// material there.
				if (gunSelectItem.name.Equals ("1911GripsL_4"))
					gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_pearl_1", typeof(Material)) as Material;
				
				// Grips in the diamond-wood list get the diamond variant of their plain wood
				// material on child 1; a wood material not in this mapping leaves child 1 with the
				// first material.
				if (gunSelectionListC.gripsWoodDia.Contains (gunSelectItem.name)) 
				{
					if (tempMat [i] == "Mat_Grips_wood_Brown")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_DiaWood_Brown", typeof(Material)) as Material;
					else if (tempMat [i] == "Mat_Grips_wood_CleanDark")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_DiaWood_CleanDark", typeof(Material)) as Material;
					else if (tempMat [i] == "Mat_Grips_wood_CleanLight")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Mat_Grips_DiaWood_CleanLight;
					else if (tempMat [i] == "Mat_Grips_wood_Dark")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_DiaWood_Dark", typeof(Material)) as Material;
					else if (tempMat [i] == "Mat_Grips_wood_DarkPlus")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_DiaWood_DarkPlus", typeof(Material)) as Material;
					else if (tempMat [i] == "Mat_Grips_wood_Light")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_DiaWood_Light", typeof(Material)) as Material;
					else if (tempMat [i] == "Mat_Grips_wood_Red")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_DiaWood_Red", typeof(Material)) as Material;
					else if (tempMat [i] == "Mat_Grips_wood_Yellow")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_DiaWood_Yellow", typeof(Material)) as Material;
				}
			}
			
			// Checking GripsR for pearl and diamond pattern metal
			if (gunSelectItem.tag.Equals ("GripsR"))
			{
				// Same rule as the left grips: the pearl prefab and the diamond-wood mapping both
				// act on child 1.
				if (gunSelectItem.name.Equals ("1911GripsR_4"))
					gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_pearl_1", typeof(Material)) as Material;
				
				if (gunSelectionListC.gripsWoodDia.Contains (gunSelectItem.name)) 
				{
					if (tempMat [i] == "Mat_Grips_wood_Brown")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_DiaWood_Brown", typeof(Material)) as Material;
					else if (tempMat [i] == "Mat_Grips_wood_CleanDark")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_DiaWood_CleanDark", typeof(Material)) as Material;
					else if (tempMat [i] == "Mat_Grips_wood_CleanLight")
					{
						// Uses the CleanLight diamond material cached in Start instead of loading
						// it again.
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Mat_Grips_DiaWood_CleanLight;
					}
					else if (tempMat [i] == "Mat_Grips_wood_Dark")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_DiaWood_Dark", typeof(Material)) as Material;
					else if (tempMat [i] == "Mat_Grips_wood_DarkPlus")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_DiaWood_DarkPlus", typeof(Material)) as Material;
					else if (tempMat [i] == "Mat_Grips_wood_Light")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_DiaWood_Light", typeof(Material)) as Material;
					else if (tempMat [i] == "Mat_Grips_wood_Red")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_DiaWood_Red", typeof(Material)) as Material;
					else if (tempMat [i] == "Mat_Grips_wood_Yellow")
						gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/Mat_Grips_DiaWood_Yellow", typeof(Material)) as Material;
				}
			}
				
			// Shiny chrome metal for RailItem that always have same one 				
			if (gunSelectItem.tag.Equals ("RailItem") )
				gunSelectItem.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Resources.Load ("Materials/M_Metal_Chrome", typeof(Material)) as Material;				

			// Gun Custom call sync part to make it like new
			if (gunSelectionListC.part1.Contains (gunItemSave))
				gunSelectItem.gameObject.transform.GetChild (gunSelectItem.transform.childCount - 2).GetComponent<Renderer>().material = M_part1;


			// Markings render with shadow casting off; the property change is made here because
			// the loaded prefab is not set up that way.
			if (gunSelectItem.tag.Equals ("Markings")) // Markings need to have off shadow cast from Editor flipping the rendering mode to off
				gunSelectItem.GetComponentInChildren<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;	

			// Some part of some item move them (like safety catch) to a seperated game object child that has mesh shadow cast off
			if (gunSelectionListC.castShadowOff.Contains (gunItemSave))
				gunSelectItem.gameObject.transform.GetChild (gunSelectItem.gameObject.transform.childCount - 1).GetComponentInChildren<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

			// Some part of some item move them (like safety catch) to a seperated game object child that has mesh shadow cast off
			if (gunSelectionListC.cast2ItemShadowOff.Contains (gunItemSave))
				gunSelectItem.gameObject.transform.GetChild (gunSelectItem.gameObject.transform.childCount - 1).GetComponentInChildren<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

			// Check item and keep them into var to check compatibility 
			if (gunSelectItem.tag.Equals ("Sight")) 
			{
				// The last part with each tag wins; the Check methods below read these references,
				// so a save without a slide, sight, barrel, receiver, mag catch, barrel bushing or
				// plug leaves the matching reference unset.
				whatSight = gunSelectItem;
			}
			if (gunSelectItem.tag.Equals ("Slide")) 
			{
				whatSlide = gunSelectItem;

				// GunType is decided here, inside the loop, and is final by the time the Check
				// methods read it after the loop.
				if (gunSelectionListC.slideDeto.Contains (whatSlide.name))
					GunType = "Deto";
			}
			if (gunSelectItem.tag.Equals ("Barrel")) 
			{
				// Unlike the sight, slide and bushing references, the barrel, receiver and mag
				// catch references are not cleared before the loop.
				whatBarrel = gunSelectItem;
			}			
			if (gunSelectItem.tag.Equals ("Receiver")) 
			{
				whatReceiver = gunSelectItem;
			}
			if (gunSelectItem.tag.Equals ("MagCatch"))
			{
				whatMagC = gunSelectItem;
			}					
			if (gunSelectItem.tag.Equals ("Plug")) 
			{
				whatPlug = gunSelectItem;
			}
			if (gunSelectItem.tag.Equals ("BarrelBushing")) 
			{
				whatBB = gunSelectItem;
			}
			if (gunSelectItem.tag.Equals ("BarrelExtension")) 
			{
				whatBBExt = gunSelectItem;
			}

			// i advances for every item, whether or not it took a second material.
			i++;
		}
		// Order matters: CheckBBPivot runs after CheckDetoPivot and overwrites the bushing offsets
		// it set when the barrel is in the thick list.
		CheckSight ();
		CheckMagCatch ();
		CheckDetoPivot ();
		CheckDetoBB ();
		CheckBBPivot ();

		// Clearing the lists for next save round
		tempItem.Clear ();
		// Empties the lists that are shared with dataSelection; the next gun change reloads them
		// from the file.
		tempTag.Clear ();
		tempMat.Clear ();
		tempSecondMat.Clear ();
	}

	/// <summary>
	/// Shows the slide variant that matches the sight's cut and positions the sight children for
	/// flat-top and Deto slides.
	/// </summary>
	void CheckSight()
	{		
		// Slides with at least four children carry three variants at children 1 to 3, and exactly
		// one is left active: child 1 for sightCut1, child 3 for sightCut3, otherwise child 2.
		if (whatSlide.transform.childCount >= 4)
		{
			if (gunSelectionListC.sightCut1.Contains (whatSight.name)) 
			{
				whatSlide.transform.GetChild (1).gameObject.SetActive (true);
				whatSlide.transform.GetChild (2).gameObject.SetActive (false);
				whatSlide.transform.GetChild (3).gameObject.SetActive (false);
			} 
			else if (gunSelectionListC.sightCut3.Contains (whatSight.name)) 
			{
				whatSlide.transform.GetChild (1).gameObject.SetActive (false);
				whatSlide.transform.GetChild (2).gameObject.SetActive (false);
				whatSlide.transform.GetChild (3).gameObject.SetActive (true);
			} 
			else 
			{
				whatSlide.transform.GetChild (1).gameObject.SetActive (false);
				whatSlide.transform.GetChild (2).gameObject.SetActive (true);
				whatSlide.transform.GetChild (3).gameObject.SetActive (false);
			}
		}

		// Flat-top slides lift every sight child to z 0.12; other slides reset them to zero, which
		// undoes any offset set for an earlier gun.
		if (gunSelectionListC.slideFlatTop.Contains (whatSlide.name)) {
			foreach (Transform children in whatSight.transform) {
				children.transform.localPosition = new Vector3 (0, 0f, 0.12f);
			}

			if (GunType.Equals ("Deto")) 
			{
				// On a Deto gun, sight child 0, and child 3 when there are exactly four, also move
				// back by x -4.115 while keeping the slide's z.
				whatSight.gameObject.transform.GetChild (0).localPosition = new Vector3 (-4.115f, 0f, 0.12f);

				if (whatSight.gameObject.transform.childCount == 4) {
					whatSight.gameObject.transform.GetChild (3).localPosition = new Vector3 (-4.115f, 0f, 0.12f);
				}
			}
			
		} else {			
			foreach (Transform children in whatSight.transform) {
				children.transform.localPosition = Vector3.zero;
			}

			if (GunType.Equals ("Deto")) {
				whatSight.gameObject.transform.GetChild (0).localPosition = new Vector3 (-4.115f, 0f, 0f);

				if (whatSight.gameObject.transform.childCount == 4) {
					whatSight.gameObject.transform.GetChild (3).localPosition = new Vector3 (-4.115f, 0f, 0f);
				}
			}

		}
	}

	/// <summary>
	/// Double-stack receivers stretch the mag catch to 1.35 on y; otherwise the freshly spawned mag
	/// catch keeps its prefab scale.
	/// </summary>
	void CheckMagCatch ()
	{
		if (gunSelectionListC.doubleStack.Contains (whatReceiver.name))
			whatMagC.gameObject.transform.localScale = new Vector3 (1, 1.35f, 1); 
	}

	/// <summary>
	/// A Deto slide shifts every child of the barrel bushing, the plug and any barrel extension by
	/// x -4.115; whatBBExt is null-checked because saves may have none.
	/// </summary>
	void CheckDetoPivot ()
	{
		if (gunSelectionListC.slideDeto.Contains (whatSlide.name)) 
		{
			foreach (Transform children in whatBB.transform) {
				children.transform.localPosition = new Vector3 (-4.115f, 0f, 0f);
			}

			foreach (Transform children in whatPlug.transform) {
				children.transform.localPosition = new Vector3 (-4.115f, 0f, 0f);
			}

			if (whatBBExt) {
				foreach (Transform children in whatBBExt.transform) {
					children.transform.localPosition = new Vector3 (-4.115f, 0f, 0f);
				}
			}
		}
	}

	/// <summary>
	/// A bushing in the DetoBB list always shows child 0, plus child 2 on Deto guns or child 1
	/// otherwise.
	/// </summary>
	void CheckDetoBB ()
	{
		if (gunSelectionListC.DetoBB.Contains (whatBB.name)) 
		{
			if (GunType.Equals ("Deto")) 
			{
				whatBB.transform.GetChild (0).gameObject.SetActive (true);
				whatBB.transform.GetChild (1).gameObject.SetActive (false);
				whatBB.transform.GetChild (2).gameObject.SetActive (true);
			} 
			else 
			{
				whatBB.transform.GetChild (0).gameObject.SetActive (true);
				whatBB.transform.GetChild (1).gameObject.SetActive (true);
				whatBB.transform.GetChild (2).gameObject.SetActive (false);					
			}

		}
	}

	/// <summary>
	/// A thick barrel sets the bushing children to x -4.5 on Deto guns or -0.15 otherwise,
	/// replacing the -4.115 set by CheckDetoPivot.
	/// </summary>
	void CheckBBPivot ()
	{
		if (gunSelectionListC.thickBarrel.Contains (whatBarrel.name)) 
		{
			if (GunType.Equals ("Deto")) 
			{
				foreach (Transform children in whatBB.transform) {
					children.transform.localPosition = new Vector3 (-4.5f, 0f, 0f);
				}
			} 
			else 
			{
				foreach (Transform children in whatBB.transform) {
					children.transform.localPosition = new Vector3 (-0.15f, 0f, 0f);
				}
			}

		}
	}


	/// <summary>
	/// Assembles the stock Colt from separate part prefabs, giving each its material, tag and name
	/// and parenting it to the gun root so the next gun change destroys it.
	/// </summary>
	void GunColt1911()
	{
		GunName = "COLT1911";
		// Setting "1911" marks the rebuilt Colt, while Start used "Default" for the Colt shown
		// first.
		GunType = "1911";

		UI_GunNameTxt.text = "Colt 1911 A1";

		// Clone Gun parts
		BarrelBushing1911 = Instantiate (Resources.Load ("Models/1911BarrelBushing_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		BarrelBushing1911.gameObject.GetComponentInChildren<Renderer> ().material = M_Metal_Silver;
		BarrelBushing1911.tag = "BarrelBushing";
		// The name is set to the prefab name because Instantiate appends "(Clone)", and the
		// compatibility lists compare exact names.
		BarrelBushing1911.name = "1911BarrelBushing_0";		
		BarrelBushing1911.transform.parent = transform;
		
		GripSafety1911 = Instantiate (Resources.Load ("Models/1911GripSafety_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		GripSafety1911.gameObject.GetComponentInChildren<Renderer> ().material = M_Metal_SeaGrey_Matt;
		GripSafety1911.tag = "GripSafety";
		GripSafety1911.name = "1911GripSafety_0";		
		GripSafety1911.transform.parent = transform;
		
		GripsL1911 = Instantiate (Resources.Load ("Models/1911GripsL_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		GripsL1911.gameObject.transform.GetChild (0).GetComponent<Renderer> ().material = Mat_Grips_wood_CleanLight;
		// Each grip has two children: child 0 gets the plain CleanLight wood and child 1 its
		// diamond pattern.
		GripsL1911.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Mat_Grips_DiaWood_CleanLight;
		GripsL1911.tag = "GripsL";
		GripsL1911.name = "1911GripsL_0";		
		GripsL1911.transform.parent = transform;
		
		GripsR1911 = Instantiate (Resources.Load ("Models/1911GripsR_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		GripsR1911.gameObject.transform.GetChild (0).GetComponent<Renderer> ().material = Mat_Grips_wood_CleanLight;
		GripsR1911.gameObject.transform.GetChild (1).GetComponent<Renderer> ().material = Mat_Grips_DiaWood_CleanLight;
		GripsR1911.tag = "GripsR";
		GripsR1911.name = "1911GripsR_0";		
		GripsR1911.transform.parent = transform;
		
		Hammer1911 = Instantiate (Resources.Load ("Models/1911Hammer_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		Hammer1911.gameObject.GetComponentInChildren<Renderer> ().material = M_Metal_SeaGrey_Matt;
		Hammer1911.tag = "Hammer";
		Hammer1911.name = "1911Hammer_0";		
		Hammer1911.transform.parent = transform;
		
		Houssing1911 = Instantiate (Resources.Load ("Models/1911HoussingSpring_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		Houssing1911.gameObject.GetComponentInChildren<Renderer> ().material = M_Metal_SeaGrey_Matt;
		Houssing1911.tag = "HoussingSpring";
		Houssing1911.name = "1911HoussingSpring_0";		
		Houssing1911.transform.parent = transform;
		
		Barrel1911 = Instantiate (Resources.Load ("Models/1911InnerBarrel_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		foreach (Transform children in Barrel1911.gameObject.transform) 
		{
			children.GetComponent<Renderer>().material = M_Metal_Silver;
		}
		// Shadows are switched off on the last child, following the same rule that castShadowOff
		// applies to saved items.
		Barrel1911.gameObject.transform.GetChild(Barrel1911.gameObject.transform.childCount - 1).GetComponentInChildren<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;	
		Barrel1911.tag = "Barrel";
		Barrel1911.name = "1911InnerBarrel_0";		
		Barrel1911.transform.parent = transform;
		
		Mag1911 = Instantiate (Resources.Load ("Models/1911Mag_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		foreach (Transform children in Mag1911.gameObject.transform) 
		{
			children.GetComponent<Renderer>().material = M_Metal_Silver;
		}
		Mag1911.gameObject.transform.GetChild(Mag1911.gameObject.transform.childCount - 1).GetComponentInChildren<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;	
		Mag1911.tag = "Mag";
		Mag1911.name = "1911Mag_0";		
		Mag1911.transform.parent = transform;
		
		MagCatch1911 = Instantiate (Resources.Load ("Models/1911MagCatch_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		MagCatch1911.gameObject.GetComponentInChildren<Renderer> ().material = M_Metal_SeaGrey_Matt;
		MagCatch1911.tag = "MagCatch";
		MagCatch1911.name = "1911MagCatch_0";		
		MagCatch1911.transform.parent = transform;
		
		Plug1911 = Instantiate (Resources.Load ("Models/1911Plug_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		Plug1911.gameObject.GetComponentInChildren<Renderer> ().material = M_Metal_Silver;
		Plug1911.tag = "Plug";
		Plug1911.name = "1911Plug_0";		
		Plug1911.transform.parent = transform;
		
		Receiver1911 = Instantiate (Resources.Load ("Models/1911Receiver_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		Receiver1911.gameObject.GetComponentInChildren<Renderer> ().material = M_Metal_SeaGrey_Matt;
		foreach (Transform children in Receiver1911.gameObject.transform) 
		{
			children.GetComponent<Renderer>().material = M_Metal_SeaGrey_Matt;
		}	
		Receiver1911.gameObject.transform.GetChild(Receiver1911.gameObject.transform.childCount - 1).GetComponentInChildren<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;	
		Receiver1911.tag = "Receiver";
		Receiver1911.name = "1911Receiver_0";		
		Receiver1911.transform.parent = transform;
		
		SafetyCatch1911 = Instantiate (Resources.Load ("Models/1911Safetycatch_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		SafetyCatch1911.gameObject.GetComponentInChildren<Renderer> ().material = M_Metal_SeaGrey_Matt;
		SafetyCatch1911.tag = "SafetyCatch";
		SafetyCatch1911.name = "1911Safetycatch_0";		
		SafetyCatch1911.transform.parent = transform;
		
		ScrewsL1911 = Instantiate (Resources.Load ("Models/1911ScrewsL_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		ScrewsL1911.gameObject.GetComponentInChildren<Renderer> ().material = M_Metal_Silver;
		ScrewsL1911.tag = "ScrewsL";
		ScrewsL1911.name = "1911ScrewsL_0";		
		ScrewsL1911.transform.parent = transform;
		
		ScrewsR1911 = Instantiate (Resources.Load ("Models/1911ScrewsR_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		ScrewsR1911.gameObject.GetComponentInChildren<Renderer> ().material = M_Metal_Silver;
		ScrewsR1911.tag = "ScrewsR";
		ScrewsR1911.name = "1911ScrewsR_0";		
		ScrewsR1911.transform.parent = transform;
		
		Sight1911 = Instantiate (Resources.Load ("Models/1911Sight_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		foreach (Transform children in Sight1911.gameObject.transform) 
		{
			children.GetComponent<Renderer>().material = M_Metal_SeaGrey_Matt;
		}
		Sight1911.tag = "Sight";
		Sight1911.name = "1911Sight_0";		
		Sight1911.transform.parent = transform;
		
		Slide1911 = Instantiate (Resources.Load ("Models/1911Slide_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		foreach (Transform children in Slide1911.gameObject.transform) 
		{
			children.GetComponent<Renderer>().material = M_Metal_SeaGrey_Matt;
		}
		// Child 1 is the slide variant CheckSight would pick for a sightCut1 sight; the Colt does
		// not run CheckSight, so it is set here.
		Slide1911.gameObject.transform.GetChild (1).gameObject.SetActive (true);
		Slide1911.gameObject.transform.GetChild (2).gameObject.SetActive (false);
		Slide1911.gameObject.transform.GetChild (3).gameObject.SetActive (false);
		Slide1911.tag = "Slide";
		Slide1911.name = "1911Slide_0";		
		Slide1911.transform.parent = transform;
		
		SlideStop1911 = Instantiate (Resources.Load ("Models/1911SlideStop_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		SlideStop1911.gameObject.GetComponentInChildren<Renderer> ().material = M_Metal_SeaGrey_Matt;
		SlideStop1911.tag = "SlideStop";
		SlideStop1911.name = "1911SlideStop_0";		
		SlideStop1911.transform.parent = transform;
		
		Trigger1911 = Instantiate (Resources.Load ("Models/1911Trigger_0", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		Trigger1911.gameObject.GetComponentInChildren<Renderer> ().material = M_Metal_SeaGrey_Matt;
		Trigger1911.tag = "Trigger";
		Trigger1911.name = "1911Trigger_0";		
		Trigger1911.transform.parent = transform;
		
		Marking1911 = Instantiate (Resources.Load ("Models/1911Marking_1", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		Marking1911.gameObject.GetComponentInChildren<Renderer> ().material = M_Metal_SeaGrey_Matt;
		Marking1911.tag = "Markings";
		Marking1911.name = "1911Marking_1";		
		Marking1911.transform.parent = transform;
		// Markings cast no shadow, as LoadingSaveguard also does for items tagged Markings.
		Marking1911.GetComponentInChildren<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;	
	}


	/// <summary>
	/// Showroom models are single prefabs; only GunName, GunType and the label change, and no
	/// saved-build checks run on them.
	/// </summary>
	void Gun1911Tactical()
	{
		GunName = "1911Tactical";
		GunType = "1911";

		UI_GunNameTxt.text = "1911 Tactical";

		proGun1911 = Instantiate (Resources.Load ("Models/1911_Tactical", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		proGun1911.transform.parent = transform;
	}
	
	void Gun1911DoubleStack ()
	{
		GunName = "1911DoubleStack";
		// "DS" is stored in the static GunType, where other scripts can read it.
		GunType = "DS";

		UI_GunNameTxt.text = "1911 Double Stack";

		proGun1911 = Instantiate (Resources.Load ("Models/1911_DS", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		proGun1911.transform.parent = transform;
	}
	
	void Gun1911Commander ()
	{
		GunName = "1911Commander";
		GunType = "Commander";

		UI_GunNameTxt.text = "1911 Commander";

		proGun1911 = Instantiate (Resources.Load ("Models/1911_Commander", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		proGun1911.transform.parent = transform;
	}
	
	void Gun1911Deto ()
	{
		GunName = "1911Deto";
		GunType = "Deto";

		UI_GunNameTxt.text = "1911 Combat Master";

		proGun1911 = Instantiate (Resources.Load ("Models/1911_Deto", typeof(GameObject)), go1911.transform.position, go1911.transform.rotation) as GameObject;
		// Parented like the other models so the next gun change destroys it with the rest of the
		// children.
		proGun1911.transform.parent = transform;
	}

	/// <summary>
	/// Hands control to the customize and camera scripts on the same object; disabling this script
	/// stops LateUpdate, so swiping and the pose easing pause.
	/// </summary>
	public void ActivatingAppScripts()
	{
		go1911.GetComponent<customize>().enabled = true;
		go1911.GetComponent<ChangeCam>().enabled = true;
		go1911.GetComponent<GunSelection>().enabled = false;
	}

	/// <summary>
	/// Reverses ActivatingAppScripts, turning the selection screen and its LateUpdate back on.
	/// </summary>
	public void DesactivatingAppScripts()
	{
		go1911.GetComponent<customize>().enabled = false;
		go1911.GetComponent<ChangeCam>().enabled = false;
		go1911.GetComponent<GunSelection>().enabled = true;
	}
}
