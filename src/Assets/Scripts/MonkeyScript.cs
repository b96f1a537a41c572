/*
 * Drives a 2D jetpack character. Arrow keys in FixedUpdate and on-screen touch buttons in OnGUI
 * spend fuel to push the rigidbody and emit particles. Trigger and collision callbacks raise
 * points, lives and the banana count, or set the dead and landed flags. Each frame, Update reads
 * those flags. On death it plays a crash sound, may show an interstitial, and after timed fades
 * moves the body to a per-scene spawn point and resets state. On landing it saves lives and points
 * and loads the next scene. FileHandling.FileIO carries lives and points between scenes, and they
 * are reset to 2 and 0 on quit.
 */
using UnityEngine;
using System;
public class MonkeyScript : MonoBehaviour {


    private int fruits;
	public AudioClip FruitCollectSound;
	public AudioClip baria;
	public AudioClip powerSound;
	private int point;
	/// <summary>
	/// Overwritten in Start from the stored "life" value; a death with life at 0 sends Update back
	/// to scene 0.
	/// </summary>
	private int life=2;
	/// <summary>
	/// One unit is spent per held arrow key per physics step and per touched button per repaint,
	/// and it is restored to 1000 on respawn; at 1000 the fuel bar is exactly full.
	/// </summary>
	private int fuel=1000;
	/// <summary>
	/// Countdown that starts once landed; when it drops below 0, about 1.5 s after touchdown,
	/// progress is saved and the next scene loads.
	/// </summary>
	private float timer = 1.5f;	
	private float barDisplay;
	/// <summary>
	/// Banana counts at which each scene spawns its aviObj entry and three bary entries; given1 to
	/// given8 serve scenes 1 to 8, given10 serves scene 9 and given9 serves scene 10.
	/// </summary>
	private int given1=1;
	private int given2=2;
	private int given3=3;	
	private int given4=3;	
	private int given5=3;	
	private int given6=3;	
	private int given7=2;
	private int given8=4;	
	private int given9=5;
	private int given10=3;
	/// <summary>
	/// Banana counts that spawn a lifeObj entry; lifeBananas3 is checked in scenes 3, 6 and 8,
	/// lifeBananas6 in scene 9 and lifeBananas5 in scene 10.
	/// </summary>
	private int lifeBananas3=2;	
	private int lifeBananas5=3;
	private int lifeBananas6=2;
    public Texture2D progressBarEmpty;
    public Texture2D progressBarFull;
	public Texture2D Home;
	public Texture2D Resume;
	public Texture2D points;
	public Texture2D mon;
	public Texture2D effect;
	/// <summary>
	/// Set by entering a "trig" trigger; an "objy" contact counts as a landing only while this is
	/// true, and respawn clears it.
	/// </summary>
	private bool landingArmed=false;
	private bool dead=false;
	private bool bari=false;
	private bool cari=false;
	/// <summary>
	/// Grows while landed and sets the landing fade alpha to landedTime/2.
	/// </summary>
	private float landedTime;
	private bool landed=false;
	private Animator anim;
	/// <summary>
	/// True only between a loaded-ad event and the next show or failure, so a Google interstitial
	/// is shown only when one is ready.
	/// </summary>
	private bool adReceived;
	public GameObject[] aviObj;
	private int banana=0;
	/// <summary>
	/// Seconds since death; the fade-in runs while this is under 1.5, and respawn begins once it
	/// passes 1.5.
	/// </summary>
	private float guiTimer=0.0f;
	/// <summary>
	/// Counts down from 1.8 s once respawn begins; below 0 the death state is fully reset.
	/// </summary>
	private float extraTimer=1.8f;
	/// <summary>
	/// once1 guards the life-item spawn, once2 the crash sound and ad, and once the reward spawn;
	/// respawn resets once and once2 but never once1, so a life item appears at most once per scene
	/// load.
	/// </summary>
	private bool once1=true;
	private bool once2=true;
	private bool once=true;
	private bool respawned=false;
	public AudioClip CrashSound;
	public GameObject[] lifeObj;
	private bool paused=false;
	public ParticleSystem jetpack,rjetpack,ljetpack;
	public GameObject [] bary;
	public Texture2D right,left,jumpi;
	/// <summary>
	/// Makes the fallback interstitial alternate between the AppLovin and Chartboost calls each
	/// time one is shown.
	/// </summary>
	private bool appLovinNext=true;


	/// <summary>
	/// Fruit adds 100 points, "life" adds a life, and "bana" adds 100 points plus one banana, which
	/// drives the spawns in Update; each of these objects is destroyed after it is counted. "trig"
	/// only arms landing.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider) {

		if(collider.gameObject.CompareTag("Fruit"))
		{
			point+=100;
			Destroy(collider.gameObject);
			AudioSource.PlayClipAtPoint(FruitCollectSound,transform.position);
		}
		if(collider.gameObject.CompareTag("life"))
		{
			life+=1;
			Destroy(collider.gameObject);
			AudioSource.PlayClipAtPoint(FruitCollectSound,transform.position);
		}
		if(collider.gameObject.CompareTag("trig"))
		{
			landingArmed=true;	
		}
		if(collider.gameObject.CompareTag("bana"))
		{
			point+=100;
			banana+=1;
            Destroy(collider.gameObject);
			AudioSource.PlayClipAtPoint(FruitCollectSound,transform.position);
		
		}
	}
	/// <summary>
	/// "boundry", "objx" and "Hurdles" contacts kill outright. An "objy" contact lands only at a
	/// relative speed of 2 or less after a "trig" was entered. For example, a touchdown at 1.5
	/// after the trigger lands, while the same touchdown without it, or any touchdown at 2.5,
	/// kills.
	/// </summary>
	void OnCollisionEnter2D(Collision2D collision)
	{
		if(collision.gameObject.CompareTag("boundry"))
		{
			dead=true;
		}
		if(collision.gameObject.CompareTag("objx"))
		{
			dead=true;
		}
		if(collision.gameObject.CompareTag("objy"))
		{
			if(collision.relativeVelocity.magnitude > 2)
			{			
				dead=true;			
			}
			else if(landingArmed)
			{
				AudioSource.PlayClipAtPoint(baria,transform.position);
				landed=true;
			}
			else
			{
				dead=true;  	
			}
		}
		if(collision.gameObject.CompareTag("Hurdles"))
		{
			dead=true;
		}
	}

	/// <summary>
	/// The ad events are static, so OnDisable unsubscribes to stop a disabled or destroyed script
	/// from still receiving them.
	/// </summary>
	void OnEnable()
	{	
		GoogleMobileAdsPlugin.InterstitialReceivedAd += HandleReceivedAd;
		GoogleMobileAdsPlugin.InterstitialFailedToReceiveAd += HandleFailedToReceiveAd;
        AppLovin.InitializeSdk(); 

    }
	
	void OnDisable()
	{
		GoogleMobileAdsPlugin.InterstitialReceivedAd -= HandleReceivedAd;
		GoogleMobileAdsPlugin.InterstitialFailedToReceiveAd -= HandleFailedToReceiveAd;
	}

	
	
	public void HandleReceivedAd()
	{
		print ("HandleReceivedAd event received");
	adReceived=true;
	}
	
	public void HandleFailedToReceiveAd(string message)
	{
		adReceived=false;
	}
	
	// Use this for initialization
	void Start () {
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Level" + Application.loadedLevel);
		}
		anim = GetComponent<Animator> ();
		// Continuous emission is turned off, so the jets show particles only through the Emit
		// calls made while thrusting.
		jetpack.emissionRate = 0;
		rjetpack.emissionRate = 0;
		ljetpack.emissionRate = 0;
		// Values written by the previous scene's landing, or reset on quit, replace the field
		// initialisers.
		life = FileHandling.FileIO.GetInt("life");
		point = FileHandling.FileIO.GetInt("points");
		Debug.Log ("onStart Life=1");
        // The interstitial is requested at scene start so it may be loaded before a death or back
        // press wants it; HandleReceivedAd then marks it ready.
        GoogleMobileAdsPlugin.CreateInterstitial("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
        GoogleMobileAdsPlugin.RequestInterstitial(true);
		
	}
	void OnApplicationQuit()
	{

		// Resets stored progress so the next session starts with 2 lives and 0 points instead of
		// the last scene's values.
		FileHandling.FileIO.SetInt("life",2);
		FileHandling.FileIO.SetInt("points",0);
		FileHandling.FileIO.Flush();

	}

    void Update()
    {
        // The back key sets paused, which OnGUI turns into frozen time and muted audio. It also
        // shows an interstitial: the loaded Google ad when one life is left, otherwise the
        // alternating fallback.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			paused=true;
			if(life ==1 && adReceived)
			{
				Debug.Log("Life 1 in back");
				GoogleMobileAdsPlugin.ShowInterstitial(); 
				adReceived=false;
			}
			else
			{
				Debug.Log("Life not 1 in back");
				if(appLovinNext)
				{
					AppLovin.ShowInterstitial();
					appLovinNext=false;
				}
				else
				{
					Chartboost.CBBinding.showInterstitial("Default");
					appLovinNext=true;
				}
			}
		}
		if(dead)
		{
			// once2 keeps the crash sound and ad to the first frame of this death; it is set again
			// when respawn completes.
			if(once2)
			{
				AudioSource.PlayClipAtPoint(CrashSound,transform.position);
				once2=false;
				Debug.Log("In Dead Once");
				if(life ==1)
				{
					Debug.Log("Life 1 in dead once");
					if(adReceived)
					{
						GoogleMobileAdsPlugin.ShowInterstitial(); 
						adReceived=false;
					}
					else if(appLovinNext)
					{
						AppLovin.ShowInterstitial();
						appLovinNext=false;
					}
					else
					{
						Chartboost.CBBinding.showInterstitial("Default");
						appLovinNext=true;
					}
				}
			}
			anim.SetBool("left",false);
			anim.SetBool("right",false);
			anim.SetBool("die",true);
		}

	// In each scene, once the banana count equals that scene's threshold, one aviObj entry and
	// three bary entries are instantiated, and once blocks repeats until the next respawn. For
	// example, scene 4 uses aviObj[3] and bary[9] to bary[11].
	if(Application.loadedLevel==1 && banana==given1 && once)
	{
		GameObject varb=(GameObject)Instantiate(aviObj[0]);
		GameObject bar1=(GameObject)Instantiate(bary[0]);
		GameObject bar2=(GameObject)Instantiate(bary[1]);
		GameObject bar3=(GameObject)Instantiate(bary[2]);
		once=false;
	
	}
	if(Application.loadedLevel==2 && banana==given2 && once)
	{
		GameObject varb=(GameObject)Instantiate(aviObj[1]);
		GameObject bar4=(GameObject)Instantiate(bary[3]);
		GameObject bar5=(GameObject)Instantiate(bary[4]);
		GameObject bar6=(GameObject)Instantiate(bary[5]);
		once=false;
	}
	// Scenes 3, 6, 8, 9 and 10 also spawn one life item when the banana count reaches a lower
	// threshold, guarded by once1.
	if(Application.loadedLevel==3)
	{
		if(banana==lifeBananas3 && once1)
		{
			GameObject varc=(GameObject)Instantiate(lifeObj[0]);
			once1=false;
		}
		if(banana==given3 && once)
		{
			GameObject varb=(GameObject)Instantiate(aviObj[2]);
			GameObject bar7=(GameObject)Instantiate(bary[6]);
			GameObject bar8=(GameObject)Instantiate(bary[7]);
			GameObject bar9=(GameObject)Instantiate(bary[8]);		
			once=false;		
		}
	}
	if(Application.loadedLevel==4 && banana==given4&& once)
	{
		GameObject varb=(GameObject)Instantiate(aviObj[3]);
		GameObject bar10=(GameObject)Instantiate(bary[9]);
		GameObject bar11=(GameObject)Instantiate(bary[10]);
		GameObject bar12=(GameObject)Instantiate(bary[11]);		
		once=false;
	}
	if(Application.loadedLevel==5 && banana==given5&& once)
	{
		GameObject varb=(GameObject)Instantiate(aviObj[4]);
		GameObject bar13=(GameObject)Instantiate(bary[12]);
		GameObject bar14=(GameObject)Instantiate(bary[13]);
		GameObject bar15=(GameObject)Instantiate(bary[14]);		
		once=false;
	}
	if(Application.loadedLevel==6)
	{
			if(banana==lifeBananas3 && once1)
			{
				GameObject varc=(GameObject)Instantiate(lifeObj[1]);
				once1=false;
			}
			if(banana==given6 && once)
			{
					GameObject varb=(GameObject)Instantiate(aviObj[5]);
					GameObject bar16=(GameObject)Instantiate(bary[15]);
					GameObject bar17=(GameObject)Instantiate(bary[16]);
					GameObject bar18=(GameObject)Instantiate(bary[17]);								
					once=false;		
			}
	}
	if(Application.loadedLevel==7 && banana==given7&& once)
	{
		GameObject varb=(GameObject)Instantiate(aviObj[6]);
		GameObject bar19=(GameObject)Instantiate(bary[18]);
		GameObject bar20=(GameObject)Instantiate(bary[19]);
		GameObject bar21=(GameObject)Instantiate(bary[20]);
		once=false;		
	}
	if(Application.loadedLevel==8)
	{
			if(banana==lifeBananas3 && once1)
			{
				GameObject varc=(GameObject)Instantiate(lifeObj[2]);
				once1=false;
			}
			if(banana==given8 && once)
			{
				GameObject varb=(GameObject)Instantiate(aviObj[7]);
				GameObject bar22=(GameObject)Instantiate(bary[21]);
				GameObject bar23=(GameObject)Instantiate(bary[22]);
				GameObject bar24=(GameObject)Instantiate(bary[23]);
				once=false;		
			}
	}
	// Scene 9 uses aviObj[9], bary[27..29] and lifeObj[4], so the inspector arrays need at least
	// 10, 30 and 5 entries.
	if(Application.loadedLevel==9 )
	{

				if(banana==lifeBananas6 && once1)
				{
					GameObject varc=(GameObject)Instantiate(lifeObj[4]);
			
					once1=false;
				}
				if(banana==given10 && once)
				{
					GameObject varb=(GameObject)Instantiate(aviObj[9]);
					GameObject bar28=(GameObject)Instantiate(bary[27]);
					GameObject bar29=(GameObject)Instantiate(bary[28]);
					GameObject bar30=(GameObject)Instantiate(bary[29]);
					once=false;		
				}	


	} 
	if(Application.loadedLevel==10)
		{
				if(banana==lifeBananas5 && once1)
			{
					GameObject varc=(GameObject)Instantiate(lifeObj[3]);			
					once1=false;
		}
				if(banana==given9 && once)
		{
					GameObject varb=(GameObject)Instantiate(aviObj[8]);
					GameObject bar25=(GameObject)Instantiate(bary[24]);
					GameObject bar26=(GameObject)Instantiate(bary[25]);
					GameObject bar27=(GameObject)Instantiate(bary[26]);
					once=false;		
		}

	}



			// With no lives left, death returns to scene 0. Otherwise, once 1.5 s of fade has
			// passed, the die animation stops and the body is held at the scene's spawn point.
			// After extraTimer runs out 1.8 s later, a life is taken and everything resets. So a
			// death with 2 lives takes about 3.3 s and leaves 1.
			if(dead)
			{

						if(life ==0)
						{	Application.LoadLevel(0);
						}
						else
						{
							guiTimer+=Time.deltaTime;
							if(guiTimer> 1.5)
							{
								anim.SetBool("die",false);
								anim.SetBool("left",true);
								respawned=true;
							extraTimer-=Time.deltaTime;
								if(Application.loadedLevel==1 )
								{
				
								// The spawn position is written on every frame of the respawn
								// window, which holds the body in place until extraTimer expires.
								rigidbody2D.isKinematic=true;
									transform.position= new Vector2(-4.03106f,3.79f);
								rigidbody2D.isKinematic=false;
                             }
								if(Application.loadedLevel==2 )
								{
				
								rigidbody2D.isKinematic=true;
									transform.position= new Vector2(-6.24f,3.19f);
								rigidbody2D.isKinematic=false;
                             }
								if(Application.loadedLevel==3 )
								{
				
								rigidbody2D.isKinematic=true;
									transform.position= new Vector2(-6.24f,3.19f);
								rigidbody2D.isKinematic=false;
                             }
								if(Application.loadedLevel==4 )
								{
				
								rigidbody2D.isKinematic=true;
									transform.position= new Vector2(-6.24f,3.19f);
								rigidbody2D.isKinematic=false;
                             }
								if(Application.loadedLevel==5 )
								{
				
								rigidbody2D.isKinematic=true;
									transform.position= new Vector2(-6.24f,3.19f);
								rigidbody2D.isKinematic=false;
                             }
								if(Application.loadedLevel==6 )
								{
				
								rigidbody2D.isKinematic=true;
									transform.position= new Vector2(6.13f,3.19f);
								rigidbody2D.isKinematic=false;
                             }
								if(Application.loadedLevel==7 )
								{
				
								rigidbody2D.isKinematic=true;
									transform.position= new Vector2(0.12f,4.11f);
								rigidbody2D.isKinematic=false;
                             }
								if(Application.loadedLevel==8 )
								{
				
								rigidbody2D.isKinematic=true;
									transform.position= new Vector2(0.12f,4.11f);
								rigidbody2D.isKinematic=false;
                             }
								if(Application.loadedLevel==9 )
								{
				
								rigidbody2D.isKinematic=true;
									transform.position= new Vector2(-7.05f,3.84f);
								rigidbody2D.isKinematic=false;
                             }
								if(Application.loadedLevel==10 )
								{
				
								rigidbody2D.isKinematic=true;
									transform.position= new Vector2(-7.05f,3.84f);
								rigidbody2D.isKinematic=false;
                             }
								// The life is taken here rather than at the crash, so the counter
								// drops only when the character reappears with full fuel.
								if(extraTimer<0)
								{
							fuel=1000;
							life-=1;
							dead=false;
							landingArmed=false;
							once=true;
							landed=false;
							guiTimer=0;
							extraTimer=1.8f;
							respawned=false;
							once2=true;
								}
							}
						}
				}
		// When timer expires, lives and points are saved for the next scene's Start, then the next
		// build index loads.
		if(landed)
			{
				timer-=Time.deltaTime;
				landedTime+=Time.deltaTime;
			if(timer<0)
			{
				FileHandling.FileIO.SetInt("life",life);
				FileHandling.FileIO.SetInt("points",point);
				FileHandling.FileIO.Flush();
				Application.LoadLevel(Application.loadedLevel+1);
			}
		}
	}
	/// <summary>
	/// Each held arrow key spends one fuel per physics step and pushes the body by 3 sideways or 5
	/// upward. The alive and fuel check runs once per step, before any key is handled.
	/// </summary>
	void FixedUpdate()
	{
		if(!dead && fuel>0)
		{
					if(Input.GetKey(KeyCode.LeftArrow))
					{
                   fuel-=1;
                   // The power sound plays when the fuel left is a multiple of 50 for left, 25 for
                   // right and 10 for up; for example, 950, 975 and 990.
                   if(fuel%50==0 && fuel%25==0)
				   {
				   AudioSource.PlayClipAtPoint(powerSound,transform.position);
				   }
						rigidbody2D.AddForce(new Vector2(-3,0));
						// A left push emits from the right jet, and a right push from the left
						// jet.
						rjetpack.Emit(3);	
						anim.SetBool("right",false);
						anim.SetBool("left",true);
					}
					if(Input.GetKey(KeyCode.RightArrow))
					{
						fuel-=1;
						if(fuel%25==0)
						{
								AudioSource.PlayClipAtPoint(powerSound,transform.position);
						}						
						rigidbody2D.AddForce(new Vector2(3,0));
						 ljetpack.Emit(3);		
						anim.SetBool("left",false);
						anim.SetBool("right",true);
					}
					if(Input.GetKey(KeyCode.UpArrow))
					{
						fuel-=1;
						if(fuel%10==0)
						{
								AudioSource.PlayClipAtPoint(powerSound,transform.position);
						}
						
						rigidbody2D.AddForce(new Vector2(0,5));
						jetpack.Emit(3);		
						anim.SetBool("left",false);
						anim.SetBool("right",false);
					}
				}
	}
	/// <summary>
	/// Draws the HUD, the full-screen fades, the pause menu and, while alive, the touch controls. A
	/// GUI.color set here carries into every later draw in the same call.
	/// </summary>
	void OnGUI()
	{
		GUIStyle myStyle = new GUIStyle();							
		// The font is 5% of screen height; for example, 1080 pixels gives size 54.
		myStyle.fontSize= Convert.ToInt32( Screen.height*0.05);							
		myStyle.fontStyle = FontStyle.Bold;
		myStyle.normal.textColor = Color.black;
		
		Rect lifeIconRect = new Rect (Screen.width*0.02f, Screen.height*0.02f, Screen.width*0.05f, Screen.height*0.05f);

		Rect lifeLabelRect = new Rect (Screen.width*0.08f, Screen.height*0.02f, Screen.width*0.05f, Screen.height*0.05f);
		GUI.DrawTexture (lifeIconRect , mon);
		GUI.Label (lifeLabelRect, life.ToString(),myStyle);

		GUI.color = new Color(1, 1, 1,0.5f);
		
		Rect fuelBarRect = new Rect (Screen.width*0.78f, Screen.height*0.02f, Screen.width*0.2f, Screen.height*0.06f);
		// The fill width is 0.0002*fuel of the screen width, so 1000 fuel fills the whole 0.2-wide
		// bar and 500 fills half.
		Rect fuelFillRect = new Rect (Screen.width*0.78f, Screen.height*0.02f, Screen.width*0.0002f*fuel, Screen.height*0.06f); 
		GUI.DrawTexture (fuelBarRect, progressBarEmpty);
		GUI.DrawTexture (fuelFillRect, progressBarFull);

		Rect pointRect= new Rect (Screen.width*0.6f, Screen.height*0.018f, Screen.width*0.05f, Screen.height*0.05f);
		GUI.Label (pointRect, "Points:"+point.ToString(),myStyle);

		
		if(dead)
		{
			// The effect texture fades in as guiTimer/2, up to 0.75 at 1.5 s. After respawn it
			// fades out as extraTimer/2, from 0.9 down to 0.
			if(guiTimer < 1.5)
			{
				Color fade=GUI.color;
				fade.a=guiTimer/2;
				GUI.color=fade;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),effect);
			}
			if(extraTimer > 0 && respawned)
			{
				Color fade=GUI.color;
				fade.a=extraTimer/2;
				GUI.color=fade;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),effect);
			}

		}
		if(landed)
		{
			Color fade=GUI.color;
			// By the time the next scene loads, about 1.5 s after landing, the fade reaches about
			// 0.75 alpha.
			fade.a=landedTime/2;
			GUI.color=fade;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),effect);
		}

					// A timeScale of 0 stops FixedUpdate and the deltaTime-driven timers. Both
					// buttons restore time and audio, and Home does so before loading scene 0
					// because timeScale survives a scene load.
					if(paused)
					{	
						AudioListener.pause=true;
						AudioListener.volume=0;
						Time.timeScale=0;
					GUI.Box(new Rect(Screen.width*0.35f,Screen.height*0.4f,Screen.width*0.3f,Screen.height*0.28f),string.Empty);
						GUI.backgroundColor =Color.clear;
						GUI.color = new Color(1, 1, 1,1);

						if(GUI.Button(new Rect(Screen.width*0.36f,Screen.height*0.48f,Screen.width*0.12f,Screen.height*0.12f),Resume))
						{
							AudioListener.pause=false;
							AudioListener.volume=1;
							Time.timeScale=1;
							paused=false;
						}
						if(GUI.Button(new Rect(Screen.width*0.52f,Screen.height*0.48f,Screen.width*0.12f,Screen.height*0.12f),Home))
						{
							AudioListener.pause=false;
							AudioListener.volume=1;
							Time.timeScale=1;
							Application.LoadLevel(0);
							paused=false;
						}
					}


		
if(!dead)
{
		controllers();
}
	}
	
	/// <summary>
	/// The RepeatButtons are only drawn. Input comes from scanning Input.touches during the Repaint
	/// event, so each touch inside a button spends one fuel and plays the power sound on every
	/// repaint.
	/// </summary>
	private void controllers()
	{

		GUI.backgroundColor =Color.clear;
		GUI.color = new Color(1, 1, 1,0.5f);
		Rect buttonRight = new Rect (Screen.width*0.13f, Screen.height*0.7f, Screen.width*0.13f, Screen.height*0.35f);
		GUI.RepeatButton (buttonRight, right);
		Rect buttonLeft = new Rect (Screen.width*0f, Screen.height*0.7f, Screen.width*0.13f, Screen.height*0.35f);
		GUI.RepeatButton (buttonLeft, left);
		Rect buttonJump = new Rect (Screen.width*0.85f, Screen.height*0.7f, Screen.width*0.13f, Screen.height*0.35f);
		GUI.RepeatButton (buttonJump, jumpi);
		if(!dead && fuel>0 && Event.current.type==EventType.Repaint)
		{
				foreach(Touch touch in Input.touches)
				{ 
					Vector2 touchPoint=touch.position;
					// Touch positions count y from the bottom while GUI rects count it from the
					// top, so y is flipped before the hit test.
					touchPoint.y = (Screen.height - touchPoint.y);
					
					if(buttonRight.Contains(touchPoint))
					{
						fuel-=1;
						AudioSource.PlayClipAtPoint(powerSound,transform.position);
						rigidbody2D.AddForce(new Vector2(3,0));
						ljetpack.Emit(3);		
						anim.SetBool("left",false);
						anim.SetBool("right",true);
					}
					if(buttonLeft.Contains(touchPoint))
					{
						fuel-=1;
						AudioSource.PlayClipAtPoint(powerSound,transform.position);
						rigidbody2D.AddForce(new Vector2(-3,0));
						rjetpack.Emit(3);		
						anim.SetBool("right",false);
						anim.SetBool("left",true);

					}
					if(buttonJump.Contains(touchPoint))
					{
						fuel-=1;
						AudioSource.PlayClipAtPoint(powerSound,transform.position);
						
						rigidbody2D.AddForce(new Vector2(0,5));
						jetpack.Emit(3);		
						anim.SetBool("left",false);
						anim.SetBool("right",false);
					}
				}
			
		}


	}

}
