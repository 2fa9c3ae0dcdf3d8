using UnityEngine;
using DG.Tweening;

public class DotweenOptions : MonoBehaviour
{
    /// <summary>
    /// When false, a parent DotweenExpand skips this object's animations in Play and Rewind.
    /// </summary>
    public bool isControlByParent;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
