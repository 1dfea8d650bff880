/*
 * While the left button is held, each Update destroys every object of any type that ObjectsGetter
 * finds under the cursor.
 */
using UnityEngine;

public class DeleteMode : BaseMode
{
    private ObjectsGetter objectsGetter;
    public DeleteMode() {
        objectsGetter = new ObjectsGetter();
    }
    public override void Update()
    {
        if (Input.GetMouseButton(0))
        {
            bool found;
            foreach (GameObject i in objectsGetter.getAll(Input.mousePosition, GetObjectType.any, out found))
            {
                GameObject.Destroy(i);
            }
        }
    }
}
