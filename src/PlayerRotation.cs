/*
 * Runs the player's weapon turret and on-screen HUD for a touch shooter. Update handles Escape and
 * death, and OnGUI draws the crosshair, health bar, weapon buttons and pause/game-over menus, and
 * reads touches on the fire area. A touch inside rectFire, once the cooldowns allow, starts
 * CameraJerk, which spawns bullets or a rocket and then starts checkHit. checkHit raycasts from
 * the screen centre and, by collider tag or name digits, spawns impact effects, restores health,
 * or routes to a heliNNHit method that counts down one entry of gunheliPower. SelWeapon steers
 * every branch, and the static hit carries the raycast result from checkHit into the heliNNHit
 * methods.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class PlayerRotation : MonoBehaviour
{
	
	public GameObject prefebFireEffect;
	public GameObject prefebMetal;
	public GameObject prefebWood;
	public GameObject prefebTerrain;
	public GameObject rlRocket;
	public GameObject prefebRLPartical;
	public GameObject gunFireFlamePos;
	public GameObject gunFireFlamePos2;
	public GameObject gunFireFlame;
	GameObject prefebRL;
	public GameObject prefabExplosion;
	public GameObject enemyFirePos;
	public GameObject gunBullet;
	GameObject prefebgunBullet;
	GameObject prefebgunBullet2;
	GameObject explosion;
	public GameObject wayPoint;
	Vector2 touchDeltaPosition;
	object y;
	object x;
	public float speed=0.8f;
	int playerGunBurst=30;
	int DplayerGunBurst=8;
	/// <summary>
	/// Rockets in the current load. CameraJerk takes one per rocket shot, and ReloadWeapon puts it
	/// back to 1.
	/// </summary>
	int rlGunBurst=1;
	int timeReload;	
	int DtimeReload;		
	int countReload=90;
	/// <summary>
	/// Total rockets left. At 0 the RL button is ignored, and firing only plays the empty-burst
	/// sound.
	/// </summary>
	int counterRL=2;
	/// <summary>
	/// Whole second after which the next rocket touch counts. Firing at 3.7 s stores 4, so the next
	/// rocket needs Time.time &gt; 4, a gap of just over 0.3 s. Firing at exactly 3.0 s also stores
	/// 4, a gap of just over 1 s.
	/// </summary>
	int DFireTime;
	
	/// <summary>
	/// Static, so every instance shares it. checkHit sets it to 10 after a rocket destroys a
	/// helicopter.
	/// </summary>
	public static int heliPower = 25;
	/// <summary>
	/// Gun hit counters, one per helicopter code in the order 11,21,22,31,32,33,41…44,51…55
	/// (indices 0–14). It needs at least 15 entries or heliNNHit throws. Each gun hit subtracts 1,
	/// and the object is disabled only when its counter reaches exactly 0.
	/// </summary>
	public int[] gunheliPower;
	
    public GUIText uiText;

	public PlayerProperties SPlayerProperties;
	public AudioClip ReloadSound;
	public AudioClip FireSound;
	public AudioClip TTFireSound;
	public AudioClip EmptyBurstSound;
	public AudioClip RLFireSound;
	public AudioClip woodSound;
	public AudioClip metalSound;
	public AudioClip Bomb;
	public static float rotationSpeed =130.0f;
	/// <summary>
	/// Static and written by each checkHit raycast. The heliNNHit methods read it, and so does the
	/// rocket branch after its wait, so they see the most recent raycast stored.
	/// </summary>
	public static RaycastHit hit;
	public bool isPause=false;
	bool isRL=false;
	public static bool isRocketFire =false;
	/// <summary>
	/// Screen size is read once, at Start. All GUI rects and font sizes below
	/// use these values, so they do not follow later resolution or orientation changes.
	/// </summary>
	float SW;
	float SH;
	public GUISkin guiSkin ;
	public GUIStyle texPause ;
	Texture texFire;
	Texture texFire1;
	public GUIStyle texRL;
	public GUIStyle texSecGun;
	Texture targetPointer;
	Texture clockBG;
	Texture clockFG;
	public GUIStyle texResume;
	public GUIStyle texRestart;
	public GUIStyle texMenu;
	Texture texBG;
	Texture texBGPause;
	Texture texBGOver;

	/// <summary>
	/// Set false for a GUI pass when a touch lies in rectFire, so the pressed fire texture is
	/// drawn. It is reset to true once that texture is drawn.
	/// </summary>
	bool istexFire=true;
	bool isAdsPause=true;


	public float clockFGMaxWidth;
	/// <summary>
	/// Copy of playerHealth used only to size the health bar.
	/// </summary>
	public float currentHealth = 100;
	private object startTime;
	int btnHealthX;
	int btnHealthY;
    int btnHealthWidth;
    int btnHealthHeight;
	
	public GameObject cameraPos;
	public Vector3 cameraVec;

	/// <summary>
	/// Weapon ids compared against SelWeapon. Any other value, such as the 0 set on death, selects
	/// no weapon.
	/// </summary>
	public int WEAPON_GUN=1;
	public int WEAPON_RL=2;
	public int SelWeapon = 2;

	/// <summary>
	/// Touch area for firing, in touch coordinates, whose origin is the bottom-left of the screen.
	/// </summary>
	private Rect rectFire;


	public CharacterController character;
	
	public void Start()
	{
		SW=Screen.width;
		SH=Screen.height;
		// Overrides the inspector value, so play always begins with the gun.
		SelWeapon = WEAPON_GUN;
		// Health runs on a 0–1000 scale. The bar is full at 1000, and death is at 0 or below.
		SPlayerProperties.playerHealth = 1000;
		// With SW=1280 and SH=720 the rect starts at x≈1109.4, spans y 72–227.5 measured from the
		// bottom, and is about 155.5 px square.
		rectFire = new Rect(SW-SH*0.237f,SH-SH*0.9f, SH*0.216f,SH*0.216f);
		cameraVec=cameraPos.transform.position;
		// Must run before clockFG.width is read below, because that texture is only assigned here.
		loadResources();
		isPause = false;
		startTime = 10.0f; //in second
		
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;
        // Bar sizes follow screen height. With SH=720 it is 239×30 px, placed at (14,14) after the
        // int casts.
        btnHealthWidth =(int)(SH * 0.332f);
        btnHealthHeight = (int)(SH * 0.043f);
        btnHealthX = (int)(SH * 0.020f);
        btnHealthY = (int)(SH * 0.020f);

        // The skin must define at least three custom styles. The third style scales with width
        // instead of height.
        guiSkin.customStyles[0].fontSize = (int)(SH * 0.035f);
        guiSkin.customStyles[1].fontSize = (int)(SH *0.055f);
        guiSkin.customStyles[2].fontSize = (int)(SW*0.05f);
	}

	/// <summary>
	/// Resources.Load returns null for an asset name it cannot find. A missing clockFG would
	/// therefore make Start throw at clockFG.width.
	/// </summary>
	public void loadResources()
	{
		texPause.normal.background =(Texture2D)Resources.Load("texPause");
		texPause.active.background =(Texture2D)Resources.Load("texPause1");
		texFire = (Texture)Resources.Load("texFire", typeof(Texture));
		texFire1 = (Texture)Resources.Load("texFire1", typeof(Texture));
		texRL.normal.background =(Texture2D)Resources.Load("texRL");
		// Hover and active states share the "1" texture, so a pressed button looks the same as a
		// hovered one.
		texRL.hover.background =(Texture2D)Resources.Load("texRL1");
		texRL.active.background =(Texture2D)Resources.Load("texRL1");
		texSecGun.normal.background =(Texture2D)Resources.Load("texSecGun");
		texSecGun.hover.background =(Texture2D)Resources.Load("texSecGun1");
		texSecGun.active.background =(Texture2D)Resources.Load("texSecGun1");
		
		targetPointer = (Texture)Resources.Load("targetPointer", typeof(Texture));
		clockBG = (Texture)Resources.Load("clockBG", typeof(Texture));
		clockFG = (Texture)Resources.Load("clockFG", typeof(Texture));
		
		texResume.normal.background =(Texture2D)Resources.Load("texResume");
		texResume.hover.background =(Texture2D)Resources.Load("texResume1");
		texResume.active.background =(Texture2D)Resources.Load("texResume1");
		texRestart.normal.background =(Texture2D)Resources.Load("texRestart");
		texRestart.hover.background =(Texture2D)Resources.Load("texRestart1");
		texRestart.active.background =(Texture2D)Resources.Load("texRestart1");
		texMenu.normal.background =(Texture2D)Resources.Load("texMenu");
		texMenu.hover.background =(Texture2D)Resources.Load("texMenu1");
		texMenu.active.background =(Texture2D)Resources.Load("texMenu1");
		
		texBG = (Texture)Resources.Load("texBG", typeof(Texture));
		texBGPause = (Texture)Resources.Load("game-paused-bg", typeof(Texture));
		texBGOver = (Texture)Resources.Load("game-over-bg", typeof(Texture));
	}
	
	
	
	public void Update() {
		
		// Checked before the isPause early return, so each Escape press shows an ad again, even
		// while already paused.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			isPause=true;
			if (wayPoint.activeSelf)	wayPoint.SetActive(false);
			AdManager.showUnityAd();
		}

		if(isPause)return;

		// Once the gun's animation stops, this drops the character back to this object's height,
		// undoing the 0.05 lift CameraJerk adds on each shot.
		if(!SPlayerProperties.AKGun.GetComponent<Animation>().isPlaying && SelWeapon==WEAPON_GUN)
		{
			Vector3 characterPos = character.transform.position;
			characterPos.y = transform.position.y;
			character.transform.position = characterPos;
		}

		// This branch sets isPause, so the early return above keeps it from repeating. The resume
		// button is hidden while health is 0 or below.
		if (SPlayerProperties.playerHealth <= 0)
		{
			if (wayPoint.activeSelf)	wayPoint.SetActive(false);
			// Selecting id 0 makes changeWeapon hide both weapon models.
			SelWeapon=0;
			changeWeapon();
			isPause=true;
			AdManager.showUnityAd();
		}

	}
	
		/// <summary>
		/// Unity calls OnGUI once per GUI event, which can be several times a frame. The touch loop
		/// below can therefore run more than once per frame, and only the Fire animation and
		/// DFireTime limit how often shots start.
		/// </summary>
		public void OnGUI ()
		{
			GUI.skin = guiSkin;
			if (SPlayerProperties.playerHealth > 0)
			GUI.DrawTexture (
				new Rect (SW / 2 -targetPointer.width/3.7f, SH / 2 -targetPointer.height/3.4f, targetPointer.width/2, targetPointer.height/2), targetPointer);
			if (SPlayerProperties.playerHealth <= 0)
			{
				

				GUI.DrawTexture (
					new Rect (SW * 0.24f, SH * 0.2f, SW * 0.5f, SH * 0.6f), texBGOver);
				
				// The Load coroutine runs up to its first yield at once, so the activity indicator
				// starts before the scene load begins. Scene 1 restarts the game and scene 0 opens
				// the menu.
				if (GUI.Button( new Rect (SW * 0.3f, SH * 0.50f, SW * 0.1f, SH * 0.15f), string.Empty,texRestart)) {
					StartCoroutine(Load());
					Application.LoadLevel (1);
				}

				if (GUI.Button( new Rect (SW * 0.57f, SH * 0.50f, SW * 0.1f, SH * 0.15f),string.Empty, texMenu)) {
					StartCoroutine(Load());
					Application.LoadLevel (0);
				}
			}

			if (!isPause)
			{	

				// Looks up the spawned helicopter by its clone name up to three times per pass.
				// The lookup is skipped when no object with that name exists.
				if(GameObject.Find("Apache(Clone)"))
				if(!((AudioSource)GameObject.Find("Apache(Clone)").GetComponent(typeof(AudioSource))).enabled)
					((AudioSource)GameObject.Find("Apache(Clone)").GetComponent(typeof(AudioSource))).enabled=true;

				if (GUI.Button( new Rect (SW*0.02f, SH *0.133f, SW*0.11f, SH*0.08f),string.Empty, texRL)) 
				{
					if(counterRL>0)
					{SelWeapon=WEAPON_RL;
						changeWeapon();}
				}
				if (GUI.Button(new Rect (SW*0.02f, SH *0.25f,SW*0.11f,SH*0.08f), string.Empty, texSecGun)) 
				{
					SelWeapon=WEAPON_GUN;
					changeWeapon();
				}

				for (int i=0;i<Input.touchCount;i++ ){
					// Each touch overwrites istexFire, so the pressed texture shows only when the
					// last touch lies in the rect. An earlier touch inside the rect still fires.
					if (rectFire.Contains (Input.GetTouch(i).position) && Input.touchCount>0) {
						istexFire=false;
						if (SelWeapon==WEAPON_GUN)
						{
							// Gun shots wait until the "Fire" animation started by CameraJerk has
							// finished, so that clip's length sets the rate of fire.
							if (!(Time.time<= timeReload)&& !SPlayerProperties.AKGun.GetComponent<Animation>().isPlaying)
							{
					
								GameObject flameEffect =(GameObject) Instantiate(gunFireFlame,gunFireFlamePos.transform.position,gunFireFlamePos.transform.rotation);
								// The second flame takes its position from the second muzzle but
								// its rotation from the first.
								GameObject flameEffect2 =(GameObject) Instantiate(gunFireFlame,gunFireFlamePos2.transform.position,gunFireFlamePos.transform.rotation);
								Destroy(flameEffect, 0.1f);
								Destroy(flameEffect2, 0.1f);
								StartCoroutine(CameraJerk());
							}
						}
	
						if (SelWeapon==WEAPON_RL)
						if (counterRL<=0 ) {
							if (!(Time.time<= DFireTime))
							{
								DFireTime=(int)Time.time+1;
								if(PlayerPrefs.GetString("SoundOn")=="True")
									AudioSource.PlayClipAtPoint(EmptyBurstSound,transform.position);
							}
						}
						else
							if (!(Time.time<= DFireTime))
							{
								DFireTime=(int)Time.time+1;
								// Rocket shots are limited only by the DFireTime window.
								// CameraJerk handles the rocket count.
								StartCoroutine(CameraJerk());
							}
					} else istexFire=true;
				}
				if (!istexFire) {istexFire=true;
				// The pressed texture is drawn 5 px up and left and slightly smaller than the
				// normal one.
				GUI.DrawTexture( new Rect(SW-SH*0.2f-5, SH*0.65f-5, SH*0.13f, SH*0.13f),texFire1);
				}else
					GUI.DrawTexture( new Rect(SW-SH*0.2f, SH*0.65f, SH*0.15f, SH*0.15f),texFire);
			}
			if (SPlayerProperties.playerHealth > 0)
			{
				if (!isPause && GUI.Button( new Rect (SW-SH*0.119f, SH *0.02f, SH*0.108f, SH*0.108f),string.Empty, texPause)) 
				{
					isPause=true;
					wayPoint.SetActive(false);
				}
			}

			float clockFGWidth;
			// A health pickup sets playerHealth to exactly 1000. In that case the bar is drawn
			// full, btnHealthWidth/1.2, so with SH=720 it is 239/1.2≈199 px.
			if (SPlayerProperties.playerHealth== 1000){
				clockFGWidth = btnHealthWidth/1.2f;
			}else
			{
				currentHealth=SPlayerProperties.playerHealth;
				// Worked example: at health 500 with SH=720, the width is 500/1000×239/1.23 ≈ 97
				// px. currentHealth is a float, so the division does not truncate.
				clockFGWidth = currentHealth / 1000 * btnHealthWidth/1.23f;
			}
			
			// The height works out to −0.6×btnHealthHeight (−18 px at SH=720), measured from y =
			// 2.8×btnHealthY (≈39 px). The frame drawn next goes on top of this bar.
			GUI.DrawTexture (new Rect (SW*0.038f, btnHealthY+btnHealthY*1.8f,clockFGWidth, btnHealthHeight-btnHealthHeight*1.6f), clockFG);
			GUI.DrawTexture (new Rect (btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
			
			// The pause menu is shown only while alive and while HeliInstantiate.isNextBox is
			// false.
			if (isPause && SPlayerProperties.playerHealth>0)
			if (!HeliInstantiate.isNextBox)
			{
				if (isAdsPause)isAdsPause=false;

				GUI.DrawTexture (
					new Rect (SW * 0.24f, SH * 0.2f, SW * 0.5f, SH * 0.6f), texBGPause);
				
				if (GUI.Button( new Rect (SW * 0.36f, SH * 0.38f, SW * 0.28f, SH * 0.15f),string.Empty,texResume)) {
					isPause=false;
					isAdsPause=true;
					wayPoint.SetActive(true);
				}
				
				if (GUI.Button( new Rect (SW * 0.32f, SH * 0.58f, SW * 0.1f, SH * 0.15f),string.Empty, texRestart)) {
					StartCoroutine(Load());
					Application.LoadLevel (1);
					isAdsPause=true;
				}
				
				if (GUI.Button( new Rect (SW * 0.57f, SH * 0.58f, SW * 0.1f, SH * 0.15f),string.Empty,texMenu)) {
					StartCoroutine(Load());
					Application.LoadLevel (0);
					isAdsPause=true;
				}
				
			}
		}

	/// <summary>
	/// Fires one shot of the selected weapon. The gun sends two bullets forward with a force of
	/// 20000, plays "Fire", starts checkHit and lifts the character 0.05.
	/// </summary>
	public System.Collections.IEnumerator CameraJerk()
	{
		if (SelWeapon==WEAPON_GUN)
		{
			prefebgunBullet=Instantiate(gunBullet, gunFireFlamePos.transform.position, Quaternion.identity) as
					GameObject;
			prefebgunBullet2=Instantiate(gunBullet, gunFireFlamePos2.transform.position, Quaternion.identity) as
					GameObject;
			prefebgunBullet.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(new Vector3(0,0,20000)));
			prefebgunBullet2.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(new Vector3(0,0,20000)));
			Destroy(prefebgunBullet,1f);
			Destroy(prefebgunBullet2,1f);
			SPlayerProperties.AKGun.GetComponent<Animation>().Play("Fire");
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{
				GetComponent<AudioSource>().clip=FireSound;
				GetComponent<AudioSource>().Play();	
			}
			StartCoroutine(checkHit());
			
			Vector3 characterPos = character.transform.position;
			characterPos.y = transform.position.y+0.05f;
			character.transform.position = characterPos;
		}
		// Trace from counterRL=2 and rlGunBurst=1. The first shot leaves burst 0 and counter 1,
		// reloads the burst to 1, hides the launcher for 1 s and shows it again. The second shot
		// leaves the counter at 0, so the launcher is hidden for good after its wait.
		if (SelWeapon==WEAPON_RL)
		{

			prefebRLPartical.gameObject.SetActive(true);
			// The rocket is cloned from the launcher's own pose and pushed with a force of 5000.
			// This happens before rlGunBurst is checked, and the clone is removed after 4 s.
			prefebRL=Instantiate(rlRocket, rlRocket.transform.position,rlRocket.transform.rotation) as GameObject;
			prefebRL.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(new Vector3(0,0,5000)));
			Destroy(prefebRL, 4f);
			if (rlGunBurst>0)
			{
				StartCoroutine(checkHit());
				if(PlayerPrefs.GetString("SoundOn")=="True")
					AudioSource.PlayClipAtPoint(RLFireSound,transform.position);
				Vector3 characterPos = character.transform.position;
				characterPos.y = transform.position.y+0.05f;
				character.transform.position = characterPos;
				rlGunBurst--;
				counterRL--;
			}

			if (rlGunBurst<=0)
			{
				rlRocket.gameObject.SetActive(false);
				ReloadWeapon();
								
				// Code after this yield runs a second later, so a hit on the last rocket shows the
				// launcher at 375 and hides it again at 377 in the same frame.
				yield return new WaitForSeconds(1f);

				rlRocket.gameObject.SetActive(true);
			}
			if(counterRL==0) rlRocket.gameObject.SetActive(false);
		}

	}
	
	/// <summary>
	/// Acts only on the rocket launcher. Calling it with the gun selected changes nothing.
	/// </summary>
	public void ReloadWeapon()
	{
		if (SelWeapon==WEAPON_RL)
		{
			prefebRLPartical.gameObject.SetActive(false);
			rlGunBurst=1;
		}
	}

	public System.Collections.IEnumerator checkHit()
	{
		// Casts from the centre of the main camera's view, under the crosshair, with no distance
		// limit. Nothing happens if the ray hits nothing.
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		if (Physics.Raycast (ray, out hit))
		{
			// Tags are checked first, and helicopter name codes only when no listed tag matches.
			// The codes are tested in order, so a name containing "211" goes to heli11Hit.
			if (SelWeapon==WEAPON_GUN)
				if(hit.collider.tag=="Container")
				{
					GameObject metalEffect = (GameObject)Instantiate(prefebMetal, hit.point, transform.rotation);
					AudioSource.PlayClipAtPoint(metalSound,transform.position);
					Destroy(metalEffect, 0.25f);
				}else

					if(hit.collider.tag=="Health")
				{
					// A hit pickup is disabled and health set to 1000, which the HUD draws as a
					// full bar.
					hit.collider.gameObject.SetActive(false); 
					SPlayerProperties.playerHealth =1000;
				}else

					if (hit.collider.tag == "Tower" || hit.collider.tag == "HouseObject")
				{
					GameObject woodEffect = (GameObject)Instantiate(prefebWood, hit.point, transform.rotation);
					Destroy(woodEffect, 0.75f);	
				}else

					if (hit.collider.tag == "Terrain" || hit.collider.tag == "Untagged")
				{
					GameObject terrainEffect = (GameObject)Instantiate(prefebTerrain, hit.point, transform.rotation);
					Destroy(terrainEffect, 0.75f);	
				}else

					if(hit.collider.name.Contains("11"))heli11Hit(); else
					if(hit.collider.name.Contains("21"))heli21Hit(); else	
					if(hit.collider.name.Contains("22"))heli22Hit(); else
					if(hit.collider.name.Contains("31"))heli31Hit(); else
					if(hit.collider.name.Contains("32"))heli32Hit(); else
					if(hit.collider.name.Contains("33"))heli33Hit(); else
					if(hit.collider.name.Contains("41"))heli41Hit(); else
					if(hit.collider.name.Contains("42"))heli42Hit(); else
					if(hit.collider.name.Contains("43"))heli43Hit(); else
					if(hit.collider.name.Contains("44"))heli44Hit(); else
					if(hit.collider.name.Contains("51"))heli51Hit(); else
					if(hit.collider.name.Contains("52"))heli52Hit(); else
					if(hit.collider.name.Contains("53"))heli53Hit(); else
					if(hit.collider.name.Contains("54"))heli54Hit(); else
					if(hit.collider.name.Contains("55"))heli55Hit(); 
			
			// A rocket destroys any listed helicopter outright, ignoring gunheliPower. The 0.5 s
			// delay lets the rocket travel before the explosion appears at the stored hit point.
			if (SelWeapon==WEAPON_RL)
				if (hit.collider.name.Contains("11")||hit.collider.name.Contains("21") ||
				    hit.collider.name.Contains("22")||hit.collider.name.Contains("31") ||
				    hit.collider.name.Contains("32")||hit.collider.name.Contains("33") ||
				    hit.collider.name.Contains("41")||hit.collider.name.Contains("42") ||
				    hit.collider.name.Contains("43")||hit.collider.name.Contains("44") ||
				    hit.collider.name.Contains("51") || hit.collider.name.Contains("52") ||
				    hit.collider.name.Contains("53")||hit.collider.name.Contains("54") ||
				    hit.collider.name.Contains("55") )
				{
					yield return new WaitForSeconds(0.5f);
					explosion=	(GameObject)Instantiate(prefabExplosion, hit.point,transform.rotation);
					Destroy(explosion, 2);
					Destroy(prefebRL, 1);
					hit.collider.gameObject.SetActive(false);
					heliPower=10;
					if(PlayerPrefs.GetString("SoundOn")=="True")
						AudioSource.PlayClipAtPoint(Bomb,transform.position);
				}else
					
					if (hit.collider.tag=="Container")
				{
					yield return new WaitForSeconds(1f);
					// For containers the explosion waits a full second and is moved 10 units along
					// world z from the hit point.
					explosion=	(GameObject)Instantiate(prefabExplosion, hit.point+new Vector3(0,0,10),transform.rotation);
					Destroy(explosion, 2);
					Destroy(prefebRL, 1);
				}else
					
					if (hit.collider.tag=="Tower" || hit.collider.tag=="Terrain")
				{
					yield return new WaitForSeconds(0.5f);
					explosion=	(GameObject)Instantiate(prefabExplosion, hit.point,transform.rotation);
					Destroy(explosion, 2);
					Destroy(prefebRL, 1);
				}
		}
	}




	/// <summary>
	/// Both models are hidden first, so at most one is shown afterwards. The gun shows only once
	/// Time.time is past timeReload, and any id other than the two weapons leaves both hidden.
	/// </summary>
	public  void changeWeapon ()
	{
		SPlayerProperties.RL.SetActive (false);
		SPlayerProperties.GunMachine.SetActive (false);
		isRL=false;
		if (SelWeapon == WEAPON_RL) {
			isRL = true;
			SPlayerProperties.RL.SetActive (true);
		}
		if (SelWeapon == WEAPON_GUN && !(Time.time <= timeReload))
			SPlayerProperties.GunMachine.SetActive (true);
	}
	
	
	
	
	
	
	/// <summary>
	/// Starts the platform's large activity indicator, then yields once. Callers load the next
	/// scene immediately after starting this.
	/// </summary>
	public System.Collections.IEnumerator  Load (){
		Handheld.SetActivityIndicatorStyle( AndroidActivityIndicatorStyle.Large );
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}
	
	
	/// <summary>
	/// Gun hit for code "11", on counter 0. The explosion, disabling and sound happen only when the
	/// counter reaches exactly 0. A counter that starts at 0 or below only keeps falling and never
	/// triggers them.
	/// </summary>
	public void heli11Hit()
	{
		gunheliPower[0]--;
		if (gunheliPower[0]==0)	
		{
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
	
	
	/// <summary>
	/// Same as heli11Hit, for code "21" on counter index 1.
	/// </summary>
	public void heli21Hit()
	{
		gunheliPower[1]--;
		if (gunheliPower[1]==0)	
		{
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
	
	
	public void heli22Hit()
	{
		gunheliPower[2]--;
		if (gunheliPower[2]==0)	
		{
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
	
	/// <summary>
	/// Same as heli11Hit, for code "31" on counter index 3.
	/// </summary>
	public void heli31Hit()
	{
		gunheliPower[3]--;
		if (gunheliPower[3]==0)	
		{
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
	
	public void heli32Hit()
	{
		gunheliPower[4]--;
		if (gunheliPower[4]==0)	
		{
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
	
	public void heli33Hit()
	{
		gunheliPower[5]--;
		if (gunheliPower[5]==0)	
		{	
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
	
	/// <summary>
	/// Same as heli11Hit, for code "41" on counter index 6.
	/// </summary>
	public void heli41Hit()
	{
		gunheliPower[6]--;
		if (gunheliPower[6]==0)	
		{
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
	
	public void heli42Hit()
	{
		gunheliPower[7]--;
		if (gunheliPower[7]==0)	
		{
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
	
	
	public void heli43Hit()
	{
		gunheliPower[8]--;
		if (gunheliPower[8]==0)	
		{
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
	
	public void heli44Hit()
	{
		gunheliPower[9]--;
		if (gunheliPower[9]==0)	
		{
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
	
	
	/// <summary>
	/// Same as heli11Hit, for code "51" on counter index 10.
	/// </summary>
	public void heli51Hit()
	{
		gunheliPower[10]--;
		if (gunheliPower[10]==0)	
		{
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
	
	public void heli52Hit()
	{
		gunheliPower[11]--;
		if (gunheliPower[11]==0)	
		{
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
	
	public void heli53Hit()
	{
		gunheliPower[12]--;
		if (gunheliPower[12]==0)	
		{
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
	
	public void heli54Hit()
	{
		gunheliPower[13]--;
		if (gunheliPower[13]==0)	
		{
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
	
	/// <summary>
	/// Same as heli11Hit, for code "55" on the last index used, 14.
	/// </summary>
	public void heli55Hit()
	{
		gunheliPower[14]--;
		if (gunheliPower[14]==0)	
		{
			explosion=	(GameObject) Instantiate(prefabExplosion, hit.point,transform.rotation);
			Destroy(explosion, 2);
			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(Bomb,transform.position);
		}
	}
}
