/*
 * Level picker: ids 1 to 3 switch forward to the matching play screen, and Escape opens the exit
 * dialog instead of leaving.
 */
using UnityEngine;
using UnityEngine.UI;
public class levelScreen : BaseScreen
{
    public static levelScreen Instance;
    private void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Back();
        }
    }
    public void Back()
    {
        // Shows the exit dialog over this screen without switching screens.
        ScreenManager.Instance.ExitScreen.SetActive(true);
    }

    public override void OnActivate()
    {



    }
    /// <summary>
    /// Any other id does nothing.
    /// </summary>
    public void levelBtnClick(int Id)
    {
        if (Id == 1)
        {
            ScreenManager.Instance.Switch(ScreenType.playScreen1);
        }
        else if (Id == 2)
        {
            ScreenManager.Instance.Switch(ScreenType.playScreen2);
        }
        else if (Id == 3)
        {
            ScreenManager.Instance.Switch(ScreenType.playScreen3);
        }
    }
}
