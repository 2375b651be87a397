using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;


public partial class SoundManager : MonoBehaviour {

    IEnumerator S3046()
    {
        //TOTEM Level 5 Panel: Forest Cleansing Ceremony
        //############################
        PlayAudio("COMP346");
        // DelayedStopLoop is started with each new narration clip so the looped background clip
        // stops around when the narration starts.
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01266"));

        //The Innuit population of Iqaluit once used this place as a sacred space to perform one of their long-forgotten healing ceremonies
        WriteText("lsa577x1");
        
        yield return new WaitForSeconds(GetFloatFromFile("tms01267"));
        
        //this forest glade was once used by the Innuit to perform one of their healing ceremonies (include sounds of an Innuit one
        WriteText("lsa577x2");

        // Waiting on isMainPlaying keeps the loop and the button from showing while the narration
        // is still playing.
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP325");
        Show1Button("psa266B", "S3047");

    }

    IEnumerator S3047(){

        //Wolf Dog Marks his territory
        //###########################
        SaveGame("S3047");
        PlayBGAudio("WINDLOOP02");

        // Wait for any idle clip to finish before stopping the idle routine and starting the
        // narration, so the two clips never overlap.
        yield return new WaitWhile(() => Idle.isPlaying); // if idle audio is playing don't continue
        StopCoroutine("S3034");

        PlayAudio("COMP347");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01268"));
        
        WriteText("lsa578x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01269"));
        
        WriteText("lsa578x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01270"));
        
        WriteText("lsa578x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01271"));
        
        WriteText("lsa579x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01272"));
        
        WriteText("lsa579x2");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP325");
        StartCoroutine("S3048");
        
    }
    IEnumerator S3048(){

        ShowBuildJavelinPanel();
		//TOTEM Puzzle: Build a Javelin (and skip here when game is done)
        //###############################################
        PuzzleToSkip = "BuildJavelin";
        isPlayingBuildJavelin = true;
        

        // The panel is checked every frame until Check returns 1. Only then is the analytics event
        // sent with hasSkipped set to false.
        yield return new WaitUntil(() => BuildJavelinPanel.GetComponent<BuildJavelinManager>().Check() == 1);

        //Start: Analytic Event
        const string eventName = "BuildJavelinSkipped";
        var eventData = new Dictionary<string, object>()
        {

            {"hasSkipped", false}

        };

        // Record event
        Analytics.CustomEvent(eventName, eventData);
        //End: Analytic Event

        yield return new WaitForSeconds(1f); // allow for audio wrap-up
        StartCoroutine("S3049");

    }
    IEnumerator S3049(){

        //Person: Nanuq joins TOTL
        //######################
        PuzzleToSkip = string.Empty;// Javelin game will still be playable if the link for TOTEM Level 5 Panel is pressed but it won't count as skip since it hasn't been completed
        // The save comes after the puzzle, so loading resumes past it.
        SaveGame("S3049"); // sending this far because it's now unskippable
        PlayBGAudio("WINDLOOP02");
        isPlayingBuildJavelin = false;
        CloseTOTL();
        PlayAudio("COMP349");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01275"));
        WriteText("lsa582");
        yield return new WaitForSeconds(GetFloatFromFile("tms01276"));
        
        WriteText("lsa583");
        yield return new WaitForSeconds(GetFloatFromFile("tms01277"));
        
        WriteText("lsa584x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01278"));
        
        WriteText("lsa584x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01279"));
        
        WriteText("lsa585");
        yield return new WaitForSeconds(GetFloatFromFile("tms01280"));
        
        WriteText("lsa586");
        yield return new WaitForSeconds(GetFloatFromFile("tms01281"));
        
        WriteText("lsa587");
        yield return new WaitForSeconds(GetFloatFromFile("tms01282"));
        
        WriteText("lsa588x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01283"));
        
        WriteText("lsa588x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01284"));
        
        WriteText("lsa589");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP315C");
        Show1Button("psa274", "S3050");
    }
    IEnumerator S3050(){

        //Everyone meets here
        //###################
        PlayBGAudio("WINDLOOP02");
        PlayAudio("COMP351");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01285"));

        WriteText("lsa590");
        yield return new WaitForSeconds(GetFloatFromFile("tms01286"));
        
        WriteText("lsa591");
        yield return new WaitForSeconds(GetFloatFromFile("tms01287"));
        
        WriteText("lsa592x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01288"));
        
        WriteText("lsa592x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01289"));
        
        WriteText("lsa592x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01290"));
        
        WriteText("lsa592x4");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP353");
        Show1Button("psa275", "S3051");

    }
    IEnumerator S3051(){

        //Figure Lead: Nanuq Part 1
        //########################
        PlayAudio("COMP354");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01291"));
        
        WriteText("lsa593");
        yield return new WaitForSeconds(GetFloatFromFile("tms01292"));
        
        WriteText("lsa594x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01293"));
        
        WriteText("lsa594x2");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP353"); // repeat movie
        Show1Button("psa276", "S3052");
    }
    IEnumerator S3052(){

        //Figure Lead: Nanuq Part 2
        //########################
        PlayAudio("COMP355");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms01295"));

        WriteText("lsa595");

        yield return new WaitUntil(() => isMainPlaying());
        
        PlayLoopedAudio("COMP356");
        Show1Button("psa277", "S3053");
    }
    IEnumerator S3053() {

        //Figure Lead: Nanuq Part 3
        //########################
        PlayAudio("COMP357");
        StartCoroutine("DelayedStopLoop");
        
        yield return new WaitForSeconds(GetFloatFromFile("tms01296"));

        WriteText("lsa596x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01297"));

        WriteText("lsa596x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01298"));

        WriteText("lsa596x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01299"));

        WriteText("lsa596x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms01300"));

        WriteText("lsa597");

        yield return new WaitUntil(() => isMainPlaying());
        
        PlayLoopedAudio("COMP356"); // repeat movie
        Show1Button("psa277B", "S3054");

    }
    IEnumerator S3054() {

        //Which way does Nanuq go?
        //#######################
        SaveGame("S3054");
        PlayBGAudio("WINDLOOP02");
        PlayAudio("COMP358");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01301"));

        WriteText("lsa598x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01302"));

        WriteText("lsa598x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01303"));
        
        WriteText("lsa599");
        yield return new WaitForSeconds(GetFloatFromFile("tms01304"));
        
        WriteText("lsa600x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01305"));

        WriteText("lsa600x2");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP356");
        StartCoroutine("S3055");
    }
    IEnumerator S3055()
    {
        PlayBGAudio("WINDLOOP02");
        //TASK: Break into groups
        //######################
        if (PlayerPrefs.GetString("SMALLPAWS") != "true") { TaskListOption("SMALL PAWS", "S3056"); } // SMALLPAWS
        if (PlayerPrefs.GetString("BIGPAWS") != "true") { TaskListOption("BIG PAWS", "S3058"); }     // BIGPAWS
        if (PlayerPrefs.GetString("SMALLHOOVES") != "true") { TaskListOption("SMALL HOOVES", "S3060"); } // SMALLHOOVES
        TaskListOption("BIG HOOVES", "S3062");                                                           // BIGHOOVES

        yield return 0;
    }
    IEnumerator S3056(){ // click on small paws

        Show1Button("psa277C", "S3057");

        yield return 0;
    }
    IEnumerator S3057(){ // "Tundra-like forests and rocky outcrops... spread across Nunavut's rolling hills." (small paws)

        ClearTaskList();

        PlayAudio("COMP359");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01307"));
        
        WriteText("lsa601x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01308"));
        
        WriteText("lsa601x2");

        yield return new WaitUntil(() => isMainPlaying());

        // The flag is set only after the scene ends, so quitting partway keeps the option on the
        // list.
        PlayerPrefs.SetString("SMALLPAWS", "true"); // track what has been played
        // The wrong groups still play the hunt, but isCorrect decides whether reaching cycle 5
        // wins.
        isCorrect = false;
        StartCoroutine("S3064");
    }
    IEnumerator S3058() { // click on big paws

        Show1Button("psa277D", "S3059");
            
        yield return 0;
    }
    IEnumerator S3059() { // "five times the size of..." go to hunting grounds / 1-step back

        ClearTaskList();

        PlayAudio("COMP376");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01332"));
        
        WriteText("lsa612x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01333"));
        
        WriteText("lsa612x2");

        yield return new WaitUntil(() => isMainPlaying());

        PlayerPrefs.SetString("BIGPAWS", "true"); // track what has been played
        isCorrect = false;
        StartCoroutine("S3064");
    }
    IEnumerator S3060(){ // click on small hooves

        Show1Button("psa277E", "S3061");

        yield return 0;
    }
    IEnumerator S3061() { // "herds are swift and graceful, but possessed with great stamina." (small hooves) go to pthamakum / 1-step back

        ClearTaskList();

        PlayAudio("COMP377");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01334"));
        
        WriteText("lsa613");
        yield return new WaitForSeconds(GetFloatFromFile("tms01335"));
        
        WriteText("lsa614x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01336"));
        
        WriteText("lsa614x2");

        yield return new WaitUntil(() => isMainPlaying());

        PlayerPrefs.SetString("SMALLHOOVES", "true"); // track what has been played
        isCorrect = false;
        StartCoroutine("S3064");
    }
    IEnumerator S3062() { // click on big hooves

        Show1Button("psa277F", "S3063");

        yield return 0;
    }
    IEnumerator S3063() { // "Caribou aren't on the" (big hooves) CORRECT

        ClearTaskList();

        PlayAudio("COMP378");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01337"));
        WriteText("lsa615x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01338"));
        WriteText("lsa615x2");

        yield return new WaitUntil(() => isMainPlaying());

        isCorrect = true;
        StartCoroutine("S3064");
    }
    IEnumerator S3064() { // HUNT MY HUNT SEQUENCE START

        // Hunting Game Start
        PlayLoopedAudio("COMP367"); // "focusing on finding a herd I can hunt for food."...
        // Every hunt starts from a clean state. The arrays are reallocated, so nothing from an
        // earlier attempt is compared in S3066.
        HUNTING_CYCLE = 0; // CYCLE START

        // foreach reset
        cycle_dir = new string[7];
        cycle_dir_check = new string[7];

        cycle_steps = new int[7];
        cycle_steps_check = new int[7];


        continueSearch = false; // resets "continue search: yes/no yes" variable

        // Two failed return legs end the hunt in S3078, so the count must begin at zero for each
        // attempt.
        WrongWayCount = 0; // resets 1-step back counter

        isComingBack = false; // when player clicks on wrong direction IY or IN resets isComingBack to false to help identify players destination
        
        StartCoroutine("S3065");
        yield return 0;
    }
    IEnumerator S3065()
    { // HUNT MY HUNT SEQUENCE BONE

        // step 06 / exit function if continueSearch is true
        // step 40 / with wrong directions / exit function if bool isCorrect is true
        if (HUNTING_CYCLE == 3 && !continueSearch && !isComingBack){ StartCoroutine("S3072"); yield break; }
        // Reaching cycle 5 counts as a win only when the correct herd (big hooves) was picked in
        // S3063; any other pick reaching cycle 5 goes to the loss scene S3078.
        if (HUNTING_CYCLE == 5 && isCorrect){ StartCoroutine("S3081"); yield break; }  // step 75
        if (HUNTING_CYCLE == 5){ StartCoroutine("S3078"); yield break; }

        // Going out, direction is asked before steps; coming back, steps are asked before
        // direction, which matches the order the HG_ handlers expect.
        if (!isComingBack){ ShowHuntingGameDir(); yield break; }
        ShowHuntingGameSteps();
    }

    /// <summary>
    /// While going out, the choice is recorded and the steps panel follows; while coming back, the
    /// answer is stored in the check arrays and the walk starts at once, using the steps already
    /// picked for this cycle, because on the way back steps are chosen before direction.
    /// </summary>
    public void HG_FORWARD(){
        if (!isComingBack)
        {
            cycle_dir[HUNTING_CYCLE] = "forward";
            ShowHuntingGameSteps();
        }
        else
        {
            cycle_dir_check[HUNTING_CYCLE] = "forward";
            CloseTOTL();
            StartCoroutine("S3066", cycle_steps_check[HUNTING_CYCLE]);
        }
    }
    public void HG_LEFT(){
        if (!isComingBack)
        {
            cycle_dir[HUNTING_CYCLE] = "left";
            ShowHuntingGameSteps();
        }
        else
        {
            // On the way back a left turn retraces an outgoing right turn, so it is stored as
            // "right" and compared against cycle_dir in S3066; HG_RIGHT stores "left" for the same
            // reason.
            cycle_dir_check[HUNTING_CYCLE] = "right";
            CloseTOTL();
            StartCoroutine("S3066", cycle_steps_check[HUNTING_CYCLE]);
        }
    }
    public void HG_RIGHT(){
        if (!isComingBack)
        {
            cycle_dir[HUNTING_CYCLE] = "right";
            ShowHuntingGameSteps();
        }
        else
        {
            cycle_dir_check[HUNTING_CYCLE] = "left";
            CloseTOTL();
            StartCoroutine("S3066", cycle_steps_check[HUNTING_CYCLE]);
        }
    }
    /// <summary>
    /// The steps buttons run in the opposite order to the direction buttons: going out, picking
    /// steps ends the cycle and starts the walk; coming back, picking steps only opens the
    /// direction panel.
    /// </summary>
    public void HG_10STEPS(){
        if (!isComingBack)
        {
            cycle_steps[HUNTING_CYCLE] = 10;
            CloseTOTL();
            StartCoroutine("S3066", cycle_steps[HUNTING_CYCLE]);
        }
        else
        {
            cycle_steps_check[HUNTING_CYCLE] = 10;
            ShowHuntingGameDir();
        }
    }
    public void HG_20STEPS(){
        if (!isComingBack)
        {
            cycle_steps[HUNTING_CYCLE] = 20;
            CloseTOTL();
            StartCoroutine("S3066", cycle_steps[HUNTING_CYCLE]);
        }
        else
        {
            cycle_steps_check[HUNTING_CYCLE] = 20;
            ShowHuntingGameDir();
        }
    }
    public void HG_30STEPS(){
        if (!isComingBack)
        {
            cycle_steps[HUNTING_CYCLE] = 30;
            CloseTOTL();
            StartCoroutine("S3066", cycle_steps[HUNTING_CYCLE]);
        }
        else
        {
            cycle_steps_check[HUNTING_CYCLE] = 30;
            ShowHuntingGameDir();
        }
    }
    public void HG_40STEPS(){
        if (!isComingBack)
        {
            cycle_steps[HUNTING_CYCLE] = 40;
            CloseTOTL();
            StartCoroutine("S3066", cycle_steps[HUNTING_CYCLE]);
        }
        else
        {
            cycle_steps_check[HUNTING_CYCLE] = 40;
            ShowHuntingGameDir();
        }
    }
    public void HG_50STEPS(){
        if (!isComingBack)
        {
            cycle_steps[HUNTING_CYCLE] = 50;
            CloseTOTL();
            StartCoroutine("S3066", cycle_steps[HUNTING_CYCLE]);
        }
        else
        {
            cycle_steps_check[HUNTING_CYCLE] = 50;
            ShowHuntingGameDir();
        }
    }

    IEnumerator S3066(int steps) // go WALK n STEPS
    { 
        isChosingSteps = false; // realease user input
        isChosingDirections = false; // realease user input

        StartCoroutine("DelayedStopLoop"); // wrap-up current audio events
        yield return new WaitForSeconds(1f); // wrap-up current audio events


        // If the player picks steps while narration is still playing, wait for it to end so the
        // steps line does not cut in over it.
        if (AS.isPlaying){ yield return new WaitUntil(() => isMainPlaying()); } // player selected a number while hunter was walking..."on my way to a fresh caribou herd."

        PlayLoopedAudio("COMP367"); // "focused on finding a herd I can hunt for food."

        // StepsAudioFileName returns null for any count other than 10, 20, 30, 40 or 50. Only the
        // HG_ buttons set counts, and they use only those values.
        PlayAudio(StepsAudioFileName(steps)); // Play I'm heading for a herd. Take x steps in that directio...n
        // The one-second wait lets the new clip start before isMainPlaying is polled, so the wait
        // does not pass on the previous clip's state.
        yield return new WaitForSeconds(1f);
        yield return new WaitUntil(() => isMainPlaying());

        if (isComingBack)
        {


            // A return leg counts only when both the steps and the direction match what was
            // recorded for this cycle on the way out. Either mismatch goes to S3076, which adds to
            // WrongWayCount.
            if (cycle_steps[HUNTING_CYCLE] != cycle_steps_check[HUNTING_CYCLE] || cycle_dir[HUNTING_CYCLE] != cycle_dir_check[HUNTING_CYCLE]) // if player picks wrong STEPS or wrong DIRECTION
            {
                StartCoroutine("S3076",steps); // tell them where they went wrong

            }
            else // if player picks right STEPS and right DIRECTION
            { //walk back to original cycle
                // Cycle 0 is the first leg out, so matching it means the whole trip has been
                // retraced and S3077 ends the hunt. Any other match goes back to S3065 for the
                // previous leg.
                if (HUNTING_CYCLE == 0)// if they get to the cycle where the back button leads to step 85 then player made the right trip back home/7-done
                {
                    StartCoroutine("S3077");
                }
                else
                {
                    StartCoroutine("S3065");
                }
                
                // The decrement runs after S3065 or S3077 has been started, but a coroutine only
                // runs as far as its first yield, so S3065 reads HUNTING_CYCLE before this line
                // lowers it. For example, a match at cycle 2 lets S3065 test cycle 2, then the
                // value becomes 1 and the next answers are stored and checked against cycle 1.
                HUNTING_CYCLE--;
            }
        }
        else if (!isComingBack)
        {

            // Going out, each walk raises the cycle before S3065 runs, so S3065 sees 3 after three
            // legs and 5 after five. The arrays hold 7 entries, so indices 0 to 6 stay in range.
            HUNTING_CYCLE++; // add another HUNT MY HUNT CYCLE

            StartCoroutine("S3065"); // go back to start of HUNT MY HUNT Sequence (S3065)
        }
    }
    /// <summary>
    /// Maps each step count offered by the HG_ buttons to its narration clip. Any other value gives
    /// null.
    /// </summary>
    private string StepsAudioFileName(int steps)
    {

        if (steps == 10)
        {
            return "COMP361";
        }
        else if (steps == 20)
        {
            return "COMP362";
        }
        else if (steps == 30)
        {
            return "COMP363";
        }
        else if (steps == 40)
        {
            return "COMP364";
        }
        else if (steps == 50)
        {
            return "COMP365";
        }
        return null;
    }

    IEnumerator S3072() { // scroll down to STEP 05...

        PlayAudio("COMP371");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01316"));
        
        WriteText("lsa603");
        yield return new WaitForSeconds(GetFloatFromFile("tms01317"));
        
        WriteText("lsa604x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01318"));
        
        WriteText("lsa604x2");

        yield return new WaitUntil(() => isMainPlaying());
        
        PlayLoopedAudio("COMP367"); // "focusing on finding a herd I can hunt for food."...
        
        Show2Buttons("psa278A", "S3073", "psa278B", "S3074");
    }
    IEnumerator S3073() // tracked -> step 06
    {
        continueSearch = true; // add retry 1-step back function
        StartCoroutine("S3065"); // return to step 06
        yield break;
    }
    IEnumerator S3074() // tracked -> step 07
    { 

        // A wrong herd that stops tracking at cycle 3 plays the 10-steps clip and then goes to the
        // loss scene.
        if (!isCorrect) { PlayAudio("COMP361"); yield return new WaitForSeconds(1f); yield return new WaitUntil(() => isMainPlaying()); StartCoroutine("S3078"); yield break;} // !isCorrect, step 21

        if (isCorrect) // isCorrect
        {

            PlayAudio(StepsAudioFileName(cycle_steps[2])); yield return new WaitForSeconds(1f);
            yield return new WaitUntil(() => isMainPlaying());
            PlayAudio(StepsAudioFileName(cycle_steps[1])); yield return new WaitForSeconds(1f);
            yield return new WaitUntil(() => isMainPlaying());
            PlayAudio(StepsAudioFileName(cycle_steps[0])); yield return new WaitForSeconds(1f);
            yield return new WaitUntil(() => isMainPlaying());
            StartCoroutine("S3080");
        }
       
    }
    IEnumerator S3076(int steps) { // wrong step / wrong direction

        PlayAudio("COMP374");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01325"));
        
        WriteText("lsa608x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01326"));
        
        WriteText("lsa608x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01327"));

        WriteText("lsa609x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01328"));
        
        WriteText("lsa609x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01329"));
        
        WriteText("lsa610");
        // The count is raised before the wait, so the check below already includes this wrong leg.
        // The second wrong leg ends the hunt.
        WrongWayCount++; // add 1 to wrongway counter
        yield return new WaitUntil(() => isMainPlaying());

        // Replays the clip for the step count just walked, using the same table as
        // StepsAudioFileName.
        if (steps == 10)
        {
            PlayAudio("COMP361");
        }
        else if (steps == 20)
        {
            PlayAudio("COMP362");
        }
        else if (steps == 30)
        {
            PlayAudio("COMP363");
        }
        else if (steps == 40)
        {
            PlayAudio("COMP364");
        }
        else if (steps == 50)
        {
            PlayAudio("COMP365");
        }
        yield return new WaitForSeconds(1f);
        yield return new WaitUntil(() => isMainPlaying());
        
        PlayLoopedAudio("COMP367"); // "focusing on finding a herd I can hunt for food."...
        
        // On the first wrong leg the cycle is left as it is, so S3065 asks for the same return leg
        // again.
        if (WrongWayCount == 2) {
            StartCoroutine("S3078");
        } else {
            StartCoroutine("S3065");
        }
    }
    IEnumerator S3077(){ // "I still made it."

        PlayAudio("COMP373");
        StartCoroutine("DelayedStopLoop"); 
        yield return new WaitForSeconds(GetFloatFromFile("tms01323"));
        
        WriteText("lsa607x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01324"));
        
        WriteText("lsa607x2");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP356"); // repeat figure story movie
       
        StartCoroutine("S3055"); // go back to S3055 screen / TASK: Break into groups
    }
    IEnumerator S3078() { // "I LOST IT...."

        PlayAudio("COMP375");
        StartCoroutine("DelayedStopLoop");
        StartCoroutine("DelayedStopBG"); 
        yield return new WaitForSeconds(GetFloatFromFile("tms01330"));
        
        WriteText("lsa611x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01331"));
        
        WriteText("lsa611x2");
        // This fixed wait stands in for a timing value from the file so the retry button shows
        // only after the scene finishes.
        yield return new WaitForSeconds(18f); // wait for the movie to finish

        ShowRetryButton("S3055"); // button takes user back to s3055

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("death_loop");
    }

    
     /// <summary>
     /// Steps back one leg and switches the hunt into retracing, so S3065 shows the steps panel
     /// first and the HG_ buttons fill the check arrays.
     /// </summary>
     IEnumerator S3080(){ // go back one cycle

        HUNTING_CYCLE--;
        isComingBack = true;

        PlayAudio("COMP372");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01320"));
        
        WriteText("lsa605");
        yield return new WaitForSeconds(GetFloatFromFile("tms01321"));
        
        WriteText("lsa606x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01322"));
        
        WriteText("lsa606x2");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP367");
        StartCoroutine("S3065"); // go back to previous screen to pick directions

    }
    IEnumerator S3081(){ // "I got my caribou" movie

        SaveGame("S3081");
        PlayBGAudio("WINDLOOP02");
        PlayAudio("COMP379");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01339"));
        
        WriteText("lsa616");
        yield return new WaitForSeconds(GetFloatFromFile("tms01340"));
        
        WriteText("lsa617");
        yield return new WaitForSeconds(GetFloatFromFile("tms01341"));
        
        WriteText("lsa618");
        yield return new WaitForSeconds(GetFloatFromFile("tms01342"));
        
        WriteText("lsa619x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01343"));
        
        WriteText("lsa619x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01344"));
        
        WriteText("lsa620");
        yield return new WaitForSeconds(GetFloatFromFile("tms01345"));
        
        WriteText("lsa621x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01346"));
       
        WriteText("lsa621x2");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP381"); // loop figure story
        Show1Button("psa279", "S3082");
    }
    IEnumerator S3082(){ // "before..."

        PlayAudio("COMP382");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01347"));
        
        WriteText("lsa622");
        yield return new WaitForSeconds(GetFloatFromFile("tms01348"));
        
        WriteText("lsa623x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01349"));

        WriteText("lsa623x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01350"));
        
        WriteText("lsa624");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP381");
        Show1Button("psa280", "S3083");
    }    
     IEnumerator S3083(){ // "we would use all parts of the caribou..."

        PlayAudio("COMP383");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01351"));
        
        WriteText("lsa625");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP381");
        Show1Button("psa281", "S3084");
    }
    IEnumerator S3084(){ // hunter pops out to say hello...
        // The short pause gives the pop-up time to play before the button shows.
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa282", "S3085");
    }
    IEnumerator S3085() { // "blessing my hunt..."

        PlayAudio("COMP384");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01352"));
        
        WriteText("lsa626x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01353"));
        
        WriteText("lsa626x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01354"));
        
        WriteText("lsa627x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01355"));
       
        WriteText("lsa627x2");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP381"); // replay movie loop
        Show1Button("psa283", "S3086");
    }
    IEnumerator S3086() { //iÇaq pops out again
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa284", "S3087");
    }

    IEnumerator S3087(){ // SHOOTING STAG

        PlayAudio("COMP385");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01356"));
        
        WriteText("lsa629x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01357"));
        
        WriteText("lsa629x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01358"));
        
        WriteText("lsa630");
        yield return new WaitForSeconds(GetFloatFromFile("tms01359"));
        
        WriteText("lsa631");
        yield return new WaitForSeconds(GetFloatFromFile("tms01360"));
        
        WriteText("lsa632");
        yield return new WaitUntil(() => isMainPlaying());
        
        StartCoroutine("S3088"); // SHOOTING STAG Sequence

    }
    IEnumerator S3088() { // shooting target game 1

        ShowShootingStagPanel();
        // The script is looked up again on each check, so the panel must keep one
        // ShootingStagScript child while the wait runs.
        yield return new WaitUntil(() => ShootingStagPanel.GetComponentInChildren<ShootingStagScript>().status != ShootingStagScript.Status.Active);

        if (ShootingStagPanel.GetComponentInChildren<ShootingStagScript>().status == ShootingStagScript.Status.Won)
        {
            StartCoroutine("S3089");
        }
        else if (ShootingStagPanel.GetComponentInChildren<ShootingStagScript>().status == ShootingStagScript.Status.Lost)
        {
            
                CloseTOTL();
                isPlayingShootingStag = false;
                PlayAudio("COMP387");
                yield return new WaitForSeconds(GetFloatFromFile("tms01361"));
                WriteText("lsa630B");
                yield return new WaitForSeconds(GetFloatFromFile("tms01362"));
                WriteText("lsa631B");
                yield return new WaitForSeconds(GetFloatFromFile("tms01363"));
                WriteText("lsa632B");
                yield return new WaitUntil(() => isMainPlaying());
                
                // A loss narrates and then restarts this same routine, so the shooting game
                // repeats until it is won.
                StartCoroutine("S3088");
            
            
        }
    }
    IEnumerator S3089(){ // stop taking damage and end the scene
        CloseTOTL();
        isPlayingShootingStag = false;
        // This save is made only after a win, so a reload never lands back in the shooting game.
        SaveGame("S3089");
        PlayAudio("COMP385B");
        yield return new WaitForSeconds(GetFloatFromFile("tms01364"));
        
        WriteText("lsa634");
        yield return new WaitForSeconds(GetFloatFromFile("tms01365"));
       
        WriteText("lsa635");
        yield return new WaitForSeconds(GetFloatFromFile("tms01366"));
       
        WriteText("lsa636");
        yield return new WaitUntil(() => isMainPlaying());
 
        Show1Button("psa285", "S3090");
    }
    IEnumerator S3090(){ // Nanuq is alone and must continue with his people...

        PlayAudio("COMP388");
        yield return new WaitForSeconds(GetFloatFromFile("tms01367"));

        WriteText("lsa637");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP389");
        Show1Button("psa286", "S3091");
    }
    IEnumerator S3091(){ // figure tells you that your character was able to help his people

        PlayAudio("COMP390");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01368"));

        WriteText("lsa638");
        yield return new WaitForSeconds(GetFloatFromFile("tms01369"));

        WriteText("lsa639");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP389");
        Show1Button("psa287", "S3092");
    }

}
