/*
 * Lets the mouse drag a collider-backed object across the z = 0 plane while keeping the grab point
 * under the cursor. It raises events on press, drag and release so other scripts can react.
 */
using UnityEngine;
using System;

/// <summary>
/// 拖动为3D面片
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour {
    /// <summary>
    /// Holds the object's screen position at press. Its z keeps the cursor at the same camera depth
    /// for the whole drag.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// Stores the world-space gap between the object and the cursor at press, so the object doesn't
    /// jump to centre itself on the cursor.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// 鼠标按下
    /// </summary>
    public event Action ActionDownEvent;
    /// <summary>
    /// 鼠标拖动
    /// </summary>
    public event Action ActionMoveEvent;
    /// <summary>
    /// 鼠标抬起
    /// </summary>
    public event Action ActionUpEvent;

    void OnMouseDown() {
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if (ActionDownEvent != null) ActionDownEvent();
    }
    void OnMouseDrag() {
        var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        var curPosition = new[] { Camera.main.ScreenToWorldPoint(curScreenPoint) + offset };
        // Pins z to 0, so the object stays on the z = 0 plane whatever depth the camera conversion
        // returns.
        gameObject.transform.position = new Vector3(curPosition[0].x, curPosition[0].y, 0);
        if (ActionMoveEvent != null) ActionMoveEvent();
    }
    void OnMouseUp() {
        Cursor.visible = true;
        if (ActionUpEvent != null) ActionUpEvent();
    }
}
