/*
 * Dress-up screen with eight Image layers plus the screen's own background Image, each set from a
 * GameDataManager "Use" array. Picking a tool fills a side panel with thumbnails from the matching
 * "Panel" array. Clicking thumbnail i puts sprite i of the matching "Use" array on the figure, so
 * each Panel and Use pair must line up index for index. Activation and refresh reset every layer
 * to index 0, and deactivation clears the thumbnails and hides the side panel. Capture hides the
 * on-screen controls, asks the camera's ShareImage for a screenshot, and restores them a moment
 * later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayScreen : BaseScreen
{
    public static GamePlayScreen Instance;

    public GameObject TShirt;
    public GameObject Pad;
    public GameObject Helmet;
    public GameObject Shoes;
    public GameObject Face;
    public GameObject Pant;
    public GameObject Gloves;
    public GameObject HandsSkin;
    public GameObject SidePanel;

    //Tool Panel
    public GameObject ToolPanel;
    public Transform SidePanelParent;

    public GameObject MainObjPanel1;

    /// <summary>
    /// Set together with thumbnailSprites by SetGameObjectData. An unrecognised tool name assigns
    /// neither, so the thumbnail loop reuses the previous tool's values.
    /// </summary>
    int thumbnailCount;
    Sprite[] thumbnailSprites;
    void Awake()
    {
        Instance = this;
    }
    //On Activate
    public override void OnActivate()
    {
        //Default Background
        TShirt.GetComponent<Image>().sprite = GameDataManager.Instance.tshirtUse[0];
        Pad.GetComponent<Image>().sprite = GameDataManager.Instance.padsUse[0];
        Helmet.GetComponent<Image>().sprite = GameDataManager.Instance.helmetUse[0];
        Shoes.GetComponent<Image>().sprite = GameDataManager.Instance.shoesUse[0];
        Face.GetComponent<Image>().sprite = GameDataManager.Instance.FaceSkinUse[0];
        Pant.GetComponent<Image>().sprite = GameDataManager.Instance.PantsUse[0];
        Gloves.GetComponent<Image>().sprite = GameDataManager.Instance.GlovesUse[0];
        HandsSkin.GetComponent<Image>().sprite = GameDataManager.Instance.HandSkinUse[0];
        // The screen's own Image is the background layer, which the "background" tool also
        // changes.
        gameObject.GetComponent<Image>().sprite = GameDataManager.Instance.BackgroundUse[0];
        // A zero-duration tween snaps the side panel to x = 543 at once, before it is hidden.
        LeanTween.moveX(SidePanel.GetComponent<RectTransform>(), 543, .0f);
        SidePanel.SetActive(false);

    }
    //On DeActivate
    public override void OnDeactivate()
    {
        // Destroys the thumbnails so the next tool choice starts from an empty list.
        clear();
        LeanTween.moveX(SidePanel.GetComponent<RectTransform>(), 543, .0f);
        SidePanel.SetActive(false);
    }
    //Refresh btn Click
    public void RefreshBtnClick()
    {
        // Same reset as OnActivate, except that the side panel is left alone.
        TShirt.GetComponent<Image>().sprite = GameDataManager.Instance.tshirtUse[0];
        Pad.GetComponent<Image>().sprite = GameDataManager.Instance.padsUse[0];
        Helmet.GetComponent<Image>().sprite = GameDataManager.Instance.helmetUse[0];
        Shoes.GetComponent<Image>().sprite = GameDataManager.Instance.shoesUse[0];
        Face.GetComponent<Image>().sprite = GameDataManager.Instance.FaceSkinUse[0];
        Pant.GetComponent<Image>().sprite = GameDataManager.Instance.PantsUse[0];
        Gloves.GetComponent<Image>().sprite = GameDataManager.Instance.GlovesUse[0];
        HandsSkin.GetComponent<Image>().sprite = GameDataManager.Instance.HandSkinUse[0];
        gameObject.GetComponent<Image>().sprite = GameDataManager.Instance.BackgroundUse[0];
    }
    //Capture and Share
    public void CaptureAndShare()
    {
        // Children 0 to 2 and both panels are hidden so they stay out of the captured frame. Which
        // objects these children are depends on the scene hierarchy order.
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        gameObject.transform.GetChild(2).gameObject.SetActive(false);
        ToolPanel.SetActive(false);
        SidePanel.SetActive(false);
        GameDataManager.Instance.MainCamera.GetComponent<ShareImage>().shareScreenshot();
        // ShareImage reads pixels at the end of this frame, so the restore is scheduled for a
        // later frame.
        Invoke("ShareCapturedDone", 0.05f);
    }
    void ShareCapturedDone()
    {
        // The side panel is not shown again here; it stays hidden until a tool is picked.
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
        gameObject.transform.GetChild(2).gameObject.SetActive(true);
        ToolPanel.SetActive(true);

    }

    //Side Panel Move
    void OnsidepanelMove()
    {
        // A hidden panel is shown and snapped to x = 543; a panel that is already open is left
        // where it is.
        if (!(SidePanel.activeSelf))
        {
            SidePanel.SetActive(true);
            LeanTween.moveX(SidePanel.GetComponent<RectTransform>(), 543, .0f);

        }
        else
        {

        }
    }
    #region Tools Panel Click
    /// <summary>
    /// Order matters here: old thumbnails are destroyed before new ones are added under the same
    /// parent.
    /// </summary>
    public void panelToolsClick(string ToolValue)
    {
        clear();
        OnsidepanelMove();
        SetGameObjectData(ToolValue);
    }
    #endregion
    #region Pass Panel
    /// <summary>
    /// toolName must be one of the eight lower-case names below, compared case-sensitively.
    /// </summary>
    void SetGameObjectData(string toolName)
    {
        if (toolName.Equals("tshirt"))
        {
            thumbnailCount = GameDataManager.Instance.tshirtPanel.Length;
            thumbnailSprites = GameDataManager.Instance.tshirtPanel;
        }
        else if (toolName.Equals("shoes"))
        {
            thumbnailCount = GameDataManager.Instance.ShoesPanel.Length;
            thumbnailSprites = GameDataManager.Instance.ShoesPanel;
        }
        else if (toolName.Equals("pants"))
        {
            thumbnailCount = GameDataManager.Instance.PantsPanel.Length;
            thumbnailSprites = GameDataManager.Instance.PantsPanel;
        }
        else if (toolName.Equals("face"))
        {
            thumbnailCount = GameDataManager.Instance.FaceSkinPanel.Length;
            thumbnailSprites = GameDataManager.Instance.FaceSkinPanel;
        }
        else if (toolName.Equals("gloves"))
        {
            thumbnailCount = GameDataManager.Instance.GlovesPanel.Length;
            thumbnailSprites = GameDataManager.Instance.GlovesPanel;
        }
        else if (toolName.Equals("helmet"))
        {
            thumbnailCount = GameDataManager.Instance.helmetPanel.Length;
            thumbnailSprites = GameDataManager.Instance.helmetPanel;
        }
        else if (toolName.Equals("pad"))
        {
            thumbnailCount = GameDataManager.Instance.padsPanel.Length;
            thumbnailSprites = GameDataManager.Instance.padsPanel;
        }
        else if (toolName.Equals("background"))
        {
            thumbnailCount = GameDataManager.Instance.BackgroundPanel.Length;
            thumbnailSprites = GameDataManager.Instance.BackgroundPanel;
        }
        else
        {

        }
        // Makes one thumbnail per panel sprite. For example, a 5-sprite tshirtPanel gives objects
        // named tshirt0 to tshirt4.
        for (int i = 0; i < thumbnailCount; i++)
        {
            GameObject thumbnail = (GameObject)Instantiate(MainObjPanel1);
            thumbnail.name = toolName + i;
            // Copies the loop variable so each click handler keeps its own index instead of
            // sharing i.
            int itemIndex = i;
            thumbnail.GetComponent<Button>().onClick.AddListener(() => DressFigure(itemIndex, toolName));
            thumbnail.GetComponent<Image>().sprite = thumbnailSprites[i];
            thumbnail.transform.SetParent(SidePanelParent, false);
        }
    }
    //Thumbnail Click
    void DressFigure(int itemIndex, string toolName)
    {
        // Indexes the Use array with the thumbnail's index, so each Use array must be at least as
        // long as its Panel array.
        if (toolName.Equals("tshirt"))
        {
            TShirt.GetComponent<Image>().sprite = GameDataManager.Instance.tshirtUse[itemIndex];
        }
        else if (toolName.Equals("shoes"))
        {
            Shoes.GetComponent<Image>().sprite = GameDataManager.Instance.shoesUse[itemIndex];
        }
        else if (toolName.Equals("pants"))
        {
            Pant.GetComponent<Image>().sprite = GameDataManager.Instance.PantsUse[itemIndex];
        }
        else if (toolName.Equals("face"))
        {
            // Face and hand skin share one index, which keeps FaceSkinUse and HandSkinUse paired.
            Face.GetComponent<Image>().sprite = GameDataManager.Instance.FaceSkinUse[itemIndex];
            HandsSkin.GetComponent<Image>().sprite = GameDataManager.Instance.HandSkinUse[itemIndex];
        }
        else if (toolName.Equals("gloves"))
        {
            Gloves.GetComponent<Image>().sprite = GameDataManager.Instance.GlovesUse[itemIndex];
        }
        else if (toolName.Equals("helmet"))
        {
            Helmet.GetComponent<Image>().sprite = GameDataManager.Instance.helmetUse[itemIndex];
        }
        else if (toolName.Equals("pad"))
        {
            Pad.GetComponent<Image>().sprite = GameDataManager.Instance.padsUse[itemIndex];
        }
        else if (toolName.Equals("background"))
        {
            gameObject.GetComponent<Image>().sprite = GameDataManager.Instance.BackgroundUse[itemIndex];
        }
        // Plays a random HappyFeel2 clip on every click. Integer Range excludes its upper bound,
        // so the index is valid for a non-empty array.
        int randomIndex = UnityEngine.Random.Range(0, AudioManager.Instance.HappyFeel2.Length);
        SmartAudioManager.Instance.Play(AudioManager.Instance.HappyFeel2[randomIndex]);
        if ((itemIndex % 2) == 0)
        {
            print("is Even =" + itemIndex);
        }
    }

    //Clear Methid
    public void clear()
    {
        // Destroy takes effect at the end of the frame, so removing children does not disturb this
        // loop.
        foreach (Transform tr in SidePanelParent)
        {
            Destroy(tr.gameObject);
        }
    }
    #endregion
}
