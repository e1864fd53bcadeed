/*
 * Positions a single highlight object: Init hides it, and each SetGlow call moves it to a local
 * position and shows it if it is hidden.
 */
using UnityEngine;

public class MaterialGlow
{

    public MaterialGlow()
    {
    }

    Transform trsf_glow = null;

    public void Init(Transform trsf_glow_param)
    {
        trsf_glow = trsf_glow_param;
        trsf_glow.gameObject.SetActive(false);
    }

    public void Uninit()
    {
        trsf_glow = null;
    }

    public void SetGlow(Vector3 localPos, bool bread_top = false)
    {
        trsf_glow.localPosition = localPos;
        if (trsf_glow.gameObject.activeInHierarchy == false)
        {
            trsf_glow.gameObject.SetActive(true);
        }
    }
}
