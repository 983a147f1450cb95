// Stand-in for EZCameraShake, the camera-shake asset: a small working replacement. A shake fades in,
// moves the camera by its magnitude times its influences, fades out once StartFadeOut is called and
// is then dropped.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShakeInstance
    {
        internal float magnitude;
        internal float fadeInTime;
        internal float fadeOutTime;
        internal bool fadingOut;
        internal float strength;
        internal Vector3 posInfluence;
        internal Vector3 rotInfluence;

        public void StartFadeOut(float fadeOutTime)
        {
            this.fadeOutTime = fadeOutTime;
            fadingOut = true;
        }

        // Moves the strength toward full, or toward nothing while fading out; false once faded out.
        internal bool Fade(float deltaTime)
        {
            float time = fadingOut ? fadeOutTime : fadeInTime;
            float step = time > 0f ? deltaTime / time : 1f;
            strength = Mathf.Clamp(strength + (fadingOut ? -step : step), 0f, 1f);
            return !fadingOut || strength > 0f;
        }
    }

    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;
        List<CameraShakeInstance> shakes = new List<CameraShakeInstance>();
        Vector3 restPosition;
        Vector3 restRotation;

        void Awake()
        {
            Instance = this;
            restPosition = transform.position;
            restRotation = transform.localEulerAngles;
        }

        /// <summary>
        /// The roughness argument is ignored in this stub, and the shake is random each frame; in
        /// EZCameraShake, roughness sets how jarring or smooth the shake's noise is.
        /// </summary>
        public CameraShakeInstance StartShake(float magnitude, float roughness, float fadeInTime, Vector3 posInfluence, Vector3 rotInfluence)
        {
            CameraShakeInstance shake = new CameraShakeInstance
            {
                magnitude = magnitude,
                fadeInTime = fadeInTime,
                posInfluence = posInfluence,
                rotInfluence = rotInfluence
            };
            shakes.Add(shake);
            return shake;
        }

        void Update()
        {
            Vector3 position = restPosition;
            Vector3 rotation = restRotation;
            foreach (CameraShakeInstance shake in shakes.ToArray())
            {
                if (!shake.Fade(Time.deltaTime))
                {
                    shakes.Remove(shake);
                    continue;
                }
                float push = shake.magnitude * shake.strength * Random.Range(-1f, 1f);
                position = position + shake.posInfluence * push;
                rotation = rotation + shake.rotInfluence * push;
            }
            transform.position = position;
            transform.localEulerAngles = rotation;
        }
    }
}
