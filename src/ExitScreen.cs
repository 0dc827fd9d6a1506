/*
 * Confirmation panel for quitting: Escape or the no button only hides it, and the yes button quits
 * the application.
 */
using UnityEngine;
using UnityEngine.UI;
public class ExitScreen : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Back();
        }
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    public void OnEnable()
    {
    }

    public void YesButton()
    {
        Application.Quit();
    }
    public void NOButton()
    {
        this.gameObject.SetActive(false);
    }
}
