using System.Collections.Generic;
using UnityEngine;

public class UpdateScript : MonoBehaviour
{
    private List<UpdateScriptSupport> supports = new List<UpdateScriptSupport>();

    public void Add(UpdateScriptSupport support)
    {
        supports.Add(support);
    }

    /// <summary>
    /// В порядке добавления: то, на чём объект построен, обновляется раньше него.
    /// </summary>
    void Update()
    {
        supports.RemoveAll(support => !support.Update());
    }
}
