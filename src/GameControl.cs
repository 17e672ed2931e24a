/*
 * Saves the direct children of this object as one of three slots in a single JSON file,
 * `gunInfo.dat`, under the persistent data path, and rebuilds a saved slot as a separate preview
 * object. Save reads the existing file so it can carry over the other two slots, replaces the
 * selected slot's lists and writes the whole file back. It then types a confirmation through two
 * chained coroutines. LoadExisting hides the live model's renderers and spawns each saved part
 * from Resources under a new parent, then restores tags and second materials and moves parts to
 * suit the detected gun kind. The selected slot, slotNum, is shared by all of these: the
 * next/previous methods cycle it 1→2→3→1, and TypeIn2 and ClosingSaveMode put it back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serialized shape of the save file: four lists per slot. Names, tags and main materials run in
/// parallel, one entry per child part in child order. The second-material list holds entries only
/// for parts that met Save's tag and child-count rules, so LoadExisting reads it with its own
/// running index.
/// </summary>
[System.Serializable]
class GunData
{
    public List<string> itemSaved1 = new List<string>();
    public List<string> itemSaved2 = new List<string>();
    public List<string> itemSaved3 = new List<string>();
    public List<string> itemTagSaved1 = new List<string>();
    public List<string> itemTagSaved2 = new List<string>();
    public List<string> itemTagSaved3 = new List<string>();
    public List<string> itemMatSaved1 = new List<string>();
    public List<string> itemMatSaved2 = new List<string>();
    public List<string> itemMatSaved3 = new List<string>();
    public List<string> itemSecondMatSaved1 = new List<string>();
    public List<string> itemSecondMatSaved2 = new List<string>();
    public List<string> itemSecondMatSaved3 = new List<string>();
}

public class GameControl : MonoBehaviour
{
    /// <summary>
    /// Parent of the preview built by LoadExisting; it is destroyed before each new load, on Save
    /// and on ClosingSaveMode.
    /// </summary>
    GameObject go1911Loaded;
    /// <summary>
    /// Last part instantiated by the load loop; it is only read inside that loop.
    /// </summary>
    GameObject gunItemloaded;
    public GameObject subSaveMenu;

    Text UI_GunSaveNameTxt;

    /// <summary>
    /// Selected slot, 1 to 3; every switch in Save and LoadExisting picks its lists from this
    /// value.
    /// </summary>
    int slotNum;

    /// <summary>
    /// Seconds TypeIn and TypeIn2 wait before they start typing.
    /// </summary>
    float startDelay;
    /// <summary>
    /// Seconds waited between characters of the typed message.
    /// </summary>
    float typeDelay;

    /// <summary>
    /// Set during each load to "Empty", "Deto" or "DS" from the ListCompatibility lists; it steers
    /// the position and scale changes below.
    /// </summary>
    string gunType;

    ListCompatibility listC;

   
    void Start()
    {
        // Part lists used to classify a loaded gun; they are expected on this same object.
        listC = GetComponent<ListCompatibility>();

        slotNum = 1;

        startDelay = 0.5f;
        typeDelay = 0.01f;

        // Looks up the message text by object name once at startup; the lookup chain assumes an
        // object with that name and a Text component exists.
        UI_GunSaveNameTxt = GameObject.Find("UI_GunSaveName").GetComponent<Text>();
    }
    public void Save()  //SAVE CURRENT GUN SYSTEM
    {
        // Removes any preview so the save happens while the live model is the one shown.
        if(go1911Loaded)
            Destroy(go1911Loaded);

        //save UI shutdown
        subSaveMenu.GetComponent<CanvasGroup>().alpha = 0;
        subSaveMenu.GetComponent<CanvasGroup>().interactable = false;
        subSaveMenu.GetComponent<CanvasGroup>().blocksRaycasts = false;

        List<string> itemToSave = new List<string>();     //Current Gun item name
        List<string> itemTagToSave = new List<string>();   //Current Gun item tag
        List<string> itemMatToSave = new List<string>();    //current Gun item Material
        List<string> itemSecondMatToSave = new List<string>(); //current Gun item second Material

        // Only direct children count as parts; nested children are reached solely through GetChild
        // below.
        foreach (Transform item in transform)
        {
            itemToSave.Add(item.name);
            itemTagToSave.Add(item.tag);
            // GetComponentInChildren also checks the part itself, so each part needs a Renderer on
            // itself or below.
            itemMatToSave.Add(item.GetComponentInChildren<Renderer>().sharedMaterial.name);

            // Second materials come from the third child of a Sight, the second child of a Plug or
            // the third child of a RailItem. For example, children Sight (3 children), Grip, Plug
            // (2 children) give three names but only two second materials, in that order.
            if (item.tag.Equals("Sight") && item.gameObject.transform.childCount >= 3)
            {
                itemSecondMatToSave.Add(item.gameObject.transform.GetChild(2).GetComponent<Renderer>().sharedMaterial.name);
            }

            if (item.tag.Equals("Plug") && item.gameObject.transform.childCount >= 2)
            {
                itemSecondMatToSave.Add(item.gameObject.transform.GetChild(1).GetComponent<Renderer>().sharedMaterial.name);
            }


            if (item.tag.Equals("RailItem") && item.gameObject.transform.childCount >= 3)
            {
                itemSecondMatToSave.Add(item.gameObject.transform.GetChild(2).GetComponent<Renderer>().sharedMaterial.name);
            }


        }

        //START SAVING
        GunData data;

        //let declare the saved gun item in 3 slot
        List<string> item_inSlot1 = new List<string>();
        List<string> item_inSlot2 = new List<string>();
        List<string> item_inSlot3 = new List<string>();
        List<string> itemTag_inSlot1 = new List<string>();
        List<string> itemTag_inSlot2 = new List<string>();
        List<string> itemTag_inSlot3 = new List<string>();
        List<string> itemMat_inSlot1 = new List<string>();
        List<string> itemMat_inSlot2 = new List<string>();
        List<string> itemMat_inSlot3 = new List<string>();
        List<string> itemSecondMat_inSlot1 = new List<string>();
        List<string> itemSecondMat_inSlot2 = new List<string>();
        List<string> itemSecondMat_inSlot3 = new List<string>();



        //read each slot have save data or not //if yes get data inside
        if (File.Exists(Application.persistentDataPath + "/gunInfo.dat"))
        {
            // The other two slots are copied from the file. With no file they stay empty, so the
            // first save writes two empty slots alongside the chosen one.
            data = JsonUtility.FromJson<GunData>(File.ReadAllText(Application.persistentDataPath + "/gunInfo.dat"));

            item_inSlot1 = data.itemSaved1;
            item_inSlot2 = data.itemSaved2;
            item_inSlot3 = data.itemSaved3;
            itemTag_inSlot1 = data.itemTagSaved1;
            itemTag_inSlot2 = data.itemTagSaved2;
            itemTag_inSlot3 = data.itemTagSaved3;
            itemMat_inSlot1 = data.itemMatSaved1;
            itemMat_inSlot2 = data.itemMatSaved2;
            itemMat_inSlot3 = data.itemMatSaved3;
            itemSecondMat_inSlot1 = data.itemSecondMatSaved1;
            itemSecondMat_inSlot2 = data.itemSecondMatSaved2;
            itemSecondMat_inSlot3 = data.itemSecondMatSaved3;
        }


        // A fresh GunData is filled slot by slot: the chosen slot gets the new lists and the other
        // two keep what was read.
        data = new GunData();
        switch (slotNum)
        {
            case 1:
                data.itemSaved1 = itemToSave;
                data.itemSaved2 = item_inSlot2;
                data.itemSaved3 = item_inSlot3;
                data.itemTagSaved1 = itemTagToSave;
                data.itemTagSaved2 = itemTag_inSlot2;
                data.itemTagSaved3 = itemTag_inSlot3;
                data.itemMatSaved1 = itemMatToSave;
                data.itemMatSaved2 = itemMat_inSlot2;
                data.itemMatSaved3 = itemMat_inSlot3;
                data.itemSecondMatSaved1 = itemSecondMatToSave;
                data.itemSecondMatSaved2 = itemSecondMat_inSlot2;
                data.itemSecondMatSaved3 = itemSecondMat_inSlot3;

                break;
            case 2:
                data.itemSaved2 = itemToSave;
                data.itemSaved3 = item_inSlot3;
                data.itemSaved1 = item_inSlot1;
                data.itemTagSaved2 = itemTagToSave;
                data.itemTagSaved3 = itemTag_inSlot3;
                data.itemTagSaved1 = itemTag_inSlot1;
                data.itemMatSaved2 = itemMatToSave;
                data.itemMatSaved3 = itemMat_inSlot3;
                data.itemMatSaved1 = itemMat_inSlot1;
                data.itemSecondMatSaved2 = itemSecondMatToSave;
                data.itemSecondMatSaved3 = itemSecondMat_inSlot3;
                data.itemSecondMatSaved1 = itemSecondMat_inSlot1;
                break;
            case 3:
                data.itemSaved3 = itemToSave;
                data.itemSaved2 = item_inSlot2;
                data.itemSaved1 = item_inSlot1;
                data.itemTagSaved3 = itemTagToSave;
                data.itemTagSaved2 = itemTag_inSlot2;
                data.itemTagSaved1 = itemTag_inSlot1;
                data.itemMatSaved3 = itemMatToSave;
                data.itemMatSaved2 = itemMat_inSlot2;
                data.itemMatSaved1 = itemMat_inSlot1;
                data.itemSecondMatSaved3 = itemSecondMatToSave;
                data.itemSecondMatSaved2 = itemSecondMat_inSlot2;
                data.itemSecondMatSaved1 = itemSecondMat_inSlot1;
                break;
        }

        //actual saving to saveguard
        File.WriteAllText(Application.persistentDataPath + "/gunInfo.dat", JsonUtility.ToJson(data));
        

        //Clear the Lists
        itemToSave.Clear();
        itemTagToSave.Clear();
        itemMatToSave.Clear();
        itemSecondMatToSave.Clear();

        //turn on Gun Model renderer
        foreach (Renderer rend in GetComponentsInChildren<Renderer>())
        {
            rend.enabled = true;
        }

        //play StartCoroutine for UI saveguard
        StartCoroutine("TypeIn");
    }

    /// <summary>
    /// Shows the message one character more per step, from an empty string to the full text because
    /// i runs up to Length inclusive. With 31 characters that is 32 steps, at least 0.5 + 32 × 0.01
    /// = 0.82 s, then TypeIn2 begins after the last wait.
    /// </summary>
    IEnumerator TypeIn()            //Saveguard UI centered position
    {

        yield return new WaitForSeconds(startDelay);

        string msg = ("Your Custom 1911 has been saved");

        for (int i = 0; i <= msg.Length; i++)
        {
            UI_GunSaveNameTxt.text = msg.Substring(0, i);

            yield return new WaitForSeconds(typeDelay);

            if (i == msg.Length)
            {
                StartCoroutine("TypeIn2");
            }
        }
    }

    /// <summary>
    /// Types the slot label the same way, using the slot number at the moment it starts.
    /// </summary>
    IEnumerator TypeIn2()   //Saveguard UI right go position
    {
        yield return new WaitForSeconds(startDelay);

        // The text is built before the loop, so the slot reset below does not change the label
        // being typed.
        string msg = ("Custom 1911 Saveguard " +  slotNum.ToString());

        for (int i = 0; i <= msg.Length; i++)
        {
            UI_GunSaveNameTxt.text = msg.Substring(0, i);

            yield return new WaitForSeconds(typeDelay);

            // Resets the selection to slot 1 on every step; after a save, browsing starts again
            // from slot 1.
            slotNum = 1;

        }
    }
    /// <summary>
    /// Shows the selected slot as a rebuilt preview and sets the label to the slot name or to the
    /// empty notice.
    /// </summary>
    public void LoadExisting()
    {
        //Move parent to the view
        gameObject.transform.position = new Vector3(-5, 7, -5);
        //turn on the subSaveMenu
        if (subSaveMenu.GetComponent<CanvasGroup>().blocksRaycasts == false)
        {
            // Opens the save menu only when it is currently closed, judged by blocksRaycasts.
            subSaveMenu.GetComponent<CanvasGroup>().alpha = 1;
            subSaveMenu.GetComponent<CanvasGroup>().interactable = true;
            subSaveMenu.GetComponent<CanvasGroup>().blocksRaycasts = true;
        }

        //turn off Gun Model renderer
        foreach (Renderer rend in GetComponentsInChildren<Renderer>())
        {
            // Hides the live model so only the preview shows; Save and ClosingSaveMode turn it
            // back on.
            rend.enabled = false;
        }


        if (File.Exists(Application.persistentDataPath + "/gunInfo.dat"))        //check is there save file
        {
            if (go1911Loaded)  //if there's a loaded gameobject active?
            {
                Destroy(go1911Loaded);
            }


            // A new empty object is the parent for all spawned parts, so one Destroy call removes
            // the whole preview.
            go1911Loaded = new GameObject();            //instansiate Loaded parent gameobject

            go1911Loaded.name = "1911_Loaded";

            go1911Loaded.transform.position = new Vector3(-5, 7, -5);

            //Declare a saved data
            GunData data = JsonUtility.FromJson<GunData>(File.ReadAllText(Application.persistentDataPath + "/gunInfo.dat"));       //a save file

            // These start empty and are replaced by the chosen slot's lists from the file.
            List<string> savedItem = new List<string>();
            List<string> savedItemTag = new List<string>();
            List<string> savedItemSecondMat = new List<string>();

            switch (slotNum)        //Load save data depends on the saveguard picked
            {
                case 1:
                    savedItem = data.itemSaved1;

                    break;
                case 2:
                    savedItem = data.itemSaved2;

                    break;
                case 3:
                    savedItem = data.itemSaved3;

                    break;
            }

            switch (slotNum)        //Load save data depends on the saveguard picked
            {
                case 1:
                    savedItemTag = data.itemTagSaved1;

                    break;
                case 2:
                    savedItemTag = data.itemTagSaved2;

                    break;
                case 3:
                    savedItemTag = data.itemTagSaved3;

                    break;
            }

            switch (slotNum)        //Load save data depends on the saveguard picked
            {
                case 1:
                    savedItemSecondMat = data.itemSecondMatSaved1;

                    break;
                case 2:
                    savedItemSecondMat = data.itemSecondMatSaved2;

                    break;
                case 3:
                    savedItemSecondMat = data.itemSecondMatSaved3;

                    break;
            }

            //load object from resources file
            if (savedItem.Count > 0)     //if loadedGunString has more than 0 item
            {
                // The tag index follows the part list one to one; the second-material index
                // advances only when an entry is used.
                int loadedItemTagIndex = 0;
                int loadedItemSecondMatIndex = 0;

                // The last part found in either list decides the kind, and for a part in both,
                // "DS" wins because it is checked second. For example, [a Deto slide, then a
                // double-stack part] gives "DS".
                gunType = "Empty";
                foreach (string item in savedItem)       //check if 1911 config is Detonics or DS
                {
                    if (listC.slideDeto.Contains(item))
                    {
                        gunType = "Deto";
                    }

                    if (listC.doubleStack.Contains(item))
                    {
                        gunType = "DS";
                    }
                }
            

                foreach (string item in savedItem)      //spawn loaded item to world
                {
                    // Each part is loaded by its saved object name from the Models folder and
                    // spawned at the parent's pose.
                    gunItemloaded = Instantiate(Resources.Load("Models/" + item, typeof(GameObject)),               
                        go1911Loaded.transform.position, go1911Loaded.transform.rotation) as GameObject;
                    // Saved tags are restored because the branches below, and later saves, rely on
                    // them; the tag list must be at least as long as the part list.
                    gunItemloaded.tag = savedItemTag[loadedItemTagIndex];

                    gunItemloaded.name = item;

                    //asign that gun Item to loaded 1911 parent
                    gunItemloaded.transform.parent = go1911Loaded.transform;

                    //set defaul mat
                    foreach (Renderer rend in gunItemloaded.GetComponentsInChildren<Renderer>())
                    {
                        // Every renderer first gets the white matte material, which the
                        // second-material steps below then partly override.
                        rend.material = Resources.Load("Materials/" + "M_Plastic_White_Matt", typeof(Material)) as Material;
                    }

                    //set loaded item material
                    if ((loadedItemSecondMatIndex < savedItemSecondMat.Count) && savedItemSecondMat.Count != 0)
                    {
                        if (gunItemloaded.tag.Equals("Sight"))
                        {

                            // Uses an entry only under the same three-child rule Save used, which
                            // keeps the shared index aligned.
                            if (gunItemloaded.gameObject.transform.childCount >= 3)
                            {
                                gunItemloaded.gameObject.transform.GetChild(2).GetComponent<Renderer>().material =
                                    Resources.Load("Materials/" + savedItemSecondMat[loadedItemSecondMatIndex], typeof(Material)) as Material;
                                //light-holder

                                if (gunItemloaded.gameObject.transform.childCount >= 4)
                                {
                                    // A Sight with a fourth child gets the same second material as
                                    // its third child. Save wrote one entry for the Sight either
                                    // way, so the shared index is advanced once, below.
                                    gunItemloaded.gameObject.transform.GetChild(3).GetComponent<Renderer>().material =
                                        Resources.Load("Materials/" + savedItemSecondMat[loadedItemSecondMatIndex], typeof(Material)) as Material;
                                    //wired

                                    if (gunType.Equals("Deto"))
                                    {
                                        // A Deto gun shifts this child to x = -4.115 in local
                                        // space.
                                        gunItemloaded.gameObject.transform.GetChild(3).transform.localPosition = new Vector3(-4.115f, 0, 0);
                                    }
                                }
                                loadedItemSecondMatIndex++;
                            }

                            if (gunType.Equals("Deto"))
                            {
                                // A Deto gun moves the Sight's first child to the same offset.
                                gunItemloaded.gameObject.transform.GetChild(0).transform.localPosition = new Vector3(-4.115f, 0, 0);
                            }
                            
                        }

                        // Plug and RailItem use an entry only when the part is in the laser list.
                        // Save's rule for these was child count, so entries stay aligned only when
                        // both conditions agree for every part.
                        if (gunItemloaded.tag.Equals("Plug") && listC.laser.Contains(item))
                        {
                            gunItemloaded.gameObject.transform.GetChild(1).GetComponent<Renderer>().material =
                                    Resources.Load("Materials/" + savedItemSecondMat[loadedItemSecondMatIndex], typeof(Material)) as Material;

                            loadedItemSecondMatIndex++;
                        }

                        if (gunItemloaded.tag.Equals("RailItem") && listC.laser.Contains(item))
                        {
                            gunItemloaded.gameObject.transform.GetChild(2).GetComponent<Renderer>().material =
                                    Resources.Load("Materials/" + savedItemSecondMat[loadedItemSecondMatIndex], typeof(Material)) as Material;

                            loadedItemSecondMatIndex++;
                        }
                    }

                    /////////////////////////move item asset to appropriate position
                    //move sights
                    if (gunItemloaded.tag.Equals("Sight") && gunType.Equals("Deto"))
                    {
                        // Repeats the Deto sight shift outside the material block, so it also
                        // applies once the second-material list is used up.
                        gunItemloaded.gameObject.transform.GetChild(0).transform.localPosition = new Vector3(-4.115f, 0, 0);

                        if (gunItemloaded.gameObject.transform.childCount >= 4)
                        {
                            gunItemloaded.gameObject.transform.GetChild(3).transform.localPosition = new Vector3(-4.115f, 0, 0);
                        }
                    }

                    //move grip plug
                    if (gunItemloaded.tag.Equals("Plug") && gunType.Equals("Deto"))
                    {
                        // For a Deto gun the whole plug moves, not one of its children.
                        gunItemloaded.transform.localPosition = new Vector3(-4.115f, 0, 0);
                    }

                    //move barrel bushing
                    if (gunItemloaded.tag.Equals("BarrelBushing"))
                    {
                        // Listed bushings switch their first three children: Deto shows children 0
                        // and 2 and hides 1, while any other kind shows 0 and 1 and hides 2.
                        if (gunType.Equals("Deto"))
                        {
                            gunItemloaded.transform.localPosition = new Vector3(-4.115f, 0, 0);

                            if (listC.DetoBB.Contains(item))
                            {
                                gunItemloaded.transform.GetChild(0).gameObject.SetActive(true);
                                gunItemloaded.transform.GetChild(1).gameObject.SetActive(false);
                                gunItemloaded.transform.GetChild(2).gameObject.SetActive(true);
                            }

                        }
                        else
                        {
                            if (listC.DetoBB.Contains(item))
                            {
                                gunItemloaded.transform.GetChild(0).gameObject.SetActive(true);
                                gunItemloaded.transform.GetChild(1).gameObject.SetActive(true);
                                gunItemloaded.transform.GetChild(2).gameObject.SetActive(false);
                            }
                        }
                    }

                    //move barrel extension
                    if (gunItemloaded.tag.Equals("BarrelExtension") && gunType.Equals("Deto"))
                    {
                        gunItemloaded.transform.localPosition = new Vector3(-4.115f, 0, 0);
                    }

                    //mag catch
                    if (gunItemloaded.tag.Equals("MagCatch")&& gunType.Equals("DS"))
                    {
                        // A double-stack gun stretches the mag catch to 1.35 on its local Y.
                        gunItemloaded.transform.localScale = new Vector3(1,1.35f,1);
                    }

                    //////////////////////////////// move item asset to appropriate position



                    loadedItemTagIndex++;        //increase save string index
                }

                //clear savedItem list before get out the method
                savedItem.Clear();
                savedItemTag.Clear();

                //set Saveguard Name
                UI_GunSaveNameTxt.text = ("Custom 1911 Saveguard " + slotNum);
            }
            else
            {
                // The file exists but the chosen slot holds no parts.
                UI_GunSaveNameTxt.text = ("Empty Saveguard !");
            }
        }
        else
        {
            //Saveguard Empty
            UI_GunSaveNameTxt.text = ("Empty Saveguard !");
        }
    }
    /// <summary>
    /// Moves the selection 1→2→3→1 and shows the new slot; a value outside 1 to 3 matches no branch
    /// and nothing loads.
    /// </summary>
    public void loadNextSave()
    {
        if(slotNum == 1)
        {
            slotNum = 2;

            LoadExisting();
        }
        else if (slotNum == 2)
        {
            slotNum = 3;

            LoadExisting();
        }
        else if (slotNum == 3)
        {
            slotNum =1;

            LoadExisting();
        }
    
    }

    /// <summary>
    /// Moves the selection 3→2→1→3 and shows the new slot.
    /// </summary>
    public void loadPrevSave()
    {
        if (slotNum == 3)
        {
            slotNum = 2;

            LoadExisting();
        }
        else if (slotNum == 2)
        {
            slotNum = 1;

            LoadExisting();
        }
        else if (slotNum == 1)
        {
            slotNum = 3;

            LoadExisting();
        }
    
    }

    /// <summary>
    /// Leaves browsing: removes the preview, shows the live model again and returns the selection
    /// to slot 1, without touching the menu's visibility.
    /// </summary>
    public void ClosingSaveMode() //Close Save gun option
    {
        if(go1911Loaded)        
        Destroy(go1911Loaded);

        foreach (Renderer rend in GetComponentsInChildren<Renderer>())
        {
            rend.enabled = true;
        }

        slotNum = 1;

    }









}
