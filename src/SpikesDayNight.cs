/*
 * Enables the spike collider and sprite at night, or during the day when invert is set, following
 * the world day/night event.
 */
using DG.Tweening;
using UnityEngine;

public partial class SpikesDayNight : MonoBehaviour
{
    public bool invert;
    public Collider2D myCollider;
    public SpriteRenderer spikes;

    // Use this for initialization
    void Start ()
    {
        WorldController.dayNightEvent.AddListener(new UnityEngine.Events.UnityAction<bool>(ReceiveDayNight));
        // Applies the day state once at start so the spikes match before any toggle.
        ReceiveDayNight(true);
    }

    void ReceiveDayNight(bool day)
    {
        if (invert)
        {
            myCollider.enabled = day;
            spikes.enabled = day;
        }
        else
        {
            myCollider.enabled = !day;
            spikes.enabled = !day;
        }
    }
}
