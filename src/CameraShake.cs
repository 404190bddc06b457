/*
 * Shakes this object by jittering its local position and rotation around a recorded rest pose,
 * using presets chosen by shake type. Shake picks the preset and records the rest pose; Update
 * then applies a shrinking random offset each frame and restores the pose once intensity reaches
 * zero. Keys 1 and 2 start the two presets directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    /// <summary>
    /// Set by Awake to the latest instance that ran it.
    /// </summary>
    public static CameraShake action;
    public List<ShakeSetings> settings = new List<ShakeSetings>();
    #region Private vars
        private float shake_decay = 0.002f;
        private float shake_intensity = 0.1f;
        private Vector3 originPosition;
        private Quaternion originRotation;
        private bool shaking;
        private Transform _transform;
    #endregion
    private void Awake() {
        action = this;
        _transform = transform;
    }
    public void Shake(ShakeType type) {
        // A call during a shake is ignored, so the rest pose is never taken mid-shake.
        if (!shaking) {
            // SingleOrDefault throws if two presets share a type; an unmatched type gives null, so
            // nothing happens.
            var setings = settings.SingleOrDefault(o => o.type == type);
            if (setings == null) {
                return;
            }
            shake_decay = setings.shake_decay;
            shake_intensity = setings.baseShake_intensity;
            originPosition = _transform.localPosition;
            originRotation = _transform.localRotation;
            shaking = true;
        }
    }
    void Update()
    {
        if (Input.GetKeyDown("1")) Shake(ShakeType.OnKilled);
        if (Input.GetKeyDown("2")) Shake(ShakeType.SmallShake);
        if (!shaking) return;
        if (shake_intensity > 0) {
            _transform.localPosition = originPosition + Random.insideUnitSphere*shake_intensity;
            _transform.localRotation = new Quaternion(
                originRotation.x + Random.Range(-shake_intensity,shake_intensity)*.2f,
                originRotation.y + Random.Range(-shake_intensity,shake_intensity)*.2f,
                originRotation.z + Random.Range(-shake_intensity,shake_intensity)*.2f,
                originRotation.w + Random.Range(-shake_intensity,shake_intensity)*.2f);
            // Decay is per frame, not per second: intensity 0.1 with decay 0.002 shakes for about
            // 50 frames.
            shake_intensity -= shake_decay;
        } else {
            shaking = false;
            _transform.localPosition = originPosition;
            _transform.localRotation = originRotation;
        }
    }
}

[System.Serializable]
public class ShakeSetings {
    public ShakeType type;
    public float shake_decay;
    public float baseShake_intensity;
}
