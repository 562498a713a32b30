// Stand-in for EZCameraShake's CameraShaker, as BossObstacle and RailGun call it: a component on the camera,
// Instance set in Awake, ShakeOnce(magnitude, roughness, fadeIn, fadeOut) offsets the camera's local position
// with a shake that fades in, then out, after which the camera rests where it was.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        // Share of the magnitude that becomes a position offset.
        private const float PositionInfluence = 0.15f;

        private class Shake
        {
            public float magnitude, roughness, fadeIn, fadeOut, age, tick;
        }

        private readonly List<Shake> shakes = new List<Shake>();
        private Vector3 restPosition;

        private void Awake()
        {
            Instance = this;
        }

        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            if (shakes.Count == 0)
                restPosition = transform.localPosition;
            shakes.Add(new Shake { magnitude = magnitude, roughness = roughness, fadeIn = fadeInTime, fadeOut = fadeOutTime });
        }

        private void Update()
        {
            if (shakes.Count == 0)
                return;
            float x = 0f, y = 0f;
            foreach (Shake s in shakes.ToArray())
            {
                s.age += Time.deltaTime;
                s.tick += Time.deltaTime * s.roughness;
                float fade;
                if (s.age < s.fadeIn)
                    fade = s.age / s.fadeIn;
                else if (s.age < s.fadeIn + s.fadeOut)
                    fade = 1f - (s.age - s.fadeIn) / s.fadeOut;
                else
                {
                    shakes.Remove(s);
                    continue;
                }
                float amount = s.magnitude * PositionInfluence * fade;
                x += amount * (float)Math.Sin(s.tick * 7.1);
                y += amount * (float)Math.Sin(s.tick * 5.3 + 1.7);
            }
            transform.localPosition = restPosition + new Vector3(x, y, 0f);
        }
    }
}
