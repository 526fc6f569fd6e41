using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour {
    public GameObject SoundBtn; //pentru controlul butonului de sunet
    public Sprite SndOn; //sprite pentru starea sunetului pornit
    public Sprite SndOff; //sprite pentru starea sunetului oprit
    // Use this for initialization
    void Start()
    {
        // AudioListener.pause is global and persists across scenes, so the icon is synced from it
        // rather than kept as its own state.
        if (AudioListener.pause)
        { //verificam daca este apasat butonul de sunet
            SoundBtn.GetComponent<Image>().sprite = SndOff; //schimbam imaginea pentru butonul de sunet
        }
        else
        {
            SoundBtn.GetComponent<Image>().sprite = SndOn; //schimbam imaginea pentru butonul de sunet
        }
    }
    /// <summary>
    /// Toggles global pause, which stops every AudioSource including the shared one in
    /// SoundManagerScript.
    /// </summary>
    public void SoundControllerFunc() //manageriaza sunetul la buton
    {
        if (AudioListener.pause)
        { //verificam starea sunetului si in functie de rezultat pornim sau oprim sunetul
            AudioListener.pause = false; //pornim sunetul
            SoundBtn.GetComponent<Image>().sprite = SndOn; //schimbam imaginea pentru butonul de sunet
        }
        else
        {
            AudioListener.pause = true; //oprim sunetul
            SoundBtn.GetComponent<Image>().sprite = SndOff; //schimbam imaginea pentru butonul de sunet
        }
    }
}
