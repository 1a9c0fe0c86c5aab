/*
 * Fades the screen in from opaque on start. LoadGame fades it back to opaque and then loads scene
 * index 1 when the fade completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class LoadScene : MonoBehaviour
{
    public CanvasGroup fadeCanvas;

    public void Start()
    {
        fadeCanvas.alpha = 1;
        fadeCanvas.DOFade(0, 1);
    }

    public void LoadGame()
    {
        fadeCanvas.DOFade(1, 1).OnComplete(LoadInternalScene);
    }

    void LoadInternalScene()
    {
        SceneManager.LoadScene(1);
    }
}
