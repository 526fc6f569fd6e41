/*
 * Runs a step-by-step recipe scene driven by UI buttons. Each public handler swaps which objects
 * are visible, plays a sound and sets animator bools. Some handlers start a coroutine that waits a
 * fraction of a second before revealing the next item or enabling the next button. Public bool
 * flags gate the handlers so a tap only counts once an earlier step has set its flag. OffBool,
 * PrafBool, ClickMixerBool and CastronClick are never set to true in this class, so their handlers
 * do nothing until something outside it sets them. The Pos hint objects move from step to step by
 * hiding the current one and showing the next.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class level1Manager : MonoBehaviour {

	public GameObject bolAlbastruBtn;
	public GameObject bolAlbastru;
	public GameObject Lapte;
	public GameObject Draggablelapte;
	public GameObject ON,OFF;
	public GameObject Zahar,Zaharmare;
	public GameObject Ou1,Ou2;
	public GameObject Ou1Dispare,Ou2Dispare;
	public GameObject Click1Ou,Click2Ou;
	public GameObject Ou1Mare,Ou2Mare;
	public GameObject DragLingurita2;
	public GameObject DragLinguritaJos,DragLinguritaPanel;
    public GameObject DropBolZone;
    public GameObject CutieMov,CutieMareMov;
	public GameObject DragLingurita3;
	public GameObject DropPrafZone;
	public GameObject StartBlender,Zmeura;
	public GameObject DragBolBolnder,BlenderSticla,BlenderLame;
	public GameObject MixerSmall,Mixer;
	public GameObject CastronMic;
	public GameObject DragBol,DispareCompozitieZmeura,DispareOuaInBol,DispareLapteBol,DispareBolAlbastru,DispareCompozitieMixer;
	public GameObject FrigiderDeschis,FrigiderClick,CaserolaVeche,Inghetata,DragCaserola,DropFrigiderZone;
	public Animator animBolAlbastru;
	public Animator animCapacLapte;
	public Animator animZahar;
	public Animator OuSeSparge,Ou2SeSparge;
	public Animator GalbenusCade,Galbenus2Cade;
	public Animator OuApare,Ou2Apare;
	public Animator CutieMareMovCapac;
	public Animator MixBlender;
	public Animator CastronMare,Aburi;
	/// <summary>
	/// Hint markers: only their GameObject's active state is changed here, never an animator
	/// parameter.
	/// </summary>
	public Animator Pos1,Pos2,Pos3,Pos4,Pos5,Pos6,Pos7;
	public Animator Pos9,Pos10,Pos11,Pos12,Pos13,Pos14,Pos15;
	public Animator Pos19,Pos20,Pos21,Pos22,Pos23,Pos25,Pos26;

	/// <summary>
	/// Both are filled lazily, in AscundeSticlaLapte and BlenderTimp respectively, and are null
	/// before those coroutines run.
	/// </summary>
	private Draggable DraggableLapteScript;
	private Draggable DraggableBolBlenderScript;

	public bool SticlaLapte;
	public bool OffBool;
	public bool ZaharBool;
	public bool ZaharmareBool;
	public bool dragLinguritaBool;
	public bool PrafBool;
	public bool Lingurita3Bool;
	public bool ClickMixerBool;
	public bool CastronClick;


	//link pentru more games GetIt
	string link = "market://details?id=com.icecreammaker";

	/// <summary>
	/// Prepares an ad video and sets MoregamesXML.interLevel to the level-2 value as soon as the
	/// scene starts.
	/// </summary>
	void Start(){
		AdmobManager.Instance.prepareVideo();
		MoregamesXML.interLevel="_playLevel2";
	}


	//Gestionare actiuni
	public void bolMicAlbastru(){
		SoundManagerScript.PlaySound ("bubbleClick");
		bolAlbastru.SetActive (true);
		bolAlbastruBtn.SetActive (false);
		animBolAlbastru.SetBool ("bolAlbastru",true);
		Lapte.GetComponent<Button>().interactable=true;
		SticlaLapte = true;
		//Hands
		Pos1.gameObject.SetActive(false);
		Pos2.gameObject.SetActive(true);
	}

	public void sticlaLapte(){
		if (SticlaLapte) {//Hand Dispare
			// Clearing the flag at once stops repeated taps during the 0.35 s delay from replaying
			// the sound or starting a second AscundeSticlaLapte.
			SticlaLapte = false;
			SoundManagerScript.PlaySound ("dop");
			animCapacLapte.SetBool("capacSticlaLapte",true);
			//Hands
			Pos2.gameObject.SetActive(false);
			StartCoroutine(AscundeSticlaLapte ());
		}

	}

	/// <summary>
	/// Shows the ON state and steam for 1.8 s; Tictac then restores OFF, clears OffBool and arms
	/// ZaharBool for the sugar step.
	/// </summary>
	public void OFFFunc(){
		if (OffBool) {
			OFF.SetActive (false);
        	ON.SetActive (true);
			Aburi.gameObject.SetActive (true);
			SoundManagerScript.PlaySound ("tictac");
			//Hand
			Pos4.gameObject.SetActive(false);
			StartCoroutine (Tictac ());
		}
	}

	public void ZaharFunc(){
		if (ZaharBool) {
			SoundManagerScript.PlaySound ("bubbleClick");
			Zahar.SetActive (false);
			Zaharmare.SetActive (true);
			ZaharmareBool=true;
			//Hand
			Pos5.gameObject.SetActive(false);
			Pos6.gameObject.SetActive(true);
		}
	}

	public void ZaharmareFunc(){
		// ZaharmareBool is cleared inside the branch, so the lid animation plays only on the first
		// tap.
		if (ZaharmareBool) {
			SoundManagerScript.PlaySound ("open");
			animZahar.SetBool ("animZahar", true);
			ZaharmareBool = false;
			dragLinguritaBool = true;
			//Hand
			Pos6.gameObject.SetActive(false);
			StartCoroutine(WaitForCapac());
		}
	}


	/// <summary>
	/// Has no flag guard; hiding StartBlender on the next lines is what prevents a second press.
	/// </summary>
	public void StartBlenderFunc(){
		//Hand
		Pos19.gameObject.SetActive(false);

		StartBlender.SetActive (false);
		SoundManagerScript.PlaySound ("blender");
		Zmeura.SetActive (false);
		MixBlender.gameObject.SetActive (true);
		StartCoroutine (BlenderTimp ());
    }


	public void ClickMixer(){
		// After enlarging the mixer, snaps the scroll view to its left edge (normalized position
		// 0).
		if (ClickMixerBool) {
			MixerSmall.SetActive (false);
			Mixer.SetActive (true);
			SoundManagerScript.PlaySound ("bubbleClick");//Hand
			Pos21.gameObject.SetActive(false);
			Pos22.gameObject.SetActive(true);
			GameObject.Find ("ScrollView").GetComponent<ScrollRect> ().horizontalNormalizedPosition = 0;
		}
	}


	public void DeschideFrigider(){
		//Hand
		Pos25.gameObject.SetActive (false);
		FrigiderDeschis.SetActive (true);
		SoundManagerScript.PlaySound ("bubbleClick");
		FrigiderClick.SetActive (false);
		CaserolaVeche.SetActive (false);
		Inghetata.SetActive (false);
		DragCaserola.SetActive (true);
		DropFrigiderZone.SetActive (true);
		//Hand
		Pos26.gameObject.SetActive (true);
	}



	//Coroutine
	IEnumerator BlenderTimp(){
		yield return new WaitForSeconds (1.2f);
		MixBlender.gameObject.SetActive(false);
		BlenderLame.SetActive (false);
		BlenderSticla.SetActive (false);
		DragBolBolnder.SetActive (true);
		// FindGameObjectWithTag only returns active objects, so DragBolBolnder must be activated
		// on the line above before this lookup can find the tagged bowl.
		GameObject b=GameObject.FindGameObjectWithTag ("BolBlender");
		DraggableBolBlenderScript=b.GetComponent<Draggable>();
		// Setting DragBolBlender on the bowl's Draggable enables that drag only after the 1.2 s
		// blend has finished.
		DraggableBolBlenderScript.DragBolBlender=true;
		// Scrolls the view to 70% of its width so the next target area is shown.
		GameObject.Find ("ScrollView").GetComponent<ScrollRect> ().horizontalNormalizedPosition = 0.7f;
		//Hands
		Pos20.gameObject.SetActive(true);
	}

	/// <summary>
	/// Egg sequence: CofragClick, then SpargeOu1, then OuApareFunc re-enables Click2Ou, then
	/// CofragClick2, then SpargeOu2, then Ou2ApareFunc opens the spoon drag. Each egg button is
	/// disabled once pressed.
	/// </summary>
	public void CofragClick(){
		Ou1Dispare.SetActive (false);
		Ou1.SetActive (true);
		SoundManagerScript.PlaySound("bubbleClick");
		Click1Ou.GetComponent<Button> ().interactable = false;
		//Hand
		Pos10.gameObject.SetActive(true);
		Pos9.gameObject.SetActive(false);
	}
	public void CofragClick2(){
		//Hand
		Pos9.gameObject.SetActive(false);
		Pos10.gameObject.SetActive(true);
		Ou2Dispare.SetActive (false);
		Ou2.SetActive (true);
		SoundManagerScript.PlaySound("bubbleClick");
		Click2Ou.GetComponent<Button> ().interactable = false;
	}


	/// <summary>
	/// Plays the crack and falling-yolk animations; OuApareFunc swaps in the result 0.4 s later.
	/// </summary>
	public void SpargeOu1(){
		//Hand
		Pos10.gameObject.SetActive(false);
		Ou1Mare.SetActive (false);
		SoundManagerScript.PlaySound ("ouspart");
		OuSeSparge.gameObject.SetActive (true);
		OuSeSparge.SetBool ("OuSeSparge",true);
		GalbenusCade.gameObject.SetActive (true);
		GalbenusCade.SetBool ("Galbenus",true);
		StartCoroutine (OuApareFunc ());
	}

	public void SpargeOu2(){
		//Hand
		Pos10.gameObject.SetActive(false);
		Ou2Mare.SetActive (false);
		SoundManagerScript.PlaySound ("ouspart");
		Ou2SeSparge.gameObject.SetActive (true);
		Ou2SeSparge.SetBool ("Ou2SeSparge",true);
		Galbenus2Cade.gameObject.SetActive (true);
		Galbenus2Cade.SetBool ("Galbenus2",true);
		StartCoroutine (Ou2ApareFunc ());
	}



	public void CutieMovFunc(){
		if (PrafBool) {//Hands
			SoundManagerScript.PlaySound ("bubbleClick");
			CutieMov.SetActive (false);
			CutieMareMov.SetActive (true);
			Pos13.gameObject.SetActive(false);
			Pos14.gameObject.SetActive(true);
		}
	}

	public void CutieMovDeschideCapac(){
		SoundManagerScript.PlaySound ("open");
		CutieMareMovCapac.SetBool ("CapacCutieMov", true);
		CutieMareMov.GetComponent<Button> ().interactable = false;
		Lingurita3Bool = true;
		DropPrafZone.SetActive (true);
		//Hands
		Pos14.gameObject.SetActive(false);
		Pos15.gameObject.SetActive(true);
	}

	public void CastronFunc(){
		if (CastronClick) {
			//Hands
			Pos23.gameObject.SetActive(false);
			Pos12.gameObject.SetActive(true);
			CastronMic.SetActive (false);
			CastronMare.gameObject.SetActive (true);
			SoundManagerScript.PlaySound ("bubbleClick");
			StartCoroutine (ApareCaserola ());
		}
	}

	/// <summary>
	/// After 0.4 s, replaces the separate ingredient layers inside the big bowl with a single
	/// draggable bowl.
	/// </summary>
	IEnumerator ApareCaserola(){
		yield return new WaitForSeconds (0.4f);
		DragBol.SetActive (true);
		DispareCompozitieZmeura.SetActive (false);
		DispareOuaInBol.SetActive (false);
		DispareLapteBol.SetActive (false);
		DispareBolAlbastru.SetActive (false);
		DispareCompozitieMixer.SetActive (false);
	}

	//Coroutine

	IEnumerator OuApareFunc(){
		yield return new WaitForSeconds (0.4f);
		GalbenusCade.gameObject.SetActive (false);
		OuSeSparge.gameObject.SetActive (false);
		OuApare.gameObject.SetActive (true);
		OuApare.SetBool ("OuApare", true);
		SoundManagerScript.PlaySound("bubbleClick");
		Click1Ou.SetActive (false);
		// Enabling the second egg's button here means the second egg can only be taken after the
		// first has broken.
		Click2Ou.GetComponent<Button> ().interactable = true;
		//Hand
		Pos9.gameObject.SetActive(true);
	}
	IEnumerator Ou2ApareFunc(){
		yield return new WaitForSeconds (0.4f);
		Galbenus2Cade.gameObject.SetActive (false);
		Ou2SeSparge.gameObject.SetActive (false);
		Ou2Apare.gameObject.SetActive (true);
		Ou2Apare.SetBool ("Ou2Apare", true);
		SoundManagerScript.PlaySound("bubbleClick");
		// Disables the second egg button again, then activates the drop zone and spoon panel for
		// the next drag.
		Click2Ou.GetComponent<Button> ().interactable = false;
		DropBolZone.SetActive (true);
		DragLinguritaPanel.SetActive (true);
		DragLingurita2.SetActive (true);
		DragLinguritaJos.SetActive (false);
		//Hands
		Pos11.gameObject.SetActive(true);
	}


	IEnumerator WaitForCapac(){
		yield return new WaitForSeconds (0.5f);
		//Hand
		Pos7.gameObject.SetActive(true);
		// Resets the animator bool after the lid animation so the parameter does not stay true.
		animZahar.SetBool("animZahar",false);}

	IEnumerator AscundeSticlaLapte(){
		yield return new WaitForSeconds (0.35f);
		Lapte.SetActive (false);
		// The Draggable is looked up on Draggablelapte, so activating its gameObject shows that
		// same draggable bottle.
		DraggableLapteScript = Draggablelapte.GetComponent<Draggable>();
		DraggableLapteScript.gameObject.SetActive(true);
		Pos3.gameObject.SetActive(true);
	}

	/// <summary>
	/// 1.8 s matches the timer sound started in OFFFunc; only after it ends can the sugar be
	/// tapped.
	/// </summary>
	IEnumerator Tictac(){
		yield return new WaitForSeconds (1.8f);
		ON.SetActive(false);
        OFF.SetActive (true);
		OffBool=false;
		ZaharBool = true;
		Aburi.gameObject.SetActive (false);
		Pos5.gameObject.SetActive(true);
	}


	public void MoreGamesFinish()
	{
		SoundManagerScript.PlaySound ("bubbleClick");
		Application.OpenURL(link);
	}
	/// <summary>
	/// Loads whichever scene name the calling button passes in, after the click sound.
	/// </summary>
	public void ChangeScene (string sceneName){
		SoundManagerScript.PlaySound ("bubbleClick");
		Application.LoadLevel (sceneName);
	}



}
