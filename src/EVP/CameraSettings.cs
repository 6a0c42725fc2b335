/*
 * Holds two serializable groups of camera tuning values, one for orbiting and one for smooth
 * following, with no logic of their own. Unity serializes the public fields, so each instance can
 * override these defaults in the Inspector.
 */
using UnityEngine;

namespace EVP
{
    [System.Serializable]
    public class CameraOrbitSettings
    {
        public float distance                   = 10.0f;

        /// <summary>
        /// Space(5) only adds a 5-pixel gap between field groups in the Inspector.
        /// </summary>
        [Space(5)]

        public float horizontalSpeed            = 5.0f;
        public float verticalSpeed              = 2.5f;
        public float distanceSpeed              = 10.0f;

        [Space(5)]

        public float minVerticalAngle           = -20.0f;
        public float maxVerticalAngle           = 80.0f;
        public float minDistance                = 5.0f;
        public float maxDistance                = 50.0f;

        [Space(5)]

        public float orbitDamping               = 4.0f;
        public float distanceDamping            = 4.0f;
    } // CameraOrbitSettings


    [System.Serializable]
    public class CameraSmoothFollowSettings
    {
        // Distance
        public float distance                   = 10.0f;

        // Height
        public float height                     = 5.0f;
        public float viewHeightRatio            = 0.5f;

        [Space(5)]

        // Height damping
        public float heightDamping              = 2.0f;
        // Rotation dampning
        public float rotationDamping            = 3.0f;

        [Space(5)]

        // Velocity
        public bool followVelocity              = true;
        public float velocityDamping            = 5.0f;
    } // CameraSmoothFollowSettings
} // namespace EVP
