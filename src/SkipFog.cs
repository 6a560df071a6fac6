/*
 * Attached to a camera, it turns global fog off for that camera's render only and restores the
 * previous setting afterwards.
 */
using UnityEngine;

public class skipFog : MonoBehaviour
{
    bool revertFogState;
    void OnPreRender()
    {
        revertFogState = RenderSettings.fog;
        RenderSettings.fog = false;
    }

    void OnPostRender()
    {
        RenderSettings.fog = revertFogState;
    }
}
