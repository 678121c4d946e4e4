/*
 * Once at startup, optionally scales this object's local x position by screen aspect over a
 * reference aspect.
 */
using UnityEngine;

public class ButtonRepositionXX : MonoBehaviour {
public bool Reposition;

Transform _transform;
public float Reference_Aspect = 1.33333f;


void Start() {
    _transform = transform;
    if (Reposition) { // move x position relative to aspect ratio
        Vector3 m = _transform.localPosition;
        // Example: at 1920x1080 with x=100, 1.7778*100/1.33333 gives about 133.3.
        m.x = ((float)UnityEngine.Screen.width / UnityEngine.Screen.height) * m.x / Reference_Aspect;
        _transform.localPosition = m;
    } 
}
}
