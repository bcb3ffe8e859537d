/*
 * Moves an object under the pointer: mouse-down stores its offset from the pointer's world point,
 * each drag places it at pointer plus offset and raises GameManager.Instance.isMoving, and release
 * lowers the flag; a few named objects also play a sound on press and stop it on release.
 */
using UnityEngine;

/// <summary>
/// Lets the player move the item: it follows the pointer, keeping the offset where it was grabbed.
/// </summary>
public class Drag : MonoBehaviour
{
    private Vector3 offset;

    void OnMouseDown()
    {
        // Example: an object at (1, 2) with the pointer at (3, 3) gives offset (-2, -1), so
        // dragging the pointer to (5, 5) places it at (3, 4).
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        AudioSource sound = DragSound();
        if (sound)
        {
            sound.Play();
        }
    }

    void OnMouseDrag()
    {
        transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
        GameManager.Instance.isMoving = true;
    }

    void OnMouseUp()
    {
        GameManager.Instance.isMoving = false;
        AudioSource sound = DragSound();
        if (sound)
        {
            sound.Stop();
        }
    }

    AudioSource DragSound()
    {
        if (gameObject.name == "aaa" || gameObject.name == "aaa (1)")
        {
            return GameObject.Find("aaa sound").GetComponent<AudioSource>();
        }
        if (gameObject.name == "Marker")
        {
            return GameObject.Find("MarkerSound").GetComponent<AudioSource>();
        }
        if (gameObject.name == "sissor")
        {
            return GameObject.Find("scissor cutting sound").GetComponent<AudioSource>();
        }
        return null;
    }
}
