/*
 * Loads a fixed set of audio clips from Resources into static fields at startup and plays them by
 * name through one shared AudioSource. PlaySound relies on Start having run on an object with an
 * AudioSource, since audioSrc and the clips are only assigned there. Everything PlaySound uses is
 * static, so callers need no reference to this component.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour {
    public static AudioClip buttonClickSnd;
    public static AudioClip bubbleClickSnd;
    public static AudioClip dopSnd;
	public static AudioClip laptegolSnd;
	public static AudioClip laptecurgeSnd;  
	public static AudioClip ticTacSnd;
	public static AudioClip openSnd;
	public static AudioClip jumpSnd;
	public static AudioClip mestecaSnd;
	public static AudioClip ouSpartSnd;
	public static AudioClip blenderSnd;
	public static AudioClip swipeSnd;
	public static AudioClip zmeuraDrop;
	public static AudioClip brandText;
    /// <summary>
    /// Taken from this GameObject in Start; every clip played by PlaySound goes through it.
    /// </summary>
    private static AudioSource audioSrc;

    // Use this for initialization
    void Start () {
        buttonClickSnd = Resources.Load<AudioClip>("btnClick");
        bubbleClickSnd = Resources.Load<AudioClip>("bubbleClick");
		laptegolSnd = Resources.Load<AudioClip> ("laptegol");
		laptecurgeSnd = Resources.Load<AudioClip> ("laptecurge");
		ticTacSnd = Resources.Load<AudioClip> ("tictac");
        dopSnd = Resources.Load<AudioClip> ("dop");
		openSnd = Resources.Load<AudioClip> ("open");
		jumpSnd = Resources.Load<AudioClip> ("jump");
		mestecaSnd = Resources.Load<AudioClip> ("mesteca");
		ouSpartSnd = Resources.Load<AudioClip> ("ouspart");
		blenderSnd = Resources.Load<AudioClip> ("blender");
		swipeSnd = Resources.Load<AudioClip> ("swipe");
		zmeuraDrop = Resources.Load<AudioClip> ("zmeuradrop");
		// The key "brandText" in PlaySound plays this clip, which is loaded from the resource
		// named collectCoin, so here the key and the resource name differ.
		brandText = Resources.Load<AudioClip> ("collectCoin");
        audioSrc = GetComponent<AudioSource>();

    }

    /// <summary>
    /// PlayOneShot lets clips overlap on the same source instead of cutting each other off. A name
    /// that matches no case falls through the switch and plays nothing.
    /// </summary>
    public static void PlaySound(string clip) //Play a sound by name according to click buton
    {
        switch (clip)
        {
            case "btnClick":
                audioSrc.PlayOneShot(buttonClickSnd);
                break;
            case "bubbleClick":
                audioSrc.PlayOneShot(bubbleClickSnd);
                break;
            case "dop":
                audioSrc.PlayOneShot(dopSnd);
                break;
			case "laptegol":
				audioSrc.PlayOneShot(laptegolSnd);
				break;
			case "laptecurge":
				audioSrc.PlayOneShot(laptecurgeSnd);
				break;
			case "tictac":
				audioSrc.PlayOneShot(ticTacSnd);
				break;
			case "open":
				audioSrc.PlayOneShot(openSnd);
				break;
			case "jump":
				audioSrc.PlayOneShot(jumpSnd);
				break;
			case "mesteca":
				audioSrc.PlayOneShot(mestecaSnd);
				break;
			case "ouspart":
				audioSrc.PlayOneShot(ouSpartSnd);
				break;
			case "blender":
				audioSrc.PlayOneShot(blenderSnd);
				break;
			case "swipe":
				audioSrc.PlayOneShot(swipeSnd);
				break;
			case "zmeuradrop":
				audioSrc.PlayOneShot(zmeuraDrop);
				break;
			case "brandText":
				audioSrc.PlayOneShot(brandText);
				break;
        }
    }
}
