/*
 * Scrolls a material's texture offset by a fixed step per frame, not per second, wrapping each
 * axis to zero at 1.
 */
using UnityEngine;

public class OffSetManager : MonoBehaviour
{
    public float _fSpeedX;
    public float _fSpeedY;

    float mfXoffset;
    float mfYoffset;

    public Material _mMyMaterial;
    // Use this for initialization
	
	void Start () {
       
        _mMyMaterial.mainTextureOffset=Vector2.zero;
	}
	void Update () {
        mfXoffset += _fSpeedX;
        mfYoffset += _fSpeedY;
        _mMyMaterial.mainTextureOffset=new Vector2(mfXoffset, mfYoffset);
        // Wraps after assigning, so a frame's offset may reach 1 or beyond.
        if (mfXoffset >= 1)
        {
            mfXoffset = 0;
        }
        if (mfYoffset >= 1)
        {
            mfYoffset =0;
        }
	}
}
