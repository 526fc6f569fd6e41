/*
 * Drives a drag-and-drop recipe sequence in which each instance sits on a drop target and OnDrop
 * picks one step by comparing the dragged object's name with this target's name. A step
 * immediately swaps the dragged item for animators or scene objects. It then starts a coroutine
 * that waits fixed times, plays sounds through SoundManagerScript and reveals the next item. Most
 * of these coroutines also disable the used drop zone and turn on the next Pos animator. Several
 * steps unlock later ones by setting flags on the level1Manager found on the MainCamera-tagged
 * object, or on the Draggable tagged Zmeura. The chain ends in FinishLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// The GameObject's own name selects which branch of OnDrop can fire, so renaming a zone or a
/// draggable in the scene silently disables its step.
/// </summary>
public class Droppable : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Most of these are driven by activating their GameObject, and some also get SetBool calls
    /// whose parameter names must exist in each Animator controller.
    /// </summary>
    public Animator animLapte, lapteGol, lapteBol, lapteCurge, lingurita, linguritaMesteca, linguritaReapare,
    capacCutieZaraInchis, OuaInBol, LinguritaPudraAnimee, LinguritaMestecaPraf, Capac2Inchide, C1, C2, LA, LI,
    ZmeuraAnim, BlenderSuc, BolBlender, CompozitieZmeura, CompozitieMixer, MixerReapare, InghetataCurge, InghetataUmple;
    /// <summary>
    /// Pos animators are only switched on or off through their GameObjects: a drop hides the
    /// current one and the follow-up coroutine shows the next. For example, Pos12 goes off on the
    /// DragLingurita2 drop and Pos13 comes on at the end of Mestecabol2.
    /// </summary>
    public Animator Pos4;
    public Animator Pos8;
    public Animator Pos9;
    public Animator Pos12;
    public Animator Pos13;
    public Animator Pos14;
    public Animator Pos15;
    public Animator Pos16;
    public Animator Pos17;
    public Animator Pos18;
    public Animator Pos19;
    public Animator Pos21;
    public Animator Pos23;
    public Animator Pos24;
    public Animator Pos25;
    /// <summary>
    /// Scene objects shown or hidden by the steps; the Drop* entries are the zones each coroutine
    /// deactivates once its step is done.
    /// </summary>
    public GameObject Draggablelapte, Lapte, DragLingurita, LinguritaZahar, DragLinguritaZahar, DropLapte, capacCutieZaharMare, DropLingurita, DropLinguritaZahar,
    Ou1, Ou2, DragLingurita2, DragLingurita3, DragLingurita3FromPudra, LinguritaPudraReapare, LinguritaPrafReapare, DropLinguritaPrafBolZone, DropPrafZone,
    Cutie1Dispare, Cutie2Dispare, LapteDispare, LinguritaDispare, Capac1, CapacCutieMovInchide, CapacCutieAlbastraInchide, FarfurieZmeura,
    FarfurieReapare, DropZmeuraZone, StartBlender, DragBolBlender, DropMixtZone, LameBlender, SticlaBlender, DragMixer, DropMixerZone, Bol, DropBolZone,
    DropInghetataZone, ClickFrigider, DragCaserola, DropFrigiderZone, InghetataInFrigider, UsaDeschisa, Finish;
    /// <summary>
    /// Filled by GetComponent at the moment they are needed and used only right there.
    /// </summary>
    private Draggable DraggablelapteScript, DraggableZmeuraScript;
    /// <summary>
    /// All five are assigned at runtime from the same MainCamera lookup, so any inspector
    /// assignment is replaced before use.
    /// </summary>
    public level1Manager OffManager, Click1OuManager, PrafManager, MixerManager, CastronManager;
    /// <summary>
    /// Empty handlers: entering or leaving the zone with the pointer has no effect.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }

    /// <summary>
    /// Matching is by name string, not by reference. Every drop target name appears in one branch
    /// only, so at most one branch runs per drop, and an unmatched pair does nothing.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        string DragName = eventData.pointerDrag.name;
        string DropName = gameObject.name;

        if (DragName == "DragLapte" && DropName == "DropLapte")
        {
            animLapte.gameObject.SetActive(true);
            animLapte.SetBool("AnimLapte", true);
            lapteBol.gameObject.SetActive(true);
            lapteBol.SetBool("Laptebol1", true);
            lapteCurge.gameObject.SetActive(true);
            lapteCurge.SetBool("LapteCurge", true);
            // The object is hidden through its Draggable component, so that component must be
            // present or this line throws before the sound and coroutine start.
            DraggablelapteScript = Draggablelapte.GetComponent<Draggable>();
            DraggablelapteScript.gameObject.SetActive(false);
            SoundManagerScript.PlaySound("laptecurge");
            // The lapteGol swap and level1Manager.OffBool follow 2.4 s later.
            StartCoroutine(AscundeDraggableLapte());
        }
        if (DragName == "DragLingurita" && DropName == "DropLingurita")
        {
            DragLingurita.SetActive(false);
            lingurita.gameObject.SetActive(true);
            lingurita.SetBool("Lingurita", true);
            // After 1.35 s (0.45 + 0.9) the animated spoon is replaced by LinguritaZahar and Pos8
            // shows.
            StartCoroutine(ZaharJump());
        }
        if (DragName == "DragLinguritaZahar" && DropName == "DropLinguritaZahar")
        {
            DragLinguritaZahar.SetActive(false);
            linguritaMesteca.gameObject.SetActive(true);
            linguritaMesteca.SetBool("LinguritaMesteca", true);
            StartCoroutine(Mestecabol());
        }
        if (DragName == "DragLingurita2" && DropName == "DropBolZone")
        {
            OuaInBol.gameObject.SetActive(true);
            Ou1.SetActive(false);
            Ou2.SetActive(false);
            OuaInBol.SetBool("OuaInBol", true);
            DragLingurita2.SetActive(false);
            Pos12.gameObject.SetActive(false);
            // Mestecabol2 reveals DragLingurita3 1.9 s later (0.4 + 0.8 + 0.7).
            StartCoroutine(Mestecabol2());
        }
        if (DragName == "DragLingurita3" && DropName == "DropPraf")
        {
            LinguritaPudraAnimee.gameObject.SetActive(true);
            LinguritaPudraAnimee.SetBool("LinguritaPudra", true);
            DragLingurita3.SetActive(false);
            Pos15.gameObject.SetActive(false);
            StartCoroutine(AnimatiePudra());
        }
        if (DragName == "LinguritaPrafReapare" && DropName == "DropLinguritaPrafBolZone")
        {
            LinguritaPrafReapare.SetActive(false);
            LinguritaMestecaPraf.gameObject.SetActive(true);
            LinguritaMestecaPraf.SetBool("LinguritaMesteca", true);
            Pos16.gameObject.SetActive(false);
            StartCoroutine(MestecaPraf());
        }
        // The Zmeura-tagged Draggable gets DragZmeuraBool set at the end of MestecaPraf, earlier
        // in the chain.
        if (DragName == "Zmeura" && DropName == "DropZmeuraZone")
        {
            FarfurieZmeura.SetActive(false);
            ZmeuraAnim.gameObject.SetActive(true);
            SoundManagerScript.PlaySound("zmeuradrop");
            Pos18.gameObject.SetActive(false);
            StartCoroutine(FarfurieReapareFunc());
        }
        if (DragName == "BolBlender" && DropName == "DropMixtZone")
        {
            BolBlender.gameObject.SetActive(true);
            BlenderSuc.gameObject.SetActive(true);
            CompozitieZmeura.gameObject.SetActive(true);
            DragBolBlender.SetActive(false);
            SoundManagerScript.PlaySound("laptecurge");
            StartCoroutine(AscundeBolBlender());
        }
        if (DragName == "DragMixer" && DropName == "DropMixerZone")
        {
            DragMixer.SetActive(false);
            CompozitieMixer.gameObject.SetActive(true);
            SoundManagerScript.PlaySound("blender");
            StartCoroutine(Mixeaza());
        }
        if (DragName == "Bol" && DropName == "DropInghetataZone")
        {
            Bol.SetActive(false);
            InghetataCurge.gameObject.SetActive(true);
            Pos24.gameObject.SetActive(false);
            StartCoroutine(CurgeInghetata());
        }
        if (DragName == "DragCaserola" && DropName == "DropFrigiderZone")
        {
            DragCaserola.SetActive(false);
            InghetataInFrigider.SetActive(true);
            StartCoroutine(InchideUsa());
        }
    }
    /// <summary>
    /// Finish appears 0.2 s after start, with four bubbleClick sounds at 0.2, 0.45, 0.85 and 1.25
    /// s; the fridge drop zone is disabled only after the last one.
    /// </summary>
    IEnumerator FinishLevel()
    {
        yield return new WaitForSeconds(0.2f);
        Finish.SetActive(true);
        SoundManagerScript.PlaySound("bubbleClick");
        yield return new WaitForSeconds(0.25f);
        SoundManagerScript.PlaySound("bubbleClick");
        yield return new WaitForSeconds(0.4f);
        SoundManagerScript.PlaySound("bubbleClick");
        yield return new WaitForSeconds(0.4f);
        SoundManagerScript.PlaySound("bubbleClick");
        DropFrigiderZone.SetActive(false);
    }
    /// <summary>
    /// Started only from the DragCaserola drop, so Finish appears about 0.7 s after that drop (0.5
    /// here plus 0.2 in FinishLevel).
    /// </summary>
    IEnumerator InchideUsa()
    {
        yield return new WaitForSeconds(0.5f);
        InghetataInFrigider.SetActive(false);
        SoundManagerScript.PlaySound("bubbleClick");
        UsaDeschisa.SetActive(false);
        StartCoroutine(FinishLevel());
    }
    /// <summary>
    /// InghetataUmple starts at 0.3 s while InghetataCurge keeps playing until 3.3 s; only then are
    /// ClickFrigider and Pos25 enabled.
    /// </summary>
    IEnumerator CurgeInghetata()
    {
        yield return new WaitForSeconds(0.3f);
        SoundManagerScript.PlaySound("laptecurge");
        InghetataUmple.gameObject.SetActive(true);
        yield return new WaitForSeconds(3f);
        InghetataCurge.gameObject.SetActive(false);
        SoundManagerScript.PlaySound("open");
        DropInghetataZone.SetActive(false);
        ClickFrigider.SetActive(true);
        Pos25.gameObject.SetActive(true);
    }
    /// <summary>
    /// After 1.8 s of blender sound, sets CastronClick on level1Manager; MixerReapare is activated
    /// but gets no SetBool call.
    /// </summary>
    IEnumerator Mixeaza()
    {
        yield return new WaitForSeconds(1.8f);
        MixerReapare.gameObject.SetActive(true);
        SoundManagerScript.PlaySound("bubbleClick");
        DropMixerZone.SetActive(false);
        // FindGameObjectWithTag returns null when no active object carries the tag, and
        // GetComponent on it would then throw, so the main camera must be tagged and hold
        // level1Manager.
        GameObject cc = GameObject.FindGameObjectWithTag("MainCamera");
        CastronManager = cc.GetComponent<level1Manager>();
        CastronManager.CastronClick = true;
        Pos23.gameObject.SetActive(true);
    }
    /// <summary>
    /// At 1.2 s the blender parts replace BolBlender and BlenderSuc, then ClickMixerBool on
    /// level1Manager is set and Pos21 is shown.
    /// </summary>
    IEnumerator AscundeBolBlender()
    {
        yield return new WaitForSeconds(1.2f);
        LameBlender.SetActive(true);
        SticlaBlender.SetActive(true);
        BolBlender.gameObject.SetActive(false);
        BlenderSuc.gameObject.SetActive(false);
        SoundManagerScript.PlaySound("bubbleClick");
        DropMixtZone.SetActive(false);
        GameObject m = GameObject.FindGameObjectWithTag("MainCamera");
        MixerManager = m.GetComponent<level1Manager>();
        MixerManager.ClickMixerBool = true;
        Pos21.gameObject.SetActive(true);
    }
    /// <summary>
    /// 1.2 s after the Zmeura drop, FarfurieReapare returns and StartBlender becomes active.
    /// </summary>
    IEnumerator FarfurieReapareFunc()
    {
        yield return new WaitForSeconds(1.2f);
        FarfurieReapare.SetActive(true);
        SoundManagerScript.PlaySound("bubbleClick");
        StartBlender.SetActive(true);
        DropZmeuraZone.SetActive(false);
        Pos19.gameObject.SetActive(true);
    }
    /// <summary>
    /// Mixing takes about 4.9 seconds before the spoon reappears, then the boxes, milk and spoon
    /// are cleared one by one at 0.3 to 0.4 second steps before the raspberry stage opens.
    /// </summary>
    IEnumerator MestecaPraf()
    {
        yield return new WaitForSeconds(0.45f);
        SoundManagerScript.PlaySound("jump");
        yield return new WaitForSeconds(0.55f);
        SoundManagerScript.PlaySound("mesteca");
        yield return new WaitForSeconds(1.3f);
        SoundManagerScript.PlaySound("mesteca");
        yield return new WaitForSeconds(1.3f);
        SoundManagerScript.PlaySound("mesteca");
        yield return new WaitForSeconds(1.3f);
        LinguritaMestecaPraf.gameObject.SetActive(false);
        linguritaReapare.gameObject.SetActive(true);
        SoundManagerScript.PlaySound("bubbleClick");
        yield return new WaitForSeconds(0.85f);
        SoundManagerScript.PlaySound("open");
        // Capac2Inchide replaces CapacCutieMovInchide at 5.75 s (4.9 + 0.85).
        Capac2Inchide.gameObject.SetActive(true);
        Capac2Inchide.SetBool("Capac2", true);
        CapacCutieMovInchide.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        Cutie1Dispare.SetActive(false);
        CapacCutieAlbastraInchide.SetActive(false);
        C2.gameObject.SetActive(true);
        SoundManagerScript.PlaySound("bubbleClick");
        yield return new WaitForSeconds(0.4f);
        Cutie2Dispare.SetActive(false);
        Capac1.SetActive(false);
        C1.gameObject.SetActive(true);
        SoundManagerScript.PlaySound("bubbleClick");
        yield return new WaitForSeconds(0.3f);
        LapteDispare.gameObject.SetActive(false);
        LA.gameObject.SetActive(true);
        SoundManagerScript.PlaySound("bubbleClick");
        yield return new WaitForSeconds(0.3f);
        LinguritaDispare.gameObject.SetActive(false);
        LI.gameObject.SetActive(true);
        SoundManagerScript.PlaySound("bubbleClick");
        // The object tagged Zmeura must have a Draggable, and its name must be exactly Zmeura for
        // the OnDrop branch to match it.
        GameObject z = GameObject.FindGameObjectWithTag("Zmeura");
        DraggableZmeuraScript = z.GetComponent<Draggable>();
        DraggableZmeuraScript.DragZmeuraBool = true;
        // A horizontalNormalizedPosition of 1 scrolls the ScrollView fully to its right end;
        // GameObject.Find only finds active objects, so ScrollView must be active at this moment.
        GameObject.Find("ScrollView").GetComponent<ScrollRect>().horizontalNormalizedPosition = 1;
        Pos17.gameObject.SetActive(true);
        DropLinguritaPrafBolZone.SetActive(false);
    }
    /// <summary>
    /// At 1.35 s the animated spoon swaps for LinguritaPudraReapare and the marker moves from Pos14
    /// to Pos16; Pos16 is hidden again when LinguritaPrafReapare is dropped.
    /// </summary>
    IEnumerator AnimatiePudra()
    {
        yield return new WaitForSeconds(0.45f);
        SoundManagerScript.PlaySound("jump");
        yield return new WaitForSeconds(0.9f);
        LinguritaPudraAnimee.gameObject.SetActive(false);
        LinguritaPudraReapare.SetActive(true);
        DropPrafZone.SetActive(false);
        Pos14.gameObject.SetActive(false);
        Pos16.gameObject.SetActive(true);
    }
    /// <summary>
    /// Uses the same 4.9 s rhythm as MestecaPraf. At 5.3 s capacCutieZaharMare is swapped for
    /// capacCutieZaraInchis and the Click1Ou button of level1Manager becomes interactable.
    /// </summary>
    IEnumerator Mestecabol()
    {
        yield return new WaitForSeconds(0.45f);
        SoundManagerScript.PlaySound("jump");
        yield return new WaitForSeconds(0.55f);
        SoundManagerScript.PlaySound("mesteca");
        yield return new WaitForSeconds(1.3f);
        SoundManagerScript.PlaySound("mesteca");
        yield return new WaitForSeconds(1.3f);
        SoundManagerScript.PlaySound("mesteca");
        yield return new WaitForSeconds(1.3f);
        linguritaMesteca.gameObject.SetActive(false);
        linguritaReapare.gameObject.SetActive(true);
        linguritaReapare.SetBool("LinguritaReapare", true);
        SoundManagerScript.PlaySound("bubbleClick");
        yield return new WaitForSeconds(0.4f);
        SoundManagerScript.PlaySound("open");
        capacCutieZaharMare.SetActive(false);
        capacCutieZaraInchis.gameObject.SetActive(true);
        capacCutieZaraInchis.SetBool("capacCutieZaharInchis", true);
        GameObject c = GameObject.FindGameObjectWithTag("MainCamera");
        Click1OuManager = c.GetComponent<level1Manager>();
        // Click1Ou must hold a Button component, or this throws before DropLinguritaZahar is
        // disabled.
        Click1OuManager.Click1Ou.GetComponent<Button>().interactable = true;
        DropLinguritaZahar.SetActive(false);
        Pos9.gameObject.SetActive(true);
    }
    IEnumerator Mestecabol2()
    {
        yield return new WaitForSeconds(0.4f);
        SoundManagerScript.PlaySound("mesteca");
        yield return new WaitForSeconds(0.8f);
        SoundManagerScript.PlaySound("mesteca");
        yield return new WaitForSeconds(0.7f);
        DragLingurita3.SetActive(true);
        SoundManagerScript.PlaySound("bubbleClick");
        GameObject p = GameObject.FindGameObjectWithTag("MainCamera");
        PrafManager = p.GetComponent<level1Manager>();
        // PrafBool is set at 1.9 s, in the same frame that DragLingurita3 becomes visible.
        PrafManager.PrafBool = true;
        DropBolZone.SetActive(false);
        Pos13.gameObject.SetActive(true);

    }
    IEnumerator ZaharJump()
    {
        yield return new WaitForSeconds(0.45f);
        SoundManagerScript.PlaySound("jump");
        yield return new WaitForSeconds(0.9f);
        lingurita.gameObject.SetActive(false);
        LinguritaZahar.SetActive(true);
        DropLingurita.SetActive(false);
        Pos8.gameObject.SetActive(true);
    }
    /// <summary>
    /// 2.4 s after the DragLapte drop, animLapte gives way to lapteGol; then OffBool on
    /// level1Manager is set, Pos4 shows and DropLapte is disabled last.
    /// </summary>
    IEnumerator AscundeDraggableLapte()
    {
        yield return new WaitForSeconds(2.4f);
        animLapte.gameObject.SetActive(false);
        lapteGol.gameObject.SetActive(true);
        lapteGol.SetBool("LapteGol", true);
        SoundManagerScript.PlaySound("laptegol");
        GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
        OffManager = g.GetComponent<level1Manager>();
        OffManager.OffBool = true;
        Pos4.gameObject.SetActive(true);
        DropLapte.SetActive(false);
    }
}
