/*
 * Pause shows the panel and stops time, and Resume undoes both. Restart and Menu fade the panel to
 * opaque, then restore time scale and load scene 1 or scene 0.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class PauseController : MonoBehaviour
{
    public GameObject pausePanel;
    public CanvasGroup fadePanel;

    public void Pause ()
    {
        pausePanel.SetActive(true);
        Time.timeScale = 0;
    }
	
	public void Resume()
    {
        Time.timeScale = 1;
        pausePanel.SetActive(false);
    }

    public void Restart()
    {
        // SetUpdate(true) runs the fade on unscaled time so it still plays while time scale is
        // zero.
        fadePanel.DOFade(1, 1).SetUpdate(true).OnComplete(FinishRestart);
    }

    void FinishRestart()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }

    public void Menu()
    {
        fadePanel.DOFade(1, 1).SetUpdate(true).OnComplete(FinishMenu);
    }

    void FinishMenu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }
}
