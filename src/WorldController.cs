/*
 * Moves the speed slider while Left or Right is held and flips the day/night toggle on Space.
 * Their values are rebroadcast through two static events that traps and spikes listen to, and the
 * toggle also swaps the background sprite. Awake clears both static events so listeners from an
 * earlier scene load don't stay registered. This clearing must run before the listeners subscribe
 * in their Start methods.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class WorldController : MonoBehaviour
{
    public CanvasGroup endCanvas;
    public Slider speedSlider;
    public Toggle dayNightToggle;
    public SpriteRenderer background;
    public Sprite[] backgroundsSprites;

    [System.Serializable]
    public class MyFloatEvent : UnityEvent<float>
    {
    }

    public static MyFloatEvent speedEvent = new MyFloatEvent();

    [System.Serializable]
    public class MyBoolEvent : UnityEvent<bool>
    {
    }

    public static MyBoolEvent dayNightEvent = new MyBoolEvent();

    float sliderSpeed = 2;
    bool isDay = true;

    private void Awake()
    {
        endCanvas.alpha = 1;
        speedEvent.RemoveAllListeners();
        dayNightEvent.RemoveAllListeners();
    }

    // Use this for initialization
    void Start ()
    {
        endCanvas.DOFade(0, 1);

        speedSlider.onValueChanged.AddListener(f => { SpeedChange(); });
        dayNightToggle.onValueChanged.AddListener(f => { DayNightChange(); });
    }

    // Update is called once per frame
    void Update ()
    {
        if (Time.timeScale == 0)
            return;

        // Holding an arrow shifts the slider by 2 units per second, so a 0.25-second frame moves
        // it by 0.5.
        if (Input.GetKey(KeyCode.LeftArrow))
            speedSlider.value -= Time.deltaTime * sliderSpeed;
        else if (Input.GetKey(KeyCode.RightArrow))
            speedSlider.value += Time.deltaTime * sliderSpeed;

        if (Input.GetKeyDown(KeyCode.Space))
            dayNightToggle.isOn = !dayNightToggle.isOn;
    }

    void SpeedChange()
    {
        if (speedEvent != null)
            speedEvent.Invoke(speedSlider.value);
    }

    public void DayNightChange()
    {
        // isOn true means day and selects sprite 0, while off selects sprite 1.
        if (dayNightToggle.isOn)
            background.sprite = backgroundsSprites[0];
        else
            background.sprite = backgroundsSprites[1];
        
        if (dayNightEvent != null)
            dayNightEvent.Invoke(dayNightToggle.isOn);
    }
}
