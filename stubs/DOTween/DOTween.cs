// Stand-in for DOTween and its DOTweenAnimation component: Vector3 tweens of a transform's position
// or scale, advanced by the host's frames, with delay, Linear and OutCirc easing and OnComplete.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public enum DOTweenAnimationType
    {
        Move,
        Scale,
    }
}

namespace DG.Tweening
{
    public enum Ease
    {
        Unset,
        Linear,
        OutCirc,
    }

    public delegate void TweenCallback();

    public class Tweener
    {
        internal UnityEngine.Object m_target;
        internal Func<Vector3> m_getter;
        internal Action<Vector3> m_setter;
        internal Vector3 m_vStart;
        internal Vector3 m_vEnd;
        internal float m_fDuration;
        internal float m_fDelay;
        internal float m_fElapsed;
        internal bool m_bStarted;
        internal bool m_bIndependentUpdate;
        internal Ease m_eEase;
        internal TweenCallback m_onComplete;

        public Tweener SetDelay(float delay)
        {
            m_fDelay = delay;
            return this;
        }

        public Tweener SetEase(Ease ease)
        {
            m_eEase = ease;
            return this;
        }

        /// <summary>
        /// True: the tween runs on unscaled time, so Time.timeScale 0 does not hold it.
        /// </summary>
        public Tweener SetUpdate(bool isIndependentUpdate)
        {
            m_bIndependentUpdate = isIndependentUpdate;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            m_onComplete = action;
            return this;
        }

        internal void Kill()
        {
            DOTween.s_listTweens.Remove(this);
        }

        /// <summary>
        /// False once the tween has reached its end value.
        /// </summary>
        internal bool Advance(float fDelta)
        {
            m_fElapsed += fDelta;
            if (m_fElapsed < m_fDelay)
            {
                return true;
            }
            if (!m_bStarted)
            {
                m_bStarted = true;
                m_vStart = m_getter();
            }
            float t = m_fDuration > 0f ? Mathf.Clamp((m_fElapsed - m_fDelay) / m_fDuration, 0f, 1f) : 1f;
            // Every ease but OutCirc, Unset included, runs linearly in this stub, while DOTween
            // gives Unset its default ease, OutQuad unless changed.
            float fEased = m_eEase == Ease.OutCirc ? (float)Math.Sqrt(1f - (t - 1f) * (t - 1f)) : t;
            m_setter(m_vStart + (m_vEnd - m_vStart) * fEased);
            return t < 1f;
        }
    }

    public static class DOTween
    {
        internal static List<Tweener> s_listTweens = new List<Tweener>();

        internal static Tweener To(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            var tween = new Tweener { m_target = target, m_getter = getter, m_setter = setter, m_vEnd = endValue, m_fDuration = duration };
            s_listTweens.Add(tween);
            return tween;
        }

        internal static void Update(float fDeltaTime, float fUnscaledDeltaTime)
        {
            foreach (Tweener tween in s_listTweens.ToArray())
            {
                if (!s_listTweens.Contains(tween))
                {
                    continue;
                }
                if (tween.m_target == null)
                {
                    tween.Kill();
                }
                else if (!tween.Advance(tween.m_bIndependentUpdate ? fUnscaledDeltaTime : fDeltaTime))
                {
                    tween.Kill();
                    tween.m_onComplete?.Invoke();
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Moves the position from where it is when the tween starts to endValue.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, () => target.position, v => target.position = v, endValue, duration);
        }
    }

    /// <summary>
    /// The Scale type scales localScale to endValueFloat on every axis, or from it back to the
    /// current scale when isFrom.
    /// </summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public DOTweenAnimationType animationType;
        public Ease easeType;
        public float delay;
        public float duration;
        public bool isFrom;
        public float endValueFloat;
        public bool autoPlay;
        /// <summary>
        /// Ignored in this stub, which removes every tween when it completes, whereas
        /// DOTweenAnimation kills on completion only when this is set.
        /// </summary>
        public bool autoKill;

        private Tweener m_tween;
        private bool m_bHasStart;
        private Vector3 m_vFrom;
        private Vector3 m_vTo;

        void Start()
        {
            if (autoPlay)
            {
                DOPlay();
            }
        }

        public void DOPlay()
        {
            // Move animations do nothing in this stub, unlike DOTweenAnimation, which tweens the
            // position.
            if (animationType != DOTweenAnimationType.Scale || m_tween != null)
            {
                return;
            }
            if (!m_bHasStart)
            {
                m_bHasStart = true;
                var vValue = new Vector3(endValueFloat, endValueFloat, endValueFloat);
                m_vFrom = isFrom ? vValue : transform.localScale;
                m_vTo = isFrom ? transform.localScale : vValue;
            }
            transform.localScale = m_vFrom;
            m_tween = DOTween.To(this, () => transform.localScale, v => transform.localScale = v, m_vTo, duration).SetDelay(delay).SetEase(easeType);
        }

        /// <summary>
        /// Puts the target back at the tween's start and stops it.
        /// </summary>
        public void DORewind()
        {
            // This stub kills the tween, so the next DOPlay builds a new one, whereas DOTween's
            // rewind keeps the tween, paused at its start.
            m_tween?.Kill();
            m_tween = null;
            if (m_bHasStart)
            {
                transform.localScale = m_vFrom;
            }
        }
    }
}
