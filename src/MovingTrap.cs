/*
 * Moves the spikes through the given points in order and loops back to the first. The speed is
 * scaled by the multiplier received from the world speed event.
 */
using UnityEngine;

public partial class MovingTrap : MonoBehaviour
{
    public Transform[] points;
    public float normalSpeed;
    public Transform spikesTransform;

    int index;
    Vector3 targetPoint;
    float multiplier = 1;

    // Use this for initialization
    void Start ()
    {
        index = 0;
        targetPoint = points[index].position;

        WorldController.speedEvent.AddListener(new UnityEngine.Events.UnityAction<float>(ReceiveSpeed));
    }

    void ReceiveSpeed(float speed)
    {
        multiplier = speed;
    }

    // Update is called once per frame
    void Update ()
    {
        float step = normalSpeed * Time.deltaTime * multiplier;
        spikesTransform.position = Vector3.MoveTowards(spikesTransform.position, targetPoint, step);

        // Within 0.1 units on x and y the point counts as reached, and the next target is chosen,
        // wrapping from the last index back to 0.
        if (Vector2.Distance(spikesTransform.position, targetPoint) <= 0.1f)
        {
            index++;
            if (index == points.Length)
                index = 0;
            targetPoint = points[index].position;
        }
    }
}
