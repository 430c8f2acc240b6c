/*
 * Acts as a camera-list button: Initialize keeps the viewer and camera type and labels the button
 * with the type's name. OnClick asks the viewer to switch to that camera.
 */
using UnityEngine;

public class StadiumViewerCamItem : MonoBehaviour
{
    StadiumViewer viewer;
    public CameraType type;

    public UILabel label_name;

    //=====================================================================================================
    public void Initialize(StadiumViewer sv, CameraType cam)
    {
        viewer = sv;
        type = cam;

        label_name.text = cam.ToString();
    }

    public void OnClick()
    {
        viewer.SetCamera(type);
    }
}
