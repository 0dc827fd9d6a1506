using UnityEngine;

public enum ScreenType
{
    Login,
    LevelScreen,
    Setting,
    playScreen1,
    playScreen2,
    playScreen3,
    ExitScreen

}

public class ScreenManager : MonoBehaviour
{

    public GameObject loadingScreen;
    public GameObject ExitScreen;
    public GameObject Test;

    public static ScreenManager Instance;

    [HideInInspector]
    public BaseScreen[] ScreenObjects;
    [HideInInspector]
    public BaseScreen CurrentScreen;
    public Transform root;
    public int index;
    public Sprite[] GalleryImages;
    void Awake()
    {
        Instance = this;
        // Passing true includes inactive children. Screens start inactive, so without it they
        // would be missed.
        ScreenObjects = root.GetComponentsInChildren<BaseScreen>(true);
    }


    void Start()
    {
        Init(ScreenType.Login);

    }


    public void Init(ScreenType screenPanel)
    {
        foreach (BaseScreen page in ScreenObjects)
        {
            if (page.screen == screenPanel)
            {
                CurrentScreen = page;
                page.gameObject.SetActive(true);
                // Each screen must have an Init method, because SendMessage requires a receiver.
                page.SendMessage("Init");
            }
            else
            {
                page.gameObject.SetActive(false);
            }
        }
    }



    // Basic switch screen . Passing no arguments will make direction 1....aka moving screens towards right normally for a back transition
    public void Switch(ScreenType screenType)
    {
        Switch(screenType, false);
    }
    //Passing true to new value will inverse the new value and the direction is now -1
    public void Switch(ScreenType screenType, bool isBack)
    {
        // A back move reverses the slide: -1 brings the new screen in from the left.
        Switch(screenType, isBack, isBack ? -1 : 1);
    }
    //Now we can call a switch screen with a value
    public void Switch(ScreenType screenType, bool isBack, int direction)
    {
        Switch(screenType, isBack, direction, TransitionAxis.Horizontal);
    }
    //Transitions screens....now we want screen transitions to also be vertical
    public void Switch(ScreenType screenType, bool isBack, int direction,
        TransitionAxis _transitionAxis)
    {

        //If no screen transition
        if (CurrentScreen.screen == screenType) return;

        //Lets store the last screen in a temp variable
        ScreenType previousScreen = CurrentScreen.screen;
        //Assign current screen values
        CurrentScreen.direction = direction;
        // The outgoing screen gets the same direction and axis, so both slide the same way.
        CurrentScreen.transitionAxis = _transitionAxis;
        //Tween that screen out of screen
        CurrentScreen.Disappear();

        //Loop through all other screens and bring in the new screen
        foreach (BaseScreen page in ScreenObjects)
        {
            if (page.screen == screenType)
            {
                //Assign new transitions
                CurrentScreen = page;
                //New screen takes the values of the last screen
                CurrentScreen.direction = direction;
                CurrentScreen.transitionAxis = _transitionAxis;
                //Transition that screen in
                CurrentScreen.Appear();

                //If we are moving forward then save the old screen as the lastscreen....so we know where to go back too
                if (!isBack)
                {
                    CurrentScreen.lastScreen = previousScreen;

                }
                return;
            }
        }
    }
}
