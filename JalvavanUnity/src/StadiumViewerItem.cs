/*
 * Acts as a stadium-list button: Initialize keeps the viewer and stadium row, and shows the uID
 * along with a "[region] name" label. OnClick makes the viewer load the stadium with that uID.
 */
using UnityEngine;

public class StadiumViewerItem : MonoBehaviour
{
    StadiumViewer viewer;
    StadiumData stadium;

    public UILabel label_name;
    public UILabel label_ID;

    //=====================================================================================================
    public void Initialize(StadiumViewer sv, StadiumData data)
    {
        viewer = sv;
        stadium = data;

        label_ID.text = data.uID.ToString();
        label_name.text = string.Format("[{0}] {1}", data.regionName, data.name);
    }

    public void OnClick()
    {
        viewer.Load(stadium.uID);
    }

}
