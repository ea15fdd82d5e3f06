/*
 * Sizes the orthographic main camera once at start so the view width matches bord1's x scale.
 */
using UnityEngine;

public class test1 : MonoBehaviour
{
    float width;
    float height;
    public GameObject bord1;
    public GameObject bord2;

    public float lenth;

    // Use this for initialization
    void Start()
    {
        lenth = bord1.transform.localScale.x;
        Debug.Log(Screen.height);
        width = Screen.width;
        height = Screen.height;
        Debug.Log(Camera.main.orthographicSize);
        // Orthographic size is half the view height, so lenth 10 at 1920x1080 gives 2.8125, a view
        // 10 units wide.
        Camera.main.orthographicSize = lenth / 2 * Screen.height / Screen.width;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
