/*
 * Plays the aftermath scene. Once saved audio settings are applied, the car drives in, and 7.5
 * seconds later the ending set in EndChoice.endChoice appears with its narration. Ending 5 moves
 * on by itself to the closing drive-don't-fly screen after 24 seconds. Otherwise the public
 * GoToBrian fades the ending out and shows one of two Brian panels, picked by
 * EndChoice.brianChoice, before the same closing screen. Every sound goes through soundAudSource,
 * so the Stop in ButtonClickSound cuts off whatever narration is playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AftermathGameLogic : MonoBehaviour
{
    //Game Objects
    [Header("Game Objects")]
    [SerializeField] private GameObject
        aftermathCanvas,
        driveDontFlyCanvas,
        end1,
        end2,
        end3,
        end4,
        end5,
        end6,
        brian1,
        brian2,
        brianCanvas,
        carImage;

    //variables
    private int endChoice, brianChoice;
    /// <summary>
    /// end5Started stops End5Enumerator from running twice, because End5 starts it by itself and
    /// End5Button can start it too.
    /// </summary>
    private bool soundEnabled, musicEnabled, end5Started;
    private float soundVolume, musicVolume;

    //AudioSource
    [Header("AudioSource")]
    public AudioSource soundAudSource;
    public AudioSource musicAudSource;

    //AudioClips
    [Header("Audio Clips")]
    [SerializeField] private AudioClip
        carDriving,
        end1S,
        end2S,
        end3S,
        end4S,
        end5S,
        end6S,
        brian1S,
        brian2S,
        ambientMusic,
        buttonClick,
        carCrash,
        driveDontFlyShout;

    //Animation Components
    [Header("Animation")]
    [SerializeField] private Animation
        carAnimation,
        driveDontFlyAnimation,
        brianAnimation;

    //Animation Clips
    [Header("Animation Clips")]
    [SerializeField] AnimationClip
        carAppearing,
        carDisappearing,
        driveDontFly,
        endsAppearing,
        endsDisappearing,
        afterBrian,
        briansAppearing;

    //game events
    private void Awake()
    {
        // Settings are loaded first so that the car sound in CarAppearing already uses the saved
        // volume and mute state. The choices come from static fields, which keep their values
        // across scene loads.
        LoadSettings();
        endChoice = EndChoice.endChoice;
        brianChoice = EndChoice.brianChoice;
        CarAppearing();
        StartCoroutine(CarDisappearingEnumerator());
    }

    public void GoToBrian()
    {
        StartCoroutine(EndsDisapearingEnumerator());
    }

    public void End5Button()
    {
        // On ending 5, End5 has already started the closing sequence, so it is not started again.
        if (!end5Started)
        {
            StartCoroutine(End5Enumerator());
        }
    }

    public void ExitButton()
    {
        Application.Quit();
    }

    private void LoadSettings()
    {
        PlayerData data = SaveSystem.LoadPlayer();
        // With no save file, both AudioSources keep their Inspector volume and mute values.
        if (data != null)
        {
            soundEnabled = data.soundEnabled;
            musicEnabled = data.musicEnabled;
            soundVolume = data.soundVolume;
            musicVolume = data.musicVolume;

            soundAudSource.mute = !soundEnabled;
            soundAudSource.volume = soundVolume;
            musicAudSource.mute = !musicEnabled;
            musicAudSource.volume = musicVolume;
        }
    }

    private void CarAppearing()
    {
        aftermathCanvas.SetActive(true);
        carAnimation.clip = carAppearing;
        carAnimation.Play();
        soundAudSource.PlayOneShot(carDriving);
    }

    private void CarDisappearing()
    {
        carAnimation.clip = carDisappearing;
        carAnimation.Play();
        // The ambient track plays as a one-shot, so it stops when the clip ends instead of
        // looping.
        musicAudSource.PlayOneShot(ambientMusic);
    }

    private void ChosenEnd()
    {
        // A value outside 1–6 activates no ending panel, but the shared endsAppearing clip below
        // still plays.
        switch(endChoice)
        {
            case 1: End1(); break;
            case 2: End2(); break;
            case 3: End3(); break;
            case 4: End4(); break;
            case 5: End5(); break;
            case 6: End6(); break;
        }

        carAnimation.clip = endsAppearing;
        carAnimation.Play();
    }

    private void End1()
    {
        end1.SetActive(true);
        soundAudSource.PlayOneShot(end1S);
    }

    private void End2()
    {
        end2.SetActive(true);
        soundAudSource.PlayOneShot(end2S);
    }

    private void End3()
    {
        end3.SetActive(true);
        soundAudSource.PlayOneShot(end3S);
    }

    private void End4()
    {
        end4.SetActive(true);
        soundAudSource.PlayOneShot(end4S);
    }

    private void End5()
    {
        end5.SetActive(true);
        soundAudSource.PlayOneShot(end5S);
        // Only ending 5 schedules its own exit; the other endings wait for GoToBrian.
        StartCoroutine(End5Enumerator());
    }

    private void End6()
    {
        end6.SetActive(true);
        soundAudSource.PlayOneShot(end6S);
    }

    public void ButtonClickSound()
    {
        // Stop also cancels one-shots, so a click cuts off the current ending or Brian narration
        // instead of overlapping it.
        soundAudSource.Stop();
        soundAudSource.PlayOneShot(buttonClick);
    }

    //Coroutines
    IEnumerator CarDisappearingEnumerator()
    {
        // Timeline from Awake: the car fades out at 6.5 s, and at 7.5 s the car image is hidden
        // and the ending is shown.
        yield return new WaitForSeconds(6.5f);
        CarDisappearing();
        yield return new WaitForSeconds(1.0f);
        carImage.SetActive(false);
        // Endings 4 and 5 add a crash sound just as the ending appears.
        if (endChoice == 4 || endChoice == 5)
        {
            soundAudSource.PlayOneShot(carCrash);
        }
        ChosenEnd();
    }

    IEnumerator End5Enumerator()
    {
        // The flag is set before the wait, so an End5Button press during the 24 seconds doesn't
        // start a second run.
        end5Started = true;
        yield return new WaitForSeconds(24.0f);
        carAnimation.clip = endsDisappearing;
        carAnimation.Play();
        yield return new WaitForSeconds(1.0f);
        aftermathCanvas.SetActive(false);
        driveDontFlyCanvas.SetActive(true);
        driveDontFlyAnimation.clip = driveDontFly;
        driveDontFlyAnimation.Play();
        soundAudSource.PlayOneShot(driveDontFlyShout);
    }

    IEnumerator GoToEndAfterBrian1()
    {
        // The Brian 1 narration gets 8 seconds and Brian 2 gets 17 in GoToEndAfterBrian2. Each
        // then swaps to the closing canvas 1 second after starting AnimationAfterBrian, which is
        // about when that coroutine starts the drive-don't-fly clip.
        yield return new WaitForSeconds(8.0f);
        StartCoroutine(AnimationAfterBrian());
        yield return new WaitForSeconds(1.0f);
        brianCanvas.SetActive(false);
        driveDontFlyCanvas.SetActive(true);
        soundAudSource.PlayOneShot(driveDontFlyShout);
    }

    IEnumerator GoToEndAfterBrian2()
    {
        yield return new WaitForSeconds(17.0f);
        StartCoroutine(AnimationAfterBrian());
        yield return new WaitForSeconds(1.0f);
        brianCanvas.SetActive(false);
        driveDontFlyCanvas.SetActive(true);
        soundAudSource.PlayOneShot(driveDontFlyShout);
    }

    IEnumerator AnimationAfterBrian()
    {
        brianAnimation.clip = afterBrian;
        brianAnimation.Play();
        yield return new WaitForSeconds(1.0f);
        driveDontFlyAnimation.clip = driveDontFly;
        driveDontFlyAnimation.Play();
    }

    IEnumerator EndsDisapearingEnumerator()
    {
        carAnimation.clip = endsDisappearing;
        carAnimation.Play();
        yield return new WaitForSeconds(1.0f);
        // Any brianChoice other than 1 takes the second branch, including the default 0.
        if (brianChoice == 1)
        {
            brian1.SetActive(true);
            aftermathCanvas.SetActive(false);
            brianAnimation.clip = briansAppearing;
            brianAnimation.Play();
            soundAudSource.PlayOneShot(brian1S);
            // Example with brianChoice 1: the fade takes 1 s, the panel 1 s, the narration wait 8
            // s and the final step 1 s, so the closing screen appears about 11 s after GoToBrian.
            // With brianChoice 2 it appears after about 20 s.
            yield return new WaitForSeconds(1.0f);
            StartCoroutine(GoToEndAfterBrian1());
        }
        else
        {
            brian2.SetActive(true);
            aftermathCanvas.SetActive(false);
            brianAnimation.clip = briansAppearing;
            brianAnimation.Play();
            soundAudSource.PlayOneShot(brian2S);
            yield return new WaitForSeconds(1.0f);
            StartCoroutine(GoToEndAfterBrian2());
        }
    }
}
