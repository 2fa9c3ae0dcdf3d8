/*
 * Slides this GameObject in and out with DOTween and turns it on or off around the slide. Awake
 * records the starting position, and Start may replace offset with a value computed from the
 * container canvas and this item's RectTransform. SetActive then calls SetActiveDotweenObject.
 * Showing activates the object first; with isFrom it jumps to the offset point and tweens back to
 * the recorded position. Hiding tweens away and deactivates only when the tween completes. A
 * DotweenExpand on the same object is played after a show and rewound before a hide.
 */
using DG.Tweening;
using DG.Tweening.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SolsaLio
{
    public class DotweenActiveManager : MonoBehaviour
    {
        public GameObject objContainerCanvas;

        [Header("Properties")]

        private Vector3 currentPosition;

        private Vector3 endPosition;

        /// <summary>
        /// Added to the recorded position when isRelative is set, otherwise used as an absolute
        /// position; with isUseScreenOffset, Start overwrites it.
        /// </summary>
        public Vector3 offset;

        /// <summary>
        /// When set, a show starts from the offset point and a hide ends there; when clear, both
        /// tweens head to the recorded position.
        /// </summary>
        public bool isFrom;

        public bool isRelative = true;

        public bool isUseScreenOffset;

        [Header("ScreenOffset")]
        public ScreenOffset screenOffset;


        [Header("In Anim Settings")]
        public float inDuration = 0.5f;

        public DOTweenAnimationType inAnimType = DOTweenAnimationType.Move;

        public Ease inEase = Ease.OutCirc;

        public float inDelay;

        [Header("Out Anim Settings")]
        public float outDuration = 0.5f;

        public DOTweenAnimationType outAnimType = DOTweenAnimationType.Move;

        public Ease outEase = Ease.OutCirc;

        public float outDelay;

        public Rect screenRect;

        void Awake()
        {
            if (isRelative)
            {
                // Only relative mode records the start; otherwise currentPosition keeps its
                // default zero vector, which the tweens below still use.
                currentPosition = transform.position;
            }
        }

        void Start()
        {
            screenRect = objContainerCanvas.GetComponent<RectTransform>().rect;

            var itemRect = GetComponent<RectTransform>().rect;

            // Worked numbers: a 1080 x 1920 canvas and a 400 x 300 item give x = 540 - 200 = 340
            // in both cases, y = -300 for Bottom and y = 1920 for Top.
            if (isUseScreenOffset)
            {
                if (screenOffset == ScreenOffset.Bottom)
                {
                    var vOffset = Vector3.zero;
                    vOffset.x = screenRect.width / 2 - itemRect.width / 2;
                    vOffset.y = -itemRect.height;

                    offset = vOffset;
                }
                else if (screenOffset == ScreenOffset.Top)
                {
                    var vOffset = Vector3.zero;
                    vOffset.x = screenRect.width / 2 - itemRect.width / 2;
                    vOffset.y = screenRect.height;

                    offset = vOffset;
                }
            }
        }

        public void SetActive(bool bActive)
        {
            SetActiveDotweenObject(this.gameObject, bActive);
        }

        private void SetActiveDotweenObject(GameObject objDotween, bool bShow)
        {
            if (bShow)
            {
                // Activated before any tween so the object is visible for the whole slide in.
                objDotween.SetActive(true);

                if (isFrom)
                {
                    Vector3 vEndPos;
                    if (isRelative)
                    {
                        vEndPos = currentPosition + offset;
                    }
                    else
                    {
                        vEndPos = offset;
                    }

                    // Jumps straight to the start point; the tween below then carries it back to
                    // currentPosition.
                    this.transform.position = vEndPos;
                }
                else
                {
                    endPosition = currentPosition;
                }

                if (isFrom)
                {
                    // SetUpdate(true) runs the show tween on unscaled time, so it still plays
                    // while Time.timeScale is zero.
                    transform.
                        DOMove(currentPosition, inDuration).SetDelay(inDelay).SetEase(inEase).SetUpdate(true).OnComplete(() =>
                    {
                        if (objDotween.GetComponent<DotweenExpand>() != null)
                        {
                            objDotween.GetComponent<DotweenExpand>().Play();
                        }
                    });
                }
                else
                {
                    transform.
                        DOMove(endPosition, inDuration).SetDelay(inDelay).SetEase(inEase).SetUpdate(true).OnComplete(() =>
                    {
                        if (objDotween.GetComponent<DotweenExpand>() != null)
                        {
                            objDotween.GetComponent<DotweenExpand>().Play();
                        }
                    });
                }
            }
            else
            {
                Vector3 vEndPos = offset;
                if (isRelative)
                {
                    vEndPos = currentPosition + offset;
                }
                else
                {
                    vEndPos = offset;
                }

                if (objDotween.GetComponent<DotweenExpand>() != null)
                {
                    objDotween.GetComponent<DotweenExpand>().Rewind();
                }

                // Deactivation waits for OnComplete, after the slide out; out tweens run on scaled
                // time.
                if (isFrom)
                {
                    transform.
                      DOMove(vEndPos, outDuration).SetEase(outEase).SetDelay(outDelay).OnComplete(() => { objDotween.SetActive(false); });
                }
                else
                {
                    transform.
                      DOMove(currentPosition, outDuration).SetEase(outEase).SetDelay(outDelay).OnComplete(() => { objDotween.SetActive(false); });
                }


            }
        }

        IEnumerator OnDeactivateObject(GameObject objDeactive, float fTime)
        {
            yield return new WaitForSeconds(fTime);
            objDeactive.SetActive(false);
        }

        void Update()
        {

        }
    }
}
