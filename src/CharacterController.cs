/*
 * Moves the character sideways at a constant speed and reverses its direction on any trigger
 * contact that is neither a trap nor a win zone. It also keeps the camera and both walls level
 * with its vertical drop by offsetting their starting positions. The Up and Down arrow keys step
 * the size slider, and the slider's change listener rescales the character to one of three sizes.
 * Touching a trap or win layer opens the matching panel, which stops time, and plays a sound.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class CharacterController : MonoBehaviour
{
    public float speed;
    public Transform myCameraTransform, wall1, wall2;
    public Slider sizeSlider;
    public DiePanel diePanel, winPanel;
    public AudioSource audioSource;
    public AudioClip looseSound, winSound, collisionSound;

    Transform myTransform;
    float startY;
    Vector3 myCameraPosition, wall1Position, wall2Position;
    bool goingLeft = true;

	// Use this for initialization
	void Start ()
    {
        myTransform = transform;
        startY = myTransform.position.y;
        myCameraPosition = myCameraTransform.position;
        wall1Position = wall1.position;
        wall2Position = wall2.position;

        sizeSlider.onValueChanged.AddListener(f => { SizeChange(); });
    }

    // Update is called once per frame
    void Update ()
    {
        int direction = 1;
        if (goingLeft)
            direction = -1;

        myTransform.localPosition += new Vector3(speed * Time.deltaTime * direction, 0, 0);

        // Delta grows as the character falls below its start height. For example, a start y of 5
        // and a current y of 3 give a delta of 2, so the camera and walls also move down 2 units.
        float delta = startY - myTransform.position.y;
        myCameraTransform.position = myCameraPosition - new Vector3(0, delta);
        wall1.position = wall1Position - new Vector3(0, delta);
        wall2.position = wall2Position - new Vector3(0, delta);

        // Size keys are ignored while a pause or end panel has stopped time.
        if (Time.timeScale == 0)
            return;

        if (Input.GetKeyDown(KeyCode.UpArrow))
            sizeSlider.value += 1;
        else if (Input.GetKeyDown(KeyCode.DownArrow))
            sizeSlider.value -= 1;
    }
    
    void OnTriggerEnter2D(Collider2D other)
    {
        //Die
        if (other.gameObject.layer == LayerMask.NameToLayer("Trap"))
        {
            diePanel.Die();
            audioSource.PlayOneShot(looseSound, 0.7f);
        }
        else if (other.gameObject.layer == LayerMask.NameToLayer("Win"))
        {
            winPanel.Die();
            audioSource.PlayOneShot(winSound, 0.13f);
        }
        else
        {
            // Any other trigger, such as a wall, bounces the character the other way.
            goingLeft = !goingLeft;
            audioSource.PlayOneShot(collisionSound, 0.07f);
        }

    }

    void SizeChange()
    {
        // The slider value is truncated to an int, and values other than 0, 1 or 2 leave the scale
        // unchanged.
        switch ((int)sizeSlider.value)
        {
            case 0:
                myTransform.localScale = new Vector3(0.5f, 0.5f, 0);
                break;
            case 1:
                myTransform.localScale = new Vector3(1, 1, 0);
                break;
            case 2:
                myTransform.localScale = new Vector3(1.5f, 1.5f, 0);
                break;
        }
    }
}
