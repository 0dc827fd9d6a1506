/*
 * Slides a full-screen UI panel in or out along one axis with LeanTween, using the direction and
 * axis that ScreenManager writes into it just before calling Appear or Disappear. Appear activates
 * the object, places it one screen-length off to one side, runs OnActivate, then tweens it to the
 * centre. Disappear runs the mirror move and deactivates the object when its tween ends.
 */
using UnityEngine;

public enum TransitionAxis
{
    Horizontal,
    Vertical
}

public class BaseScreen : MonoBehaviour
{

    [HideInInspector]
    public ScreenType lastScreen;
    public ScreenType screen;
    [HideInInspector]
    public TransitionAxis transitionAxis;
    [HideInInspector]
    public BaseScreen CurrentScreen;

    private const string easeType = "linear";
    private const float duration = 0.4f;

    [HideInInspector]
    public int direction = 1;

    public void OnBack()
    {
        ScreenManager.Instance.Switch(lastScreen, true);
    }

    public delegate void OnComplete();

    //General Screen Transitions
    public void Appear()
    {
        // A screen brought back while still sliding out drops that exit, which would hide it.
        LeanTween.cancel(this.gameObject);
        this.gameObject.SetActive(true);
        if (transitionAxis == TransitionAxis.Horizontal)
        {
            // Starts one width off-screen. Direction 1 gives x = 1.5 widths (right of view) and
            // direction -1 gives x = -0.5 widths (left), so the tween to 0.5 always travels one
            // width.
            transform.position = new Vector3(Screen.width * (direction + 0.5f), transform.position.y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(transform.position.x, Screen.height * (direction + 0.5f), transform.position.z);
        }

        OnActivate();



        if (transitionAxis == TransitionAxis.Horizontal)
        {
            LeanTween.moveX(this.gameObject, Screen.width * 0.5f, duration).setEase(LeanTweenType.easeOutQuad)
                .setOnComplete(OnActivateComplete);
        }
        else
        {
            LeanTween.moveY(this.gameObject, Screen.height * 0.5f, duration).setEase(LeanTweenType.easeOutQuad)
            .setOnComplete(OnActivateComplete);

        }

    }
    public virtual void OnActivate()
    {
    }
    public virtual void OnActivateComplete()
    {
    }

    public void Disappear()
    {
        // Snaps to the centre first, so the exit tween always starts from the same spot even if an
        // earlier tween was interrupted; that tween is cancelled.
        LeanTween.cancel(this.gameObject);
        if (transitionAxis == TransitionAxis.Horizontal)
        {
            transform.position = new Vector3(Screen.width * 0.5f, transform.position.y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(transform.position.x, Screen.height * 0.5f, transform.position.z);
        }
        OnDeactivate();

        if (transitionAxis == TransitionAxis.Horizontal)
        {
            // Leaves towards the side opposite the entry side. Direction 1 ends at -0.5 widths and
            // direction -1 at 1.5 widths, so the outgoing and incoming panels move the same way.
            LeanTween.moveX(this.gameObject, Screen.width * (-direction + 0.5f), duration).setEase(LeanTweenType.easeOutQuad)
                .setOnComplete(OnDeactivateComplete);
        }
        else
        {
            LeanTween.moveY(this.gameObject, Screen.height * (-direction + 0.5f), duration).setEase(LeanTweenType.easeOutQuad)
                .setOnComplete(OnDeactivateComplete);
        }

    }
    public virtual void OnDeactivate()
    {
    }
    /// <summary>
    /// Deactivation waits for the exit tween, so the panel stays visible while it slides out.
    /// </summary>
    private void OnDeactivateComplete()
    {
        this.gameObject.SetActive(false);
    }
}
