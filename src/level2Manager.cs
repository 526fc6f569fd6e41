/*
 * Drives a decorating scene through UI button handlers that switch GameObjects on and off. M1 and
 * M2 are unlocked in turn: pressing one locks it, and after a short animation coroutine the next
 * button becomes clickable. M3 to M6 then act as tabs. Each opens one of Meniu2 to Meniu5 and
 * closes the others, and x1 to x4 close a submenu again. Items picked inside the submenus follow
 * different rules: ApareFrisca and AparSmile objects allow one at a time, while AparBomboane and
 * Dec objects are only switched on. Finish hides the controls to show the result, and Replay
 * brings them back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class level2Manager : MonoBehaviour {

	public GameObject Glob;
	public GameObject M1;
	public GameObject M2;
	public GameObject M3;
	public GameObject M4;
	public GameObject M5;
    public GameObject M6;
    public GameObject Toping;
	public GameObject MeniuMare;
	public GameObject Meniu2;
	public GameObject Meniu3;
	public GameObject Meniu4;
	public GameObject Meniu5;

	public GameObject MeniuFrisca1;
	public GameObject MeniuFrisca2;
    public GameObject MeniuFrisca3;
    public GameObject ApareFrisca1;
    public GameObject ApareFrisca2;
    public GameObject ApareFrisca3;
    GameObject lastFrisca; // the cream chosen last, whose delayed swap is the one that counts

    public GameObject MeniuBomboane1;
    public GameObject MeniuBomboane2;
    public GameObject AparBomboane1;
    public GameObject AparBomboane2;

    public GameObject Meniusmile1;
    public GameObject Meniusmile2;
    public GameObject Meniusmile3;
    public GameObject AparSmile1;
    public GameObject AparSmile2;
    public GameObject AparSmile3;

	public GameObject Dec1;
	public GameObject Dec2;
	public GameObject Dec3;
	public GameObject Dec4;
	public GameObject Dec5;
    public GameObject Dec6;

    public GameObject FinishBtn;
    public GameObject ReplayBtn;
    public GameObject HomeBtn;

    // Use this for initialization
    void Start () {
		AdmobManager.Instance.prepareVideo ();
        FinishBtn.SetActive(true); //activam butonul de finalizare
        MoregamesXML.interLevel = "_cover"; // ne intoarcem la pagina de cover
    }
	
	/// <summary>
	/// Hides the menus and M1 to M6 so that only the result and the Replay and Home buttons remain.
	/// ApareFrisca, AparBomboane, AparSmile and Dec objects are not touched and stay visible. M3 to
	/// M6 are made interactable again, so none is left locked by the tab logic when Replay shows
	/// them.
	/// </summary>
	public void FinishBtnFunc()
	{
        SoundManagerScript.PlaySound("bubbleClick"); //adaugam sunet
        FinishBtn.SetActive(false); //dezacteivam butonul de finalizare
        ReplayBtn.SetActive(true); //activam butonul de replay
        HomeBtn.SetActive(true);//activam butonul de home
		MeniuMare.SetActive (false); 
		M1.SetActive (false);
        M2.SetActive(false);
        M3.SetActive(false);
        M4.SetActive(false);
        M5.SetActive(false);
        M6.SetActive(false);
		Meniu2.SetActive (false);
		Meniu3.SetActive (false);
		Meniu4.SetActive (false);
		Meniu5.SetActive (false);
		M3.GetComponent<Button>().interactable = true;
        M4.GetComponent<Button>().interactable = true;
        M5.GetComponent<Button>().interactable = true;
        M6.GetComponent<Button>().interactable = true;
    }

	/// <summary>
	/// Restores the buttons only: Meniu2 to Meniu5 stay closed until their tab is pressed again,
	/// and M1 and M2 keep the interactable state they had.
	/// </summary>
	public void ReplayBtnFunc() // JOCUL DE ASAMBLARE
	{
        SoundManagerScript.PlaySound("bubbleClick");
        FinishBtn.SetActive(true); //afisam butonul Finish
		ReplayBtn.SetActive (false);
        HomeBtn.SetActive(false);
        MeniuMare.SetActive (true);
		M1.SetActive (true);
        M2.SetActive(true);
        M3.SetActive(true);
        M4.SetActive(true);
        M5.SetActive(true);
        M6.SetActive(true);
        //iau fiecare obiect esential la montare si le fac active.
    }

	public void ChangeScene(string sceneName)
	{
        SoundManagerScript.PlaySound("bubbleClick");
        Application.LoadLevel(sceneName);
	}

	/// <summary>
	/// M1 is locked before the coroutine starts, so repeated taps cannot stack more GlobAnim runs;
	/// GlobAnim then unlocks M2 about 0.36 s later.
	/// </summary>
	public void MeniuGlob()
	{
        SoundManagerScript.PlaySound("bubbleClick");
        M1.GetComponent<Button>().interactable = false;
		StartCoroutine (GlobAnim ());
	}

	/// <summary>
	/// Same pattern one step on: M2 locks itself, and TopingAnim unlocks M3 about 0.3 s later.
	/// </summary>
	public void MeniuToping()
	{
        SoundManagerScript.PlaySound("bubbleClick");
        M2.GetComponent<Button>().interactable = false;
        StartCoroutine (TopingAnim ());
	}

	/// <summary>
	/// The pressed tab is disabled and the other three are enabled, so one of M3 to M6 is locked
	/// while its submenu is open. Other submenus are closed before Meniu2 opens, leaving only one
	/// visible. The three sound coroutines start together, and their staggered waits make the jumps
	/// play one after another.
	/// </summary>
	public void MeniuFrisca()
	{
        SoundManagerScript.PlaySound("bubbleClick");
        M3.GetComponent<Button>().interactable = false;
		M4.GetComponent<Button>().interactable = true;
		M5.GetComponent<Button>().interactable = true;
        M6.GetComponent<Button>().interactable = true;

        if (Meniu3.activeInHierarchy) {
			Meniu3.SetActive (false);
		}
		if (Meniu4.activeInHierarchy) {
			Meniu4.SetActive (false);
		}
		if (Meniu5.activeInHierarchy) {
			Meniu5.SetActive (false);
		}
		Meniu2.SetActive (true);

        StartCoroutine (ShowMenu2Sound1 ());
        StartCoroutine (ShowMenu2Sound2 ());
        StartCoroutine (ShowMenu2Sound3 ());
    }

	/// <summary>
	/// Same tab logic as MeniuFrisca, for M4 and Meniu3, with two staggered sounds.
	/// </summary>
	public void MeniuBomboane()
	{
        M3.GetComponent<Button> ().interactable = true;
        M4.GetComponent<Button> ().interactable = false;
        M5.GetComponent<Button> ().interactable = true;
        M6.GetComponent<Button>().interactable = true;
        SoundManagerScript.PlaySound("bubbleClick");

		if (Meniu2.activeInHierarchy) {
			Meniu2.SetActive (false);
		}
		if (Meniu4.activeInHierarchy) {
			Meniu4.SetActive (false);
		}
		if (Meniu5.activeInHierarchy) {
			Meniu5.SetActive (false);
		}
		Meniu3.SetActive (true);

        StartCoroutine (ShowMenu3Sound1 ());
        StartCoroutine (ShowMenu3Sound2 ());
    }

	/// <summary>
	/// Same tab logic, for M5 and Meniu4, with three staggered sounds.
	/// </summary>
	public void MeniuSmile()
	{
        M3.GetComponent<Button> ().interactable = true;
        M4.GetComponent<Button> ().interactable = true;
        M5.GetComponent<Button> ().interactable = false;
        M6.GetComponent<Button>().interactable = true;
        SoundManagerScript.PlaySound("bubbleClick");

		if (Meniu2.activeInHierarchy) {
			Meniu2.SetActive (false);
		}
		if (Meniu3.activeInHierarchy) {
			Meniu3.SetActive (false);
		}
		if (Meniu5.activeInHierarchy) {
			Meniu5.SetActive (false);
		}
		Meniu4.SetActive (true);

        StartCoroutine (ShowMenu4Sound1 ());
        StartCoroutine (ShowMenu4Sound2 ());
        StartCoroutine (ShowMenu4Sound3 ());
    }

	/// <summary>
	/// Same tab logic, for M6 and Meniu5; its single sound plays after 0.3 s, whichever Dec objects
	/// are already shown.
	/// </summary>
	public void MeniuDecoratiuni()
	{
        M3.GetComponent<Button> ().interactable = true;
        M4.GetComponent<Button> ().interactable = true;
        M5.GetComponent<Button> ().interactable = true;
        M6.GetComponent<Button>().interactable = false;
        SoundManagerScript.PlaySound("bubbleClick");

		if (Meniu2.activeInHierarchy) {
			Meniu2.SetActive (false);
		}
		if (Meniu3.activeInHierarchy) {
			Meniu3.SetActive (false);
		}
		if (Meniu4.activeInHierarchy) {
			Meniu4.SetActive (false);
		}
		Meniu5.SetActive (true);

        StartCoroutine (ShowMenu5Sound ());
    }

    IEnumerator ShowMenu5Sound()
	{
		yield return new WaitForSeconds (0.3f);
		SoundManagerScript.PlaySound ("jump");
	}

	/// <summary>
	/// Only one cream can be on the treat at a time: choosing one hides its menu icon and shows it,
	/// and ApareFrisca1Anim puts the others back after a delay, unless another cream was chosen meanwhile.
	/// </summary>
	public void DoFrisca1()
	{
		MeniuFrisca1.SetActive (false);
        ApareFrisca1.SetActive (true);
        // Recorded before the coroutine starts, so any earlier ApareFrisca coroutine that is still
        // waiting sees the newer choice.
        lastFrisca = ApareFrisca1;
        SoundManagerScript.PlaySound("swipe");
        StartCoroutine (ApareFrisca1Anim ());
	}

	public void DoFrisca2()
	{
		MeniuFrisca2.SetActive (false);
        ApareFrisca2.SetActive (true);
        lastFrisca = ApareFrisca2;
        SoundManagerScript.PlaySound("swipe");
        StartCoroutine (ApareFrisca2Anim ());
	}

	public void DoFrisca3()
	{
		MeniuFrisca3.SetActive (false);
        ApareFrisca3.SetActive (true);
        lastFrisca = ApareFrisca3;
        SoundManagerScript.PlaySound("swipe");
        StartCoroutine (ApareFrisca3Anim ());
				
    }

    /// <summary>
    /// One-way: hides the menu icon and shows the item. Nothing in this class hides AparBomboane1
    /// or restores its icon, so it can be placed once; DoBomboane2 works the same way.
    /// </summary>
    public void DoBomboane1()
    {
        AparBomboane1.SetActive (true);
        MeniuBomboane1.SetActive (false);
        SoundManagerScript.PlaySound("bubbleClick");
    }

    public void DoBomboane2()
    {
        AparBomboane2.SetActive (true);
        MeniuBomboane2.SetActive (false);
        SoundManagerScript.PlaySound("bubbleClick");
    }

    /// <summary>
    /// Unlike the creams, the swap happens at once, with no delay. A hidden menu icon marks a smile
    /// in use, so any other smile whose icon is hidden gets its icon back and its shown item
    /// hidden. E.g. with smile 2 in use, choosing smile 1 reactivates Meniusmile2 and hides
    /// AparSmile2, while smile 3, whose icon is still active, is left as it is.
    /// </summary>
    public void DoSmile1()
    {
        Meniusmile1.SetActive (false);
        AparSmile1.SetActive (true);
        SoundManagerScript.PlaySound("bubbleClick");
        if (!Meniusmile2.activeInHierarchy) {
			Meniusmile2.SetActive (true);
			AparSmile2.SetActive (false);
		}
		if (!Meniusmile3.activeInHierarchy) {
			Meniusmile3.SetActive (true);
			AparSmile3.SetActive (false);
		}
    }

    public void DoSmile2()
    {
		Meniusmile2.SetActive (false);
        AparSmile2.SetActive (true);
        SoundManagerScript.PlaySound("bubbleClick");
        if (!Meniusmile1.activeInHierarchy) {
			Meniusmile1.SetActive (true);
			AparSmile1.SetActive (false);
		}
		if (!Meniusmile3.activeInHierarchy) {
			Meniusmile3.SetActive (true);
			AparSmile3.SetActive (false);
		}
    }

    public void DoSmile3()
    {
		Meniusmile3.SetActive (false);
        AparSmile3.SetActive (true);
        SoundManagerScript.PlaySound("bubbleClick");
        if (!Meniusmile2.activeInHierarchy) {
			Meniusmile2.SetActive (true);
			AparSmile2.SetActive (false);
		}
		if (!Meniusmile1.activeInHierarchy) {
			Meniusmile1.SetActive (true);
			AparSmile1.SetActive (false);
		}
    }

	/// <summary>
	/// Closes Meniu2 and unlocks M3 without touching the items already shown; x2 to x4 do the same
	/// for their own submenu and tab.
	/// </summary>
	public void x1() {
		Meniu2.SetActive (false);
		M3.GetComponent<Button> ().interactable = true;
        SoundManagerScript.PlaySound("bubbleClick");
    }

	public void x2() {
        Meniu3.SetActive (false);
		M4.GetComponent<Button> ().interactable = true;
        SoundManagerScript.PlaySound("bubbleClick");
    }

	public void x3() {
		Meniu4.SetActive (false);
		M5.GetComponent<Button> ().interactable = true;
        SoundManagerScript.PlaySound("bubbleClick");
    }

	public void x4() {
		Meniu5.SetActive (false);
		M6.GetComponent<Button> ().interactable = true;
        SoundManagerScript.PlaySound("bubbleClick");
    }

    /// <summary>
    /// Dec objects are only switched on: a repeated tap changes nothing, and no handler here hides
    /// them.
    /// </summary>
    public void Dec1Btn() {
        SoundManagerScript.PlaySound("bubbleClick");
        Dec1.SetActive (true);
    }

	public void Dec2Btn() {
        SoundManagerScript.PlaySound("bubbleClick");
        Dec2.SetActive (true);
    }

	public void Dec3Btn() {
        SoundManagerScript.PlaySound("bubbleClick");
        Dec3.SetActive (true);
    }

	public void Dec4Btn() {
        SoundManagerScript.PlaySound("bubbleClick");
        Dec4.SetActive (true);
    }

	public void Dec5Btn() {
        SoundManagerScript.PlaySound("bubbleClick");
        Dec5.SetActive (true);
    }
    public void Dec6Btn()
    {
        SoundManagerScript.PlaySound("bubbleClick");
        Dec6.SetActive(true);
    }

	/// <summary>
	/// The 0.25s wait lets the swipe sound and the new cream appear before the previous choice
	/// vanishes; an icon that is still active is left alone, and a cream chosen during the wait is
	/// left to its own swap.
	/// </summary>
	IEnumerator ApareFrisca1Anim()
	{
        yield return new WaitForSeconds (0.25f);
		// E.g. cream 1 and then cream 2 are chosen within 0.25 s. When this wait ends, lastFrisca
		// is ApareFrisca2, so this run stops. ApareFrisca2Anim then restores MeniuFrisca1 and
		// hides ApareFrisca1, leaving only cream 2 shown.
		if (lastFrisca != ApareFrisca1) yield break;
		// A hidden menu icon means that cream is shown, so its icon comes back and the cream is
		// hidden.
		if (!MeniuFrisca2.activeInHierarchy) {
			MeniuFrisca2.SetActive (true);
			ApareFrisca2.SetActive (false);
		}
		if (!MeniuFrisca3.activeInHierarchy) {
			MeniuFrisca3.SetActive (true);
			ApareFrisca3.SetActive (false);
		}
	}

	IEnumerator ApareFrisca2Anim()
	{
        yield return new WaitForSeconds (0.25f);
		if (lastFrisca != ApareFrisca2) yield break;
        if (!MeniuFrisca1.activeInHierarchy) {
			MeniuFrisca1.SetActive (true);
			ApareFrisca1.SetActive (false);
		}
		if (!MeniuFrisca3.activeInHierarchy) {
			MeniuFrisca3.SetActive (true);
			ApareFrisca3.SetActive (false);
		}
    }

	IEnumerator ApareFrisca3Anim()
	{
        yield return new WaitForSeconds (0.25f);
		if (lastFrisca != ApareFrisca3) yield break;
        if (!MeniuFrisca2.activeInHierarchy) {
			MeniuFrisca2.SetActive (true);
			ApareFrisca2.SetActive (false);
		}
		if (!MeniuFrisca1.activeInHierarchy) {
			MeniuFrisca1.SetActive (true);
			ApareFrisca1.SetActive (false);
		}
    }

	/// <summary>
	/// The icon is checked once, before the wait, so an icon already used, and therefore hidden,
	/// gets no sound. E.g. with cream 2 in use, only the 0.45 s and 1.5 s jumps of this group play.
	/// </summary>
	IEnumerator ShowMenu2Sound1()
	{
		if (MeniuFrisca1.activeInHierarchy) {
			yield return new WaitForSeconds (0.45f);
			SoundManagerScript.PlaySound ("jump");
		}
	}

	IEnumerator ShowMenu2Sound2()
	{
		if (MeniuFrisca2.activeInHierarchy) {
			yield return new WaitForSeconds (1.0f);
			SoundManagerScript.PlaySound ("jump");
		}
	}

	IEnumerator ShowMenu2Sound3()
	{
		if (MeniuFrisca3.activeInHierarchy) {
			yield return new WaitForSeconds (1.5f);
			SoundManagerScript.PlaySound ("jump");
		}
	}

	/// <summary>
	/// Same rule as the cream sounds, with jumps at 0.4 s and 1.0 s for icons still in the menu.
	/// </summary>
	IEnumerator ShowMenu3Sound1()
    {
		if (MeniuBomboane1.activeInHierarchy) {
			yield return new WaitForSeconds (0.4f);
			SoundManagerScript.PlaySound ("jump");
		}
    }

	IEnumerator ShowMenu3Sound2()
    {
		if (MeniuBomboane2.activeInHierarchy) {
			yield return new WaitForSeconds (1.0f);
			SoundManagerScript.PlaySound ("jump");
		}
    }

	/// <summary>
	/// Smile icons still in the menu get jumps at 0.4 s, 0.95 s and 1.4 s.
	/// </summary>
	IEnumerator ShowMenu4Sound1()
	{
		if (Meniusmile1.activeInHierarchy) {
			yield return new WaitForSeconds (0.4f);
			SoundManagerScript.PlaySound ("jump");
		}
	}

	IEnumerator ShowMenu4Sound2()
	{
		if (Meniusmile2.activeInHierarchy) {
			yield return new WaitForSeconds (0.95f);
			SoundManagerScript.PlaySound ("jump");
		}
	}

	IEnumerator ShowMenu4Sound3()
	{
		if (Meniusmile3.activeInHierarchy) {
			yield return new WaitForSeconds (1.4f);
			SoundManagerScript.PlaySound ("jump");
		}
    }
    /// <summary>
    /// Toping appears 0.15 s after the tap, and M3 becomes clickable only at the end, 0.3 s after
    /// the tap, right after the jump sound.
    /// </summary>
    IEnumerator TopingAnim()
    {
        yield return new WaitForSeconds (0.15f);
        Toping.SetActive (true);
        yield return new WaitForSeconds (0.15f);
        SoundManagerScript.PlaySound ("jump");
        M3.GetComponent<Button> ().interactable = true;
    }

    /// <summary>
    /// Same two-step timing with 0.18 s waits: Glob appears at 0.18 s, and the jump and the M2
    /// unlock come at 0.36 s.
    /// </summary>
    IEnumerator GlobAnim()
    {
		yield return new WaitForSeconds (0.18f);
		Glob.SetActive (true);
		yield return new WaitForSeconds (0.18f);
		SoundManagerScript.PlaySound ("jump");
        M2.GetComponent<Button> ().interactable = true;
    }
}
