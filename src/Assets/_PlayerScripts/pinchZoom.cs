/*
 * Each frame, while inSky is set and both of two touches miss the UI, moves the player's first
 * child, the camera, along its own forward axis by how far the fingers spread or pinched, times
 * zoomSpeed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class pinchZoom : MonoBehaviour
{
    public bool inSky = true;
    public float zoomSpeed = 0.02f;

    void Update()
    {
        if (inSky && Input.touchCount == 2 && !IsPointerOverUIObject(Input.GetTouch(0)) && !IsPointerOverUIObject(Input.GetTouch(1)))
        {
            Touch touch1 = Input.GetTouch(0);
            Touch touch2 = Input.GetTouch(1);

            float distance = Vector2.Distance(touch1.position, touch2.position);
            // The previous distance is rebuilt from deltaPosition: fingers moving from 900 and
            // 1000 to 800 and 1100 give 300 − 100 = 200, times 0.02, a 4-unit move.
            float prevDistance = Vector2.Distance(touch1.position - touch1.deltaPosition, touch2.position - touch2.deltaPosition);

            // closer as the fingers spread, farther as they pinch
            Transform cam = transform.GetChild(0);
            cam.Translate(cam.forward * (distance - prevDistance) * zoomSpeed, Space.World);
        }
    }

    bool IsPointerOverUIObject(Touch t)
    {
        PointerEventData current = new PointerEventData(EventSystem.current);
        current.position = t.position;
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(current, results);
        return results.Count > 0;
    }
}
