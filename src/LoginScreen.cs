/*
 * Splash screen that, each time it is enabled, hides any open exit dialog and after two seconds
 * switches forward to the level screen.
 */
using UnityEngine;
using UnityEngine.UI;


public class LoginScreen : BaseScreen
{
    public static LoginScreen Instance;
    private void Awake()
    {
        Instance = this;
    }
    private void OnEnable()
    {
        //when enable call this method
        Invoke("levelScreenView", 2f);
        if (ScreenManager.Instance.ExitScreen.activeSelf)
        {
            ScreenManager.Instance.ExitScreen.SetActive(false);
        }
    }
    //Level Screen View Enable
    void levelScreenView()
    {
        ScreenManager.Instance.Switch(ScreenType.LevelScreen);
    }
}
