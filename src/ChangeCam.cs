/*
 * Moves and turns the object this script is on toward a target position and rotation picked by
 * public view methods, and in a free mode lets touch gestures rotate it, move it along its own
 * axes and spread its tagged child parts apart. Each view method sets `position`, `angle` and
 * usually `numCam`, and every frame `Update` eases toward that target unless `numCam` is 5 and
 * `waitedTime` is set. `changeCamFree` sets that flag through a delayed `waitTime` call, so touch
 * input takes over only after the move has had 0.8 seconds to play out. Any other view method
 * clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeCam : MonoBehaviour {

    /// <summary>
    /// Rate used as the lerp factor in `Update`; the actual step is this times `Time.deltaTime`.
    /// </summary>
    float camSpeed;
	float camSpeedR;

	Vector3 position;
	Quaternion angle;
	/// <summary>
	/// `numCam` is 1 to 4 for fixed views and 5 for free mode; `previousCam` is written only by
	/// `changeCam1` and read by `gunInfoRevert`.
	/// </summary>
	int numCam, previousCam;

	//gun
	float rotateSpeed;
	float pitch = 0.0f;
	float yaw = 0.0f;
	public bool waitedTime;
	//ZOOM
	public bool isZoomActivate;
	public bool isZoomMax,isZoomMin;
	public bool isTouchableArea;

	/// <summary>
	/// Static, so every instance shares it. It holds the index of the touch being handled, which
	/// `Zoom` and `explode` read to decide which finger's sample to store.
	/// </summary>
	static int currTouch = 0;
	Vector2 currTouch1 = Vector2.zero;
	Vector2 currTouch2 = Vector2.zero;
	Vector2 currZoomTouch1 = Vector2.zero;
	Vector2 currZoomTouch2 = Vector2.zero;

	Vector2 lastTouch1 = Vector2.zero;
	Vector2 lastTouch2 = Vector2.zero;
	Vector2 lastZoomTouch1 = Vector2.zero;
	Vector2 lastZoomTouch2 = Vector2.zero;

	/// <summary>
	/// Finger spacing this frame and the frame before, written by `explode`.
	/// </summary>
	public float currDist = 0;
	public float lastDist = 0;
	/// <summary>
	/// Clamped change in finger spacing, between -60 and 60; negative when the fingers spread
	/// apart.
	/// </summary>
	public float explodeFactor, zoomFactor;
	/// <summary>
	/// Height of the object named "1911" at or below which zooming stops: 7 normally, -3 while zoom
	/// is active.
	/// </summary>
	public float zoomMin;

	public bool explodeState;
	public bool sightMode;
	public Material Mat_currentGunInfo, Mat_currentGunInfo2, Mat_currentGunInfo3, Mat_GunInfo;
	// Use this for initialization
	public void Start () {
        
		camSpeed = 5;
		camSpeedR = 5;
		numCam = 1;

		position = new Vector3 (-5, 7, -5);
		angle = Quaternion.Euler (0, 0, 0);

		//gun
		currTouch = 0;
		currDist = 0;
		lastDist = 0;
		rotateSpeed = 25f;
		pitch = 0f;
		yaw = 0f;
		zoomMin = 7f;
		explodeFactor = 10f;

		waitedTime = false;
		isZoomActivate = false;
		isZoomMax = false;
		isZoomMin = false;
		explodeState = false;

		sightMode = false;
		isTouchableArea = false;

		currTouch1 = Vector2.zero;
		lastTouch1 = Vector2.zero;
		currTouch2 = Vector2.zero;
		lastTouch2 = Vector2.zero;

		currZoomTouch1 = Vector2.zero;
		currZoomTouch2 = Vector2.zero;
		lastZoomTouch1 = Vector2.zero;
		lastZoomTouch2 = Vector2.zero;

		Mat_GunInfo =  Resources.Load("Materials/Mat_Compatible", typeof(Material)) as Material;
	}
	
	// Update is called once per frame
	public void Update () {
		// Touch control runs only in free mode after the delayed `waitTime` call; every other case
		// takes the easing branch below.
		if (numCam == 5 && waitedTime) {
			// Zoom-ZoomOut & Rotate & Explode
			if (Input.touches.Length <= 0) {
				// With no touches, every stored sample and the area flag are cleared, so the next
				// gesture starts from fresh values.
				currTouch1 = Vector2.zero;
				lastTouch1 = Vector2.zero;
				currTouch2 = Vector2.zero;
				lastTouch2 = Vector2.zero;

				currZoomTouch1 = Vector2.zero;
				currZoomTouch2 = Vector2.zero;
				lastZoomTouch1 = Vector2.zero;
				lastZoomTouch2 = Vector2.zero;

				isTouchableArea = false;

				if (isZoomActivate) {
					// Each frame the height of "1911" is checked against 19 and `zoomMin` and the
					// flags are set to match. The object then eases toward y 17 or y -5; with a
					// speed of 5 and a deltaTime of 0.02 it covers 10% of the gap each frame.
					if (GameObject.Find ("1911").transform.position [1] >= 19) {
						isZoomMax = true;
						isZoomMin = false;
					}
					if (GameObject.Find ("1911").transform.position [1] <= zoomMin) {
						isZoomMin = true;
						isZoomMax = false;
					}

					if (isZoomMax) {
						transform.position = new Vector3 (transform.position.x,
							Mathf.Lerp (transform.position.y, 17f, (camSpeed) * Time.deltaTime), Mathf.Lerp (transform.position.z, -1f, (camSpeed) * Time.deltaTime)); 
					}
					if (isZoomMin) {
						transform.position = new Vector3 (transform.position.x,
							Mathf.Lerp (transform.position.y, -5f, (camSpeed) * Time.deltaTime), Mathf.Lerp (transform.position.z, -15.6f, (camSpeed) * Time.deltaTime)); 
					}
				} else {
					// Without zoom, it eases back to the free-mode home point that `changeCamFree`
					// also sets.
					transform.position = Vector3.Lerp (transform.position, 
						new Vector3 (-5, 11, -4), (camSpeed) * Time.deltaTime);
				}

			} else {
				// The target is only checked when the first finger touches down. A hit on
				// "TouchArea" sets the flag, a miss clears it, and a hit on any other collider
				// leaves it unchanged until all touches end.
				if (Input.GetTouch (0).phase == TouchPhase.Began) {					
					Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);

					if (Physics.Raycast (ray, out RaycastHit hit)) {
						if (hit.collider != null) {
							if (hit.collider.name == "TouchArea") {
								isTouchableArea = true;
							}
						}
					} else {
						isTouchableArea = false;
					}
				}


				if (isTouchableArea) {
					for (int i = 0; i < Input.touchCount; i++) {
						// Set before each handler runs so they store this finger's sample. Only
						// indices 0 and 1 are stored; a third finger reuses the older samples.
						currTouch = i;

						if (Input.GetTouch (i).phase == TouchPhase.Moved) {							
							OnTouchMovedAnywhere ();
						}
						if (Input.GetTouch (i).phase == TouchPhase.Stationary) {							
							OnTouchStayedAnywhere ();
						}
					}
				}
			}
		} else {
			// Any exploded parts are put back first. The move then eases toward the target: with a
			// deltaTime of 0.02 the factor is 0.1, closing 10% of the remaining distance each
			// frame.
			closeExplode ();
			float speed = camSpeed * Time.deltaTime;
			float speedR = camSpeedR * Time.deltaTime;
			transform.position = Vector3.Lerp(transform.position,position,speed);
			transform.rotation = Quaternion.Lerp (transform.rotation, angle, speedR);
            
		}
	}

	/// <summary>
	/// Scheduled by `changeCamFree`; once it sets the flag, free-mode touch handling in `Update`
	/// and `changeCamSightMode` can run.
	/// </summary>
	void waitTime(){
		waitedTime = true;

	}
	/// <summary>
	/// Lowering the limit from 7 to -3 lets the object move further down before the minimum flag is
	/// set.
	/// </summary>
	public void ActivateZoom(){
		isZoomActivate = true;
		zoomMin = -3;
	}
	public void DeActivateZoom(){
		isZoomActivate = false;
		zoomMin = 7;
	}
	/// <summary>
	/// Order for a moving finger: rotate, then explode check, then zoom.
	/// </summary>
	void OnTouchMovedAnywhere ()
	{
		rotate ();

		explode ();
		Zoom ();
	}
	void OnTouchStayedAnywhere ()
	{	
		Zoom ();

	}
	/// <summary>
	/// Works only with exactly one finger. Drag is added to `pitch` and `yaw` and applied as x and
	/// z Euler angles, with y kept at 0. For example, a vertical drag of 4 with a speed of 25 and a
	/// deltaTime of 0.02 adds 2 degrees of pitch.
	/// </summary>
	void rotate ()
	{
		if (Input.touchCount == 1) {
			pitch += Input.GetTouch (0).deltaPosition.y * rotateSpeed * Time.deltaTime;
			yaw += Input.GetTouch (0).deltaPosition.x * rotateSpeed * Time.deltaTime;

			transform.localRotation = Quaternion.Euler (-pitch, 0.0f, yaw);
		}
	}
	/// <summary>
	/// First stores the current finger's position and its position last frame. The move itself
	/// happens only while the second finger (index 1 or higher) is being handled.
	/// </summary>
	void Zoom(){
		switch (currTouch) {
		case 0:
			currZoomTouch1 = Input.GetTouch (0).position;
			lastZoomTouch1 = currZoomTouch1 - Input.GetTouch (0).deltaPosition;			
			break;
		case 1:
			currZoomTouch2 = Input.GetTouch (1).position;
			lastZoomTouch2 = currZoomTouch2 - Input.GetTouch (1).deltaPosition;			
			break;
		}
		if (currTouch >= 1) {
			// The size comes from finger 0's travel, capped at 20. For example, travel of 10 with
			// a deltaTime of 0.02 gives 10 × 5 × 0.02 = 1. Without zoom active this is further
			// clamped to between -8 and 3 and divided by 10, giving 0.1.
			zoomFactor = Mathf.Clamp(Vector2.Distance (currZoomTouch1, lastZoomTouch1),-20,20) * 5f * Time.deltaTime;
			if (!isZoomActivate)
				zoomFactor = Mathf.Clamp (zoomFactor, -8f, 3f)/10;
			// Flags are cleared so that only the direction moved this frame can set one again.
			isZoomMax = false;
			isZoomMin = false;

			// Both fingers moving down on screen moves the object up in y and z (z by two thirds
			// as much). Both moving up moves it the other way. Mixed directions move nothing.
			if (currZoomTouch1 [1] < lastZoomTouch1 [1] && currZoomTouch2 [1] < lastZoomTouch2 [1]) {
				transform.Translate (0, zoomFactor, zoomFactor / 1.5f);
				if (GameObject.Find ("1911").transform.position [1] >= 19) {
					isZoomMax = true;
				}

			} else if (currZoomTouch1 [1] > lastZoomTouch1 [1] && currZoomTouch2 [1] > lastZoomTouch2 [1]) {					
				transform.Translate (0, -zoomFactor, -zoomFactor / 1.5f);

				if (GameObject.Find ("1911").transform.position [1] <= zoomMin) {
					isZoomMin = true;
				}
			}
		}
	}
	/// <summary>
	/// Uses the same per-finger sampling as `Zoom`, but compares the distance between the two
	/// fingers now and last frame.
	/// </summary>
	void explode(){
		switch (currTouch) {
		case 0:
			currTouch1 = Input.GetTouch (0).position;
			lastTouch1 = currTouch1 - Input.GetTouch (0).deltaPosition;

			break;
		case 1:
			currTouch2 = Input.GetTouch (1).position;
			lastTouch2 = currTouch2 - Input.GetTouch (1).deltaPosition;
			break;
		}
		if (currTouch >= 1) {
			currDist = Vector2.Distance (currTouch1, currTouch2);
			lastDist = Vector2.Distance (lastTouch1, lastTouch2);
		} else {
			// With one finger these fixed values give a factor of 10. That lies between -25 and
			// 15, so neither the explode nor the reassemble branch runs.
			currDist = 0;
			lastDist = 10;
		}
		explodeFactor = Mathf.Clamp(lastDist - currDist, -60, 60);

		// Spreading the fingers by more than 25 pixels in one frame moves each tagged part to a
		// set offset. For example, a spacing of 100 last frame and 130 now gives -30, which
		// triggers this once until reassembled.
		if (explodeFactor < -25) {
			if (!explodeState) {

				GameObject.FindGameObjectWithTag ("BarrelBushing").transform.localPosition = new Vector3 (3, 0, -4.5f);
				GameObject.FindGameObjectWithTag ("GripSafety").transform.localPosition = new Vector3 (-4.5f, 0, 0);
				GameObject.FindGameObjectWithTag ("GripsL").transform.localPosition = new Vector3 (0, 4, 0);
				GameObject.FindGameObjectWithTag ("GripsR").transform.localPosition = new Vector3 (0, -4, 0);
				GameObject.FindGameObjectWithTag ("Hammer").transform.localPosition = new Vector3 (-4, 0, -6);
				GameObject.FindGameObjectWithTag ("HoussingSpring").transform.localPosition = new Vector3 (-5, 0, 2);
				GameObject.FindGameObjectWithTag ("Mag").transform.localPosition = new Vector3 (-2, 0, 7);
				GameObject.FindGameObjectWithTag ("MagCatch").transform.localPosition = new Vector3 (0f, -3.5f, 0);
				GameObject.FindGameObjectWithTag ("SafetyCatch").transform.localPosition = new Vector3 (-2.5f, 0, -3f);
				GameObject.FindGameObjectWithTag ("ScrewsL").transform.localPosition = new Vector3 (0, 6, 0);
				GameObject.FindGameObjectWithTag ("ScrewsR").transform.localPosition = new Vector3 (0, -6, 0);
				GameObject.FindGameObjectWithTag ("Sight").transform.localPosition = new Vector3 (0, 0, -5.5f);
				GameObject.FindGameObjectWithTag ("Slide").transform.localPosition = new Vector3 (0, 0, -4.5f);
				GameObject.FindGameObjectWithTag ("SlideStop").transform.localPosition = new Vector3 (0, 3.4f, 0);
				GameObject.FindGameObjectWithTag ("Trigger").transform.localPosition = new Vector3 (5, 0, 4);
				// These tags are looked up with a null check before use, so a model without these
				// parts is skipped.
				if (GameObject.FindGameObjectWithTag ("BarrelExtension"))
					GameObject.FindGameObjectWithTag ("BarrelExtension").transform.localPosition = new Vector3 (3, 0, 0);
				if (GameObject.FindGameObjectWithTag ("RailItem"))
					GameObject.FindGameObjectWithTag ("RailItem").transform.localPosition = new Vector3 (10, 0, 3);
				if (GameObject.FindGameObjectWithTag ("Markings"))
					GameObject.FindGameObjectWithTag ("Markings").transform.localPosition = new Vector3 (0, 0, -4.5f);


				explodeState = true;
			}
		} else if (explodeFactor > 15 && explodeState) {
			foreach (Transform trans in transform) {
				trans.transform.localPosition = Vector3.zero;
			}
			explodeState = false;
		}

	}
	/// <summary>
	/// Called by `Update` on every frame outside free touch mode, so leaving free mode always
	/// reassembles the model.
	/// </summary>
	public void closeExplode(){
		if (explodeState) {
			foreach (Transform trans in transform) {
				trans.transform.localPosition = Vector3.zero;
			}
			explodeState = false;
		}
	}
	public void changeCam1(){
		waitedTime = false;
		// Stored even when the view is already 1; this is the only method that writes
		// `previousCam`.
		previousCam = numCam;
		if (numCam != 1) {
			position = new Vector3(-5, 7, -5);
			angle = Quaternion.Euler(0, 0, 0);
			numCam = 1;
		}
	}
	public void changeCam2(){
		waitedTime = false;
		numCam = 2;
		position = new Vector3(-1.7f, 17f, 4.4f);
		angle = Quaternion.Euler(55f, 320f, 260f);
	}
	public void changeCam3(){
		waitedTime = false;
		numCam = 3;
		position = new Vector3(0f, 14f, 0f);
		angle = Quaternion.Euler(30f, 360f, 180f);
	}
	public void changeCam4(){
		waitedTime = false;
		numCam = 4;
		position = new Vector3(-7f, 15f, -1f);
		angle = Quaternion.Euler(20f, 346f, 16f);
	}
	/// <summary>
	/// Besides setting the home target, this resets the rotation totals and marks the minimum zoom
	/// state. It then schedules `waitTime`, so touch control begins 0.8 seconds later.
	/// </summary>
	public void changeCamFree(){
		numCam = 5;
		waitedTime = false;
		pitch = 0;
		yaw = 0;
		position = new Vector3(-5, 11, -4);
		angle = Quaternion.Euler(15f, 0, 0);
		isZoomMin = true;
		isZoomMax = false;
		Invoke(nameof(waitTime),0.8f);
	}
	/// <summary>
	/// The current shared materials are saved only while the Slide is not already using the info
	/// material, so calling this twice keeps the first saved set. The right grip's material is not
	/// saved.
	/// </summary>
	public void gunInfo(){
		if (GameObject.FindGameObjectWithTag ("Slide").gameObject.GetComponentInChildren<MeshRenderer> ().sharedMaterial != Mat_GunInfo) {
			Mat_currentGunInfo = GameObject.FindGameObjectWithTag ("Slide").gameObject.GetComponentInChildren<MeshRenderer> ().sharedMaterial;
			Mat_currentGunInfo2 = GameObject.FindGameObjectWithTag ("Receiver").gameObject.GetComponentInChildren<MeshRenderer> ().sharedMaterial;
			Mat_currentGunInfo3 = GameObject.FindGameObjectWithTag ("GripsL").gameObject.GetComponentInChildren<MeshRenderer> ().sharedMaterial;
		}
		GameObject.FindGameObjectWithTag("Slide").gameObject.GetComponentInChildren<MeshRenderer>().material = Mat_GunInfo;
		GameObject.FindGameObjectWithTag ("Receiver").gameObject.GetComponentInChildren<MeshRenderer> ().material = Mat_GunInfo;
		GameObject.FindGameObjectWithTag ("GripsL").gameObject.GetComponentInChildren<MeshRenderer> ().material = Mat_GunInfo;
		GameObject.FindGameObjectWithTag ("GripsR").gameObject.GetComponentInChildren<MeshRenderer> ().material = Mat_GunInfo;
		if (GameObject.FindGameObjectWithTag ("Markings"))
			GameObject.FindGameObjectWithTag ("Markings").GetComponentInChildren<Renderer> ().enabled = false;
	}

	/// <summary>
	/// The right grip gets the left grip's saved material. Afterwards the view returns to
	/// `previousCam`; a value of 1 or 0 leaves the view target unchanged.
	/// </summary>
	public void gunInfoRevert(){
		GameObject.FindGameObjectWithTag("Slide").gameObject.GetComponentInChildren<MeshRenderer>().material = Mat_currentGunInfo;
		GameObject.FindGameObjectWithTag ("Receiver").gameObject.GetComponentInChildren<MeshRenderer> ().material = Mat_currentGunInfo2;
		GameObject.FindGameObjectWithTag ("GripsL").gameObject.GetComponentInChildren<MeshRenderer> ().material = Mat_currentGunInfo3;
		GameObject.FindGameObjectWithTag ("GripsR").gameObject.GetComponentInChildren<MeshRenderer> ().material = Mat_currentGunInfo3;
		if (GameObject.FindGameObjectWithTag ("Markings"))
			GameObject.FindGameObjectWithTag ("Markings").GetComponentInChildren<Renderer> ().enabled = true;
		switch (previousCam) {
		case 2:
			changeCam2 ();
			break;
		case 3:
			changeCam3 ();
			break;
		case 4:
			changeCam4 ();
			break;
		case 5:
			changeCamFree ();
			break;
		}
	}

	/// <summary>
	/// The part close-up views change only the target, not `numCam`. With `waitedTime` cleared,
	/// `Update` eases toward them even when `numCam` is 5.
	/// </summary>
	public void changeCamBB(){
		waitedTime = false;
		position = new Vector3 (-12.5f, 19f, 3f);
		angle = Quaternion.Euler (55f,2,50f);
	}
	public void changeCamBarrel(){
		waitedTime = false;
		position = new Vector3 (4f, 18f, 3.6f);
		angle = Quaternion.Euler (64,313,92);
	}
	public void changeCamPlug(){
		waitedTime = false;
		position = new Vector3 (-15f, 20f, 4.7f);
		angle = Quaternion.Euler (48f, 9.4f, 42.35f);
	}
	public void changeCamTrigger(){
		waitedTime = false;
		position = new Vector3 (-2.5f, 22f, 6);
		angle = Quaternion.Euler (31f, 354f, 16f);
	 }
	public void changeCamSafetyC(){
		waitedTime = false;
		position = new Vector3 (0f, 25f, 9f);
		angle = Quaternion.Euler (48f, 4.5f, 293.5f);
	}
	public void changeCamHoussingS(){
		waitedTime = false;
		position = new Vector3 (1.7f, 20f, -1.9f);
		angle = Quaternion.Euler (25f, 346f, 293f);
	}
	public void changeCamGripSafety(){
		waitedTime = false;
		position = new Vector3 (3f, 19.2f, 3.5f);
		angle = Quaternion.Euler (40f, 344f, 319f);
	}
	public void changeCamHammer(){
		waitedTime = false;
		position = new Vector3 (1.7f, 21f, 10f);
		angle = Quaternion.Euler (46f, 341f, 321f);
	}
	public void changeCamScrews(){
		waitedTime = false;
		position = new Vector3 (0f, 21f, 1f);
		angle = Quaternion.Euler (0.15f, 20f, 354f);
	}
	public void changeCamMag(){
		waitedTime = false;
		position = new Vector3 (1.3f, 23f, -5f);
		angle = Quaternion.Euler (5.6f, 14f, 354f);
	}
	public void changeCamMagCatch(){
		waitedTime = false;
		position = new Vector3 (-1.2f, 27.7f, 8f);
		angle = Quaternion.Euler (19f, 356f, 344f);
	}
	public void changeCamGrip(){
		waitedTime = false;
		position = new Vector3 (3f, 19.3f, 0f);
		angle = Quaternion.Euler (10f, 352f, 8f);
	}
	public void changeCamFrame(){
		waitedTime = false;
		position = new Vector3 (-5.5f, 16.5f, -0.7f);
		angle = Quaternion.Euler (22f, 2.3f, 10.9f);
	}
	public void changeCamSight(){
		waitedTime = false;
		position = new Vector3 (-0.4f, 24.8f, 11.7f);
		angle = Quaternion.Euler (54f, 351f, 288f);
	}
	public void changeCamSlide(){
		waitedTime = false;
		position = new Vector3 (-0.9f, 19.6f, 7.7f);
		angle = Quaternion.Euler (55.5f, 354.5f, 194.9f);
	}
	public void changeCamBarrelExt(){
		waitedTime = false;
		position = new Vector3 (-21.7f, 18.5f, 6.3f);
		angle = Quaternion.Euler (26.4f, 354.5f, 1.8f);
	}
	public void changeCamItemRail(){
		waitedTime = false;
		position = new Vector3 (-14.4f, 18.4f, 1.8f);
		angle = Quaternion.Euler (29.4f,353f,23.3f);
	}
	public void changeCamMarking(){
		waitedTime = false;
		position = new Vector3 (-5.7f, 20.2f, 8f);
		angle = Quaternion.Euler (358,356,4);
	}

	/// <summary>
	/// Runs only when `waitedTime` is set, which only the delayed `waitTime` call does. It hides
	/// the listed UI images and shows the share logo.
	/// </summary>
	public void changeCamSightMode(){
		if (waitedTime) {
			waitedTime = false;
			position = new Vector3 (-2.26f, 28f, 17.5f);
			angle = Quaternion.Euler (33.7f, 357f,268f);
			GameObject.Find ("B_Fclose").GetComponent<Image> ().enabled = false;
			GameObject.Find ("B_SnapShot").GetComponent<Image> ().enabled = false;
			GameObject.Find ("B_Share").GetComponent<Image> ().enabled = false;
			GameObject.Find ("B_GunInfo").GetComponent<Image> ().enabled = false;
			GameObject.Find ("SunHandle").GetComponent<Image> ().enabled = false;
			GameObject.Find ("UI_ShareLogo").GetComponent<Image> ().enabled = true;
		}
	}
	public void resetCamSightMode(){
		// Restores the view for the current `numCam` (not `previousCam`). When that is 5, free
		// mode and its 0.8-second delay restart.
		PreviousCam ();
		GameObject.Find ("B_Fclose").GetComponent<Image> ().enabled = true;
		GameObject.Find ("B_SnapShot").GetComponent<Image> ().enabled = true;
		GameObject.Find ("B_Share").GetComponent<Image> ().enabled = true;
		GameObject.Find ("B_GunInfo").GetComponent<Image> ().enabled = true;
		GameObject.Find ("SunHandle").GetComponent<Image> ().enabled = true;
		GameObject.Find ("UI_ShareLogo").GetComponent<Image> ().enabled = false;
	}

	/// <summary>
	/// Re-applies the target for the current `numCam`; any value outside 1 to 5 leaves the target
	/// unchanged.
	/// </summary>
	public void PreviousCam(){
		switch (numCam) {
		case 1:
			position = new Vector3(-5, 7, -5);
			angle = Quaternion.Euler(0, 0, 0);
			numCam = 1;
			break;
		case 2:
			changeCam2 ();
			break;
		case 3:
			changeCam3 ();
			break;
		case 4:
			changeCam4 ();
			break;
		case 5:
			changeCamFree ();
			break;
		}
	}
}
