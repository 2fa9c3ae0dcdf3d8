/*
 * Copies one set of tween settings onto a DOTweenAnimation added to each transform under this
 * object, with optional staggered delays, then plays or rewinds those animations as a group.
 * InitDotweenAnimationForChilds must run before Play or Rewind for the copied animations to exist.
 * Objects carrying DotweenOptions take part only when isControlByParent is set.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;


public class DotweenExpand : MonoBehaviour {
    public bool useChildAnim; // 자식에게도 전부 애니메이션을 줄 것인가

    public DOTweenAnimationType animType;
    public Ease animEaseType;
    public float duration;
    public float delay;
    public bool isFrom;
    public float endValueFloat;
    public bool isAutoPlay;
    public bool isAutoKill;
    public bool playChild = true;
    public bool isDelayInc = true;
    public float deltaDelay = 0.03f;

    void Awake() {
    }

    public void InitDotweenAnimationForChilds()
    {
        if (useChildAnim)
        {
            // GetComponentsInChildren includes this object's own transform and skips inactive
            // children, and every call adds new components, so calling this twice doubles the
            // animations.
            foreach (Transform childTransform in this.transform.GetComponentsInChildren<Transform>())
            {
                if (isDelayInc)
                {
                    // The delay field itself grows, so each object starts later than the one
                    // before; with delay 0 and deltaDelay 0.03, the first gets 0.03, the next
                    // 0.06, and so on.
                    delay += deltaDelay;
                }
                DOTweenAnimation childAnim = childTransform.gameObject.AddComponent<DOTweenAnimation>();
                childAnim.animationType = animType;
                childAnim.easeType = animEaseType;
                childAnim.delay = delay;
                childAnim.duration = duration;
                childAnim.isFrom = isFrom;
                childAnim.endValueFloat = endValueFloat;
                childAnim.autoPlay = isAutoPlay;
                childAnim.autoKill = isAutoKill;
            }
        }        
    }
	// Use this for initialization
	void Start () {
		
	}

    public void Play () {
        foreach (var anim in this.GetComponents<DOTweenAnimation>())
        {
            anim.DOPlay();
        }

        if (playChild)
        {
            // This search also returns the components on this object, so they reach DOPlay again
            // here after the loop above.
            foreach (var childAnim in this.GetComponentsInChildren<DOTweenAnimation>())
            {

                if (childAnim.GetComponent<DotweenOptions>() != null)
                {
                    if (childAnim.GetComponent<DotweenOptions>().isControlByParent)
                    {
                        childAnim.DOPlay();
                    }
                }
                else
                {
                    childAnim.DOPlay();
                }
            }
        }
    }

    public void Rewind()
    {

        foreach (var anim in this.GetComponents<DOTweenAnimation>())
        {
            anim.DORewind();
        }

        if (playChild)
        {
            foreach (var childAnim in this.GetComponentsInChildren<DOTweenAnimation>())
            {

                // An object with DotweenOptions is rewound only when isControlByParent is set; one
                // without it is always rewound.
                if (childAnim.GetComponent<DotweenOptions>() != null)
                {
                    if (childAnim.GetComponent<DotweenOptions>().isControlByParent)
                    {
                        childAnim.DORewind();
                    }
                }
                else
                {
                    childAnim.DORewind();
                }
            }
        }
    }


    // Update is called once per frame
    void Update () {
		
	}
}
