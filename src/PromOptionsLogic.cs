/*
 * Drives the branching prom conversation through Rob, Kyle, Will, Brian, Will again, Ann and Rob
 * again. Each button handler swaps the active dialogue panel and plays the matching line from
 * PromGameLogic's clips. A move between characters runs a coroutine that plays an exit clip, waits
 * 1.5 seconds, then switches canvases and plays the entry clip and the next opening line. Choices
 * along the way set drinkCount, cola and safeChoice. The final Rob buttons turn these into
 * EndChoice.endChoice before loading scene 3, which reads that static value and
 * EndChoice.brianChoice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PromOptionsLogic : MonoBehaviour
{
    //Game Logic
    [Header("Game Logic")]
    [SerializeField] private PromGameLogic promGameLogic;

    //Canvases
    [Header("Sequences")]
    [SerializeField] private GameObject
        robCanvas,
        rob,
        rob1,
        rob2,
        kyleCanvas,
        kyle,
        kyle1,
        kyle2,
        kyle11,
        willCanvas,
        will,
        will1,
        will2,
        willCola,
        will21,
        will22,
        will3,
        brianCanvas,
        brian1,
        brian2,
        annCanvas,
        ann,
        ann1,
        ann2;

    //Animations
    [Header("Animator")]
    [SerializeField] Animation
        robAnimator,
        kyleAnimator,
        willAnimator,
        brianAnimator,
        annAnimator;

    //Animation Clips
    [Header("Animation Clips")]
    [SerializeField] AnimationClip
        fromDrivewayToRob,
        fromRobToKyle,
        fromRobToKyle2,
        fromKyleToWill,
        fromKyleToWill2,
        fromWillToBrian1,
        fromWillToBrian2,
        fromBrianToWill1,
        fromBrianToWill2,
        fromWillToAnn1,
        fromWillToAnn2,
        fromAnnToRob1,
        fromAnnToRob2,
        fromRobToAftermath;

    //Logic
    private int drinkCount, safeChoice;
    /// <summary>
    /// Kyle2 adds 1 to drinkCount and Ann2 adds 2, and only Rob3 reads the total. safeChoice
    /// decides which Rob panel returns in FromAnnToRob2. cola, set by Kyle11, sends Will2 to the
    /// cola panel.
    /// </summary>
    private bool cola;

    //Game Logic
    private void Awake()
    {
        StartCoroutine(StartScene());
    }

    //Animation Clip Switch
    public void FromDrivewayToRob()
    {
        robAnimator.clip = fromDrivewayToRob;
        robAnimator.Play();
    }

    public void FromRobToKyleTransition()
    {
        StartCoroutine(FromRobToKyleCourutine());
    }

    //Buttons
    public void Rob1()
    {
        // Rob1, Rob2 and Rob4 each set a fixed ending; only Rob3 depends on earlier choices.
        EndChoice.endChoice = 1;
        StartCoroutine(FromRobToAftermathEnumerator());
    }

    public void Rob2()
    {
        EndChoice.endChoice = 2;
        StartCoroutine(FromRobToAftermathEnumerator());
    }

    public void Rob3()
    {
        // Maps drinks to an ending: 0 gives ending 6, 1 gives 3, and 2 or more gives 4. For
        // example, Kyle2 then Ann2 leaves drinkCount at 3, so ending 4. Taking cola at Kyle and
        // then Ann1 leaves 0, so ending 6.
        if (drinkCount == 1) {
            EndChoice.endChoice = 3;
        }
        if (drinkCount > 1) {
            EndChoice.endChoice = 4;
        }
        if (drinkCount < 1) {
            EndChoice.endChoice = 6;
        }
        StartCoroutine(FromRobToAftermathEnumerator());
    }

    public void Rob4()
    {
        EndChoice.endChoice = 5;
        StartCoroutine(FromRobToAftermathEnumerator());
    }

    public void Kyle1()
    {
        kyle.SetActive(false);
        kyle1.SetActive(true);
        // Each dialogue step stops the shared source first so the new line doesn't overlap the one
        // still playing.
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.kyle2);
    }

    public void Kyle2()
    {
        kyle.SetActive(false);
        kyle2.SetActive(true);
        drinkCount++;
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.kyle4);
    }

    public void Kyle11()
    {
        kyle1.SetActive(false);
        kyle11.SetActive(true);
        // Remembered for Will2, which then shows willCola instead of will2.
        cola = true;
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.kyle3);
    }

    public void Kyle12()
    {
        // Kyle1 left kyle1 showing, so it is hidden here before Kyle2 swaps in kyle2 and counts
        // the drink.
        kyle1.SetActive(false);
        Kyle2();
    }

    public void KyleTapToContinue()
    {
        StartCoroutine(FromKyleToWillEnumerator());
    }

    public void Will1()
    {
        will.SetActive(false);
        will1.SetActive(true);
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.will2);
    }

    public void Will2()
    {
        if (!cola)
        {
            will.SetActive(false);
            will2.SetActive(true);
            promGameLogic.soundAudSource.Stop();
            promGameLogic.soundAudSource.PlayOneShot(promGameLogic.will3v1);
        }
        else
        {
            WillCola();
        }
    }

    public void Interruption()
    {
        StartCoroutine(FromWillToBrianEnumerator());
    }

    public void Brian1()
    {
        brian1.SetActive(false);
        brian2.SetActive(true);
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.brian2);
    }

    public void Brian2c1()
    {
        // The first answer stores 1, and either other answer stores 2. The same value goes to
        // EndChoice.brianChoice, which the aftermath scene reads after the scene load.
        safeChoice = 1;
        EndChoice.brianChoice = 1;
        StartCoroutine(FromBrianToWillEnumerator());
    }

    public void Brian2c2()
    {
        safeChoice = 2;
        EndChoice.brianChoice = 2;
        StartCoroutine(FromBrianToWillEnumerator());
    }

    public void Brian2c3()
    {
        safeChoice = 2;
        EndChoice.brianChoice = 2;
        StartCoroutine(FromBrianToWillEnumerator());
    }

    public void WillCola()
    {
        will.SetActive(false); 
        willCola.SetActive(true);
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.will3v2);
    }

    public void Will21()
    {
        // Either will2 or willCola is showing, depending on cola, so both are hidden.
        will2.SetActive(false);
        willCola.SetActive(false);
        will21.SetActive(true);
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.will4);
    }

    public void Will22()
    {
        will2.SetActive(false);
        willCola.SetActive(false);
        will22.SetActive(true);
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.will5);
    }

    public void Will3()
    {
        StartCoroutine(FromWillToAnnEnumerator());
    }

    public void Ann1()
    {
        ann.SetActive(false);
        ann1.SetActive(true);
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.ann2);
    }

    public void Ann2()
    {
        ann.SetActive(false);
        ann2.SetActive(true);
        // Two drinks at once, so taking this alone is enough for ending 4 at Rob3.
        drinkCount = drinkCount + 2;
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.ann3);
    }

    public void Ann3()
    {
        StartCoroutine(FromAnnToRobEnumerator());
    }

    //Animations

    //Ann to Rob
    private void FromAnnToRob1()
    {
        annAnimator.clip = fromAnnToRob1;
        annAnimator.Play();
    }

    private void FromAnnToRob2()
    {
        annCanvas.SetActive(false);
        robCanvas.SetActive(true);
        rob.SetActive(false);
        // safeChoice comes from the Brian2c buttons: 1 shows rob1, 2 shows rob2.
        if (safeChoice == 1)
        {
            rob1.SetActive(true);
        }
        else if (safeChoice == 2)
        {
            rob2.SetActive(true);
        }
        robAnimator.clip = fromAnnToRob2;
        robAnimator.Play();
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.rob2);
    }

    //Will to Ann
    private void FromWillToAnn1()
    {
        willAnimator.clip = fromWillToAnn1;
        willAnimator.Play();
    }

    private void FromWillToAnn2()
    {
        willCanvas.SetActive(false);
        annCanvas.SetActive(true);
        annAnimator.clip = fromWillToAnn2;
        annAnimator.Play();
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.ann1);
    }

    //Brian to Will
    private void FromBrianToWill1()
    {
        brianAnimator.clip = fromBrianToWill1;
        brianAnimator.Play();
    }

    private void FromBrianToWill2()
    {
        willCanvas.SetActive(true);
        brianCanvas.SetActive(false);
        // Whichever of will1, will21 or will22 the earlier Will branch left visible is hidden, so
        // only will3 shows.
        will1.SetActive(false);
        will21.SetActive(false);
        will22.SetActive(false);
        will3.SetActive(true);
        willAnimator.clip = fromBrianToWill2;
        willAnimator.Play();
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.will6);
    }

    //Will to Brian
    private void FromWillToBrian1()
    {
        willAnimator.clip = fromWillToBrian1;
        willAnimator.Play();
    }

    private void FromWillToBrian2()
    {
        willCanvas.SetActive(false);
        brianCanvas.SetActive(true);
        brianAnimator.clip = fromWillToBrian2;
        brianAnimator.Play();
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.brian1);
    }

    //Kyle to Will
    private void FromKyleToWill1()
    {
        kyleAnimator.clip = fromKyleToWill;
        kyleAnimator.Play();
    }

    private void FromKyleToWill2()
    {
        willAnimator.clip = fromKyleToWill2;
        willAnimator.Play();
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.will1);
    }

    //Rob to Kyle
    private void FromRobToKyle1()
    {
        robAnimator.clip = fromRobToKyle;
        robAnimator.Play();
    }

    private void FromRobToKyle2()
    {
        rob1.SetActive(false);
        kyleCanvas.SetActive(true);
        kyleAnimator.clip = fromRobToKyle2;
        kyleAnimator.Play();
        promGameLogic.soundAudSource.Stop();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.kyle1);
    }

    //Coroutines
    IEnumerator StartScene()
    {
        // Half a second after Awake, the Rob canvas appears with its entry clip and opening line.
        yield return new WaitForSeconds(0.5f);
        robCanvas.SetActive(true);
        FromDrivewayToRob();
        promGameLogic.soundAudSource.PlayOneShot(promGameLogic.rob1);
    }

    IEnumerator FromRobToKyleCourutine()
    {
        FromRobToKyle1();
        yield return new WaitForSeconds(1.5f);
        // rob and robCanvas are hidden only after the 1.5 s exit clip has played; FromRobToKyle2
        // then brings in Kyle.
        rob.SetActive(false);
        robCanvas.SetActive(false);
        FromRobToKyle2();
    }

    IEnumerator FromKyleToWillEnumerator()
    {
        FromKyleToWill1();
        yield return new WaitForSeconds(1.5f);
        // The Will canvas is turned on here rather than inside FromKyleToWill2, before its entry
        // clip starts.
        willCanvas.SetActive(true);
        FromKyleToWill2();
    }

    IEnumerator FromWillToBrianEnumerator()
    {
        FromWillToBrian1();
        yield return new WaitForSeconds(1.5f);
        FromWillToBrian2();
    }

    IEnumerator FromBrianToWillEnumerator()
    {
        FromBrianToWill1();
        yield return new WaitForSeconds(1.5f);
        FromBrianToWill2();
    }

    IEnumerator FromWillToAnnEnumerator()
    {
        FromWillToAnn1();
        yield return new WaitForSeconds(1.5f);
        FromWillToAnn2();
    }

    IEnumerator FromAnnToRobEnumerator()
    {
        FromAnnToRob1();
        yield return new WaitForSeconds(1.5f);
        FromAnnToRob2();
    }

    IEnumerator FromRobToAftermathEnumerator()
    {
        // The exit clip gets 1.5 s before scene 3, by build index, replaces this one; every Rob
        // button sets EndChoice.endChoice before starting this.
        robAnimator.clip = fromRobToAftermath;
        robAnimator.Play();
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene(3);
    }

}
