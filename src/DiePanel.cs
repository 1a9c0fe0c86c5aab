/*
 * Shows the panel and freezes the game by zeroing time scale.
 */
using UnityEngine;

public class DiePanel : MonoBehaviour
{
    public void Die()
    {
        gameObject.SetActive(true);
        Time.timeScale = 0;
    }
}
