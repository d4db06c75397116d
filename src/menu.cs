/*
 * Drives the main menu: the sound setting, the button handlers, and the exit and about dialogs.
 * Sound is stored in PlayerPrefs under SoundOn as the string True or False. setSound in Start
 * fills in a default, sound() flips the value, and Update turns MenuAudio on or off to match it
 * every frame. Each button plays a click only when SoundOn is True before acting. Escape closes
 * the about dialog if it is open, and otherwise opens the exit dialog.
 */
using UnityEngine;

public class menu : MonoBehaviour
{
	
    Texture bgQuit;
    Texture2D texBG;
    public GUIStyle texQuit;
    public GUIStyle texNo;
    public AudioClip buttonClick;
    public static bool isQuit;
	float SW, SH;
	Rect rectTryMe;
	bool istexTryMe;
    public GameObject MenuAudio;
    public GameObject ExitDialog;
    public GameObject aboutDialog;
    public UnityEngine.UI.Image soundImage;                                  //sound icon image 
    public Sprite soundOn;                                                   //flag icon
    public Sprite soundOff;                                                   //flag icon    

    /// <summary>
    /// Screen size is read at Awake, not when it is first drawn.
    /// </summary>
    void Awake()
    {
        SW = Screen.width;
        SH = Screen.height;
        // A square in the bottom-left corner whose side is 25.6 percent of screen height. At a
        // height of 1080, it is 276.48 pixels wide and starts at y 803.52.
        rectTryMe = new Rect(0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
        istexTryMe = true;
    }
    //---------------------------------------------------------------
    void Start()
	{
         setSound();
     
    }
    
    //---------------------------------------------------------------
    void OnEnable()
    {
      // Runs each time the menu object is enabled, so an ad is requested on every return to the
      // menu, not just once.
      AdManager.showAM();
      
    }
    //------------------------------------------------------------
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            if (!aboutDialog.activeSelf)
                ExitDialog.SetActive(true);
            else
                aboutDialog.SetActive(false);

        }

        // The value is checked for True and False separately, so any other value leaves MenuAudio
        // as it is.
        if (PlayerPrefs.GetString("SoundOn")=="True")
        {
            MenuAudio.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            MenuAudio.gameObject.SetActive(false);
        }



    }       
    //--------------------------------------------------------------------
    public void sound()                                                        // this is only called from within this script to toggle the music from on to off
    {
        // Any value other than True, including a missing one, turns sound on here.
        if (PlayerPrefs.GetString("SoundOn")=="True")
        {

            PlayerPrefs.SetString("SoundOn", "False");
            soundImage.sprite = soundOff;

        }
        else
        {

            PlayerPrefs.SetString("SoundOn", "True");
            soundImage.sprite = soundOn;

        }

    }
    
    public void setSound()
    {
        // GetString returns an empty string for a missing key, so a first run starts with sound
        // on. Any value other than True is rewritten as False, and the icon is synced either way.
        if (PlayerPrefs.GetString("SoundOn") == "True" || PlayerPrefs.GetString("SoundOn") == string.Empty)
        {

            PlayerPrefs.SetString("SoundOn", "True");
            soundImage.sprite = soundOn;

        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "False");
            soundImage.sprite = soundOff;

        }
    }


     public  void raceBtnScript()
    {
        if (PlayerPrefs.GetString("SoundOn")=="True")
        { GetComponent<AudioSource>().PlayOneShot (buttonClick,2F) ;}

          // Loads the scene at build index 1 right after the click is started.
          Application.LoadLevel(1);
         
    }

     public  void aboutBtnScript()
     {
         if (PlayerPrefs.GetString("SoundOn") == "True")
         { GetComponent<AudioSource>().PlayOneShot(buttonClick, 2F); }

         aboutDialog.SetActive(true);
     }
     public  void soundBtnScript()
     {
       sound();
      
     }
      public void rateBtnScript()
      {
          if (PlayerPrefs.GetString("SoundOn") == "True")
          {
              GetComponent<AudioSource>().PlayOneShot(buttonClick, 2F);
          }
          
          // Opens a store page externally, then asks AdManager to show an ad.
          Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenvivio.gunship.helicopter.shooting.air.attack");
          AdManager.showAM();
    }

    public  void yesBtnScript()
    {
        if (PlayerPrefs.GetString("SoundOn") == "True")
        { GetComponent<AudioSource>().PlayOneShot(buttonClick, 2F); }
        // Quit only takes effect in a built player; the editor ignores it.
        Application.Quit();
    }

     public  void noBtnScript()
    {
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2F);
        }
        
        // Hiding the dialog is all that is needed, because Escape opens it again.
        ExitDialog.SetActive(false);
    }
     public void moreBtnScript()
     {
         if (PlayerPrefs.GetString("SoundOn") == "True")
         {
             GetComponent<AudioSource>().PlayOneShot(buttonClick, 2F);
         }
         // Same pattern as the rate button: open an external store page, then request an ad.
         Application.OpenURL("https://play.google.com/store/apps/developer?id=Zenvivio");
         AdManager.showAM();

     }


}
