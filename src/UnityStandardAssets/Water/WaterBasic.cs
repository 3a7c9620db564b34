/*
 * Scrolls a water material's wave offset each frame, also in edit mode, from time, WaveSpeed and
 * _WaveScale.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        // Update is called once per frame
        void Update()
        {
            Renderer renderer = GetComponent<Renderer>();
            if (!renderer)
            {
                return;
            }
            Material mat = renderer.sharedMaterial;
            if (!mat)
            {
                return;
            }

            Vector4 waveSpeed = mat.GetVector("WaveSpeed");
            float waveScale = mat.GetFloat("_WaveScale");

            float t= (Time.time/20) ;
            Vector4 offsetClouds = waveSpeed*(t*waveScale);
            // Each component wraps into [0,1); e.g. at 40 s t is 2, and with scale 0.5 and speed.x
            // 1.3 the offset 1.3 becomes 0.3.
            Vector4 offsetClouds2= new Vector4( Mathf.Repeat( offsetClouds.x, 1.0f ), Mathf.Repeat( offsetClouds.y, 1.0f ), Mathf.Repeat( offsetClouds.z, 1.0f ), Mathf.Repeat( offsetClouds.w, 1.0f) );
            mat.SetVector("_WaveOffset", offsetClouds2 );
        }
    }
}
