/*
 * Fold-out menu that sits as a child of a play screen. The settings button toggles the next,
 * previous and sound buttons between a stacked row and a spread column, and slides share in or
 * out. Next and previous read the parent's BaseScreen type to step through play screens 1 to 3,
 * leaving to the level screen past either end, and then collapse the menu. The sound toggle stores
 * 1 or 0 in PlayerPrefs and uses that number as AudioManager's volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsBtn : MonoBehaviour
{

    public Button Next;
    public Button preiousBtn;
    public Button Share;
    public Toggle SoundBtn;
    /// <summary>
    /// True while the buttons sit in the collapsed row; SettingBtnClick flips it on each press.
    /// </summary>
    bool isFolded = true;

    private void OnEnable()
    {
        Init();
    }

    private void Init()
    {

        int audioLevelNum = getPlayerPrefs("audioNumber");
        // Stored 1 means sound on. With no key saved the default is 1, so the toggle starts on.
        SoundBtn.isOn = audioLevelNum == 1;
        setValue(audioLevelNum);
    }

    public void NextClick()
    {
        print(gameObject.transform.parent.gameObject.GetComponent<BaseScreen>().screen);
        // Needs a BaseScreen on the parent object. On any other screen type no switch happens, but
        // the menu still collapses below.
        if (gameObject.transform.parent.gameObject.GetComponent<BaseScreen>().screen == ScreenType.playScreen3)
        {
            ScreenManager.Instance.Switch(ScreenType.LevelScreen);
        }
        else if (gameObject.transform.parent.gameObject.GetComponent<BaseScreen>().screen == ScreenType.playScreen2)
        {
            ScreenManager.Instance.Switch(ScreenType.playScreen3);
        }
        else if (gameObject.transform.parent.gameObject.GetComponent<BaseScreen>().screen == ScreenType.playScreen1)
        {
            ScreenManager.Instance.Switch(ScreenType.playScreen2);
        }


        // isFolded ends as true, so the buttons collapse and the next settings press expands them
        // again.
        isFolded = false;
        // Same collapsed positions as the fold branch of SettingBtnClick.
        LeanTween.moveY(Next.GetComponent<RectTransform>(), -41.3001f, 0.5f);
        LeanTween.moveY(SoundBtn.GetComponent<RectTransform>(), -41.3001f, 0.5f);
        LeanTween.moveY(preiousBtn.GetComponent<RectTransform>(), -41.3001f, 0.5f);

        LeanTween.moveX(Share.GetComponent<RectTransform>(), -40f, 0.5f);
        isFolded = true;
    }
    public void PreviousClick()
    {
        if (gameObject.transform.parent.gameObject.GetComponent<BaseScreen>().screen == ScreenType.playScreen3)
        {
            ScreenManager.Instance.Switch(ScreenType.playScreen2);
        }
        else if (gameObject.transform.parent.gameObject.GetComponent<BaseScreen>().screen == ScreenType.playScreen2)
        {
            ScreenManager.Instance.Switch(ScreenType.playScreen1);
        }
        else if (gameObject.transform.parent.gameObject.GetComponent<BaseScreen>().screen == ScreenType.playScreen1)
        {
            // Leaving the first play screen is a forward switch, so the direction is 1 and the
            // level screen's lastScreen becomes playScreen1.
            ScreenManager.Instance.Switch(ScreenType.LevelScreen);
        }


        isFolded = false;
        LeanTween.moveY(Next.GetComponent<RectTransform>(), -41.3001f, 0.5f);
        LeanTween.moveY(SoundBtn.GetComponent<RectTransform>(), -41.3001f, 0.5f);
        LeanTween.moveY(preiousBtn.GetComponent<RectTransform>(), -41.3001f, 0.5f);

        LeanTween.moveX(Share.GetComponent<RectTransform>(), -40f, 0.5f);
        isFolded = true;
    }

    public void SettingBtnClick()
    {
        if (isFolded)
        {
            // Spreads the three buttons to separate y values and moves share to x = 92; every
            // tween here lasts 0.5 s.
            LeanTween.moveY(Next.GetComponent<RectTransform>(), -297.1f, 0.5f);
            LeanTween.moveY(SoundBtn.GetComponent<RectTransform>(), -169f, 0.5f);
            LeanTween.moveY(preiousBtn.GetComponent<RectTransform>(), -427.1f, 0.5f);

            LeanTween.moveX(Share.GetComponent<RectTransform>(), 92f, 0.5f);
            isFolded = false;
        }
        else
        {
            LeanTween.moveY(Next.GetComponent<RectTransform>(), -41.3001f, 0.5f);
            LeanTween.moveY(SoundBtn.GetComponent<RectTransform>(), -41.3001f, 0.5f);
            LeanTween.moveY(preiousBtn.GetComponent<RectTransform>(), -41.3001f, 0.5f);

            LeanTween.moveX(Share.GetComponent<RectTransform>(), -40f, 0.5f);
            isFolded = true;
        }
    }

    /// <summary>
    /// Decides from SoundBtn.isOn, not from the isOn argument.
    /// </summary>
    public void ToggleAudio(bool isOn)
    {

        if (SoundBtn.isOn)
        {
            setPlayerPrefs("audioNumber", 1);
            setValue(1);
        }
        else
        {
            setPlayerPrefs("audioNumber", 0);
            setValue(0);
        }
    }

    private void setValue(int level)
    {
        // The stored level is used directly as the volume, so 1 is full volume and 0 is silent.
        AudioManager.Instance.audioSource.volume = level;
    }

    private void setPlayerPrefs(string key, int value)
    {
        Debug.Log("set PlayerPrefs + key is " + key + " and value is " + value);
        PlayerPrefs.SetInt(key, value);
    }
    private int getPlayerPrefs(string key)
    {
        Debug.Log("get PlayerPrefs + key is " + key + " and value is " + PlayerPrefs.GetInt(key, 1));
        return PlayerPrefs.GetInt(key, 1);
    }

}
