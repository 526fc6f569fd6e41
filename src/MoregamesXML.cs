/*
 * Fetches a remote XML list of other games when the scene starts and fills up to ten panel slots
 * from it, each slot being a RawImage and a link. Start downloads and parses the list. LoadGames
 * reads each game node and starts one GetImage coroutine per node. The ico1 to ico10 handlers open
 * the stored link for their slot and close the panel. The slot index is passed along the chain, so
 * images stay paired with their links whatever order the downloads finish in. interLevel is a
 * static string that other scenes write; level2Manager sets it to "_cover".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using UnityEngine.SceneManagement;

public class MoregamesXML : MonoBehaviour {
    public GameObject morePanel;
    public RawImage img1, img2, img3, img4, img5, img6, img7, img8, img9, img10;
    /// <summary>
    /// LoadGames overwrites a link only for slots the downloaded list reaches; until then each
    /// keeps its initial or Inspector value.
    /// </summary>
    public string link1 = string.Empty;
    public string link2 = string.Empty;
    public string link3 = string.Empty;
    public string link4 = string.Empty;
    public string link5 = string.Empty;
    public string link6 = string.Empty;
    public string link7 = string.Empty;
    public string link8 = string.Empty;
    public string link9 = string.Empty;
    public string link10 = string.Empty;

    public static string interLevel = "_playLevel1";

    public void ChangeScene(string sceneName) // Verificam apasarea butonului si pornim scena
    {
        SoundManagerScript.PlaySound("bubbleClick");
        Application.LoadLevel(sceneName);
    }
			
	public void MoregamesBtn()
	{
        SoundManagerScript.PlaySound("bubbleClick");
        morePanel.SetActive(true);
	}

	public void Ics()
	{
        SoundManagerScript.PlaySound("bubbleClick");
        morePanel.SetActive(false);
	}

	public void ico1()
	{
        SoundManagerScript.PlaySound("bubbleClick");
        Application.OpenURL(link1);
        morePanel.SetActive(false);
	}

	public void ico2()
	{
        SoundManagerScript.PlaySound("bubbleClick");
        Application.OpenURL(link2);
        morePanel.SetActive(false);
	}

	public void ico3()
	{
        SoundManagerScript.PlaySound("bubbleClick");
        Application.OpenURL(link3);
        morePanel.SetActive(false);
	}

	public void ico4()
	{
        SoundManagerScript.PlaySound("bubbleClick");
        Application.OpenURL(link4);
        morePanel.SetActive(false);
	}

	public void ico5()
	{
        SoundManagerScript.PlaySound("bubbleClick");
        Application.OpenURL(link5);
        morePanel.SetActive(false);
	}
	public void ico6()
	{
        SoundManagerScript.PlaySound("bubbleClick");
        Application.OpenURL(link6);
        morePanel.SetActive(false);
	}
	public void ico7()
	{
        SoundManagerScript.PlaySound("bubbleClick");
        Application.OpenURL(link7);
        morePanel.SetActive(false);
	}
	public void ico8()
	{
        SoundManagerScript.PlaySound("bubbleClick");
        Application.OpenURL(link8);
        morePanel.SetActive(false);
	}

    public void ico9()
    {
        SoundManagerScript.PlaySound("bubbleClick");
        Application.OpenURL(link9);
        morePanel.SetActive(false);
    }

    public void ico10()
    {
        SoundManagerScript.PlaySound("bubbleClick");
        Application.OpenURL(link10);
        morePanel.SetActive(false);
    }

    /// <summary>
    /// The yield on the WWW request suspends Start until the download completes, so parsing happens
    /// on a later frame. On an error, the slots keep their current images and links and only a log
    /// line is written.
    /// </summary>
    IEnumerator Start()
    {
        string url = "https://www.moregames.example/android/apps/moregames.xml";
        WWW www = new WWW(url);
        yield return www;

        if (www.error == null)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, references in the downloaded text to external resources such as a
            // DTD are not fetched while loading.
            doc.XmlResolver = null;
            doc.LoadXml(www.text);
            LoadGames(doc.SelectNodes("games/game"));
        }
        else
        {
            Debug.Log("ERROR: " + www.error);
        }
    }

    /// <summary>
    /// Reads children by position, not by tag name, in this order: title, image URL, link, package,
    /// so each game node must keep that element order. Counting starts at 1; e.g. the third game
    /// node gets i = 3, storing its link in link3 and sending its image to img3. Nodes past the
    /// tenth still start an image download, but no slot matches them.
    /// </summary>
    private void LoadGames(XmlNodeList nodes)
    {
        int i = 1;

        foreach (XmlNode node in nodes)
        {
			XmlNode gameTitle = node.FirstChild;
			XmlNode img = gameTitle.NextSibling;
			XmlNode link = img.NextSibling;
			XmlNode packageN = link.NextSibling;
            StartCoroutine(GetImage(img.InnerXml, i));  //Start download image

			if (i == 1) {link1 = link.InnerXml; }
			if (i == 2) {link2 = link.InnerXml; }
			if (i == 3) {link3 = link.InnerXml; }
			if (i == 4) {link4 = link.InnerXml; }
			if (i == 5) {link5 = link.InnerXml; }
			if (i == 6) {link6 = link.InnerXml; }
			if (i == 7) {link7 = link.InnerXml; }
			if (i == 8) {link8 = link.InnerXml; }
			if (i == 9) {link9 = link.InnerXml; }
			if (i == 10) {link10 = link.InnerXml; }
            i++;
        }
    }

    IEnumerator GetImage(string url, int i) //Download image
    {
        WWW www = new WWW(url);
        yield return www;
        Texture2D texture = www.texture;
        if (i == 1 && www.error == null){ img1.texture = texture; }
        if (i == 2 && www.error == null) { img2.texture = texture; }
        if (i == 3 && www.error == null) { img3.texture = texture; }
        if (i == 4 && www.error == null) { img4.texture = texture; }
        if (i == 5 && www.error == null) { img5.texture = texture; }
        if (i == 6 && www.error == null) { img6.texture = texture; }
        if (i == 7 && www.error == null) { img7.texture = texture; }
        if (i == 8 && www.error == null) { img8.texture = texture; }
		// Only slots 9 and 10 are checked for an unassigned RawImage, so those two may be left
		// empty in the Inspector.
		if (i == 9 && www.error == null && img9 != null) { img9.texture = texture; }
		if (i == 10 && www.error == null && img10 != null) { img10.texture = texture; }

    }
}
