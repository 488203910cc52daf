/*
 * Turns viewport edges of the NGUI camera into world coordinates and passes them to NormalAction
 * as the top, bottom and right bounds; the top starts 10% above the screen, and both vertical
 * bounds are halved.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour
{
    public Camera nguiCamera;

    /// <summary>
    /// 初始化地图四个边的边界
    /// 用于僵尸等物体的移动和生成
    /// </summary>
    public void Init()
    {
        float top = nguiCamera.ViewportToWorldPoint(new Vector3(0, 1.1f, 0)).y;
        float bottom = nguiCamera.ViewportToWorldPoint(new Vector3(0, 0, 0)).y;
        float right = nguiCamera.ViewportToWorldPoint(new Vector3(1, 0, 0)).x;
        top = top / 2f;
        bottom = bottom / 2f;
        NormalAction.SetBounds(top, bottom, right);
    }
}
