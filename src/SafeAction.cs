/*
 * Runs a timed dial puzzle over five levels, next to a random answer the player can type in. A
 * dial image sweeps from 0 to 99 in about ten seconds; SaveCode stops it and stores the current
 * number in the slot for the round, and TurnSound moves on to the next round or, after the last
 * one, to the level's check. A level has 4, 6, 8, 10 or 12 rounds and passes when every stored
 * number lies between its random target and the target plus toleration. Passing removes a group of
 * letters and loads the next level; failing drains the progress bar and replays the level with new
 * targets. Typing the answer hands control back to SAM and disables this component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SafeAction : MonoBehaviour {

    /// <summary>
    /// One random character is generated per field, so the answer's length equals the number of
    /// fields.
    /// </summary>
    public Text[] AnswerFields;
    [Space(10)]
    public Text CodeText468;
    public Text CodeText10;
    public Text CodeText12;
    public Image Dots;
    public Image Progress;
    public InputField Input;
    public SafeActionManager SAM;

    /// <summary>
    /// True while the dial sweeps and waits for SaveCode; false during the turn pause and between
    /// levels.
    /// </summary>
    bool isPlaying = false;
    /// <summary>
    /// The dial's current number, 0 to 99.
    /// </summary>
    public int code = 0;
    public int tempcode = 0;
    /// <summary>
    /// Counts from 1; slot round - 1 of Codes and CodeText belongs to the current round.
    /// </summary>
    int round = 1;
    /// <summary>
    /// The last level passed, 0 before any; OnEnable uses it to destroy that level's letter group.
    /// </summary>
    int LevelRemove = 0;
    /// <summary>
    /// Set after a failed check; Update drains the progress bar and then restarts the level.
    /// </summary>
    bool resetting = false;

    /// <summary>
    /// Answer characters are drawn from these 36, each with equal chance.
    /// </summary>
    string RandomString = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
	public string answer = "";
    /// <summary>
    /// Targets for up to twelve rounds; a level reads only its first 4, 6, 8, 10 or 12.
    /// </summary>
    public int[] Codes = new int[12];
    
    float Velocity = 0;
    /// <summary>
    /// Width of the accepted window above each target, also used to keep targets low enough that
    /// the window ends by 99.
    /// </summary>
    public int toleration = 10;
    /// <summary>
    /// Runs 1 to 5 and stays at 5 after the last level is passed.
    /// </summary>
    public int level = 1;

    /// <summary>
    /// Two-digit strings of the stored numbers, one per round; emptied whenever a level starts or
    /// the component is disabled.
    /// </summary>
    string[] CodeText = new string[12];

    [Space(10)]
    [Header("AudioSources")]
    public AudioSource Rattle;
    public AudioSource Click;
    public AudioSource Turn;
    public AudioSource Reset;
    public AudioSource Opening;

    [Space(10)]
    [Header("Letters to remove")]
    public GameObject[] ToDelete1;
    public GameObject[] ToDelete2;
    public GameObject[] ToDelete3;
    public GameObject[] ToDelete4;
    public GameObject[] ToDelete5;

    void Start()
    {

        for (int i = 0; i < AnswerFields.Length; i++)
        {
            // With answer starting empty, answer[i] is the character just appended.
            answer += RandomString[Random.Range(0, RandomString.Length)];
            AnswerFields[i].text = answer[i].ToString();

        }
        
    }
    void Update()
    {
        if (isPlaying == true)
        {
            // One full sweep takes ten seconds, so the number rises about ten per second.
            Dots.fillAmount += Time.deltaTime / 10;
            // A fill of 0.456 gives RoundToInt(45.6) = 46; a full dial gives 100, clamped to 99.
            code = Mathf.Clamp(Mathf.RoundToInt(Dots.fillAmount * 100), 0, 99);
            
            // Image clamps fillAmount at 1, so the exact comparison catches the end of a sweep and
            // the dial wraps to 0.
            if (Dots.fillAmount == 1)
            {
                Dots.fillAmount = 0;
            }
            // The click marks the exact target, the lowest number the check accepts for this
            // round.
            if(Codes[round-1] == code && !Click.isPlaying) 
            {
                Click.Play();
            }

            // The slot keeps updating every frame until SaveCode stops the dial.
            GetCode();
        }
        if(resetting == true)
        {
            // Eases the progress bar toward 0 with a smoothing time of 0.6 seconds; Velocity
            // carries the rate between frames.
            Progress.fillAmount = Mathf.SmoothDamp(Progress.fillAmount, 0, ref Velocity, 0.6f);

            // SmoothDamp only approaches 0, so a small threshold ends the drain and restarts the
            // same level.
            if(Progress.fillAmount < 0.001f)
            {
                Progress.fillAmount = 0;
                resetting = false;
                StartCoroutine(DelayedStartLevel());
            }
        }
        // Levels 1 to 3 share one text field showing 4, 6 or 8 numbers; levels 4 and 5 each use
        // their own.
        if (level == 1)
        {
            CodeText468.text = CodeText[0] + " " + CodeText[1] + " " + CodeText[2] + " " + CodeText[3];
        }
        else if(level == 2)
        {
            CodeText468.text = CodeText[0] + " " + CodeText[1] + " " + CodeText[2] + " " + CodeText[3] + " " + CodeText[4] + " " + CodeText[5];
        }
        else if (level == 3)
        {
            CodeText468.text = CodeText[0] + " " + CodeText[1] + " " + CodeText[2] + " " + CodeText[3] + " " + CodeText[4] + " " + CodeText[5] + " " + CodeText[6] + " " + CodeText[7];
        }
        else if (level == 4)
        {
            CodeText10.text = CodeText[0] + " " + CodeText[1] + " " + CodeText[2] + " " + CodeText[3] + " " + CodeText[4] + " " + CodeText[5] + " " + CodeText[6] + " " + CodeText[7] + " " + CodeText[8] + " " + CodeText[9];
        }
        else if (level == 5)
        {
            CodeText12.text = CodeText[0] + " " + CodeText[1] + " " + CodeText[2] + " " + CodeText[3] + " " + CodeText[4] + " " + CodeText[5] + " " + CodeText[6] + " " + CodeText[7] + " " + CodeText[8] + " " + CodeText[9] + " " + CodeText[10] + " " + CodeText[11];
        }

        // Checked every frame at any level and without regard to case; a match hands control to
        // SAM, and disabling this component runs OnDisable's cleanup.
        if(Input.text.ToLower() == answer.ToLower())
        {
            Input.DeactivateInputField();
            SAM.EndSafeAction();
            this.enabled = false;
        }
    }

    void OnDisable()
    {
        isPlaying = false;
        resetting = false;
        // Ends any running turn, level start or letter-removal coroutine, so none resumes when the
        // component is enabled again.
        StopAllCoroutines();
        Progress.fillAmount = 0;
        Dots.fillClockwise = true;
        Dots.fillAmount = 0;
        ResetCodes();
        Rattle.Stop();
        Click.Stop();
        Turn.Stop();
        Reset.Stop();
        Opening.Stop();
    }

    void OnEnable()
    {
        // Restarts the current level with new targets when re-enabled during the sequence.
        if (SAM.isDoingSafeAction == true)
        {
            StartCoroutine(DelayedStartLevel());
        }
        // Destroys the letter group of the last passed level at once, without the 11.6-second
        // delay applied when the level was passed.
        if (LevelRemove == 1)
        {
            StartCoroutine(RemoveLetters(1));
        }
        else if (LevelRemove == 2)
        {
            StartCoroutine(RemoveLetters(2));
        }
        else if (LevelRemove == 3)
        {
            StartCoroutine(RemoveLetters(3));
        }
        else if (LevelRemove == 4)
        {
            StartCoroutine(RemoveLetters(4));
        }
        else if (LevelRemove == 5)
        {
            StartCoroutine(RemoveLetters(5));
        }
    }
    public void StartSafeAction()
    {
        StartCoroutine(DelayedStart());
    }
    /// <summary>
    /// Targets are made before the one-second pause; the first level starts whatever the current
    /// level value is.
    /// </summary>
    IEnumerator DelayedStart()
    {

        GenerateCodes();
        yield return new WaitForSeconds(1);
        FirstLevel();
    }

    /// <summary>
    /// Writes the dial number as two digits into the slot for the current round, e.g. 7 becomes
    /// "07"; rounds outside 1 to 12 write nothing.
    /// </summary>
    void GetCode()
    {
        if (round == 1)
        {
            CodeText[0] = code.ToString("00");
        }
        else if (round == 2)
        {
            CodeText[1] = code.ToString("00");
        }
        else if (round == 3)
        {
            CodeText[2] = code.ToString("00");
        }
        else if (round == 4)
        {
            CodeText[3] = code.ToString("00");
        }
        else if (round == 5)
        {
            CodeText[4] = code.ToString("00");
        }
        else if (round == 6)
        {
            CodeText[5] = code.ToString("00");
        }
        else if (round == 7)
        {
            CodeText[6] = code.ToString("00");
        }
        else if (round == 8)
        {
            CodeText[7] = code.ToString("00");
        }
        else if (round == 9)
        {
            CodeText[8] = code.ToString("00");
        }
        else if (round == 10)
        {
            CodeText[9] = code.ToString("00");
        }
        else if (round == 11)
        {
            CodeText[10] = code.ToString("00");
        }
        else if (round == 12)
        {
            CodeText[11] = code.ToString("00");
        }
    }

    /// <summary>
    /// Called to stop the dial; the guard ignores stops while the dial is not sweeping.
    /// </summary>
    public void SaveCode()
    {
        if(isPlaying == true)
        {
            isPlaying = false;
            // A stop can come before this round's first Update, so the slot is written from the dial here.
            code = Mathf.Clamp(Mathf.RoundToInt(Dots.fillAmount * 100), 0, 99);
            GetCode();
            StartCoroutine(TurnSound());
        }
    }

    /// <summary>
    /// Runs after each stop: the dial clears at once, the progress bar grows by one round's share
    /// and, after a 1.5-second pause, either the level is checked or the next round begins.
    /// </summary>
    IEnumerator TurnSound()
    {
        Rattle.Stop();
        Turn.Play();
        Dots.fillAmount = 0;

        if (level == 1)
        {
            // Four rounds of 0.25 fill the bar on level 1.
            Progress.fillAmount += 0.25f;
            yield return new WaitForSeconds(1.5f);
            if (round == 4)
            {
                CheckFirstLevel();
            }
            else
            {
                round += 1;
                // Only the drawing direction flips; the number still comes from fillAmount, so it
                // runs 0 to 99 in every round.
                Dots.fillClockwise = !Dots.fillClockwise;
                Rattle.Play();
                isPlaying = true;
            }
        }
        else if (level == 2)
        {
            Progress.fillAmount += 1f / 6;
            yield return new WaitForSeconds(1.5f);
            if (round == 6)
            {
                CheckSecondLevel();
            }
            else
            {
                round += 1;
                Dots.fillClockwise = !Dots.fillClockwise;
                Rattle.Play();
                isPlaying = true;
            }
        }
        else if (level == 3)
        {
            Progress.fillAmount += 1f / 8;
            yield return new WaitForSeconds(1.5f);
            if (round == 8)
            {
                CheckThirdLevel();
            }
            else
            {
                round += 1;
                Dots.fillClockwise = !Dots.fillClockwise;
                Rattle.Play();
                isPlaying = true;
            }
        }
        else if (level == 4)
        {
            Progress.fillAmount += 0.1f;
            yield return new WaitForSeconds(1.5f);
            if (round == 10)
            {
                CheckFourthLevel();
            }
            else
            {
                round += 1;
                Dots.fillClockwise = !Dots.fillClockwise;
                Rattle.Play();
                isPlaying = true;
            }
        }
        else if (level == 5)
        {
            Progress.fillAmount += 1f / 12;
            yield return new WaitForSeconds(1.5f);
            if (round == 12)
            {
                CheckFifthLevel();
            }
            else
            {
                round += 1;
                Dots.fillClockwise = !Dots.fillClockwise;
                Rattle.Play();
                isPlaying = true;
            }
        }
    }
    void GenerateCodes()
    {
        for(int i = 0; i < Codes.Length; i++)
        {
            // Random.Range with ints excludes the upper bound, so with toleration 10 targets fall
            // in 6 to 89 and target plus toleration never passes 99.
            Codes[i] = Random.Range(6, 100 - toleration);
        }
    }

    void ResetCodes()
    {
        for(int i = 0; i< CodeText.Length; i++)
        {
            CodeText[i] = string.Empty;
        }
    }

    /// <summary>
    /// Shared restart path after a pass, a failure or re-enabling: the dial direction and slots are
    /// reset, and the level loads one second after the reset and opening sounds have both stopped.
    /// </summary>
    IEnumerator DelayedStartLevel()
    {
        Dots.fillClockwise = true;
        ResetCodes();
        yield return new WaitForSeconds(0.2f);
        yield return new WaitUntil(()=>Reset.isPlaying == false && Opening.isPlaying == false);
        yield return new WaitForSeconds(1);
        LoadLevel();
    }

    /// <summary>
    /// Waits 11.6 seconds before destroying group i; values outside 1 to 5 destroy nothing.
    /// </summary>
    IEnumerator DelayedRemoveLetters(int i)
    {
        yield return new WaitForSeconds(11.6f);
        if (i == 1)
        {
            foreach (GameObject letter in ToDelete1)
            {
                Destroy(letter);
            }
        }
        else if (i == 2)
        {
            foreach (GameObject letter in ToDelete2)
            {
                Destroy(letter);
            }
        }
        else if (i == 3)
        {
            foreach (GameObject letter in ToDelete3)
            {
                Destroy(letter);
            }
        }
        else if (i == 4)
        {
            foreach (GameObject letter in ToDelete4)
            {
                Destroy(letter);
            }
        }
        else if(i == 5)
        {
            foreach (GameObject letter in ToDelete5)
            {
                Destroy(letter);
            }
        }
    }
    /// <summary>
    /// Same destruction as DelayedRemoveLetters without the wait, yielding once afterward.
    /// </summary>
    IEnumerator RemoveLetters(int i)
    {
        if (i == 1)
        {
            foreach (GameObject letter in ToDelete1)
            {
                Destroy(letter);
            }
        }
        else if (i == 2)
        {
            foreach (GameObject letter in ToDelete2)
            {
                Destroy(letter);
            }
        }
        else if (i == 3)
        {
            foreach (GameObject letter in ToDelete3)
            {
                Destroy(letter);
            }
        }
        else if (i == 4)
        {
            foreach (GameObject letter in ToDelete4)
            {
                Destroy(letter);
            }
        }
        else if (i == 5)
        {
            foreach (GameObject letter in ToDelete5)
            {
                Destroy(letter);
            }
        }
        yield return 0;
    }

    void LoadLevel()
    {
        // New targets are drawn each time, so a replayed level never reuses the failed ones.
        GenerateCodes();
        if (level == 1)
        {
            FirstLevel();
        }
        else if(level == 2)
        {
            SecondLevel();
        }
        else if (level == 3)
        {
            ThirdLevel();
        }
        else if (level == 4)
        {
            FourthLevel();
        }
        else if (level == 5)
        {
            FifthLevel();
        }
    }

    /// <summary>
    /// Shows the shared text field, starts round 1 and sets the dial sweeping; the other level
    /// methods differ only in which field they show.
    /// </summary>
    void FirstLevel()
    {
        CodeText468.gameObject.SetActive(true);
        CodeText10.gameObject.SetActive(false);
        CodeText12.gameObject.SetActive(false);
        round = 1;
        Rattle.Play();
        isPlaying = true;
    }
    /// <summary>
    /// A round passes when its number n meets target &lt;= n &lt;= target + toleration, e.g. target
    /// 40 with toleration 10 accepts 40 to 50.
    /// </summary>
    void CheckFirstLevel()
    {
        // int.Parse needs every slot filled, and this holds because each stop writes its round's slot
        // before the level is checked.
        if (int.Parse(CodeText[0]) >= Codes[0] && int.Parse(CodeText[0]) <= Codes[0] + toleration &&
            int.Parse(CodeText[1]) >= Codes[1] && int.Parse(CodeText[1]) <= Codes[1] + toleration &&
            int.Parse(CodeText[2]) >= Codes[2] && int.Parse(CodeText[2]) <= Codes[2] + toleration &&
            int.Parse(CodeText[3]) >= Codes[3] && int.Parse(CodeText[3]) <= Codes[3] + toleration)
        {
            // On a pass the bar empties, letter group 1 is queued for removal, level advances to 2
            // and the next level starts once the opening sound ends.
            Progress.fillAmount = 0;
            Debug.Log("GG");
            Opening.Play();
            StartCoroutine(DelayedRemoveLetters(1));
            level++;
            LevelRemove = 1;
            StartCoroutine(DelayedStartLevel());
        }
        else
        {
            // On a failure Update drains the bar through the resetting flag and then replays level
            // 1.
            Reset.Play();
            resetting = true;
        }
    }
    void SecondLevel()
    {
        CodeText468.gameObject.SetActive(true);
        CodeText10.gameObject.SetActive(false);
        CodeText12.gameObject.SetActive(false);
        round = 1;
        Rattle.Play();
        isPlaying = true;
    }
    /// <summary>
    /// Same rule as CheckFirstLevel over six slots.
    /// </summary>
    void CheckSecondLevel()
    {
        if (int.Parse(CodeText[0]) >= Codes[0] && int.Parse(CodeText[0]) <= Codes[0] + toleration &&
            int.Parse(CodeText[1]) >= Codes[1] && int.Parse(CodeText[1]) <= Codes[1] + toleration &&
            int.Parse(CodeText[2]) >= Codes[2] && int.Parse(CodeText[2]) <= Codes[2] + toleration &&
            int.Parse(CodeText[3]) >= Codes[3] && int.Parse(CodeText[3]) <= Codes[3] + toleration &&
            int.Parse(CodeText[4]) >= Codes[4] && int.Parse(CodeText[4]) <= Codes[4] + toleration &&
            int.Parse(CodeText[5]) >= Codes[5] && int.Parse(CodeText[5]) <= Codes[5] + toleration)
        {
            Progress.fillAmount = 0;
            Debug.Log("GG");
            Opening.Play();
            StartCoroutine(DelayedRemoveLetters(2));
            level++;
            LevelRemove = 2;
            StartCoroutine(DelayedStartLevel());
        }
        else
        {
            Reset.Play();
            resetting = true;
        }
    }
    void ThirdLevel()
    {
        CodeText468.gameObject.SetActive(true);
        CodeText10.gameObject.SetActive(false);
        CodeText12.gameObject.SetActive(false);
        round = 1;
        Rattle.Play();
        isPlaying = true;
    }
    void CheckThirdLevel()
    {
        if (int.Parse(CodeText[0]) >= Codes[0] && int.Parse(CodeText[0]) <= Codes[0] + toleration &&
            int.Parse(CodeText[1]) >= Codes[1] && int.Parse(CodeText[1]) <= Codes[1] + toleration &&
            int.Parse(CodeText[2]) >= Codes[2] && int.Parse(CodeText[2]) <= Codes[2] + toleration &&
            int.Parse(CodeText[3]) >= Codes[3] && int.Parse(CodeText[3]) <= Codes[3] + toleration &&
            int.Parse(CodeText[4]) >= Codes[4] && int.Parse(CodeText[4]) <= Codes[4] + toleration &&
            int.Parse(CodeText[5]) >= Codes[5] && int.Parse(CodeText[5]) <= Codes[5] + toleration &&
            int.Parse(CodeText[6]) >= Codes[6] && int.Parse(CodeText[6]) <= Codes[6] + toleration &&
            int.Parse(CodeText[7]) >= Codes[7] && int.Parse(CodeText[7]) <= Codes[7] + toleration)
        {
            Progress.fillAmount = 0;
            Debug.Log("GG");
            Opening.Play();
            StartCoroutine(DelayedRemoveLetters(3));
            level++;
            LevelRemove = 3;
            StartCoroutine(DelayedStartLevel());
        }
        else
        {
            Reset.Play();
            resetting = true;
        }
    }
    void FourthLevel()
    {
        CodeText468.gameObject.SetActive(false);
        CodeText10.gameObject.SetActive(true);
        CodeText12.gameObject.SetActive(false);
        round = 1;
        Rattle.Play();
        isPlaying = true;
    }
    void CheckFourthLevel()
    {
        if (int.Parse(CodeText[0]) >= Codes[0] && int.Parse(CodeText[0]) <= Codes[0] + toleration &&
            int.Parse(CodeText[1]) >= Codes[1] && int.Parse(CodeText[1]) <= Codes[1] + toleration &&
            int.Parse(CodeText[2]) >= Codes[2] && int.Parse(CodeText[2]) <= Codes[2] + toleration &&
            int.Parse(CodeText[3]) >= Codes[3] && int.Parse(CodeText[3]) <= Codes[3] + toleration &&
            int.Parse(CodeText[4]) >= Codes[4] && int.Parse(CodeText[4]) <= Codes[4] + toleration &&
            int.Parse(CodeText[5]) >= Codes[5] && int.Parse(CodeText[5]) <= Codes[5] + toleration &&
            int.Parse(CodeText[6]) >= Codes[6] && int.Parse(CodeText[6]) <= Codes[6] + toleration &&
            int.Parse(CodeText[7]) >= Codes[7] && int.Parse(CodeText[7]) <= Codes[7] + toleration &&
            int.Parse(CodeText[8]) >= Codes[8] && int.Parse(CodeText[8]) <= Codes[8] + toleration &&
            int.Parse(CodeText[9]) >= Codes[9] && int.Parse(CodeText[9]) <= Codes[9] + toleration)
        {
            Progress.fillAmount = 0;
            Debug.Log("GG");
            Opening.Play();
            StartCoroutine(DelayedRemoveLetters(4));
            level++;
            LevelRemove = 4;
            StartCoroutine(DelayedStartLevel());
        }
        else
        {
            Reset.Play();
            resetting = true;
        }
    }
    void FifthLevel()
    {
        CodeText468.gameObject.SetActive(false);
        CodeText10.gameObject.SetActive(false);
        CodeText12.gameObject.SetActive(true);
        round = 1;
        Rattle.Play();
        isPlaying = true;
    }
    /// <summary>
    /// Covers all twelve slots; a pass here removes the last letter group but neither advances the
    /// level nor starts another, so the dial stays stopped.
    /// </summary>
    void CheckFifthLevel()
    {
        if (int.Parse(CodeText[0]) >= Codes[0] && int.Parse(CodeText[0]) <= Codes[0] + toleration &&
            int.Parse(CodeText[1]) >= Codes[1] && int.Parse(CodeText[1]) <= Codes[1] + toleration &&
            int.Parse(CodeText[2]) >= Codes[2] && int.Parse(CodeText[2]) <= Codes[2] + toleration &&
            int.Parse(CodeText[3]) >= Codes[3] && int.Parse(CodeText[3]) <= Codes[3] + toleration &&
            int.Parse(CodeText[4]) >= Codes[4] && int.Parse(CodeText[4]) <= Codes[4] + toleration &&
            int.Parse(CodeText[5]) >= Codes[5] && int.Parse(CodeText[5]) <= Codes[5] + toleration &&
            int.Parse(CodeText[6]) >= Codes[6] && int.Parse(CodeText[6]) <= Codes[6] + toleration &&
            int.Parse(CodeText[7]) >= Codes[7] && int.Parse(CodeText[7]) <= Codes[7] + toleration &&
            int.Parse(CodeText[8]) >= Codes[8] && int.Parse(CodeText[8]) <= Codes[8] + toleration &&
            int.Parse(CodeText[9]) >= Codes[9] && int.Parse(CodeText[9]) <= Codes[9] + toleration &&
            int.Parse(CodeText[10]) >= Codes[10] && int.Parse(CodeText[10]) <= Codes[10] + toleration &&
            int.Parse(CodeText[11]) >= Codes[11] && int.Parse(CodeText[11]) <= Codes[11] + toleration)
        {
            Progress.fillAmount = 0;
            Debug.Log("GG");
            Opening.Play();
            StartCoroutine(DelayedRemoveLetters(5));
            LevelRemove = 5;
        }
        else
        {
            Reset.Play();
            resetting = true;
        }
    }
}
