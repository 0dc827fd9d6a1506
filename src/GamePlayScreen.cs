using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The dress-up screen. Sprites are reset to index 0 on entry, and the side panel is rebuilt for
/// each tool.
/// </summary>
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

    int DataValueCount;
    Sprite[] DataArrayname;
    void Awake()
    {
        Instance = this;
    }
    //On Activate
    public override void OnActivate()
    {
        //Default Background
        TShirt.GetComponent<Image>().sprite = GameDataManager.Instance.tshirtUse[0];
        // Every Use array must have at least one element, or entering the screen throws.
        Pad.GetComponent<Image>().sprite = GameDataManager.Instance.padsUse[0];
        Helmet.GetComponent<Image>().sprite = GameDataManager.Instance.helmetUse[0];
        Shoes.GetComponent<Image>().sprite = GameDataManager.Instance.shoesUse[0];
        Face.GetComponent<Image>().sprite = GameDataManager.Instance.FaceSkinUse[0];
        Pant.GetComponent<Image>().sprite = GameDataManager.Instance.PantsUse[0];
        Gloves.GetComponent<Image>().sprite = GameDataManager.Instance.GlovesUse[0];
        HandsSkin.GetComponent<Image>().sprite = GameDataManager.Instance.HandSkinUse[0];
        gameObject.GetComponent<Image>().sprite = GameDataManager.Instance.BackgroundUse[0];
        // A zero-duration tween parks the side panel at x 543 before it is hidden, so it reopens
        // from a known spot.
        LeanTween.moveX(SidePanel.GetComponent<RectTransform>(), 543, .0f);
        SidePanel.SetActive(false);

    }
    //On DeActivate
    public override void OnDeactivate()
    {
        // Destroys the thumbnails so they are not kept for the next visit.
        clear();
        LeanTween.moveX(SidePanel.GetComponent<RectTransform>(), 543, .0f);
        SidePanel.SetActive(false);
    }
    //Refresh btn Click
    public void RefreshBtnClick()
    {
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
        // The first three children and both panels are hidden so that the screenshot shows only
        // the figure.
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        gameObject.transform.GetChild(2).gameObject.SetActive(false);
        ToolPanel.SetActive(false);
        SidePanel.SetActive(false);
        GameDataManager.Instance.MainCamera.GetComponent<ShareImage>().shareScreenshot();
        // Restores the UI after 0.05 s. The capture waits for the end of the frame, so the hidden
        // UI must still be hidden at that point.
        Invoke("ShareCapturedDone", 0.05f);
    }
    void ShareCapturedDone()
    {
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
        gameObject.transform.GetChild(2).gameObject.SetActive(true);
        ToolPanel.SetActive(true);

    }

    //Side Panel Move
    void OnsidepanelMove()
    {
        // Only acts when the panel is hidden; if it is already open it stays where it is.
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
    public void panelToolsClick(string ToolValue)
    {
        // Old thumbnails are removed first, or tools would pile up in the panel. Destroy is
        // deferred to the end of the frame.
        clear();
        OnsidepanelMove();
        SetGameObjectData(ToolValue);
    }
    #endregion
    #region Pass Panel
    /// <summary>
    /// An unknown name keeps the previous count and array, so the last tool's thumbnails are
    /// rebuilt.
    /// </summary>
    void SetGameObjectData(string DataName)
    {
        if (DataName.Equals("tshirt"))
        {
            DataValueCount = GameDataManager.Instance.tshirtPanel.Length;
            DataArrayname = GameDataManager.Instance.tshirtPanel;
        }
        else if (DataName.Equals("shoes"))
        {
            DataValueCount = GameDataManager.Instance.ShoesPanel.Length;
            DataArrayname = GameDataManager.Instance.ShoesPanel;
        }
        else if (DataName.Equals("pants"))
        {
            DataValueCount = GameDataManager.Instance.PantsPanel.Length;
            DataArrayname = GameDataManager.Instance.PantsPanel;
        }
        else if (DataName.Equals("face"))
        {
            DataValueCount = GameDataManager.Instance.FaceSkinPanel.Length;
            DataArrayname = GameDataManager.Instance.FaceSkinPanel;
        }
        else if (DataName.Equals("gloves"))
        {
            DataValueCount = GameDataManager.Instance.GlovesPanel.Length;
            DataArrayname = GameDataManager.Instance.GlovesPanel;
        }
        else if (DataName.Equals("helmet"))
        {
            DataValueCount = GameDataManager.Instance.helmetPanel.Length;
            DataArrayname = GameDataManager.Instance.helmetPanel;
        }
        else if (DataName.Equals("pad"))
        {
            DataValueCount = GameDataManager.Instance.padsPanel.Length;
            DataArrayname = GameDataManager.Instance.padsPanel;
        }
        else if (DataName.Equals("background"))
        {
            DataValueCount = GameDataManager.Instance.BackgroundPanel.Length;
            DataArrayname = GameDataManager.Instance.BackgroundPanel;
        }
        else
        {

        }
        for (int i = 0; i < DataValueCount; i++)
        {
            GameObject Data = (GameObject)Instantiate(MainObjPanel1);
            Data.name = DataName + i;
            // Copied into a local so that each listener captures its own index rather than the
            // loop variable.
            int DataCount = i;
            Data.GetComponent<Button>().onClick.AddListener(() => MyMethod(DataCount, DataName));
            // A Panel array longer than its Use array gives buttons whose clicks index out of
            // range.
            Data.GetComponent<Image>().sprite = DataArrayname[i];
            Data.transform.SetParent(SidePanelParent, false);
        }
    }
    //Each Value
    void MyMethod(int AdId, string name)
    {
        // Index i of a Panel array picks index i of the matching Use array.
        if (name.Equals("tshirt"))
        {
            TShirt.GetComponent<Image>().sprite = GameDataManager.Instance.tshirtUse[AdId];
        }
        else if (name.Equals("shoes"))
        {
            Shoes.GetComponent<Image>().sprite = GameDataManager.Instance.shoesUse[AdId];
        }
        else if (name.Equals("pants"))
        {
            Pant.GetComponent<Image>().sprite = GameDataManager.Instance.PantsUse[AdId];
        }
        else if (name.Equals("face"))
        {
            Face.GetComponent<Image>().sprite = GameDataManager.Instance.FaceSkinUse[AdId];
            // One skin pick changes both face and hands, so the two Use arrays must match in
            // length.
            HandsSkin.GetComponent<Image>().sprite = GameDataManager.Instance.HandSkinUse[AdId];
        }
        else if (name.Equals("gloves"))
        {
            Gloves.GetComponent<Image>().sprite = GameDataManager.Instance.GlovesUse[AdId];
        }
        else if (name.Equals("helmet"))
        {
            Helmet.GetComponent<Image>().sprite = GameDataManager.Instance.helmetUse[AdId];
        }
        else if (name.Equals("pad"))
        {
            Pad.GetComponent<Image>().sprite = GameDataManager.Instance.padsUse[AdId];
        }
        else if (name.Equals("background"))
        {
            gameObject.GetComponent<Image>().sprite = GameDataManager.Instance.BackgroundUse[AdId];
        }
        // Range with int arguments excludes the upper bound, so any element can be picked. An
        // empty array throws.
        int RandomAudio = UnityEngine.Random.Range(0, AudioManager.Instance.HappyFeel2.Length);
        SmartAudioManager.Instance.Play(AudioManager.Instance.HappyFeel2[RandomAudio]);
        if ((AdId % 2) == 0)
        {
            print("is Even =" + AdId);
        }
    }

    //Clear Methid
    public void clear()
    {
        foreach (Transform tr in SidePanelParent)
        {
            Destroy(tr.gameObject);
        }
    }
    #endregion
}
