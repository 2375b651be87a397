/*
 * Plays back the order of eight placeholder slots as sound while filling a circular progress
 * image. Check starts the AudioCheck coroutine, and the Checking flag blocks a second run while
 * one is active. If the slots' element names read 5, 6, 1, 2, 7, 4, 3, 8, a completion clip plays,
 * Update fills the circle and OBM.EndCircle is called once it is full. Any other order plays one
 * clip per slot on two alternating sources while the circle steps up by eighths. OnEnable returns
 * flags, sources and circle to idle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CheckAudio : MonoBehaviour
{
    /// <summary>
    /// Stays true after a correct order, since that path never clears it, so later Check calls do
    /// nothing until OnEnable resets it.
    /// </summary>
    bool Checking;
    bool isRight = false;
    public Image ProgressCircle;
    public Sprite ProgressCircleDefault;
    public Sprite ProgressCirclePlaying;
    public AudioSource AudioSource1;
    public AudioSource AudioSource2;
    AudioSource AudioSource;
    public PlaceHolderPointer PlaceHolder1;
    public PlaceHolderPointer PlaceHolder2;
    public PlaceHolderPointer PlaceHolder3;
    public PlaceHolderPointer PlaceHolder4;
    public PlaceHolderPointer PlaceHolder5;
    public PlaceHolderPointer PlaceHolder6;
    public PlaceHolderPointer PlaceHolder7;
    public PlaceHolderPointer PlaceHolder8;
    public OpenBeansManager OBM;
    public void Check()
    {
        if (Checking == false)
        {
            Checking = true;
            // StartCoroutine runs AudioCheck up to its first yield before returning, so the two
            // lines below reset the circle after the coroutine has already started.
            StartCoroutine(AudioCheck());
            ProgressCircle.fillAmount = 0;
            ProgressCircle.sprite = ProgressCirclePlaying;
        }
    }

    void OnEnable()
    {
        Checking = false;
        isRight = false;
        AudioSource1.Stop();
        AudioSource2.Stop();
        ProgressCircle.sprite = ProgressCircleDefault;
        ProgressCircle.fillAmount = 1;
    }

    void Update()
    {
        if (isRight == true)
        {
            // Starting from 0 the circle is full after about 2.1 seconds; Image clamps fillAmount
            // to 1, which lets the exact comparison in AudioCheck succeed.
            ProgressCircle.fillAmount += Time.deltaTime / 2.1f;
        }

    }

    IEnumerator AudioCheck()
    {
        // Names are compared as strings; any other order takes the slot-by-slot path below.
        if (PlaceHolder1.Element.name == "5" && PlaceHolder2.Element.name  =="6" && PlaceHolder3.Element.name == "1" 
            && PlaceHolder4.Element.name == "2" && PlaceHolder5.Element.name == "7" && PlaceHolder6.Element.name == "4" 
            && PlaceHolder7.Element.name == "3" && PlaceHolder8.Element.name == "8")
        {
            isRight = true;
            AudioSource1.clip = Resources.Load("Audio (OGG)/soundchop-complete") as AudioClip;
            AudioSource1.Play();
            // This pause leaves time for Check to set the circle back to 0 before the wait for a
            // full circle begins.
            yield return new WaitForSeconds(0.2f);
            yield return new WaitUntil(() => ProgressCircle.fillAmount == 1);
            ProgressCircle.sprite = ProgressCircleDefault;
            OBM.EndCircle();

        }
        else
        {
            // The resource path is built from the slot's element name, so a slot named 3 loads
            // soundchop3.
            AudioSource1.clip = Resources.Load("Audio (OGG)/soundchop" + PlaceHolder1.Element.name) as AudioClip;
            AudioSource1.Play();
            yield return new WaitForSeconds(0.02f);
            AudioSource2.clip = Resources.Load("Audio (OGG)/soundchop" + PlaceHolder2.Element.name) as AudioClip;

            // Each step waits for the source playing the previous slot, starts the other source
            // and raises the circle an eighth, e.g. 2f / 8 = 0.25 after slot two.
            yield return new WaitWhile(() => AudioSource1.isPlaying);
            ProgressCircle.fillAmount = 1f / 8;
            AudioSource2.Play();

            yield return new WaitForSeconds(0.02f);


            AudioSource1.clip = Resources.Load("Audio (OGG)/soundchop" + PlaceHolder3.Element.name) as AudioClip;

            yield return new WaitWhile(() => AudioSource2.isPlaying);
            AudioSource1.Play();
            ProgressCircle.fillAmount = 2f / 8;

            yield return new WaitForSeconds(0.02f);


            AudioSource2.clip = Resources.Load("Audio (OGG)/soundchop" + PlaceHolder4.Element.name) as AudioClip;

            yield return new WaitWhile(() => AudioSource1.isPlaying);
            AudioSource2.Play();
            ProgressCircle.fillAmount = 3f / 8;

            yield return new WaitForSeconds(0.02f);


            AudioSource1.clip = Resources.Load("Audio (OGG)/soundchop" + PlaceHolder5.Element.name) as AudioClip;

            yield return new WaitWhile(() => AudioSource2.isPlaying);
            AudioSource1.Play();
            ProgressCircle.fillAmount = 4f / 8;

            yield return new WaitForSeconds(0.02f);


            AudioSource2.clip = Resources.Load("Audio (OGG)/soundchop" + PlaceHolder6.Element.name) as AudioClip;

            yield return new WaitWhile(() => AudioSource1.isPlaying);
            AudioSource2.Play();
            ProgressCircle.fillAmount = 5f / 8;

            yield return new WaitForSeconds(0.02f);


            AudioSource1.clip = Resources.Load("Audio (OGG)/soundchop" + PlaceHolder7.Element.name) as AudioClip;

            yield return new WaitWhile(() => AudioSource2.isPlaying);
            AudioSource1.Play();
            ProgressCircle.fillAmount = 6f / 8;

            yield return new WaitForSeconds(0.02f);


            AudioSource2.clip = Resources.Load("Audio (OGG)/soundchop" + PlaceHolder8.Element.name) as AudioClip;

            yield return new WaitWhile(() => AudioSource1.isPlaying);


            AudioSource2.Play();
            ProgressCircle.fillAmount = 7f / 8;

            yield return new WaitForSeconds(0.02f);
            // When the last clip ends the circle stays full for half a second, then Checking is
            // cleared so Check can start another run.
            yield return new WaitWhile(() => AudioSource2.isPlaying);
            ProgressCircle.fillAmount = 8f / 8;
            yield return new WaitForSeconds(0.5f);
            ProgressCircle.sprite = ProgressCircleDefault;
            Checking = false;

        }
    }

    bool isPlaying()
    {
        // Counts a clip as finished within 0.03 seconds of its end, e.g. after 0.97 seconds of a
        // 1.00-second clip.
        if (AudioSource.time > AudioSource.clip.length - 0.03f)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    void selectAS()
    {
        if (AudioSource1.isPlaying == false)
        {
            AudioSource = AudioSource1;
        }
    }
}
