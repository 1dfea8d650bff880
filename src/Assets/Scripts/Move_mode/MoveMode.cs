/*
 * Drags movable points with the left mouse button: a press picks a point under the cursor and
 * highlights it, each frame while held moves it, and release drops it and clears the highlight.
 */
using UnityEngine;

public class MoveMode: BaseMode
{
    GameObject SelectedPoint;
    WhatIsThat SelectedPointInfo;
    public MoveMode(): base()
    {

    }

    #region overrides
    public override void Update()
    {
        Vector3 MouseCoords = Input.mousePosition;
        // Release branch: the point gets one last position update before being deselected, so the
        // dropped position matches the cursor.
        if (!Input.GetMouseButton(0))
        {
            if ((SelectedPoint == null))
            {
                return;
            }
            SelectedPoint.transform.localPosition = coordsTransformator.Transform(MouseCoords);
            SelectedPointInfo.standardPoints[0] = SelectedPoint.transform.localPosition;
            SelectedPoint.GetComponent<SelectPoint>().DeSelect();
            SelectedPoint = null;
            SelectedPointInfo = null;
            return;
        }

        if (SelectedPoint == null)
        {
            // Only existing points marked CanMove.yes are picked; addIfNotExist false stops a
            // click on empty space from creating one.
            GameObject got = pointGetter.get(MouseCoords, false, CanMove.yes);
            if (got == null)
            {
                return;
            }

            got.GetComponent<SelectPoint>().Select();

            SelectedPointInfo = got.GetComponent<WhatIsThat>();
            SelectedPoint = got;
        }
        SelectedPoint.transform.localPosition = coordsTransformator.Transform(MouseCoords);
        SelectedPointInfo.standardPoints[0] = SelectedPoint.transform.localPosition;
    }

    /// <summary>
    /// Clears the highlight if the mode is left in the middle of a drag.
    /// </summary>
    public override void Finish()
    {
        if (SelectedPoint != null)
        {
            SelectedPoint.GetComponent<SelectPoint>().DeSelect();
        }
        SelectedPoint = null;
        SelectedPointInfo = null;
    }
    #endregion
}
