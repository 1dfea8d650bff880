/*
 * Places a point on each left click; pointGetter reuses a point already under the cursor.
 */
using UnityEngine;

public class StandardPointMode : DrawMode
{
    public StandardPointMode() : base(new GetObjectType[] { GetObjectType.point }, GetObjectType.point)
    {

    }

    public override void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pointGetter.get(Input.mousePosition);
        }
    }
}
