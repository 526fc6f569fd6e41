/*
 * Plays a short intro by chaining three coroutines, each starting the next after its own wait: the
 * jump sound at 0.8 s, the swipe sound 0.5 s later, then the "_cover" scene 2 s after that, 3.3 s
 * in total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Preloader : MonoBehaviour {
    // Use this for initialization
    void Start () {
        StartCoroutine(FirstSound());
    }
	
	IEnumerator FirstSound()
    {
        yield return new WaitForSeconds(0.8f);
        SoundManagerScript.PlaySound("jump");
        StartCoroutine(SecondSound());
    }

    IEnumerator SecondSound()
    {
        yield return new WaitForSeconds(0.5f);
        SoundManagerScript.PlaySound("swipe");
        StartCoroutine(WaitForPreloader());
    }

    IEnumerator WaitForPreloader() //Wait 2 seconds to load next scene
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("_cover");
    }
}
