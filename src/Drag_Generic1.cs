/*
 * Drags an object with the mouse and plays the particle system on its second child only while the
 * object is inside a fixed rectangle, then snaps the object back to where it was picked up on
 * release. The press position is kept in GameManager.is_old_position, the same field Drag_Generic
 * writes, and it is read back in OnMouseUp. Objects named "bbb" or "bbb (1)" also play and stop
 * the drag-3 sound.
 */
using UnityEngine;


[RequireComponent(typeof(BoxCollider))]
public class Drag_Generic1 : MonoBehaviour
{
    private Vector3 screenPoint;  //画面サイズ
    private Vector3 offset;       //マウスオフセット

    //イベントをセット
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    /// <summary>
    /// These bounds are fixed, unlike Drag_Generic's public ones. They only gate the particles and
    /// never limit the drag.
    /// </summary>
    float max_x = 3.27f;			//X最大
    float min_x = -0.5f;			//X最小

    float max_y = 3.05f;			//Y最大
    float min_y = 1.25f;			//Y最小





    void OnMouseDown()
    {
        //カーソルからオブジェクトの差分をoffsetに入れる
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(
        Input.mousePosition.x,
        Input.mousePosition.y,
        screenPoint.z));

        //カーソル表示
        Cursor.visible = true;

        //イベント同期をする為に
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }


        // This must be stored on press, because OnMouseUp restores this value.
        GameManager.Instance.is_old_position = gameObject.transform.position;


        if (gameObject.name == "bbb" || gameObject.name == "bbb (1)")
        {
            GameObject.Find("drag-3").GetComponent<AudioSource>().Play();
        }



    }

    void OnMouseDrag()
    {
        //画面サイズから座標に変換
        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x,
                                             Input.mousePosition.y, screenPoint.z);
        //マウス位置を画面から座標に変換し、offsetを足し込み
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
        //変換した座標をオブジェクトに入れ込み
        transform.position = currentPosition;


        GameManager.Instance.is_new_position = gameObject.transform.position;


        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }


        // All four tests are strict, so particles run only inside the open box: at (1, 2) they
        // play, while at (1, 3.1) or exactly on an edge such as x 3.27 they stop.
        if (gameObject.transform.position.y < max_y)
        {

            if (gameObject.transform.position.y > min_y)
            {
                if (gameObject.transform.position.x < max_x)
                {
                    if (gameObject.transform.position.x > min_x)
                    {
                        gameObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                    }
                    else
                    {
                        gameObject.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
                    }
                }
                else
                {
                    gameObject.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
                }
            }
            else
            {
                gameObject.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
            }
        }
        else
        {
            gameObject.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
        }


    }

    void OnMouseUp()
    {
        //カーソル表示
        Cursor.visible = true;

        //イベント同期をする為に
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

        // Returns the object to its press position, so a drag never leaves it moved.
        gameObject.transform.position = GameManager.Instance.is_old_position;
        gameObject.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();

        if (gameObject.name == "bbb" || gameObject.name == "bbb (1)")
        {
            GameObject.Find("drag-3").GetComponent<AudioSource>().Stop();
        }
    }
}
