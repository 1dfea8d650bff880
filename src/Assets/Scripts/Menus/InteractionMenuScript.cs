/*
 * Runs one construction mode at a time: SetMode resolves a class name, finishes the running mode
 * and creates the new one, and Update forwards each frame to whichever mode is current.
 */
using System;
using UnityEngine;

public class InteractionMenuScript : MonoBehaviour
{
    private BaseMode mode;

    /// <summary>
    /// Вызывается кнопкой меню с именем класса режима.
    /// </summary>
    public void SetMode(string modeName)
    {
        Type type = Type.GetType(modeName);
        // A bad name leaves the running mode untouched.
        if (type == null || !type.IsSubclassOf(typeof(BaseMode)) || type.GetConstructor(Type.EmptyTypes) == null)
        {
            Debug.LogError("Неизвестный режим: " + modeName);
            return;
        }
        if (mode != null)
        {
            mode.Finish();
        }
        mode = (BaseMode)Activator.CreateInstance(type);
    }

    void Update()
    {
        if (mode != null)
        {
            mode.Update();
        }
    }
}
