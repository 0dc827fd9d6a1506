using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the sprite sets. Each Panel array gives the thumbnails, and the Use array at the same
/// index gives the sprite worn on the figure.
/// </summary>
public class GameDataManager : MonoBehaviour
{
    public static GameDataManager Instance;//Instance Object

    //Background Use
    public Sprite[] BackgroundPanel;
    public Sprite[] BackgroundUse;
    //Face Use and Hand use same
    public Sprite[] FaceSkinPanel;
    /// <summary>
    /// Indexed in step with HandSkinUse, since one face pick sets both.
    /// </summary>
    public Sprite[] FaceSkinUse;
    //Helmet Use
    public Sprite[] helmetPanel;
    public Sprite[] helmetUse;
    //T Shirt Use
    public Sprite[] tshirtPanel;
    public Sprite[] tshirtUse;
    //Pants Use
    public Sprite[] PantsPanel;
    public Sprite[] PantsUse;
    //Pad use
    public Sprite[] padsPanel;
    public Sprite[] padsUse;
    //Hand Skin Use
    public Sprite[] HandSkinPanel;
    public Sprite[] HandSkinUse;
    //Gloves Use
    public Sprite[] GlovesPanel;
    public Sprite[] GlovesUse;
    //Shoes use
    public Sprite[] ShoesPanel;
    public Sprite[] shoesUse;
    //Background Sound
    public AudioClip BackgroundSound;
    //Main Camera For Capture
    public GameObject MainCamera;
    public int DoneAll;

    void Awake()
    {
        // The last instance to wake wins; only one should be in the scene.
        Instance = this;
    }
    //Level Screen Btn Click
    public void LevelScreenBtnClick()
    {
        ScreenManager.Instance.Switch(ScreenType.LevelScreen, true);
    }
}
