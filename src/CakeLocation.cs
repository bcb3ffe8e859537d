using UnityEngine;

/// <summary>
/// Drops the cake to a random spot inside the box set by the four bounds.
/// </summary>
public class CakeLocation : MonoBehaviour
{
    public float maxY;
    public float maxX=2.3f,minX=-1.52f,minY=-1.86f;
    // Start is called before the first frame update
    void Start()
    {
        // z stays 0, and y is drawn between maxY and minY.
        Vector3 v = new Vector3(Random.Range(minX, maxX),Random.Range(maxY,minY));
        iTween.MoveTo(gameObject,iTween.Hash("position",v,"time",1f,"easetype",iTween.EaseType.easeOutBounce));
    }
}
