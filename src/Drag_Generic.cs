/*
 * Lets the player drag an object with the mouse, keeping the grab offset so it does not jump to
 * the cursor, and clamps it inside the box given by the four public bounds. Press, drag and
 * release each raise an event and write positions into GameManager. The objects named "strirrer"
 * and "roller" also switch the mixing effects on and off or set GameManager.isRollMoving,
 * depending on how far the object has moved.
 */
using UnityEngine;


[RequireComponent (typeof (BoxCollider))]
public class Drag_Generic : MonoBehaviour
{

    /// <summary>
    /// Bounds are applied after every drag step, so each min must not exceed its max; with min_x 0
    /// and max_x 2, a drag to x 2.5 is put back to x 2.
    /// </summary>
    public float max_x;			//X最大
    public float min_x;			//X最小

    public float max_y;			//Y最大
    public float min_y;			//Y最小


    private Vector3 screenPoint;  //画面サイズ
    private Vector3 offset;       //マウスオフセット

    //イベントをセット
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;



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

        // The press position is the starting reference for the 0.2 movement test in OnMouseDrag.
        GameManager.Instance.is_old_position = gameObject.transform.position;

        if (gameObject.name == "strirrer")
        {
            // Hides children 3 to 10 of bowl_back, eight in all, so bowl_back needs at least
            // eleven children.
            for (int i =3; i<11; i++)
            {
                GameObject.Find("bowl_back").transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = false;
            }
            GameObject.Find("mixerSolution").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("Mixture sound").GetComponent<AudioSource>().Play();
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

        //update new position
        GameManager.Instance.is_new_position = gameObject.transform.position;




        if (gameObject.name == "strirrer")
        {
            // Each step that moves farther than 0.2 from the reference turns the animator on and
            // makes the current position the new reference. Holding the mouse still turns it off
            // on the next step.
            if (Vector2.Distance(GameManager.Instance.is_old_position, GameManager.Instance.is_new_position) > 0.2f)
            {
                GameObject.Find("mixerSolution").GetComponent<Animator>().enabled = true;
                GameManager.Instance.is_old_position = GameManager.Instance.is_new_position;
            }
            else
            {
                GameObject.Find("mixerSolution").GetComponent<Animator>().enabled = false;
            }

        }

        if (gameObject.name == "roller")
        {
            // The reference is not moved here, so this measures distance from the press point:
            // pressed at x 0, a drag to x 0.15 gives false and a drag to x 0.3 gives true.
            if (Vector2.Distance(GameManager.Instance.is_old_position, GameManager.Instance.is_new_position) > 0.2f)
            {
                GameManager.Instance.isRollMoving = true;
            }
            else
            {
                GameManager.Instance.isRollMoving = false;
            }

        }



        //イベント同期をする為に
        if (ActionMoveEvent != null)
            ActionMoveEvent();

        //動けるposition
        if (gameObject.transform.position.y > max_y)
        {
            // Clamping runs after ActionMoveEvent and after is_new_position is stored, so both see
            // the unclamped position. Each clamp also sets z to 0.
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, max_y, 0.0f);
        }
        if (gameObject.transform.position.y < min_y)
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, min_y, 0.0f);
        }
        if (gameObject.transform.position.x > max_x)
        {
            gameObject.transform.position = new Vector3(max_x, gameObject.transform.position.y, 0.0f);
        }
        if (gameObject.transform.position.x < min_x)
        {
            gameObject.transform.position = new Vector3(min_x, gameObject.transform.position.y, 0.0f);
        }
    }

    void OnMouseUp()
    {
        if (gameObject.name == "roller")
        {
            // Stops the shape tween that the roller started, so the scaling halts on release.
            FindObjectOfType<Rolling>().PauseiTween();
        }

        if (gameObject.name == "strirrer")
        {
            GameObject.Find("Mixture sound").GetComponent<AudioSource>().Stop();
        }

        //カーソル表示
        Cursor.visible = true;

        //イベント同期をする為に
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
