using UnityEngine;
using System.Collections;

/// <summary>
/// Destroys its object after time seconds. With isAlpha set, it fades the material alpha by one
/// over those seconds.
/// </summary>
public class AutoDestruct : MonoBehaviour
{
    public float time;
    public bool isAlpha;

    /// <summary>
    /// Holds whichever instance woke most recently.
    /// </summary>
    public static AutoDestruct instance = null;
    void Awake()
    {
        instance = this;
    }


    void Start()
    {
        StartCoroutine(AutoDestroy());
    }

    void Update()
    {
        if (isAlpha)
        {
            Color tempColor = renderer.material.color;
            tempColor.a -= Time.deltaTime / time;
            renderer.material.color = tempColor;

        }
    }

    IEnumerator AutoDestroy()
    {
        yield return new WaitForSeconds(time);
        Destroy(gameObject);
    }

    public void SetColor(float r, float g, float b, float a)
    {
        renderer.material.SetColor("_TintColor", new Color(r, g, b, a));
    }

}
