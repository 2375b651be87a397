/*
 * Runs a text-and-audio story: at start-up it loads a language-specific text resource split into
 * lines, and story segments run as coroutines started by name string, so every segment name must
 * match a coroutine method of this class. Segments write looked-up lines to the on-screen log,
 * play clips from Resources through two alternating voice sources plus loop, background and idle
 * sources, and offer up to four choice buttons whose segment names are kept in the option fields.
 * A choice echoes its label into the log and starts the stored segment one second later. Overlay
 * panels (transcript, task list and several minigame panels) are opened by Show methods that set
 * isPlaying/isChosing flags; ShowTL and Update read those flags, and CloseTOTL closes one overlay
 * at a time. Update applies volume fades using shared timers and target volumes that the
 * DelayedStop coroutines set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System;
using EasyMobile;
public partial class SoundManager : MonoBehaviour {

    [HideInInspector]
    public string saveGameText;
    /// <summary>
    /// Holds whichever language's text resource LoadText last loaded; text is built from it.
    /// </summary>
    TextAsset engtext;

    /// <summary>
    /// Set only by SelectAS, so PlayAudio must run at least once before isMainPlaying reads it.
    /// </summary>
    AudioSource AS; //intermediary for playing audioclips depending on state
    public string PuzzleToSkip;
    /// <summary>
    /// Target volume for Loop; Update lerps from 1 toward it by tLoop, so a new target only takes
    /// effect once tLoop is reset to 0.
    /// </summary>
    private float desiredloopvolume = 1;
    private float desiredBGvolume = 1;
    /// <summary>
    /// tLoop gains 2×deltaTime per frame and reaches 1 after 0.5 s; tBG gains deltaTime/1.5 and
    /// reaches 1 after 1.5 s; tFadeOut gains deltaTime/4 and reaches 1 after 4 s.
    /// </summary>
    private float tLoop = 0;
    private float tBG = 0;
    private float tFadeOut = 0;
    float sot;
    /// <summary>
    /// One entry per line of the text resource; lines are found by substring match on a bracketed
    /// tag.
    /// </summary>
    private string[] text;
    /// <summary>
    /// Segment names to start when the matching button is chosen; optionretry is stored by
    /// ShowRetryButton.
    /// </summary>
    private string option1, option2, option3, option4, optionretry;
    /// <summary>
    /// Button labels as read from the text file, echoed into the log when chosen.
    /// </summary>
    private string toption1, toption2, toption3, toption4;
    /// <summary>
    /// canClick lets only one choice through per button set; each Show*Buttons call sets it again.
    /// </summary>
    private bool scrolling = false, canClick = false;
    private string idleSegment;
    private int flickerCount;

    [Header("Hunting Game")]
    public GameObject HuntingMainPanel;
    public GameObject DirPanel;
    public GameObject StepsPanel;
    int HUNTING_CYCLE = 0;
    public string[] cycle_dir;
    public string[] cycle_dir_check;
    public int[] cycle_steps;
    public int[] cycle_steps_check;
    public bool continueSearch = false;
    public bool isComingBack = false;
    public int WrongWayCount = 0;
    /// <summary>
    /// ShowHuntingGameDir and ShowHuntingGameSteps each set one of these two flags and clear the
    /// other; ShowTL checks directions first.
    /// </summary>
    public bool isChosingDirections = false;
    public bool isChosingSteps = false;
    public bool isCorrect = false;

    [Space]
    [Header("Shooting Stag")]
    public GameObject ShootingStagPanel;
    /// <summary>
    /// Set true by its Show method; while true, ShowTL reopens this panel instead of the task list,
    /// and the Update check keeps the tasks button animating.
    /// </summary>
    bool isPlayingShootingStag = false;

    [Space]
    [Header("Open Beans")]
    public GameObject OpenBeansPanel;
    bool isPlayingOpenBeans = false;

    [Space]
    [Header("MelodyCrypto")]
    public GameObject MelodyCryptoPanel;
    bool isPlayingMelodyCrypto = false;

    [Space]
    [Header("ClearChimney2")]
    public GameObject ClearChimney2Panel;
    bool isPlayingClearChimney2 = false;

    [Space]
    [Header("BuildJavelin")]
    public GameObject BuildJavelinPanel;
    bool isPlayingBuildJavelin = false;

    [Space]
    [Header("FindWater")]
    public GameObject FindWaterPanel;
    bool isPlayingFindWater = false;

    [Space]
    [Header("ClearChimney")]
    public GameObject ClearChimneyPanel;
    bool isPlayingClearChimney = false;

    [Space]
    [Header("BuildBow")]
    public GameObject BuildBowPanel;
    bool isPlayingBuildBow = false;

    [Space]
    [Header("NorthStar")]
    public GameObject NorthStarPanel;
    bool isPlayingNorthStar = false;


    [Space]
    [Header("Survey")]
    public GameObject Survey;
    
    [Space]
    [Header("Buttons")]
    public GameObject Button1; //onscreen buttons you can click
    public GameObject Button2;
    public GameObject Button3;
    public GameObject Button4;
    /// <summary>
    /// Hidden by every TurnOffButtons call, whatever argument is passed.
    /// </summary>
    public GameObject RetryButton;

    [Space]
    [Header("Audio Sources")]
    public AudioSource Main; //secondary audiomixergroups
    public AudioSource Alt;
    /// <summary>
    /// Faded out by DelayedStopLoop through desiredloopvolume and tLoop.
    /// </summary>
    public AudioSource Loop;
    public AudioSource BG; //bg music
    public AudioSource Idle; //audio to play if user idles too long

    [Space]

    public Text TextOutput; //text to show on creen
    public Text BigTextOutput;
    public ScrollRect TextOutputScrollRect;
    public GameObject PausePanel;
    public GameObject TOPanel;
    public GameObject TasksPanel;
    public GameObject PauseButton;
    public GameObject BackButton;
    public GameObject TasksButton;
    public GameObject TOButton;
    public GameObject SkipButton;
    public Gradient SpeedOptionGradient;
    public Slider SpeedOptionSlider;
    public Image SpeedOptionSliderFill;
    /// <summary>
    /// Typed coroutine name that SelectSegment starts directly.
    /// </summary>
    public InputField SelectSegmentInputField;                  //name of segment to play
    public GameObject TaskButtonPrefab;
    public Transform TaskListButtonParent;
    public GameObject[] TestButtons;

    /// <summary>
    /// Once true, Update fades MainCanvas to alpha 0 over 4 seconds; nothing in this class sets it
    /// back.
    /// </summary>
    bool mainfadeout = false;

    private void Awake()
    {
        // Sets up the notification manager with privacy consent given and the badge cleared to 0,
        // without asking the user for permission at this point.
        UTNotifications.Manager.Instance.Initialize(userPrivacyConsent: true, badge: 0, askPermission: false);

        // Keeps the screen on while long audio plays without touch input.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Loading in Awake makes the lines available before Start or any segment calls
        // GetTextFromFile.
        LoadText();
    }

    public void LoadText()
    {                                               //convert textasset to string array
        // The resource name is the stored language plus "-main", e.g. "english-main" when no
        // language is saved; if no such resource exists, engtext is null and the Split below
        // throws.
        engtext = Resources.Load(PlayerPrefs.GetString("language", "english") + "-main") as TextAsset;
        // Splitting only on '\n' leaves a trailing '\r' on each line of a CRLF file, and that
        // character stays in the returned text.
        text = engtext.text.Split('\n');
    }
    void Start()
    {
        Application.targetFrameRate=60;
        // Passing 0 hides all four choice buttons and the retry button.
        TurnOffButtons(0);
        // Matches the slider fill to the gradient's end colour.
        SpeedOptionSliderFill.color = SpeedOptionGradient.Evaluate(1);
        // Only logs a time: 1:15 today when the clock is before 1:10, otherwise 1:15 tomorrow.
        if (DateTime.Now < new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 10, 0))
        {
            Debug.Log(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 15, 0));
        }
        else
        {
            Debug.Log(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 15, 0).AddDays(1));
        }
        // Time.timeScale carries across scene loads, so a scene entered from the pause state
        // (timeScale 0) would otherwise stay frozen.
        Time.timeScale = 1;
    }

    void Update()
    {
        // Escape is ignored while the pause panel is showing; otherwise PauseUnpause first closes
        // an open overlay and pauses only when none was open.
        if(Input.GetKeyDown(KeyCode.Escape)&&!PausePanel.active)
        PauseUnpause();
        if (mainfadeout)
        {
            // The canvas is looked up by name each frame; once tFadeOut passes 1, Lerp clamps and
            // the alpha stays at 0.
            CanvasGroup MainCG = GameObject.Find("MainCanvas").GetComponent<CanvasGroup>();
            tFadeOut += Time.deltaTime/4f;
            MainCG.alpha = Mathf.Lerp(1, 0, tFadeOut);
        }
        // The timers grow without bound, but Lerp clamps t to 1, so each volume rests at its
        // target until a DelayedStop coroutine resets the timer to 0.
        tLoop+=Time.deltaTime*2;
        tBG+=Time.deltaTime/1.5f;
        TextOutputScrollRect.normalizedPosition = new Vector2(0, 0);//keep output at bottom
        // The fade always starts from 1, not from the current volume: after tLoop is reset with a
        // target of 0, the volume is 0.5 at 0.25 s and 0 at 0.5 s.
        Loop.volume = Mathf.Lerp(1,desiredloopvolume,tLoop);
        BG.volume = Mathf.Lerp(1,desiredBGvolume,tBG);

        // With exactly one task button and no minigame flag set, the button's animation is stopped
        // and its alpha set to 1, so it doesn't keep whatever transparency the animation had
        // reached.
        if (TaskListButtonParent.childCount==1 && !isChosingSteps && !isChosingDirections && !isPlayingShootingStag && !isPlayingOpenBeans && !isPlayingMelodyCrypto && !isPlayingClearChimney2
            && !isPlayingBuildJavelin && !isPlayingFindWater && !isPlayingBuildBow && !isPlayingClearChimney && !isPlayingNorthStar)
        {
            TasksButton.GetComponent<Animation>().enabled = false;
            Color buttonColor = TasksButton.GetComponent<Image>().color;
            buttonColor.a = 1f;
            TasksButton.GetComponent<Image>().color = buttonColor;
        }
        else if(TaskListButtonParent.childCount>1 || isChosingSteps || isChosingDirections || isPlayingShootingStag || isPlayingOpenBeans || isPlayingMelodyCrypto || isPlayingClearChimney2
            || isPlayingBuildJavelin || isPlayingFindWater || !isPlayingBuildBow || !isPlayingClearChimney || !isPlayingNorthStar)
        {
            TasksButton.GetComponent<Animation>().enabled = true;
        }

    }
    void FixedUpdate()
    {
        // Keeps the enlarged transcript in step with new output while it is open, at the
        // fixed-update rate.
        if(TOPanel.active)
            BigTextOutput.text = TextOutput.text;
    }
    void OnApplicationQuit()
    {
    }
    public void ResetGame()
    {
        // The timer is cleared before the prefs are wiped and scene 2 is loaded.
        GetComponent<TimeCounter>().timer = 0;
        string lang = PlayerPrefs.GetString("language");
        // Deletes every saved key; the language is read first and written back so LoadText in the
        // new scene loads the same language.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("language", lang);
        SceneManager.LoadScene(2);
    }
    public void SelectSegment()                                                   //player types name of segment, start it
    {
        // Also stops any DelayedStop fade, leaving desiredloopvolume or desiredBGvolume wherever
        // it was.
        StopAllCoroutines();
        Main.Stop(); Alt.Stop(); Loop.Stop(); Idle.Stop();
        ClearTaskList();
        StartCoroutine(SelectSegmentInputField.text);
    }
    public void ClearTaskList()
    {
        // The panel is switched on at zero alpha because FindGameObjectsWithTag only finds active
        // objects; buttons under an inactive panel would be missed.
        TasksPanel.GetComponent<CanvasGroup>().alpha = 0;
        TasksPanel.SetActive(true);
        GameObject[] taskButtons = GameObject.FindGameObjectsWithTag("TaskListOption");
        foreach (GameObject taskButton in taskButtons)
        {
            // Destroy takes effect at the end of the frame, so TaskListButtonParent.childCount
            // still counts these buttons until then.
            Destroy(taskButton);
        }
        // Closes the first active overlay (the transcript if open, else the task panel just
        // opened); alpha is restored for the next time the panel is shown.
        CloseTOTL();
        TasksPanel.GetComponent<CanvasGroup>().alpha = 1;
    }
    /// <summary>
    /// Same removal without opening the panel, so it only finds buttons whose panel is already
    /// active.
    /// </summary>
    public void ClearTaskListWOC()
    {
        GameObject[] taskButtons = GameObject.FindGameObjectsWithTag("TaskListOption");
        foreach (GameObject taskButton in taskButtons)
        {
            Destroy(taskButton);
        }
    }

    public void StartSegment(string SegmentName)
    {
        // Starts the coroutine before closing the overlay, so the segment's first step runs while
        // the panel is still shown.
        StartCoroutine(SegmentName);
        CloseTOTL();
    }
    /// <summary>
    /// The lambda captures segment, so each button starts its own coroutine through StartSegment
    /// and also closes the overlay; the WOC variant below starts it without closing anything.
    /// </summary>
    public void TaskListOption(string text, string segment)                 //add a task button
    {
        GameObject button = Instantiate(TaskButtonPrefab, TaskListButtonParent);
        button.GetComponentInChildren<Text>().text = text;
        button.GetComponent<Button>().onClick.AddListener(() => StartSegment(segment));
    }
    public void TaskListOptionWOC(string text, string segment)
    {
        GameObject button = Instantiate(TaskButtonPrefab, TaskListButtonParent);
        button.GetComponentInChildren<Text>().text = text;
        button.GetComponent<Button>().onClick.AddListener(() => StartCoroutine(segment));
    }
    
    /// <summary>
    /// ToWait holds a DateTime.ToBinary value stored as text; a missing key or a moment already
    /// past starts "Connect", a future one starts "ConnectBeforePush". Text that isn't a number
    /// makes Convert.ToInt64 throw.
    /// </summary>
    public void StartGame()                                     //get check time from PlayerPrefs, update based on spent time
    {
        if (PlayerPrefs.HasKey("ToWait"))
        {
            DateTime resumeTime = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("ToWait")));
            if (DateTime.Now > resumeTime)
            {
                StartCoroutine("Connect");
            }
            else
            {
                StartCoroutine("ConnectBeforePush");
            }
        }
        else
        {
            StartCoroutine("Connect");
        }
    }
    /// <summary>
    /// Button2 starts half a second after Button1, so the two animations run out of step.
    /// </summary>
    IEnumerator StartFlickering()
    {
        Button1.GetComponent<Animation>().Play();
        yield return new WaitForSeconds(0.5f);
        Button2.GetComponent<Animation>().Play();
    }
    /// <summary>
    /// Stopping an animation leaves its last sampled values, so both alphas are set back to fully
    /// visible.
    /// </summary>
    void StopFlickering()
    {
        Button1.GetComponent<Animation>().Stop();
        Button2.GetComponent<Animation>().Stop();
        Button1.GetComponent<CanvasGroup>().alpha = 1;
        Button2.GetComponent<CanvasGroup>().alpha = 1;
    }

    /// <summary>
    /// Hides the toolbar buttons and shows the transcript with its back button; does nothing if the
    /// transcript is already open.
    /// </summary>
    public void ShowTO()
    {
        if (!TOPanel.active)
        {
            BigTextOutput.text = TextOutput.text;
            PauseButton.SetActive(false);
            TasksButton.SetActive(false);
            TOButton.SetActive(false);
            TOPanel.SetActive(true);
            BackButton.SetActive(true);
        }
    }
    /// <summary>
    /// The first flag set in this order wins, so an active minigame reopens its own panel and the
    /// task list opens only when no flag is set. Each branch except the hunting and shooting-stag
    /// ones also hides the choice buttons, and CloseTOTL does not show them again.
    /// </summary>
    public void ShowTL()
    {
        if(isChosingDirections)
        {
            ShowHuntingGameDir();
        }
        else if (isChosingSteps)
        {
            ShowHuntingGameSteps();
        }
        else if (isPlayingShootingStag)
        {
            ShowShootingStagPanel();
        }
        else if (isPlayingOpenBeans)
        {
            TurnOffButtons(0);
            ShowOpenBeansPanel();
        }
        else if (isPlayingMelodyCrypto)
        {
            TurnOffButtons(0);
            ShowMelodyCryptoPanel();
        }
        else if (isPlayingClearChimney2)
        {
            TurnOffButtons(0);
            ShowClearChimney2Panel();
        }
        else if (isPlayingBuildJavelin)
        {
            TurnOffButtons(0);
            ShowBuildJavelinPanel();
        }
        else if (isPlayingFindWater)
        {
            TurnOffButtons(0);
            ShowFindWaterPanel();
        }
        else if (isPlayingBuildBow)
        {
            TurnOffButtons(0);
            ShowBuildBowPanel();
        }
        else if (isPlayingClearChimney)
        {
            TurnOffButtons(0);
            ShowClearChimneyPanel();
        }
        else if (isPlayingNorthStar)
        {
            TurnOffButtons(0);
            ShowNorthStarPanel();
        }
        else if (!TasksPanel.active)
        {
            PauseButton.SetActive(false);
            TasksButton.SetActive(false);
            TOButton.SetActive(false);
            TasksPanel.SetActive(true);
            BackButton.SetActive(true);
        }
    }
    public void ShowHuntingGameDir()
    {
        // The flags are set even when the panel is already open; the toolbar and panels are only
        // switched when it is closed.
        isChosingSteps = false;
        isChosingDirections = true;
        if (!DirPanel.active)
        {
            PauseButton.SetActive(false);
            TasksButton.SetActive(false);
            TOButton.SetActive(false);
            BackButton.SetActive(true);
            
            HuntingMainPanel.SetActive(true);
            DirPanel.SetActive(true);
            StepsPanel.SetActive(false);
        }
    }
    public void ShowHuntingGameSteps()
    {
        isChosingSteps = true;
        isChosingDirections = false;
        if (!StepsPanel.active)
        {
            PauseButton.SetActive(false);
            TasksButton.SetActive(false);
            TOButton.SetActive(false);
            BackButton.SetActive(true);
            
            HuntingMainPanel.SetActive(true);
            DirPanel.SetActive(false);
            StepsPanel.SetActive(true);
        }
    }
    public void ShowShootingStagPanel()
    {
        isPlayingShootingStag = true;
        if (!ShootingStagPanel.active)
        {
            PauseButton.SetActive(false);
            TasksButton.SetActive(false);
            TOButton.SetActive(false);
            BackButton.SetActive(true);
            ShootingStagPanel.SetActive(true);
        }
    }
    public void ShowOpenBeansPanel()
    {
        // The skip button is shown on every call; CloseTOTL hides it again.
        SkipButton.SetActive(true);
        isPlayingOpenBeans = true;
        if (!OpenBeansPanel.active)
        {
            PauseButton.SetActive(false);
            TasksButton.SetActive(false);
            TOButton.SetActive(false);
            BackButton.SetActive(true);
            OpenBeansPanel.SetActive(true);
        }
    }
    public void ShowMelodyCryptoPanel()
    {
        SkipButton.SetActive(true);
        isPlayingMelodyCrypto = true;
        if (!MelodyCryptoPanel.active)
        {
            PauseButton.SetActive(false);
            TasksButton.SetActive(false);
            TOButton.SetActive(false);
            BackButton.SetActive(true);
            MelodyCryptoPanel.SetActive(true);
        }
    }
    public void ShowClearChimney2Panel()
    {
        SkipButton.SetActive(true);
        isPlayingClearChimney2 = true;
        if (!ClearChimney2Panel.active)
        {
            PauseButton.SetActive(false);
            TasksButton.SetActive(false);
            TOButton.SetActive(false);
            BackButton.SetActive(true);
            ClearChimney2Panel.SetActive(true);
        }
    }
    public void ShowBuildJavelinPanel()
    {
        SkipButton.SetActive(true);
        isPlayingBuildJavelin = true;
        if (!BuildJavelinPanel.active)
        {
            PauseButton.SetActive(false);
            TasksButton.SetActive(false);
            TOButton.SetActive(false);
            BackButton.SetActive(true);
            BuildJavelinPanel.SetActive(true);
        }
    }
    public void ShowFindWaterPanel()
    {
        SkipButton.SetActive(true);
        isPlayingFindWater = true;
        if (!FindWaterPanel.active)
        {
            PauseButton.SetActive(false);
            TasksButton.SetActive(false);
            TOButton.SetActive(false);
            BackButton.SetActive(true);
            FindWaterPanel.SetActive(true);
        }
    }
    public void ShowBuildBowPanel()
    {
        SkipButton.SetActive(true);
        isPlayingBuildBow = true;
        if (!BuildBowPanel.active)
        {
            PauseButton.SetActive(false);
            TasksButton.SetActive(false);
            TOButton.SetActive(false);
            BackButton.SetActive(true);
            BuildBowPanel.SetActive(true);
        }
    }
    public void ShowClearChimneyPanel()
    {
        SkipButton.SetActive(true);
        isPlayingClearChimney = true;
        if (!ClearChimneyPanel.active)
        {
            PauseButton.SetActive(false);
            TasksButton.SetActive(false);
            TOButton.SetActive(false);
            BackButton.SetActive(true);
            ClearChimneyPanel.SetActive(true);
        }
    }
    public void ShowNorthStarPanel()
    {
        SkipButton.SetActive(true);
        isPlayingNorthStar = true;
        if (!NorthStarPanel.active)
        {
            PauseButton.SetActive(false);
            TasksButton.SetActive(false);
            TOButton.SetActive(false);
            BackButton.SetActive(true);
            NorthStarPanel.SetActive(true);
        }
    }
    public void CloseTOTLButton()
    {
        CloseTOTL();
    }
    /// <summary>
    /// Closes only the first active overlay in this order and brings the toolbar back, returning
    /// true; returns false when none is open. The skip button is hidden in every case, and no
    /// isPlaying or isChosing flag is cleared, so ShowTL reopens the same minigame panel.
    /// </summary>
    public bool CloseTOTL()
    {
        SkipButton.SetActive(false);
        if (TOPanel.active)
        {
            PauseButton.SetActive(true);
            TasksButton.SetActive(true);
            TOButton.SetActive(true);
            TOPanel.SetActive(false);
            BackButton.SetActive(false);
            return true;
        }
        else if (TasksPanel.active)
        {
            PauseButton.SetActive(true);
            TasksButton.SetActive(true);
            TOButton.SetActive(true);
            TasksPanel.SetActive(false);
            BackButton.SetActive(false);
            return true;
        }
        else if (HuntingMainPanel.active)
        {
            HuntingMainPanel.SetActive(false);
            DirPanel.SetActive(false);
            StepsPanel.SetActive(false);
            PauseButton.SetActive(true);
            TasksButton.SetActive(true);
            TOButton.SetActive(true);
            BackButton.SetActive(false);
            return true;
        }
        else if (ShootingStagPanel.active)
        {
            ShootingStagPanel.SetActive(false);
            PauseButton.SetActive(true);
            TasksButton.SetActive(true);
            TOButton.SetActive(true);
            BackButton.SetActive(false);
            return true;
        }
        else if (OpenBeansPanel.active)
        {
            OpenBeansPanel.SetActive(false);
            PauseButton.SetActive(true);
            TasksButton.SetActive(true);
            TOButton.SetActive(true);
            BackButton.SetActive(false);
            return true;
        }
        else if (MelodyCryptoPanel.active)
        {
            MelodyCryptoPanel.SetActive(false);
            PauseButton.SetActive(true);
            TasksButton.SetActive(true);
            TOButton.SetActive(true);
            BackButton.SetActive(false);
            return true;
        }
        else if (ClearChimney2Panel.active)
        {
            ClearChimney2Panel.SetActive(false);
            PauseButton.SetActive(true);
            TasksButton.SetActive(true);
            TOButton.SetActive(true);
            BackButton.SetActive(false);
            return true;
        }
        else if (BuildJavelinPanel.active)
        {
            BuildJavelinPanel.SetActive(false);
            PauseButton.SetActive(true);
            TasksButton.SetActive(true);
            TOButton.SetActive(true);
            BackButton.SetActive(false);
            return true;
        }
        else if (FindWaterPanel.active)
        {
            FindWaterPanel.SetActive(false);
            PauseButton.SetActive(true);
            TasksButton.SetActive(true);
            TOButton.SetActive(true);
            BackButton.SetActive(false);
            return true;
        }
        else if (BuildBowPanel.active)
        {
            BuildBowPanel.SetActive(false);
            PauseButton.SetActive(true);
            TasksButton.SetActive(true);
            TOButton.SetActive(true);
            BackButton.SetActive(false);
            return true;
        }
        else if (ClearChimneyPanel.active)
        {
            ClearChimneyPanel.SetActive(false);
            PauseButton.SetActive(true);
            TasksButton.SetActive(true);
            TOButton.SetActive(true);
            BackButton.SetActive(false);
            return true;
        }
        else if (NorthStarPanel.active)
        {
            NorthStarPanel.SetActive(false);
            PauseButton.SetActive(true);
            TasksButton.SetActive(true);
            TOButton.SetActive(true);
            BackButton.SetActive(false);
            return true;
        }

        return false;
    }

    public void PauseUnpause()
    {
        // Escape or the pause button first backs out of an open overlay and pauses only when none
        // was open.
        if(CloseTOTL())
        {
            return;
        }
        if (Time.timeScale == 1)
        {
            PausePanel.SetActive(true);
            // Rebind resets the animator, so the panel's animation plays again from its start.
            PausePanel.GetComponentInChildren<Animator>().Rebind();
            // With timeScale 0, WaitForSeconds in segment coroutines and the fade timers in Update
            // stop advancing until unpaused.
            Time.timeScale = 0;
            Main.Pause(); Alt.Pause(); Loop.Pause(); BG.Pause(); Idle.Pause();
        }
        else if (Time.timeScale == 0)
        {
            PausePanel.SetActive(false);
            Time.timeScale = 1;
            Main.UnPause(); Alt.UnPause(); Loop.UnPause(); BG.UnPause(); Idle.UnPause();
        }
    }

    /// <summary>
    /// Main is used if it is free, otherwise Alt; if both are playing, AS keeps its previous source
    /// and the next PlayAudio replaces that clip.
    /// </summary>
    void SelectAS()                                             //selects alternating audiosource, stops until finished or forced stop
    {
        if (!Main.isPlaying)
            AS = Main;
        else if (!Alt.isPlaying)
            AS = Alt;
    }
    public void PlayAudio(string audioclip)
    {
        SelectAS();
        // The literal "CODEPHRASE" is swapped for the clip name saved in prefs under that key.
        if (audioclip == "CODEPHRASE")
        {
            AS.clip = Resources.Load("Audio (OGG)/" + PlayerPrefs.GetString("CODEPHRASE")) as AudioClip;
        }
        else
        {
            AS.clip = Resources.Load("Audio (OGG)/" + audioclip) as AudioClip;
        }
        AS.Play();
    }
    public void PlayLoopedAudio(string audioclip)
    {
        // Always replaces the clip and restarts it, even when Loop is already playing.
        Loop.clip = Resources.Load("Audio (OGG)/" + audioclip) as AudioClip;
        Loop.Play();
    }
    void PlayIdleAudio(string audioclip)
    {
        Idle.clip = Resources.Load("Audio (OGG)/" + audioclip) as AudioClip;
        Idle.Play();
    }
    public void PlayBGAudio(string audioclip)
    {
        // A call while music is already playing is ignored, so the current track keeps going; stop
        // it with DelayedStopBG first to change tracks.
        if (!BG.isPlaying)
        {
            BG.clip = Resources.Load("Audio (OGG)/" + audioclip) as AudioClip;
            BG.Play();
        }
    }

    void WriteText(string text)
    {
        // If no line contains the tag, GetTextFromFile returns null and only the newline is added.
        TextOutput.text += "\n" + GetTextFromFile(text);
    }
    bool isMainPlaying()                                    //checks if game voice is about to finish
    {
        // True only during the last 0.3 s of the clip: for a 5 s clip, from 4.7 s until it stops.
        if (AS.isPlaying && AS.time > AS.clip.length - 0.3f)
            return true;
        else
            return false;
    }
    string GetTextFromFile(string ToFind)                   //finds given string in stored text and returns it to onscreen output
    {
        // Returns the first line that contains ToFind anywhere, so tag "A1" also matches a line
        // tagged "A10" if that line comes first.
        for (int i = 0;i<text.Length;i++)
        {
            if(text[i].Contains(ToFind))
            {
                // Every semicolon is removed, then the bracketed tag: a line "[X]Hi;" gives "Hi".
                // Any text outside the tag, including spaces, stays.
                var LineOfText = text[i].Replace(";", string.Empty);
                LineOfText = LineOfText.Replace("[" + ToFind + "]", string.Empty);
                return LineOfText;
            }
        }
        return null;
    }
    float GetFloatFromFile(string ToFind)                   //finds given string in stored text and returns it as float
    {
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i].Contains(ToFind))
            {
                var LineOfText = text[i].Replace(";", string.Empty);
                LineOfText = LineOfText.Replace("[" + ToFind + "]", string.Empty);
                // The files write a point as the decimal separator in every language. A line that is
                // not a number after stripping throws.
                return float.Parse(LineOfText, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        // A tag that isn't found gives 0, the same as a line whose value is 0.
        return 0f;
    }

    public IEnumerator DelayedStopLoop()                    //gradually lowers volume on Loop before stopping
    {
        // Resetting tLoop makes Update fade Loop from 1 down to 0 over about 0.5 s.
        tLoop = 0;
        desiredloopvolume = 0;
        // Lerp returns exactly 0 once t reaches 1, so this exact comparison is reached; while
        // paused it waits, since deltaTime is 0.
        yield return new WaitUntil(() => Loop.volume == 0);
        Loop.Stop();
        // Restores the target so the next loop clip plays at full volume.
        desiredloopvolume = 1;
    }
    public IEnumerator DelayedStopBG()                      //gradually lowers volume on BG before stopping
    {
        // Waits 0.4 s before the 1.5 s fade begins, about 1.9 s in all.
        yield return new WaitForSeconds(0.4f);
        tBG = 0;
        desiredBGvolume = 0;
        yield return new WaitUntil(() => BG.volume == 0);
        BG.Stop();
        desiredBGvolume = 1;
    }
    IEnumerator DelayedButton()                             //hide buttons after a delay
    {
        // Uses the same 1 s as DelayedStartSegment, so the chosen button stays on screen until the
        // next segment is due to start.
        yield return new WaitForSeconds(1f);
        TurnOffButtons(0);
    }

    private void TurnOffButtons(int without)
    {
        // without names the one button to keep (1 to 4); 0 hides all four. TurnOffButtons(2) hides
        // 1, 3 and 4 and leaves Button2 as it was.
        if (without != 1)
            Button1.SetActive(false);
        if (without != 2)
            Button2.SetActive(false);
        if (without != 3)
            Button3.SetActive(false);
        if (without != 4)
            Button4.SetActive(false);
        RetryButton.SetActive(false);
    }
    void ShowRetryButton(string segmentretry)               //add a specific button
    {
        // Other buttons are left as they are, so the retry button can appear alongside existing
        // choices.
        RetryButton.GetComponent<Button>().interactable = true;
        RetryButton.SetActive(true);
        optionretry = segmentretry;
    }
    void Show1Button(string opt1, string segment1)          //create onscreen buttons and listeners, hide unused
    {
        // Hiding everything first means a smaller set of choices leaves no stale buttons from the
        // last set.
        TurnOffButtons(0);
        canClick = true;
        Button1.GetComponent<Button>().interactable = true;
        // Label text comes from the text file via its tag, while segment1 is the coroutine name to
        // run.
        toption1 = GetTextFromFile(opt1);
        Button1.GetComponentInChildren<Text>().text = toption1;
        Button1.SetActive(true);
        option1 = segment1;
    }
    void Show2Buttons(string opt1, string segment1, string opt2, string segment2)
    {
        TurnOffButtons(0);
        canClick = true;
        Button1.GetComponent<Button>().interactable = true;
        Button2.GetComponent<Button>().interactable = true;
        toption1 = GetTextFromFile(opt1);
        toption2 = GetTextFromFile(opt2);
        Button1.GetComponentInChildren<Text>().text = toption1;
        Button2.GetComponentInChildren<Text>().text = toption2;
        Button1.SetActive(true);
        Button2.SetActive(true);
        option1 = segment1;
        option2 = segment2;
    }
    void Show3Buttons(string opt1, string segment1, string opt2, string segment2, string opt3, string segment3)
    {
        TurnOffButtons(0);
        canClick = true;
        Button1.GetComponent<Button>().interactable = true;
        Button2.GetComponent<Button>().interactable = true;
        Button3.GetComponent<Button>().interactable = true;
        toption1 = GetTextFromFile(opt1);
        toption2 = GetTextFromFile(opt2);
        toption3 = GetTextFromFile(opt3);
        Button1.GetComponentInChildren<Text>().text = toption1;
        Button2.GetComponentInChildren<Text>().text = toption2;
        Button3.GetComponentInChildren<Text>().text = toption3;
        Button1.SetActive(true);
        Button2.SetActive(true);
        Button3.SetActive(true);
        option1 = segment1;
        option2 = segment2;
        option3 = segment3;
    }
    void Show4Buttons(string opt1, string segment1, string opt2, string segment2, string opt3, string segment3, string opt4, string segment4)
    {
        TurnOffButtons(0);
        canClick = true;
        Button1.GetComponent<Button>().interactable = true;
        Button2.GetComponent<Button>().interactable = true;
        Button3.GetComponent<Button>().interactable = true;
        Button4.GetComponent<Button>().interactable = true;
        toption1 = GetTextFromFile(opt1);
        toption2 = GetTextFromFile(opt2);
        toption3 = GetTextFromFile(opt3);
        toption4 = GetTextFromFile(opt4);
        Button1.GetComponentInChildren<Text>().text = toption1;
        Button2.GetComponentInChildren<Text>().text = toption2;
        Button3.GetComponentInChildren<Text>().text = toption3;
        Button4.GetComponentInChildren<Text>().text = toption4;
        Button1.SetActive(true);
        Button2.SetActive(true);
        Button3.SetActive(true);
        Button4.SetActive(true);
        option1 = segment1;
        option2 = segment2;
        option3 = segment3;
        option4 = segment4;
    }
    public void Option1()                                                                           //print response in outputText, start corresponding segment
    {
        // canClick blocks a second click, on this or any other button, until the next Show*Buttons
        // call.
        if (canClick)
        {
            StopFlickering();
            canClick = false;
            Button1.GetComponent<Button>().interactable = false;
            // The segment starts one second later; the label is echoed in a rich-text colour tag
            // right away.
            StartCoroutine("DelayedStartSegment", option1);
            TextOutput.text += "\n<color=#01c3ff>" + toption1 + "</color>";
            // Hides every choice button after one second, this one included.
            StartCoroutine("DelayedButton");
        }
    }
    public void Option2()
    {
        if (canClick)
        {
            StopFlickering();
            canClick = false;
            Button2.GetComponent<Button>().interactable = false;
            StartCoroutine("DelayedStartSegment", option2);
            TextOutput.text += "\n<color=#01c3ff>" + toption2 + "</color>";
            StartCoroutine("DelayedButton");
        }
    }
    public void Option3()
    {
        if (canClick)
        {
            StopFlickering();
            canClick = false;
            Button3.GetComponent<Button>().interactable = false;
            StartCoroutine("DelayedStartSegment", option3);
            TextOutput.text += "\n<color=#01c3ff>" + toption3 + "</color>";
            StartCoroutine("DelayedButton");
        }
    }
    public void Option4()
    {
        if (canClick)
        {
            StopFlickering();
            canClick = false;
            Button4.GetComponent<Button>().interactable = false;
            StartCoroutine("DelayedStartSegment", option4);
            TextOutput.text += "\n<color=#01c3ff>" + toption4 + "</color>";
            StartCoroutine("DelayedButton");
        }
    }
    IEnumerator DelayedStartSegment(string segmenttostart)                                      //start given segment if it is stored
    {
        // A null or empty name ends the coroutine at once, so such a choice only echoes its text.
        if(!string.IsNullOrEmpty(segmenttostart))
        {
            yield return new WaitForSeconds(1f);
            // Waited in scaled time, so a pause holds the start back until the game resumes.
            StartCoroutine(segmenttostart);
        }
    }
}
